using System.Collections.Generic;

namespace LorriVo
{
    /// <summary>
    /// 组合模型（.grp 文件，xml 序列化）：组成它的模型列表
    /// </summary>
    public class group
    {
        public List<oobject> oobjectList { get; set; }
    }

    /// <summary>
    /// 组合中的一个模型
    /// </summary>
    public class oobject
    {
        /// <summary>模型下载地址</summary>
        public string urlpath { get; set; }
        /// <summary>模型文件名</summary>
        public string modelfile { get; set; }
    }
}
