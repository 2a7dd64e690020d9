/*
 * An Id and Name pair of strings for one style entry, with no defaults.
 */
namespace LorriVo
{
    /// <summary>
    /// 风格库条目
    /// </summary>
    public class StyleClass
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
