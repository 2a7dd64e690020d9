using Cynenor_Common.Helper;
using LorriVo._3DModel;
using LorriVo.MotorFurnitureModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace GarviMex.Operation3D
{
    /// <summary>
    /// 选择材质: the materials (colours) of the product library (PRODUCT.cdb) whose type name holds the colour class
    /// (花色 ...), each shown with its map (product\maps\编号.jpg or product\jpg\编号.JPG). Picking one and
    /// 确定 sets MapFile and the map's size (the picture's pixels), ProductInfo ("PartsNumber=..,PartsName=..,BigClass=..")
    /// and DialogResult true. panelUpdate holds what to change on a composed node (range comBoxFanwei, target comUpdate:
    /// 贴图 / 材质 / 贴图及材质) and the base material (MatSets, "a|b|c"); panelNote18 the note of node type 18.
    /// </summary>
    public class Materials : Window
    {
        public string PartsSubType = "";
        public bool IsPmType = false;
        /// <summary>3D 视图给的对象数据、当前颜色和可选的颜色、基材</summary>
        public string pdata = "";
        public string strNowColorName = "";
        public string ColorSets = "";
        public string MatSets = "";
        public string ThickNess = "";

        /// <summary>选中的材质</summary>
        public string MapFile = "";
        public double MapWidth = 0;
        public double MapHeight = 0;
        public string ProductInfo = "";
        public string BaseName = "";
        public string BaseMat = "";

        /// <summary>"&amp;BigClass=.." 和 "&amp;Thick=.."（为空时不加）</summary>
        public string ProductBigClass { get { return bigClass == "" ? "" : "&BigClass=" + bigClass; } }
        public string ExThick { get { return ThickNess == "" ? "" : "&Thick=" + ThickNess; } }

        public ComboBox comBoxFanwei = new ComboBox() { ItemsSource = new[] { "当前部件", "同类部件", "全部部件" }, SelectedIndex = 0, Margin = new Thickness(2) };
        public ComboBox comUpdate = new ComboBox() { ItemsSource = new[] { "贴图", "材质", "贴图及材质" }, SelectedIndex = 0, Margin = new Thickness(2) };
        public StackPanel panelUpdate = new StackPanel() { Orientation = Orientation.Horizontal };
        public StackPanel panelNote18 = new StackPanel() { Orientation = Orientation.Horizontal };

        private readonly string bigClass;
        private readonly string subColorClass;
        private readonly string subType;
        private readonly ListBox list = new ListBox() { Height = 360 };
        private readonly ComboBox baseBox = new ComboBox() { Width = 120, Margin = new Thickness(2) };

        public Materials(string bigClass, string subColorClass, string subType)
        {
            this.bigClass = bigClass ?? "";
            this.subColorClass = subColorClass ?? "";
            this.subType = subType ?? "";
            Title = "选择材质";
            Width = 460;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ScrollViewer.SetHorizontalScrollBarVisibility(list, ScrollBarVisibility.Disabled);
            list.ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));

            StackPanel panel = new StackPanel() { Margin = new Thickness(8) };
            panelNote18.Children.Add(new TextBlock() { Text = "组件：", VerticalAlignment = VerticalAlignment.Center });
            panelUpdate.Children.Add(new TextBlock() { Text = "范围", VerticalAlignment = VerticalAlignment.Center });
            panelUpdate.Children.Add(comBoxFanwei);
            panelUpdate.Children.Add(new TextBlock() { Text = "更新", VerticalAlignment = VerticalAlignment.Center });
            panelUpdate.Children.Add(comUpdate);
            panelUpdate.Children.Add(new TextBlock() { Text = "基材", VerticalAlignment = VerticalAlignment.Center });
            panelUpdate.Children.Add(baseBox);
            panelNote18.Children.Add(panelUpdate);
            panel.Children.Add(panelNote18);
            panel.Children.Add(list);
            Button ok = new Button() { Content = "确定", Width = 80, Margin = new Thickness(0, 6, 0, 0), HorizontalAlignment = HorizontalAlignment.Right };
            ok.Click += (s, e) => Enter();
            list.MouseDoubleClick += (s, e) => Enter();
            panel.Children.Add(ok);
            Content = panel;
            Loaded += (s, e) => Load();
        }

        private static string MapOf(PartsClass part)
        {
            string basePath = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string dir in new[] { Path.Combine(basePath, "product", "maps"), Path.Combine(basePath, "product", "jpg") })
            {
                if (!Directory.Exists(dir))
                    continue;
                string file = Directory.GetFiles(dir, part.PartsNumber + ".jpg", SearchOption.AllDirectories).FirstOrDefault();
                if (file != null)
                    return file;
            }
            return "";
        }

        /// <summary>The library types whose name holds the colour class (or the sub type), and their parts with a map</summary>
        private void Load()
        {
            baseBox.ItemsSource = MatSets.Split(new[] { '|', ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (BaseMat != "")
                baseBox.SelectedItem = BaseMat;
            string key = subColorClass != "" ? subColorClass : subType;
            List<TablePartsType> types;
            try
            {
                types = WPF3D.DAL.NewPartsBaseHelper.GetTablePartsTypeTree("0", "", "", "", false, false);
            }
            catch (Exception)
            {
                types = new List<TablePartsType>();
            }
            List<TablePartsType> all = new List<TablePartsType>();
            Action<List<TablePartsType>> walk = null;
            walk = l => { foreach (var t in l) { all.Add(t); walk(t.ChildList); } };
            walk(types);
            foreach (var type in all.Where(t => key == "" || t.tname.Contains(key)))
            {
                foreach (var part in WPF3D.DAL.NewPartsBaseHelper.SelectTablePartsByPSTypeID(type.id))
                {
                    string map = MapOf(part);
                    if (map == "")
                        continue;
                    StackPanel item = new StackPanel() { Width = 96, Margin = new Thickness(2), Tag = new[] { map, part.PartsNumber, part.Name } };
                    item.Children.Add(new Image() { Height = 80, Source = new BitmapImage(new Uri(map)) });
                    item.Children.Add(new TextBlock() { Text = part.Name, TextTrimming = TextTrimming.CharacterEllipsis });
                    list.Items.Add(item);
                    if (part.Name == strNowColorName)
                        list.SelectedItem = item;
                }
            }
        }

        private void Enter()
        {
            string[] chosen = (list.SelectedItem as FrameworkElement)?.Tag as string[];
            if (chosen == null)
            {
                MessageBox.Show("请选择材质");
                return;
            }
            MapFile = chosen[0];
            BitmapImage map = new BitmapImage(new Uri(MapFile));
            MapWidth = map.PixelWidth;
            MapHeight = map.PixelHeight;
            ProductInfo = "PartsNumber=" + chosen[1] + ",PartsName=" + chosen[2] + ",BigClass=" + bigClass + ",SubType=" + PartsSubType;
            if (baseBox.SelectedItem != null)
            {
                BaseMat = baseBox.SelectedItem.ToString();
                BaseName = BaseMat;
            }
            DialogResult = true;
        }
    }
}
