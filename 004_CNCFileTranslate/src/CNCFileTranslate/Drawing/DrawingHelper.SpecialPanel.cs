/*
 * Turns a shape string into a list of Position values and draws it. The string holds records
 * separated by semicolons, each with comma-separated fields read as x, y and radius, plus further
 * fields by index. SpecialPanel builds the list with the scaled overload of PointArray and passes
 * it to Arc.ExcuteGraphics. The unscaled overload also reads an arc centre and direction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using CNCFileTranslate.Drawing;

namespace CNCFileTranslate.Drawing
{
    public partial class DrawingHelper
    {
        /// <summary>
        /// Draws only when Shape has non-blank text. Either way it returns the incoming point
        /// unchanged.
        /// </summary>
        private static PointF SpecialPanel(float l, float w, String Shape, Graphics graph, PointF point, String matmpr = "", String oclass = "", float scals = 1)
        {
            try
            {
                if (Shape != null && Shape.Trim() != "")
                {
                    List<Position> list = PointArray(Shape, point, matmpr, oclass, scals);
                    Arc.ExcuteGraphics(graph, new Pen(Color.Black), l, w, list, point, matmpr, oclass);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return point;
        }
        public static List<Position> PointArray(String shape, PointF point, String matmpr = "", String oclass = "", float scals = 1)
        {
            List<Position> list = new List<Position>();
            try
            {
                String[] str_shape = shape.Split(';');
                for (int iloop = 0; iloop < str_shape.Length; iloop++)
                {
                    Position pos = new Position();
                    // For these three classes with that matmpr literal, the first two fields are
                    // swapped. For example, "10,20,..." at point (5,5) with scals 2 gives X=45 and
                    // Y=25.
                    if ((oclass == "hbar" || oclass == "dbar" || oclass == "vbar") && matmpr == "竖纹")
                    {
                        pos.X = (Convert.ToDouble(str_shape[iloop].Split(',')[1])) * scals + point.X;
                        pos.Y = (Convert.ToDouble(str_shape[iloop].Split(',')[0])) * scals + point.Y;
                    }
                    else
                    {
                        pos.X = (Convert.ToDouble(str_shape[iloop].Split(',')[0])) * scals + point.X;
                        pos.Y = (Convert.ToDouble(str_shape[iloop].Split(',')[1])) * scals + point.Y;
                    }
                    // The radius is scaled but not offset. Every record needs at least six fields,
                    // or indexing field 5 throws.
                    pos.R = Convert.ToDouble(str_shape[iloop].Split(',')[2]) * scals;
                    pos.A = str_shape[iloop].Split(',')[5];
                    list.Add(pos);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return list;
        }
        public static List<Position> PointArray(String shape)
        {
            List<Position> list = new List<Position>();
            try
            {
                String[] str_shape = shape.Split(';');
                for (int iloop = 0; iloop < str_shape.Length; iloop++)
                {
                    Position pos = new Position();
                    pos.X = Convert.ToDouble(str_shape[iloop].Split(',')[0]);
                    pos.Y = Convert.ToDouble(str_shape[iloop].Split(',')[1]);
                    pos.R = Convert.ToDouble(str_shape[iloop].Split(',')[2]);
                    list.Add(pos);
                    
                    String[] arc_shape = str_shape[iloop].Split(',');
                    // Only records with exactly six fields get CX, CY and ArcCW; CR is fixed at 0.
                    if (arc_shape.Length == 6)
                    {
                        pos.CX = Convert.ToDouble(str_shape[iloop].Split(',')[3]);
                        pos.CY = Convert.ToDouble(str_shape[iloop].Split(',')[4]);
                        pos.CR = 0;
                        pos.ArcCW = str_shape[iloop].Split(',')[5];
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return list;
        }
    }
}
