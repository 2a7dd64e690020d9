using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using AutoCAD;
using Model;

namespace CadDraw.Method
{
    /// <summary>
    /// Shared drawing helpers: rotations about a compose group's origin, outline parsing, part
    /// orientation, layers, view directions and the COM message filter.
    /// </summary>
    public static class BuiltMethod
    {
        /// <summary>Folder of the model library (set from the batch window's library folder).</summary>
        public static string CxmtLibPath;

        /// <summary>Turns the entity about the Z axis through pos by angle degrees.</summary>
        public static void RotateMethod(double[] pos, double angle, AcadEntity entity)
        {
            if (entity == null) return;
            entity.Rotate(pos, angle * Math.PI / 180.0);
        }

        /// <summary>
        /// Turns the entity through pos: first by angleX degrees about the X axis, then by angleY
        /// about the Y axis, then by angle about the Z axis.
        /// </summary>
        public static void RotateMethod(double[] pos, double angle, AcadEntity entity, double angleX, double angleY)
        {
            if (entity == null) return;
            if (angleX != 0)
                entity.Rotate3D(pos, new[] { pos[0] + 1, pos[1], pos[2] }, angleX * Math.PI / 180.0);
            if (angleY != 0)
                entity.Rotate3D(pos, new[] { pos[0], pos[1] + 1, pos[2] }, angleY * Math.PI / 180.0);
            RotateMethod(pos, angle, entity);
        }

        /// <summary>
        /// Which way a part lies, from its sizes along X (width), Y (length) and Z (height):
        /// 5 an upright bar (height the largest and both others under a quarter of it),
        /// 1 flat (height the thinnest), 2 standing across (width the thinnest),
        /// 4 facing the front (length the thinnest).
        /// </summary>
        public static int Direction(double width, double length, double height)
        {
            if (height > width && height > length && width * 4 < height && length * 4 < height)
                return 5;
            if (height <= width && height <= length)
                return 1;
            if (width <= length && width <= height)
                return 2;
            return 4;
        }

        /// <summary>
        /// The point pt in the frame of origin turned by az degrees about Z: moved to the origin,
        /// then turned back by az.
        /// </summary>
        public static void getLocal(double[] origin, double az, double[] pt, double[] newPoint)
        {
            double dx = pt[0] - origin[0];
            double dy = pt[1] - origin[1];
            double a = -az * Math.PI / 180.0;
            newPoint[0] = dx * Math.Cos(a) - dy * Math.Sin(a);
            newPoint[1] = dx * Math.Sin(a) + dy * Math.Cos(a);
            newPoint[2] = pt[2] - origin[2];
        }

        /// <summary>Reads an outline "x,y[,r];x,y[,r];..." (r: arc sweep angle to the next vertex).</summary>
        public static void getShape2(string shape, List<Position> list)
        {
            getShape2(shape, list, false, 0, 0);
        }

        /// <summary>
        /// Reads an outline "x,y[,r];..." into list. With vertical grain (isVlty) X and Y change
        /// places. With a cut length and depth the outline is centred in the cut rectangle.
        /// Returns false for an outline of fewer than three vertices or an unreadable one.
        /// </summary>
        public static bool getShape2(string shape, List<Position> list, bool isVlty, double length, double depth)
        {
            if (string.IsNullOrEmpty(shape)) return false;
            var read = new List<Position>();
            try
            {
                foreach (string item in shape.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] v = item.Split(',');
                    var p = new Position();
                    p.X = Convert.ToDouble(v[0]);
                    p.Y = Convert.ToDouble(v[1]);
                    p.R = v.Length > 2 ? Convert.ToDouble(v[2]) : 0;
                    if (isVlty)
                    {
                        double t = p.X; p.X = p.Y; p.Y = t;
                    }
                    read.Add(p);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(BuiltMethod), "getShape2:" + ex.Message);
                return false;
            }
            if (read.Count < 3) return false;
            if (length > 0 && depth > 0)
            {
                Position min = cxObject.getMinPt(read), max = cxObject.getMaxPt(read);
                double offX = (length - (max.X - min.X)) / 2 - min.X;
                double offY = (depth - (max.Y - min.Y)) / 2 - min.Y;
                foreach (var p in read) { p.X += offX; p.Y += offY; }
            }
            list.AddRange(read);
            return true;
        }

