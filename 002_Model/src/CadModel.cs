using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Model
{
    // The scene XML read by the CAD drawing program (016) with XmlSerializer:
    // SceneBOM or ComposeList -> ComposeGroup -> SingleGroup -> Object -> Transform / Var / DrillData.
    // Numbers are kept as the attribute strings the file holds; the drawing code converts them.

    /// <summary>A whole order: its code and its compose groups.</summary>
    public class SceneBOM
    {
        [XmlAttribute] public string OrderCode { get; set; }
        [XmlElement("ComposeGroup")] public List<ComposeGroup> ComposeGroup { get; set; } = new List<ComposeGroup>();
    }

    /// <summary>A list of compose groups with the room's walls (no order code).</summary>
    public class ComposeList
    {
        [XmlElement("ComposeGroup")] public List<ComposeGroup> ComposeGroup { get; set; } = new List<ComposeGroup>();
        [XmlElement("WallList")] public List<WallList> WallList { get; set; } = new List<WallList>();
    }

    /// <summary>Rule results of the automatic order check; any entry marks an error.</summary>
    public class AiCheck
    {
        [XmlElement("RuleResult")] public List<string> RuleResult { get; set; } = new List<string>();
    }

    public class Var
    {
        [XmlAttribute] public string NickName { get; set; }
        [XmlAttribute] public string Value { get; set; }
    }

    public class VarList
    {
        [XmlElement("Var")] public List<Var> Var { get; set; } = new List<Var>();
    }

    public class Material
    {
        [XmlAttribute] public string ColorName { get; set; }
        [XmlAttribute] public string MapDir { get; set; }
    }

    public class CncCode
    {
        [XmlAttribute] public string Code { get; set; }
    }

    /// <summary>A cabinet (or door set, countertop...) placed in the room.</summary>
    public class ComposeGroup
    {
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public string Memo { get; set; }
        [XmlAttribute] public string GoodsType { get; set; }
        [XmlAttribute] public string GroupID { get; set; }
        [XmlAttribute] public string NodeID { get; set; }
        [XmlAttribute] public string RoomNumber { get; set; }
        [XmlAttribute] public string NearWall { get; set; }
        [XmlAttribute] public string GroupHead { get; set; }
        /// <summary>Angle given by the online designer (with x, y, z below).</summary>
        [XmlAttribute] public string AZ { get; set; }
        [XmlAttribute] public string az { get; set; }
        [XmlAttribute] public string x { get; set; }
        [XmlAttribute] public string y { get; set; }
        [XmlAttribute] public string z { get; set; }
        public AiCheck AiCheck { get; set; }
        public Transform Transform { get; set; }
        public VarList VarList { get; set; }
        [XmlElement("SingleGroup")] public List<SingleGroup> SingleGroup { get; set; } = new List<SingleGroup>();
    }

    /// <summary>One unit of a compose group (carcass, door, drawer...).</summary>
    public class SingleGroup
    {
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public string Memo { get; set; }
        [XmlAttribute] public string GoodsType { get; set; }
        [XmlAttribute] public string BaseName { get; set; }
        [XmlAttribute] public string ColorName { get; set; }
        [XmlAttribute] public string CrmName { get; set; }
        [XmlAttribute] public string CrmClass { get; set; }
        [XmlAttribute] public string LinkCode { get; set; }
        [XmlAttribute] public string OpenDir { get; set; }
        public AiCheck AiCheck { get; set; }
        public Transform Transform { get; set; }
        [XmlElement("Object")] public List<Object> Object { get; set; } = new List<Object>();
    }

    /// <summary>One part: a panel, bar, loft, model...; cclass says which.</summary>
    public class Object
    {
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public string CrmName { get; set; }
        [XmlAttribute("class")] public string cclass { get; set; }
        [XmlAttribute] public string ObjType { get; set; }
        [XmlAttribute] public string Sect { get; set; }
        [XmlAttribute] public string DoorPanel { get; set; }
        [XmlAttribute] public string DrawerFace { get; set; }
        [XmlAttribute] public string FinishShape { get; set; }
        public Material Material { get; set; }
        public CncCode CncCode { get; set; }
        public AiCheck AiCheck { get; set; }
        public Transform Transform { get; set; }
        [XmlElement("Var")] public List<Var> Var { get; set; } = new List<Var>();
        /// <summary>Holes and slots. Every entry is read as a SpecialDrill, which is a Drill, so
        /// the drawing code can walk the list both as Drill and as SpecialDrill.</summary>
        [XmlArray("DrillData"), XmlArrayItem("Drill")] public List<SpecialDrill> DrillData { get; set; } = new List<SpecialDrill>();

        /// <summary>Cutting length (开料长): the kLength variable, else the longer side of the part's face (its longest size).</summary>
        public double getCutLength()
        {
            Var v = Var == null ? null : Var.Find(x => x.NickName == "kLength");
            return v != null ? Convert.ToDouble(v.Value) : Sizes()[2];
        }

        /// <summary>Cutting width (开料宽): the kWidth variable, else the shorter side of the part's face (its middle size).</summary>
        public double getCutDepth()
        {
            Var v = Var == null ? null : Var.Find(x => x.NickName == "kWidth");
            return v != null ? Convert.ToDouble(v.Value) : Sizes()[1];
        }

        /// <summary>Width, length and height, smallest (the thickness) first.</summary>
        private double[] Sizes()
        {
            double[] s = { Convert.ToDouble(Transform.width), Convert.ToDouble(Transform.length), Convert.ToDouble(Transform.height) };
            Array.Sort(s);
            return s;
        }
    }

    /// <summary>Place, size and outline of a group, part or drill.</summary>
    public class Transform
    {
        [XmlAttribute] public string width { get; set; }
        [XmlAttribute] public string length { get; set; }
        [XmlAttribute] public string height { get; set; }
        [XmlAttribute] public string ax { get; set; }
        [XmlAttribute] public string ay { get; set; }
        [XmlAttribute] public string az { get; set; }
        [XmlAttribute] public string x { get; set; }
        [XmlAttribute] public string y { get; set; }
        [XmlAttribute] public string z { get; set; }
        [XmlAttribute] public string x2 { get; set; }
        [XmlAttribute] public string y2 { get; set; }
        [XmlAttribute] public string z2 { get; set; }
        /// <summary>Drill reference point, and the two ends of a slot.</summary>
        [XmlAttribute] public string x0 { get; set; }
        [XmlAttribute] public string y0 { get; set; }
        [XmlAttribute] public string z0 { get; set; }
        [XmlAttribute] public string x01 { get; set; }
        [XmlAttribute] public string y01 { get; set; }
        [XmlAttribute] public string z01 { get; set; }
        [XmlAttribute] public string x02 { get; set; }
        [XmlAttribute] public string y02 { get; set; }
        [XmlAttribute] public string z02 { get; set; }
        /// <summary>Old interface outline: "x,y,z;x,y,z;..." in absolute coordinates.</summary>
        [XmlAttribute] public string shapedata { get; set; }
        [XmlAttribute] public string pathdata { get; set; }
        /// <summary>New interface outline: "x,y[,r];..." where r is the arc's sweep angle.</summary>
        [XmlAttribute] public string Shape { get; set; }
        [XmlAttribute] public string LoftShape { get; set; }
        [XmlAttribute] public int Side { get; set; }
        [XmlAttribute] public int PosType { get; set; }
        [XmlAttribute] public int closed { get; set; }
        [XmlAttribute] public int face { get; set; }
        [XmlAttribute] public double shapewidth { get; set; }
        [XmlAttribute] public double SectWidth { get; set; }
        /// <summary>Working value of the dimension code, not read from the file.</summary>
        [XmlIgnore] public double diff { get; set; }
    }

    public class Drill
    {
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public string Diam { get; set; }
        [XmlAttribute] public string Depth { get; set; }
        public Transform Transform { get; set; }
    }

    /// <summary>A slot: a drill with a length.</summary>
    public class SpecialDrill : Drill
    {
        [XmlAttribute] public string Length { get; set; }
    }

    public class cxPoint3D
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public cxPoint3D() { }
        public cxPoint3D(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double[] getPos() { return new[] { X, Y, Z }; }
        /// <summary>Writes the coordinates into pos.</summary>
        public void getPos(double[] pos) { pos[0] = X; pos[1] = Y; pos[2] = Z; }
    }

    /// <summary>An outline vertex; R is the sweep angle of the arc to the next vertex (0 = straight).</summary>
    public class Position : cxPoint3D
    {
        public double R { get; set; }
    }

    public static class SetPoint
    {
        /// <summary>Writes the coordinates into the point array.</summary>
        public static void ConvertPoint(double x, double y, double z, double[] point)
        {
            point[0] = x;
            point[1] = y;
            point[2] = z;
        }
    }

    /// <summary>A note (memo) and the box it belongs to.</summary>
    public class ExtentMemo
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Length { get; set; }
        public string Memo { get; set; }
    }

    /// <summary>
    /// A drawn item: position and rotation (degrees about X, Y, Z) relative to its parent, and
    /// its size. getTransform gives the matrix that places it in the drawing.
    /// </summary>
    public class cxObject
    {
        public cxObject Parent { get; set; }
        public string name { get; set; }
        public string Objtype { get; set; }
        public double width { get; set; }
        public double length { get; set; }
        public double height { get; set; }
        public cxPoint3D position { get; set; } = new cxPoint3D();
        public cxPoint3D rotation { get; set; } = new cxPoint3D();
        public List<SpecialDrill> DrillData { get; set; } = new List<SpecialDrill>();

        public virtual void Draw() { }

        /// <summary>Reads name, type, size, place, rotation and drills of the part into obj.</summary>
        public void getPart(Object part, cxObject obj)
        {
            obj.name = part.Name;
            obj.Objtype = part.ObjType;
            Transform t = part.Transform;
            obj.width = Num(t.width);
            obj.length = Num(t.length);
            obj.height = Num(t.height);
            obj.position = new cxPoint3D(Num(t.x), Num(t.y), Num(t.z));
            obj.rotation = new cxPoint3D(Num(t.ax), Num(t.ay), Num(t.az));
            obj.DrillData = part.DrillData ?? new List<SpecialDrill>();
        }

        /// <summary>An attribute left out of the file counts as 0.</summary>
        protected static double Num(string s)
        {
            return string.IsNullOrEmpty(s) ? 0 : Convert.ToDouble(s);
        }

        /// <summary>
        /// The placing matrix: the parent's matrix, then the move to position, then the turns
        /// about Z, Y and X (in that order, X applied first to the item).
        /// </summary>
        public double[,] getTransform()
        {
            double[,] m = Parent == null ? Identity() : Parent.getTransform();
            m = Multiply(m, Translation(position.X, position.Y, position.Z));
            m = Multiply(m, RotationZ(rotation.Z));
            m = Multiply(m, RotationY(rotation.Y));
            m = Multiply(m, RotationX(rotation.X));
            return m;
        }

        public static Position getMinPt(List<Position> pts)
        {
            var p = new Position { X = double.MaxValue, Y = double.MaxValue };
            foreach (var q in pts) { p.X = Math.Min(p.X, q.X); p.Y = Math.Min(p.Y, q.Y); }
            return p;
        }

        public static Position getMaxPt(List<Position> pts)
        {
            var p = new Position { X = double.MinValue, Y = double.MinValue };
            foreach (var q in pts) { p.X = Math.Max(p.X, q.X); p.Y = Math.Max(p.Y, q.Y); }
            return p;
        }

        public static cxPoint3D getMinPt(List<cxPoint3D> pts)
        {
            var p = new cxPoint3D(double.MaxValue, double.MaxValue, double.MaxValue);
            foreach (var q in pts) { p.X = Math.Min(p.X, q.X); p.Y = Math.Min(p.Y, q.Y); p.Z = Math.Min(p.Z, q.Z); }
            return p;
        }

        public static cxPoint3D getMaxPt(List<cxPoint3D> pts)
        {
            var p = new cxPoint3D(double.MinValue, double.MinValue, double.MinValue);
            foreach (var q in pts) { p.X = Math.Max(p.X, q.X); p.Y = Math.Max(p.Y, q.Y); p.Z = Math.Max(p.Z, q.Z); }
            return p;
        }

        private static double[,] Identity()
        {
            return new double[,] { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } };
        }

        private static double[,] Translation(double x, double y, double z)
        {
            var m = Identity();
            m[0, 3] = x; m[1, 3] = y; m[2, 3] = z;
            return m;
        }

        private static double[,] RotationX(double deg)
        {
            double c = Math.Cos(deg * Math.PI / 180), s = Math.Sin(deg * Math.PI / 180);
            return new double[,] { { 1, 0, 0, 0 }, { 0, c, -s, 0 }, { 0, s, c, 0 }, { 0, 0, 0, 1 } };
        }

        private static double[,] RotationY(double deg)
        {
            double c = Math.Cos(deg * Math.PI / 180), s = Math.Sin(deg * Math.PI / 180);
            return new double[,] { { c, 0, s, 0 }, { 0, 1, 0, 0 }, { -s, 0, c, 0 }, { 0, 0, 0, 1 } };
        }

        private static double[,] RotationZ(double deg)
        {
            double c = Math.Cos(deg * Math.PI / 180), s = Math.Sin(deg * Math.PI / 180);
            return new double[,] { { c, -s, 0, 0 }, { s, c, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } };
        }

        private static double[,] Multiply(double[,] a, double[,] b)
        {
            var r = new double[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i, j] += a[i, k] * b[k, j];
            return r;
        }
    }

    /// <summary>A part of a group.</summary>
    public class cxObjectPart : cxObject
    {
    }

    /// <summary>A single group: placed by its Transform inside its compose group.</summary>
    public class cxGroup : cxObject
    {
        public string GoodsType { get; set; }
        public List<cxObject> Objects { get; set; } = new List<cxObject>();

        public cxGroup(SingleGroup group)
        {
            name = group.Name;
            GoodsType = group.GoodsType;
            if (group.Transform != null)
            {
                width = Num(group.Transform.width);
                length = Num(group.Transform.length);
                height = Num(group.Transform.height);
                position = new cxPoint3D(Num(group.Transform.x), Num(group.Transform.y), Num(group.Transform.z));
                rotation = new cxPoint3D(Num(group.Transform.ax), Num(group.Transform.ay), Num(group.Transform.az));
            }
        }
    }

    /// <summary>
    /// A compose group: placed in the room by its Transform. Its angle gets the same half turn as
    /// the drawing code gives it (angles that are not a multiple of 180).
    /// </summary>
    public class cxCompose : cxObject
    {
        public string GoodsType { get; set; }
        public List<cxGroup> Groups { get; set; } = new List<cxGroup>();

        public cxCompose(ComposeGroup group)
        {
            name = group.Name;
            GoodsType = group.GoodsType;
            if (group.Transform != null)
            {
                width = Num(group.Transform.width);
                length = Num(group.Transform.length);
                height = Num(group.Transform.height);
                position = new cxPoint3D(Num(group.Transform.x), Num(group.Transform.y), Num(group.Transform.z));
                double az = Num(group.Transform.az);
                if (az % 180 != 0)
                    az += 180;
                rotation = new cxPoint3D(0, 0, az);
            }
        }
    }
}
