/*
 * A plain id and sname pair, both null until set.
 */
namespace LorriVo
{
    /// <summary>素材库风格</summary>
    public class PartsBaseStyle
    {
        public string id { get; set; }
        public string sname { get; set; }
    }
}
