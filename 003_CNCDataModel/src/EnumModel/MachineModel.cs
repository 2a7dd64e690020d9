/*
 * Gives ordinal names to the machine model strings the CNC data model selects between; the values
 * mix plain model codes with text in Chinese characters, and the comments group them by machine
 * kind such as saw, engraver or row drill.
 */
namespace CNCDataModel.EnumModel
{
    /// <summary>
    /// As const strings the values are built into callers at compile time; those holding Chinese
    /// characters must be written and read with an encoding that keeps them, such as UTF-8,
    /// wherever they are stored.
    /// </summary>
    public class MachineModel
    { 
        //锯
        //锯上铣下：PTP160
        public const string One = "PTP160";
		//BMG512
        public const string Two = "BMG512";
        //雕刻机
        public const string Three = "BHX500";
        //BHX200
        public const string Four = "BHX200";
        public const string Five = "ABL220";
        public const string Six = "BHX055";
        public const string Seven = "比亚斯RoverGold";
		//比亚斯Skipper100开料机
		public const string Eight = "比亚斯Skipper100";
		//比亚斯FT2
		public const string Nine = "比亚斯FT2";
		//亨达
        public const string Ten = "亨达";
        //排钻CNC
        public const string Eleven = "极东KN2308P";
        public const string Twelve = "";
        public const string Thirteen = "";
        public const string Fourteen = "";
        public const string Fifteen = "";
        public const string Sixteen = "";
        public const string Seventeen = "";
        public const string Eighteen = "";
        public const string Nineteen = "";
        public const string Twenty = "";
		public const string TwentyOne = "";
		public const string TwentyTwo = "";
		public const string TwentyThree = "";
		public const string TwentyFour = "";
		public const string TwentyFive = "";
		public const string TwentySix = "";
		public const string TwentySeven = "";
		public const string TwentyEight = "";
    }
}
