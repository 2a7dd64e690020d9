/*
 * Plain data for a room to create: a type string, an angle string that starts null, and five
 * lengths that start at 0.
 */
namespace ScenseBase
{
    public class New_CreateRoomData
    {
        public string Angle;
        public string RoomTP = "";
        public float LenA = 0;
        public float LenB = 0;
        public float LenC = 0;
        public float LenD = 0;
        public float LenE = 0;
    }
}
