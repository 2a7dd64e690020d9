using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml;
using CNCFileTranslate.Drawing;

namespace DrawPanelExample
{
    /// <summary>
    /// Draws one panel of a bom.xml (its top and bottom views) to a PNG:
    /// DrawPanelExample.exe bom.xml panel.png [NodeID]
    /// Without a NodeID the first Object of class panel is drawn.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: DrawPanelExample bom.xml panel.png [NodeID]");
                return 1;
            }
            var doc = new XmlDocument();
            doc.Load(args[0]);
            string xpath = args.Length > 2 ? "//Object[@NodeID='" + args[2] + "']" : "//Object[@class='panel']";
            XmlNode panel = doc.SelectSingleNode(xpath);
            if (panel == null)
            {
                Console.WriteLine("no panel found: " + xpath);
                return 2;
            }
            float length = Convert.ToSingle(panel.SelectSingleNode("Var[@NickName='Length']").Attributes["Value"].Value);
            float width = Convert.ToSingle(panel.SelectSingleNode("Var[@NickName='Width']").Attributes["Value"].Value);
            float scale = 1f;
            // room for two views, the 100 margins and the dimension band between them
            var rect = new Rectangle(0, 0, (int)((Math.Max(length, width) + 300) * scale), (int)((2 * Math.Max(length, width) + 400) * scale));
            using (var bmp = new Bitmap(rect.Width, rect.Height))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                DrawingHelper.DrawingPanel(g, panel, new PointF(0, 0), rect, scale);
                bmp.Save(args[1], ImageFormat.Png);
            }
            Console.WriteLine("drawn " + panel.Attributes["Name"]?.Value + " to " + args[1]);
            return 0;
        }
    }
}
