/*
 * Six string fields with no defaults or logic, in which ID and Number are separate values.
 */
namespace LorriVo
{
    /// <summary>
    /// 标准模块（组合）：编号、名称、图片、模块文件和它的 MD5
    /// </summary>
    public class TableCompose
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public string ImgPath { get; set; }
        public string FilePath { get; set; }
        public string MD5Code { get; set; }
    }
}
