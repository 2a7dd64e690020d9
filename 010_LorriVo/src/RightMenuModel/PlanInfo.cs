/*
 * Three string fields; ImgPath stays relative, and joining it with a base address is left to the
 * caller.
 */
namespace LorriVo
{
    /// <summary>
    /// 智能配饰方案：编号、名称和效果图（相对下载地址）
    /// </summary>
    public class PlanInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ImgPath { get; set; }
    }
}
