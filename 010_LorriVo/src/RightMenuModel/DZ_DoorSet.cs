/*
 * One door-setting row in which every column is a string, including the thicknesses and Offset, so
 * any numeric use needs parsing by the caller.
 */
namespace LorriVo
{
    /// <summary>
    /// 在线门型设置的一条：门型、连接件、厚度类型、盖法、门板厚、柜板厚和偏移
    /// </summary>
    public class DZ_DoorSet
    {
        public string DoorLinkName { get; set; }
        public string DoorLinkNumber { get; set; }
        public string DoorType { get; set; }
        public string CoverType { get; set; }
        public string ThickType { get; set; }
        public string DoorThick { get; set; }
        public string PanelThick { get; set; }
        public string Offset { get; set; }
    }
}
