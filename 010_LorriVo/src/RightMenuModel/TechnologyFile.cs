/*
 * All five fields are strings with no defaults, and a record may come with FilePath, DomContent or
 * both, since this class enforces neither.
 */
namespace LorriVo
{
    /// <summary>
    /// 工艺文件（线条规则、柜门、拉手、图形配置等）：服务器列出，启动时按 MD5 下载到程序目录
    /// </summary>
    public class TechnologyFile
    {
        public string Name { get; set; }
        /// <summary>类型：决定下载到哪个目录</summary>
        public string TypeText { get; set; }
        /// <summary>文件地址</summary>
        public string FilePath { get; set; }
        public string MD5Code { get; set; }
        /// <summary>文件内容（文本配置直接带内容时）</summary>
        public string DomContent { get; set; }
    }
}
