using System.Drawing;
using System.Drawing.Drawing2D;

namespace CNCFileTranslate.Drawing
{
    public partial class DrawingHelper
    {
        /// <summary>
        /// 画坐标系: X axis to the right and Y axis downwards from the panel origin (its top-left
        /// corner), each with an arrow and its letter.
        /// </summary>
        public static void DrawingCoordinateSystem(Graphics graph, PointF point)
        {
            Pen axisPen = new Pen(Color.Red, 1);
            axisPen.EndCap = LineCap.ArrowAnchor;
            Font font = new Font("宋体", 8);
            graph.DrawLine(axisPen, point, new PointF(point.X + 30, point.Y));
            graph.DrawLine(axisPen, point, new PointF(point.X, point.Y + 30));
            graph.DrawString("X", font, Brushes.Red, new PointF(point.X + 32, point.Y - 6));
            graph.DrawString("Y", font, Brushes.Red, new PointF(point.X - 4, point.Y + 32));
            axisPen.Dispose();
            font.Dispose();
        }

        /// <summary>
        /// 绘制整板尺寸: the overall length above the panel and the overall width left of it, each
        /// as a dimension line with extension lines and its text. w and h are the real sizes (the
        /// text); the lines are w * scale and h * scale long. lengthText and widthText go before
        /// the numbers.
        /// </summary>
        public static void DrawingGlobalDimension(Graphics graph, PointF point, float w, float h, float scale, string lengthText, string widthText)
        {
            float dl = w * scale;
            float dw = h * scale;
            // Outside the feature chains, which sit 40-60 units from the panel.
            float offset = 80 * scale;
            Pen linePen = new Pen(Color.Blue, 1);
            linePen.StartCap = LineCap.ArrowAnchor;
            linePen.EndCap = LineCap.ArrowAnchor;
            Pen extPen = new Pen(Color.Blue, 1);
            extPen.DashStyle = DashStyle.Dot;
            Font font = new Font("宋体", 9);

            //长度
            graph.DrawLine(extPen, point, new PointF(point.X, point.Y - offset - 5));
            graph.DrawLine(extPen, new PointF(point.X + dl, point.Y), new PointF(point.X + dl, point.Y - offset - 5));
            graph.DrawLine(linePen, new PointF(point.X, point.Y - offset), new PointF(point.X + dl, point.Y - offset));
            string ltext = lengthText + w.ToString("0.##");
            SizeF lsize = graph.MeasureString(ltext, font);
            graph.DrawString(ltext, font, Brushes.Blue, new PointF(point.X + (dl - lsize.Width) / 2, point.Y - offset - lsize.Height));

            //宽度
            graph.DrawLine(extPen, point, new PointF(point.X - offset - 5, point.Y));
            graph.DrawLine(extPen, new PointF(point.X, point.Y + dw), new PointF(point.X - offset - 5, point.Y + dw));
            graph.DrawLine(linePen, new PointF(point.X - offset, point.Y), new PointF(point.X - offset, point.Y + dw));
            string wtext = widthText + h.ToString("0.##");
            SizeF wsize = graph.MeasureString(wtext, font);
            GraphicsState state = graph.Save();
            graph.TranslateTransform(point.X - offset - wsize.Height, point.Y + (dw + wsize.Width) / 2);
            graph.RotateTransform(-90);
            graph.DrawString(wtext, font, Brushes.Blue, new PointF(0, 0));
            graph.Restore(state);

            linePen.Dispose();
            extPen.Dispose();
            font.Dispose();
        }
    }
}
