namespace LorriVo._2DModel
{
    /// <summary>
    /// 创建房间的参数（房间类型对话框确认后交给二维场景）：边长 A-D、角度、中轴点（0 外墙 1 内墙）和房间类型
    /// </summary>
    public class CreateRoomModel
    {
        public float LenA;
        public float LenB;
        public float LenC;
        public float LenD;
        public float Angle;
        /// <summary>中轴点：0 外墙，1 内墙</summary>
        public float DrawType;
        public string RoomTP = "";
    }
}
