/*
 * Holds an old-format house as plain records. One container is tagged with its source type and
 * keeps a list for each kind of element: walls, doors, windows, balconies, models, groups,
 * ceiling/floor outlines, and anything else kept as raw XML. Each record class is a flat set of
 * public fields: a centre or end points, sizes, an angle and a ClassName string. None of the
 * record classes has any behaviour, so whatever fills an OldObject decides what each field means.
 */
using System.Collections.Generic;
using System.Drawing;
using CXML_XMLHelper;

namespace ScenseBase
{
    /// <summary>
    /// 旧版数据（ReadOldFile 解析的结果，各操作器在 ReadOldFile 命令里生成对象）
    /// </summary>
    public class OldObject
    {
        /// <summary>
        /// Assigned only by the constructor, so every OldObject carries the old format its lists
        /// came from.
        /// </summary>
        public Old_DataSours_TP N_DataSours;
        /// <summary>
        /// Every list starts empty rather than null, so code can loop over an OldObject that
        /// nothing was added to.
        /// </summary>
        public List<OldWallDT> Walls = new List<OldWallDT>();
        public List<OldDoorDT> Doors = new List<OldDoorDT>();
        public List<OldWindowDT> Windows = new List<OldWindowDT>();
        public List<OldBalconyDT> Balconys = new List<OldBalconyDT>();
        public List<OldModelDT> Models = new List<OldModelDT>();
        public List<OldComposeGroupDT> ComposeGroups = new List<OldComposeGroupDT>();
        public List<OldSuspendedCeilingDT> SuspendedCeiling = new List<OldSuspendedCeilingDT>();
        public List<OtherClass> OtherClassType = new List<OtherClass>();

        public OldObject(Old_DataSours_TP tp)
        {
            N_DataSours = tp;
        }
    }

    public class OldWallDT
    {
        public PointF StartPT;
        public PointF EndtPT;
        public float WallWidth;
        public float WallHeight;
        /// <summary>
        /// ClassName starts as an empty string in every record class, so it is null only if
        /// something assigns null.
        /// </summary>
        public string ClassName = "";
    }

    /// <summary>放在墙上的对象：中心、宽（沿墙）、长（墙厚方向）、高、角度（度）</summary>
    public class OldDoorDT
    {
        public string DoorName = "";
        public PointF CenterPT;
        public float Length;
        public float Width;
        public float Height;
        public float Angle;
        /// <summary>
        /// Frame_Has defaults to 1 and wdoorid to 0 when nothing assigns them.
        /// </summary>
        public int Frame_Has = 1;
        public long wdoorid = 0;
        public string ClassName = "";
    }

    public class OldWindowDT
    {
        /// <summary>
        /// Windows, balconies, models and groups share one field layout; unlike OldDoorDT, each
        /// also carries CenterZ.
        /// </summary>
        public string WindowName = "";
        public PointF CenterPT;
        public float CenterZ;
        public float Length;
        public float Width;
        public float Height;
        public float Angle;
        public string ClassName = "";
    }

    public class OldBalconyDT
    {
        public string BalconyName = "";
        public PointF CenterPT;
        public float CenterZ;
        public float Length;
        public float Width;
        public float Height;
        public float Angle;
        public string ClassName = "";
    }

    /// <summary>多义线/地面/圆形吊顶。R、Type、IsClose 按 ref 传，所以是字段</summary>
    public class OldSuspendedCeilingDT
    {
        public List<PointF> PointArrea = new List<PointF>();
        public float CenterZ;
        public float Height;
        public string Sect = "";
        public float SectWidth;
        public float SectHeight;
        public string ClassName = "";
        /// <summary>
        /// IsArc starts false, while R, Type and IsClose have no initialiser and so start at 0.
        /// </summary>
        public bool IsArc = false;
        public float R;
        /// <summary>-1 空多义线（造型线），4 地面，实多义线取文件的 type</summary>
        public int Type;
        public int IsClose;
    }

    public class OldModelDT
    {
        public string Name = "";
        public PointF CenterPT;
        public float CenterZ;
        public float Length;
        public float Width;
        public float Height;
        public float Angle;
        public string ClassName = "";
    }

    public class OldComposeGroupDT
    {
        public string Name = "";
        public PointF CenterPT;
        public float CenterZ;
        public float Length;
        public float Width;
        public float Height;
        public float Angle;
        public string ClassName = "";
    }

    /// <summary>不认识的数据，原样（XML）保存</summary>
    public class OtherClass
    {
        public string ClassName = "";
        public string InnetXML = "";
    }
}
