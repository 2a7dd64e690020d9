/*
 * Names the four machine categories, saw, engraver, CNC drill and row drill, by ordinal constants.
 */
namespace CNCDataModel.EnumModel
{
    public class MachineTypeModel
    {
        //锯
        public const string One = "电子锯";
        //雕刻机
        public const string Two = "雕刻机";
        //CNC
        public const string Three = "数控钻CNC";
        //排钻
        public const string Four = "排钻";
    }
}
