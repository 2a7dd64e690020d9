/*
 * Maps ordinal names to the file extensions, each with its leading dot, that the CNC data model
 * deals with; the comments beside the first eight name the vendor format each one stands for.
 */
namespace CNCDataModel.EnumModel
{
    /// <summary>
    /// Members are const, so their values are copied into calling assemblies at compile time and a
    /// change here needs those callers rebuilt.
    /// </summary>
    public class FileTypeModel
    {
        //贝内德PMR
        public const string One = ".mpr";
        //比亚斯BPP
        public const string Two = ".bpp";
        //元隆雅图XML
        public const string Three = ".xml";
        //华兴CNC
        public const string Four = ".cnc";
        //华兴NC
        public const string Five = ".nc";
        //HX2020连孔
        public const string Six = ".saw";   
        //相容CNC
        public const string Seven = ".ban";
        //相容CNC
        public const string Eight = ".cxb";
        public const string Nine = "";
        public const string Ten = "";
        public const string Eleven = "";
        public const string Twelve = "";
        public const string Thirteen = "";
        public const string Fourteen = "";
        public const string Fifteen = "";
        public const string Sixteen = "";
        public const string Seventeen = "";
        public const string Eighteen = "";
        public const string Nineteen = "";
        public const string Twenty = "";
    }
}
