using System;
using System.Collections.Generic;
using System.Linq;
using AutoCAD;
using Model;

namespace CadDraw.Method
{
    /// <summary>
    /// Whole-cabinet dimensions of one compose group (整柜标注): overall width along the bottom,
    /// overall height beside it, depth along the side, the height of each side board, and the
    /// outline of each wine rack. All are turned with the cabinet about its origin.
    /// </summary>
    public class cxComposeObj
    {
        public AcadDocument AcadDoc { get; set; }
        /// <summary>Side boards of the cabinet.</summary>
        public List<Model.Object> CPanleList { get; set; }
        /// <summary>Boards of the wine racks, and the wine rack groups.</summary>
        public List<Model.Object> SpecialPanelJGJ { get; set; }
        public List<SingleGroup> JGJsingle { get; set; }
        public List<ComposeGroup> ComposeGroupList { get; set; }
        public string XMLpath { get; set; }
        public string OrderCode { get; set; }
        public string savepath { get; set; }

        private readonly ComposeGroup group;
        private readonly double angle;
        /// <summary>True when the Transform holds the online designer's coordinates.</summary>
        private readonly bool online;

        public cxComposeObj(ComposeGroup composeGroup, double az, bool online)
        {
            group = composeGroup;
            angle = az;
            this.online = online;
        }

        public void Draw()
        {
            try
            {
                double x = Convert.ToDouble(group.Transform.x);
                double y = Convert.ToDouble(group.Transform.y);
                double z = Convert.ToDouble(group.Transform.z);
                double w = Convert.ToDouble(group.Transform.width);
                double l = Convert.ToDouble(group.Transform.length);
                double h = Convert.ToDouble(group.Transform.height);
                double[] origin = new double[] { x, y, z };
                const double off = 150;

                // overall width, under the cabinet's front
                Dim(new[] { x, y, z }, new[] { x + w, y, z }, new[] { x + w / 2, y - off, z - off }, origin);
                // overall height, left of the cabinet
                Dim(new[] { x, y, z }, new[] { x, y, z + h }, new[] { x - off, y - off, z + h / 2 }, origin);
                // depth, along the left side at the bottom
                Dim(new[] { x, y, z }, new[] { x, y + l, z }, new[] { x - off, y + l / 2, z - off }, origin);

                // side board heights, outside the overall height
                if (CPanleList != null)
                {
                    foreach (Model.Object side in CPanleList)
                    {
                        double sx = x + Convert.ToDouble(side.Transform.x);
                        double sz = z + Convert.ToDouble(side.Transform.z);
                        double sh = Convert.ToDouble(side.Transform.height);
                        Dim(new[] { sx, y, sz }, new[] { sx, y, sz + sh }, new[] { sx - 2 * off, y - off, sz + sh / 2 }, origin);
                    }
                }

                // wine racks: the rack's own width and height
                if (JGJsingle != null)
                {
                    foreach (SingleGroup rack in JGJsingle.Where(s => s.Transform != null))
                    {
                        double rx = x + Convert.ToDouble(rack.Transform.x);
                        double rz = z + Convert.ToDouble(rack.Transform.z);
                        double rw = Convert.ToDouble(rack.Transform.width);
                        double rh = Convert.ToDouble(rack.Transform.height);
                        Dim(new[] { rx, y, rz }, new[] { rx + rw, y, rz }, new[] { rx + rw / 2, y - off, rz + off / 2 }, origin);
                        Dim(new[] { rx, y, rz }, new[] { rx, y, rz + rh }, new[] { rx + off / 2, y - off, rz + rh / 2 }, origin);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(cxComposeObj), "整柜标注！" + ex.Message);
            }
        }

        private void Dim(double[] p1, double[] p2, double[] textPos, double[] origin)
        {
            AcadDimAligned dim = AcadDoc.ModelSpace.AddDimAligned(p1, p2, textPos);
            dim.TextHeight = CadInfo.TextSize > 0 ? CadInfo.TextSize : 1.0;
            dim.ArrowheadSize = 1.0;
            dim.ScaleFactor = 20.0;
            dim.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
            dim.TextColor = AppSetting.TaggingColor;
            dim.DimensionLineColor = AppSetting.DimensionLineColor;
            dim.ExtensionLineColor = AppSetting.ExtensionLineColor;
            BuiltMethod.RotateMethod(origin, angle, dim);
        }
    }
}
