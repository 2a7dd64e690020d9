using Cynenor_Common.Helper;
using System.Windows;
using System.Windows.Controls;

namespace quarovia
{
    /// <summary>
    /// The size, position and rotation boxes of a selected 3D object, filled from the 3D view's object information
    /// ("width=..&amp;length=..&amp;height=..&amp;xpos=..&amp;ypos=..&amp;zpos=..&amp;xrot=..&amp;yrot=..&amp;zrot=.."). The boxes are
    /// cross-mapped as the main window reads them back: pwidth is the width, pheight the length, pdepth the height.
    /// </summary>
    public class DetailBoxes
    {
        public TextBox pwidth = new TextBox();
        public TextBox pheight = new TextBox();
        public TextBox pdepth = new TextBox();
        public TextBox pX = new TextBox();
        public TextBox pY = new TextBox();
        public TextBox pZ = new TextBox();
        public TextBox pXZ = new TextBox();
        public TextBox pYZ = new TextBox();
        public TextBox pZZ = new TextBox();

        /// <summary>A two-column grid of labelled boxes</summary>
        public Grid Build()
        {
            Grid grid = new Grid() { Margin = new Thickness(6) };
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(60) });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(90) });
            string[] labels = { "宽", "深", "高", "X", "Y", "离地", "X 旋转", "Y 旋转", "Z 旋转" };
            TextBox[] boxes = { pwidth, pheight, pdepth, pX, pY, pZ, pXZ, pYZ, pZZ };
            for (int i = 0; i < boxes.Length; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(26) });
                TextBlock label = new TextBlock() { Text = labels[i], VerticalAlignment = VerticalAlignment.Center };
                Grid.SetRow(label, i);
                Grid.SetRow(boxes[i], i);
                Grid.SetColumn(boxes[i], 1);
                grid.Children.Add(label);
                grid.Children.Add(boxes[i]);
            }
            return grid;
        }

        public void Fill(string info)
        {
            info = info ?? "";
            pwidth.Text = info.GetLineVar("width");
            pheight.Text = info.GetLineVar("length");
            pdepth.Text = info.GetLineVar("height");
            pX.Text = info.GetLineVar("xpos");
            pY.Text = info.GetLineVar("ypos");
            pZ.Text = info.GetLineVar("zpos");
            pXZ.Text = info.GetLineVar("xrot");
            pYZ.Text = info.GetLineVar("yrot");
            pZZ.Text = info.GetLineVar("zrot");
        }
    }
}
