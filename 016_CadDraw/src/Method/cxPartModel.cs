using System;
using System.Xml;
using AutoCAD;
using Model;

namespace CadDraw.Method
{
    /// <summary>
    /// A model part (hardware, handle, decoration) drawn as a solid of its size at its place,
    /// coloured by the colour rules. The compose angle and origin and the Terminal setting are
    /// kept for the caller.
    /// </summary>
    public class cxPartModel : cxObjectPart
    {
        public AcadDocument AcadDoc { get; set; }
        public XmlNodeList ColorSetNode { get; set; }
        public string GoodsType { get; set; }
        public SingleGroup Single { get; set; }
        /// <summary>Angle (degrees) and origin of the compose group the model stands in.</summary>
        public double Angle { get; set; }
        public double[] ComposePosition { get; set; }
        public string Terminal { get; set; }
        /// <summary>Model library folder the model comes from.</summary>
        public string LibPath { get; set; }

        public cxPartModel(Model.Object obj, string goodsType, SingleGroup single, double angle, double[] pos, string terminal)
        {
            getPart(obj, this);
            GoodsType = goodsType;
            Single = single;
            Angle = angle;
            ComposePosition = pos;
            Terminal = terminal;
            LibPath = BuiltMethod.CxmtLibPath;
        }

        public override void Draw()
        {
            try
            {
                DrawSolid();
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(cxPartModel), "Draw模型部件！" + ex.Message);
            }
        }

        /// <summary>Draws the model, cuts its drills, colours it and puts it in place.</summary>
        public void DrawDrill()
        {
            try
            {
                Acad3DSolid part = DrawSolid(false);
                foreach (Drill drill in DrillData)
                {
                    if (drill.Name == "开槽") continue;
                    cxDrill cxDrill0 = new cxDrill(drill, 0);
                    cxDrill0.AcadDoc = AcadDoc;
                    part.Boolean(AcBooleanType.acSubtraction, cxDrill0.Draw());
                }
                part.TransformBy(getTransform());
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(cxPartModel), "DrawDrill模型部件！" + ex.Message);
            }
        }

        private Acad3DSolid DrawSolid(bool place = true)
        {
            cxPoint3D center = new cxPoint3D(width / 2, length / 2, height / 2);
            Acad3DSolid part = AcadDoc.ModelSpace.AddBox(center.getPos(), width, length, height);
            ColorRule.Apply(AcadDoc, ColorSetNode, name, GoodsType, part);
            if (place)
                part.TransformBy(getTransform());
            return part;
        }
    }

    /// <summary>
    /// The colour rules of config.xml (Color/Value with Name, GoodsType, R, G, B): a rule with
    /// only Name matches the part name, one with only GoodsType the goods type, one with both
    /// needs both; matching is by containment and the last matching rule wins.
    /// </summary>
    internal static class ColorRule
    {
        internal static void Apply(AcadDocument doc, XmlNodeList rules, string name, string goodsType, AcadEntity part)
        {
            if (rules == null) return;
            foreach (XmlNode node in rules)
            {
                string Name = node.Attributes["Name"].InnerText;
                string g_Type = node.Attributes["GoodsType"].InnerText;
                bool hit = (g_Type == "" && Name != "" && name.Contains(Name))
                    || (Name == "" && g_Type != "" && goodsType.Contains(g_Type))
                    || (Name != "" && g_Type != "" && name.Contains(Name) && goodsType.Contains(g_Type));
                if (hit)
                {
                    AcadAcCmColor color = doc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                    color.SetRGB(Convert.ToInt32(node.Attributes["R"].InnerText), Convert.ToInt32(node.Attributes["G"].InnerText), Convert.ToInt32(node.Attributes["B"].InnerText));
                    part.TrueColor = color;
                }
            }
        }
    }
}
