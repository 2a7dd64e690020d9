/*
 * A plain id and cname pair, both null until set.
 */
namespace LorriVo
{
    /// <summary>素材库色系</summary>
    public class PartsBaseColor
    {
        public string id { get; set; }
        public string cname { get; set; }
    }
}
