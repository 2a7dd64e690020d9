/*
 * Four string columns, all null until set, and InClude is text rather than a bool.
 */
namespace LorriVo
{
    /// <summary>
    /// 兼容色的一条：颜色、基材、厚度和是否包含
    /// </summary>
    public class DZ_ColorMatThick
    {
        public string ColorText { get; set; }
        public string BaseMatText { get; set; }
        public string Thick { get; set; }
        public string InClude { get; set; }
    }
}