        /// <summary>Reads old interface shape data "x,y,z;x,y,z;..." into 3D points.</summary>
        public static void getShape3D(string shapedata, List<cxPoint3D> list)
        {
            if (string.IsNullOrEmpty(shapedata)) return;
            foreach (string item in shapedata.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] v = item.Split(',');
                list.Add(new cxPoint3D(Convert.ToDouble(v[0]), Convert.ToDouble(v[1]), v.Length > 2 ? Convert.ToDouble(v[2]) : 0));
            }
        }

        /// <summary>
        /// View direction for a configured view code, turned with the cabinet's angle az (degrees)
        /// so the view faces the cabinet: 1 front, 2 left, 3 right, 4 top, 5 back, anything else
        /// the south-west isometric view. Tatami platforms are seen from the top in the front view.
        /// </summary>
        public static double[] getViewAngle(string viewangle, string goodsType, double az)
        {
            double[] dir;
            switch ((viewangle ?? "").Trim())
            {
                case "1": dir = goodsType == "榻榻米" ? new double[] { 0, 0, 1 } : new double[] { 0, -1, 0 }; break;
                case "2": dir = new double[] { -1, 0, 0 }; break;
                case "3": dir = new double[] { 1, 0, 0 }; break;
                case "4": dir = new double[] { 0, 0, 1 }; break;
                case "5": dir = new double[] { 0, 1, 0 }; break;
                default: dir = new double[] { -1, -1, 1 }; break;
            }
            double a = az * Math.PI / 180.0;
            return new[] { dir[0] * Math.Cos(a) - dir[1] * Math.Sin(a), dir[0] * Math.Sin(a) + dir[1] * Math.Cos(a), dir[2] };
        }

        /// <summary>Signed area (XY plane) of a polyline given as x,y,z triples; positive when counter-clockwise.</summary>
        public static double get_pline_area(double[] pts)
        {
            int n = pts.Length / 3;
            double area = 0;
            for (int i = 0; i < n; i++)
            {
                int j = (i + 1) % n;
                area += pts[3 * i] * pts[3 * j + 1] - pts[3 * j] * pts[3 * i + 1];
            }
            return area / 2;
        }

        /// <summary>
        /// The cut outline size (cut length and width of the part) and its panel number (Var
        /// PanelNo, 0 without it), which names the DXF layer and folder.
        /// </summary>
        public static void GetVar(Model.Object item, out double lx, out double ly, out double panelNo)
        {
            lx = item.getCutLength();
            ly = item.getCutDepth();
            Var no = item.Var == null ? null : item.Var.Find(v => v.NickName == "PanelNo");
            panelNo = no != null ? Convert.ToDouble(no.Value) : 0;
        }

        /// <summary>
        /// Evaluates the XPath exp on the scene document. An attribute or element selection gives
        /// its text; several matches are joined with split. No match gives "".
        /// </summary>
        public static string GetViewContent(XmlDocument dataDoc, string exp, string split)
        {
            try
            {
                XmlNodeList nodes = dataDoc.SelectNodes(exp);
                var values = new List<string>();
                foreach (XmlNode node in nodes)
                {
                    string text = node.NodeType == XmlNodeType.Attribute ? node.Value : node.InnerText;
                    if (!string.IsNullOrEmpty(text) && !values.Contains(text)) values.Add(text);
                }
                return string.Join(split ?? "", values);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(BuiltMethod), "GetViewContent:" + ex.Message);
                return "";
            }
        }

        /// <summary>Freezes the layer in the one paper space viewport only (VPLAYER).</summary>
        public static void HideLayer(AcadDocument doc, AcadPViewport view, string layerName)
        {
            doc.MSpace = true;
            doc.ActivePViewport = view;
            doc.SendCommand("_.VPLAYER _F " + layerName + " _C  ");
        }

        /// <summary>Makes the named layer current, adding it when the drawing lacks it.</summary>
        public static void setLayer(AcadDocument doc, string name)
        {
            foreach (AcadLayer layer in doc.Layers)
            {
                if (layer.Name == name)
                {
                    doc.ActiveLayer = layer;
                    return;
                }
            }
            doc.ActiveLayer = doc.Layers.Add(name);
        }

        /// <summary>
        /// Draws the part's holes (circles) and slots (lines) on its cut outline for the DXF, on
        /// layer DRILL, in the outline's frame (cut length along X, cut width along Y, from
        /// origin). The part's face by its direction (flat parts X,Y, parts standing across Y,Z,
        /// the others X,Z) is laid with its longer side along the outline's longer side, centred
        /// on it. kind is the part class (panel, vbar, hbar, dbar).
        /// </summary>
        public static void DrillMethod(AcadDocument doc, double[] origin, Model.Object item, int direction, string kind)
        {
            if (item.DrillData == null || item.DrillData.Count == 0) return;
            string layer = doc.ActiveLayer.Name;
            setLayer(doc, "DRILL");
            double lx, ly, panelNo;
            GetVar(item, out lx, out ly, out panelNo);
            double[] size = { Convert.ToDouble(item.Transform.width), Convert.ToDouble(item.Transform.length), Convert.ToDouble(item.Transform.height) };
            int a = direction == 2 ? 1 : 0, b = direction == 1 ? 1 : 2;
            if ((size[a] >= size[b]) != (lx >= ly)) { int t = a; a = b; b = t; }
            Func<string, string, string, double[]> project = (x, y, z) =>
            {
                double[] p = { Convert.ToDouble(x), Convert.ToDouble(y), Convert.ToDouble(z) };
                return new[] { origin[0] + p[a] - (size[a] - lx) / 2, origin[1] + p[b] - (size[b] - ly) / 2, origin[2] };
            };
            foreach (SpecialDrill drill in item.DrillData)
            {
                try
                {
                    if (drill.Name == "开槽")
                    {
                        doc.ModelSpace.AddLine(project(drill.Transform.x01, drill.Transform.y01, drill.Transform.z01),
                            project(drill.Transform.x02, drill.Transform.y02, drill.Transform.z02));
                    }
                    else
                    {
                        doc.ModelSpace.AddCircle(project(drill.Transform.x, drill.Transform.y, drill.Transform.z), Convert.ToDouble(drill.Diam) / 2.0);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(typeof(BuiltMethod), "DrillMethod " + kind + ":" + ex.Message);
                }
            }
            setLayer(doc, layer);
        }

        /// <summary>True when the compose group holds no part to draw.</summary>
        public static bool isNullGroup(ComposeGroup cg)
        {
            if (cg == null || cg.SingleGroup == null) return true;
            return !cg.SingleGroup.Any(sg => sg.Object != null && sg.Object.Any(o => o.cclass != "group"));
        }

        /// <summary>1 when the compose group is a single loose panel, else 0.</summary>
        public static int isOnePanel(ComposeGroup cg)
        {
            var parts = cg.SingleGroup.Where(sg => sg.Object != null).SelectMany(sg => sg.Object).Where(o => o.cclass != "group").ToList();
            return parts.Count == 1 && parts[0].cclass == "panel" ? 1 : 0;
        }

        /// <summary>
        /// OLE message filter: while registered, calls into the busy host program are retried
        /// instead of failing with "application is busy". OLE exists on Windows only; elsewhere
        /// both calls do nothing.
        /// </summary>
        public class MessageFilter : IOleMessageFilter
        {
            public static void Register()
            {
                if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
                IOleMessageFilter oldFilter;
                CoRegisterMessageFilter(new MessageFilter(), out oldFilter);
            }

            public static void Revoke()
            {
                if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
                IOleMessageFilter oldFilter;
                CoRegisterMessageFilter(null, out oldFilter);
            }

            int IOleMessageFilter.HandleInComingCall(int dwCallType, IntPtr hTaskCaller, int dwTickCount, IntPtr lpInterfaceInfo)
            {
                return 0; // SERVERCALL_ISHANDLED
            }

            int IOleMessageFilter.RetryRejectedCall(IntPtr hTaskCallee, int dwTickCount, int dwRejectType)
            {
                if (dwRejectType == 2) // SERVERCALL_RETRYLATER
                    return 99;         // retry at once (after 99 ms)
                return -1;             // cancel the call
            }

            int IOleMessageFilter.MessagePending(IntPtr hTaskCallee, int dwTickCount, int dwPendingType)
            {
                return 2; // PENDINGMSG_WAITDEFPROCESS
            }

            [DllImport("Ole32.dll")]
            private static extern int CoRegisterMessageFilter(IOleMessageFilter newFilter, out IOleMessageFilter oldFilter);
        }

        [ComImport, Guid("00000016-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IOleMessageFilter
        {
            [PreserveSig]
            int HandleInComingCall(int dwCallType, IntPtr hTaskCaller, int dwTickCount, IntPtr lpInterfaceInfo);
            [PreserveSig]
            int RetryRejectedCall(IntPtr hTaskCallee, int dwTickCount, int dwRejectType);
            [PreserveSig]
            int MessagePending(IntPtr hTaskCallee, int dwTickCount, int dwPendingType);
        }
    }
}
