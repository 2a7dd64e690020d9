/*
 * A WPF window for viewing and editing the properties of one selected model. Callers fill the
 * public fields and then call one of SetValue_One to SetValue_Five; each of these first hides
 * every panel through HiddenAllOpt, then shows and fills only the panels that kind of object
 * needs. Key and click handlers write each edit straight back into the same public fields. The
 * onupvalue event (Up_Props) and ShiShiXiuGai (Enter in a size or position box) tell subscribers
 * that the fields are ready to read. The constructor builds three thumbnail galleries from .jpg
 * files under APP_Path. Clicking a thumbnail reads height and width from the matching .xml file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.IO;
using System.Xml;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;

namespace GarviMex
{
    /// <summary>
    /// Details.xaml 的交互逻辑
    /// </summary>
    public partial class Details : Window
    {
        /// <summary>
        /// Both events use this parameterless delegate, so subscribers receive no data and must
        /// read the window's public fields when an event fires.
        /// </summary>
        public delegate void upvalue();
        /// <summary>
        /// 值修改功能
        /// </summary>
        public event upvalue onupvalue;
        /// <summary>
        /// 实时修改的值
        /// </summary>
        public event upvalue ShiShiXiuGai;
        /// <summary>
        /// Root folder for the galleries. It is set before InitializeComponent and the Bind_ calls,
        /// which build every sects path from it; the thumbnail click handlers also use it to find
        /// the .xml files.
        /// </summary>
        public string APP_Path = "";

        /// <summary>
        /// 当前选中模型名称
        /// </summary>
        public string Y_Name = "";
        /// <summary>
        /// 当前选中的操作类型
        /// </summary>
        public string Y_OptType = "";
        /// <summary>
        /// 长度是属性
        /// </summary>
        public float Y_Chang = 0;
        /// <summary>
        /// 宽度或者深度属性
        /// </summary>
        public float Y_Kuan = 0;
        /// <summary>
        /// 高度属性
        /// </summary>
        public float Y_Gao = 0;
        /// <summary>
        /// 厚度属性
        /// </summary>
        public float Y_Hou = 0;
        /// <summary>
        /// 标高属性
        /// </summary>
        public float Y_BiaoGao = 0;


        /// <summary>
        /// 左侧和右侧延伸
        /// </summary>
        public float leftlength = 0;
        public float Rightlength = 0;
        /// <summary>
        /// A value of 0 means the door frame (MenTao) or threshold (MenKan) is off; SetMenKanValue
        /// treats any other value as on, and the click handlers only write 0 or 1.
        /// </summary>
        public int MenTao = 0;
        public float MenTao_Kuan = 0;
        public int MenKan = 0;
        public float MenKan_Len = 0;
        /// <summary>
        /// Holds the label of the chosen door-frame thumbnail, which is the file name without
        /// extension under sects\wdframe.
        /// </summary>
        public string Y_MenTao_Sect = "";
        /// <summary>
        /// 装饰线的参数
        /// </summary>
        public int HasZsline = 0;
        /// <summary>
        /// Height and depth come from the cxshapes height and width attributes of the chosen
        /// profile file, or fall back to 100 and 10 when an attribute is blank; ZsLine_Sect holds
        /// the profile's name.
        /// </summary>
        public float ZsLine_height = 0;
        public float ZsLine_depth = 0;
        public int ZsLine_HasLight = 0;
        public string ZsLine_LightColor = "";
        public string ZsLine_Sect = "";

        /// <summary>
        /// 地面参数
        /// </summary>
        public string Ground_Type = "";
        /// <summary>
        /// Mirrors obj_xianshimianji directly: checked means true.
        /// </summary>
        public bool Ground_ShowArea = true;
        public float Ground_Area = 0;
        /// <summary>
        /// Stored inverted relative to its checkbox: a checked obj_jisuanmianji means false, and
        /// typing a valid area also sets it to false.
        /// </summary>
        public bool Ground_CalArea = true;
        public bool Ground_IsRoomGround = true;

        /// <summary>
        /// 换脸
        /// </summary>
        public bool Huan_ShengCheng = false;
        public bool Huan_DengCao = false;
        public bool Huan_TongDeng = false;
        public bool Huan_DingJiaoXian = false;
        /// <summary>
        /// SetDiMian shows these starting values (200, 650, 2000) unless a caller has overwritten
        /// them.
        /// </summary>
        public float Huan_HouDu = 200;
        public float Huan_KuanDu = 650;
        public float Huan_JianJu = 2000;


        /// <summary>
        /// 现在的模型参数
        /// </summary>
        public string Y_N_Name = "";
        /// <summary>
        /// Each Y_N_ field is shown by SetNewChangKuanGao and written back by the matching obj_n_*
        /// KeyUp handler; if Y_N_Name is empty, the name row is hidden.
        /// </summary>
        public string Y_N_Pid3D = "";
        public float Y_N_Kuan = 0;
        public float Y_N_Sheng = 0;
        public float Y_N_Gao = 0;
        public float Y_N_X = 0;
        public float Y_N_Y = 0;
        public float Y_N_Z = 0;
        public float Y_N_XAng = 0;
        public float Y_N_YAng = 0;
        public float Y_N_ZAng = 0;

        /// <summary>
        /// InitializeComponent must run before the Bind_ methods, because they add tiles to panels
        /// it creates. Directory.GetFiles throws if any of the three sects folders is missing,
        /// which makes the constructor fail.
        /// </summary>
        public Details(string path)
        {
            this.APP_Path = path;
            InitializeComponent();
            Bind_JiaoXian();

            Bind_MenTao();

            Bind_TiiaoXian();
        }

        /// <summary>
        /// 关闭时隐藏窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Close(object sender, RoutedEventArgs e)
        {
            // Hides instead of closing so the same instance, its fields and its galleries can be
            // shown again; a closed WPF window cannot be shown again.
            this.Hide();
        }

        /// <summary>
        /// Shows the opt_changkuangao panel; the width label switches to "深度:" when Y_Name contains
        /// "门".
        /// </summary>
        public void SetChangKuanGaoValue()
        {
            opt_changkuangao.Visibility = Visibility.Visible;

            if (Y_Name.Contains("门"))
            {
                ele_kuandu.Text = "深度:";
            }
            else
            {
                ele_kuandu.Text = "宽度:";
            }
         
            // ToString and the float.Parse calls in the KeyUp handlers both use the current
            // culture, so the text shown here parses back to the same value.
            obj_chang.Text = Y_Chang.ToString();
            obj_kuan.Text = Y_Kuan.ToString();
            obj_gao.Text = Y_Gao.ToString();
            obj_biaogao.Text = Y_BiaoGao.ToString();
        }


        /// <summary>
        /// Fills the size/position panel from the Y_N_ fields, then applies the read-only rules for
        /// Y_OptType.
        /// </summary>
        public void SetNewChangKuanGao()
        {
            opt_xin_changkuangao.Visibility = Visibility.Visible;
            // An empty name collapses the name/id row; otherwise the row shows Y_N_Name and
            // Y_N_Pid3D.
            if (Y_N_Name != "")
            {
                opt_xin_mincheng.Visibility = Visibility.Visible;
                obj_n_name.Text = Y_N_Name;
                obj_n_pid3d.Text = Y_N_Pid3D;
            }
            else
            {
                opt_xin_mincheng.Visibility = Visibility.Collapsed;
            }

            obj_n_gao.Text = Y_N_Gao.ToString();
            obj_n_kuan.Text = Y_N_Kuan.ToString();
            obj_n_shen.Text = Y_N_Sheng.ToString();
            obj_n_x.Text = Y_N_X.ToString();
            obj_n_xang.Text = Y_N_XAng.ToString();
            obj_n_y.Text = Y_N_Y.ToString();
            obj_n_yang.Text = Y_N_YAng.ToString();
            obj_n_z.Text = Y_N_Z.ToString();
            obj_n_zang.Text = Y_N_ZAng.ToString();
            SetNewChangKuanGaoAllOpt(this.Y_OptType);
        }
        /// <summary>
        /// Checks run in order and the first match wins; Contains is case-sensitive. Door, window
        /// and balcony types allow editing of z and all three sizes. "wall" allows z, width and
        /// height. "Furniture" allows x, y, z and all sizes. The three angle boxes are read-only in
        /// every case.
        /// </summary>
        public void SetNewChangKuanGaoAllOpt(string objname)
        {
            if (objname.Contains("windowoperate")
                || objname.Contains("door")
                || objname.Contains("BalconyOpreate")
                 )
            {
                obj_n_x.IsReadOnly = true;
                obj_n_y.IsReadOnly = true;
                obj_n_z.IsReadOnly = false;
                obj_n_xang.IsReadOnly = true;
                obj_n_yang.IsReadOnly = true;
                obj_n_zang.IsReadOnly = true;
                obj_n_kuan.IsReadOnly = false;
                obj_n_shen.IsReadOnly = false;
                obj_n_gao.IsReadOnly = false;
                return;
            }

            if (objname.Contains("wall"))
            {
                obj_n_x.IsReadOnly = true;
                obj_n_y.IsReadOnly = true;
                obj_n_z.IsReadOnly = false;
                obj_n_xang.IsReadOnly = true;
                obj_n_yang.IsReadOnly = true;
                obj_n_zang.IsReadOnly = true;
                obj_n_kuan.IsReadOnly = false;
                obj_n_shen.IsReadOnly = true;
                obj_n_gao.IsReadOnly = false;
                return;
            }

            if (objname.Contains("Furniture"))
            {
                obj_n_x.IsReadOnly = false;
                obj_n_y.IsReadOnly = false;
                obj_n_z.IsReadOnly = false;
                obj_n_xang.IsReadOnly = true;
                obj_n_yang.IsReadOnly = true;
                obj_n_zang.IsReadOnly = true;
                obj_n_kuan.IsReadOnly = false;
                obj_n_shen.IsReadOnly = false;
                obj_n_gao.IsReadOnly = false;
                return;
            }
            // Fallback for any other type: only z and height stay editable.
            obj_n_x.IsReadOnly = true;
            obj_n_y.IsReadOnly = true;
            obj_n_z.IsReadOnly = false;
            obj_n_xang.IsReadOnly = true;
            obj_n_yang.IsReadOnly = true;
            obj_n_zang.IsReadOnly = true;
            obj_n_kuan.IsReadOnly = true;
            obj_n_shen.IsReadOnly = true;
            obj_n_gao.IsReadOnly = false;
        }
        /// <summary>
        /// Each SetValue_ variant starts with HiddenAllOpt, so panels from the previously shown
        /// object never stay visible. One shows only size and position; Two adds the door panel,
        /// Three adds the trim panel, Four shows only ground, and Five handles columns.
        /// </summary>
        public void SetValue_One()
        {
            HiddenAllOpt();
            SetNewChangKuanGao();
        }

        public void SetValue_Two()
        {
            HiddenAllOpt();
            SetNewChangKuanGao();
            SetMenKanValue();
        }

        /// <summary>
        /// The three text boxes are cleared first, so a flag of 0 leaves them empty instead of
        /// showing the previous object's values.
        /// </summary>
        private void SetMenKanValue()
        {
            opt_menkan.Visibility = Visibility.Visible;
            obj_mentao_kuan.Text = "";
            obj_mentaoWeiZhi.Text = "";
            obj_menkan_len.Text = "";
            if (this.MenTao == 0)
            {
                this.obj_mentao.IsChecked = false;
            }
            else
            {
                this.obj_mentao.IsChecked = true;
                this.obj_mentao_kuan.Text = this.MenTao_Kuan.ToString();
                this.obj_mentaoWeiZhi.Text = this.Y_MenTao_Sect;

            }
            if (this.MenKan == 0)
            {
                this.obj_menkan.IsChecked = false;
            }
            else
            {
                this.obj_menkan.IsChecked = true;
                this.obj_menkan_len.Text = this.MenKan_Len.ToString();
            }
        }



        public void SetValue_Three()
        {
            HiddenAllOpt();
            SetNewChangKuanGao();
            SetZsLineValue();
        }
        /// <summary>
        /// Unlike the other variants, this one skips the size/position panel; tps supplies the
        /// entries of the ground-type combo box.
        /// </summary>
        public void SetValue_Four(List<string> tps)
        {
            HiddenAllOpt();
            opt_dimian.Visibility = Visibility.Visible;
            SetDiMian(tps);

        }
        /// <summary>
        /// 设置柱子的属性
        /// </summary>
        public void SetValue_Five()
        {
            HiddenAllOpt();
            SetNewChangKuanGao();
            // Only these two exact names get the fixed 400 height and the trim panel. Other names
            // keep whatever Height the window already had.
            if (Y_Name == "圆柱" || Y_Name == "方柱")
            {
                this.Height = 400;
                SetZsLineValue();
            }
        }


        /// <summary>
        /// Items are cleared before being refilled, so repeated calls do not duplicate entries.
        /// Each entry is a TextBlock because obj_dimianleixin_SelectionChanged reads its Text.
        /// </summary>
        private void SetDiMian(List<string> tps)
        {
            ItemCollection itemsa = obj_dimianleixin.Items;
            itemsa.Clear();
            obj_roomname.Text = Ground_Type;
            for (int i = 0; i < tps.Count; i++)
            {
                itemsa.Add(new TextBlock() { Text = tps[i] });
            }

            // Inverted to match Ground_CalArea: if Ground_CalArea is true, the box is unchecked.
            obj_jisuanmianji.IsChecked = !Ground_CalArea;
            obj_xianshimianji.IsChecked = Ground_ShowArea;
            obj_dimianmianji.Text = this.Ground_Area.ToString();

            #region 换脸

            obj_huan_shengcheng.IsChecked = Huan_ShengCheng;
            obj_huam_dingjiaoxian.IsChecked = Huan_DingJiaoXian;
            obj_huan_dengcao.IsChecked = Huan_DengCao;
            obj_huan_houdu.Text = this.Huan_HouDu.ToString();
            obj_huan_jianju.Text = this.Huan_JianJu.ToString();
            obj_huan_kuandu.Text = this.Huan_KuanDu.ToString();
            obj_huan_tongdeng.IsChecked = Huan_TongDeng;
            #endregion
        }

        /// <summary>
        /// Collapses all six optional panels; every public SetValue_ method calls this first.
        /// </summary>
        private void HiddenAllOpt()
        {
            opt_xin_mincheng.Visibility = Visibility.Collapsed;
            opt_xin_changkuangao.Visibility = Visibility.Collapsed;
            opt_changkuangao.Visibility = Visibility.Collapsed;
            opt_menkan.Visibility = Visibility.Collapsed;
            opt_zhuangshixian.Visibility = Visibility.Collapsed;
            opt_dimian.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Removes the highlight from the trim and foot galleries and shows only one set. "地台", or
        /// any name containing "柱", gets the foot gallery; every other name gets the trim gallery
        /// and the light row. The controls are reset first and then filled only when HasZsline is
        /// nonzero.
        /// </summary>
        private void SetZsLineValue()
        {
            opt_zhuangshixian.Visibility = Visibility.Visible;
            ClearZhuangShiXian();
            Clear_TiJiaoXianXian();
            xs_tijiaoxian.Visibility = Visibility.Collapsed;
            xs_jiaoxian.Visibility = Visibility.Collapsed;
            xs_dengdai.Visibility = Visibility.Collapsed;
            if (Y_Name == "地台" || Y_Name.Contains("柱"))
            {
                xs_tijiaoxian.Visibility = Visibility.Visible;
            }
            else
            {
                xs_jiaoxian.Visibility = Visibility.Visible;
                xs_dengdai.Visibility = Visibility.Visible;
            }
            obj_shifoushoubian.IsChecked = false;
            obj_dendai.IsChecked = false;
            this.obj_shoubianyangshi.Text = "";
            this.obj_shoubiangaodu.Text = "";
            this.obj_shoubiankuandu.Text = "";

            // When HasZsline is 0, the controls stay in the reset state set just above.
            if (this.HasZsline == 0)
            {

            }
            else
            {
                obj_shifoushoubian.IsChecked = true;
                if (this.ZsLine_HasLight == 0)
                {
                    obj_dendai.IsChecked = false;
                }
                else
                {
                    obj_dendai.IsChecked = true;
                }
                this.obj_shoubianyangshi.Text = ZsLine_Sect;
                this.obj_shoubiangaodu.Text = ZsLine_height.ToString();
                this.obj_shoubiankuandu.Text = ZsLine_depth.ToString();
            }
        }

        /// <summary>
        /// 更新属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Up_Props(object sender, RoutedEventArgs e)
        {
            // The room-name text is copied into Ground_Type before raising onupvalue; the other
            // fields are already current because the handlers update them on every key or click.
            this.Ground_Type = this.obj_roomname.Text;
            onupvalue?.Invoke();
        }
        /// <summary>
        /// 修改信息
        /// </summary>
        private void XiuGai()
        {
            // Raised only from the x, y, z, width, depth and height boxes, when Enter is released
            // and the text parsed.
            ShiShiXiuGai?.Invoke();
        }

        /// <summary>
        /// 更新门槛的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void obj_menkan_len_KeyUp(object sender, KeyEventArgs e)
        {
            // Runs on every key release. Text that does not parse (for example "", "-" or "12a")
            // is ignored and the field keeps its last value, so typing "12a" leaves MenKan_Len at
            // 12.
            try
            {
                MenKan_Len = float.Parse(obj_menkan_len.Text);
            }
            catch (Exception)
            {


            }
        }

        /// <summary>
        /// 更新门套宽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void obj_mentao_len_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                MenTao_Kuan = float.Parse(obj_mentao_kuan.Text);
            }
            catch (Exception)
            {


            }
        }

        private void obj_menkan_Click(object sender, RoutedEventArgs e)
        {
            // Unchecking clears the box and sets the flag to 0 but keeps MenKan_Len, so checking
            // again puts the last length back into the box.
            if (this.obj_menkan.IsChecked == false)
            {
                this.obj_menkan_len.Text = "";
                this.obj_menkan.IsChecked = false;
                this.MenKan = 0;

            }
            else
            {
                this.obj_menkan_len.Text = this.MenKan_Len.ToString();
                this.obj_menkan.IsChecked = true;
                this.MenKan = 1;
            }
        }

        /// <summary>
        /// Same toggle pattern for the door frame: MenTao_Kuan survives unchecking and is shown
        /// again on re-check.
        /// </summary>
        private void obj_mentao_Click(object sender, RoutedEventArgs e)
        {
            if (this.obj_mentao.IsChecked == false)
            {
                this.obj_mentao_kuan.Text = "";
                this.obj_mentao.IsChecked = false;
                this.MenTao = 0;

            }
            else
            {
                this.obj_mentao_kuan.Text = this.MenTao_Kuan.ToString();
                this.obj_mentao.IsChecked = true;
                this.MenTao = 1;
            }
        }

        private void Grid_MouseMove(object sender, MouseButtonEventArgs e)
        {
            // DragMove lets the window be moved from this grid; WPF requires the left mouse button
            // to be down when DragMove is called.
            this.DragMove();
        }
        /// <summary>
        /// 装饰线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ZhuangShiXian_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The sender is a tile StackPanel built by Bind_JiaoXian. Its Children[1] is the label
            // TextBlock, and its parent Border is the highlighted frame, so the tile layout must
            // not change. The other tiles are cleared first, so only one tile stays highlighted.
            ClearZhuangShiXian();
            StackPanel sp = sender as StackPanel;
            Border border = sp.Parent as Border;
            border.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            obj_shoubianyangshi.Text = (sp.Children[1] as TextBlock).Text;

            this.ZsLine_Sect = obj_shoubianyangshi.Text;

            string xml_path = this.APP_Path + "\\sects\\" + obj_shoubianyangshi.Text + ".xml";
            XmlDocument doc = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities.
            doc.XmlResolver = null;
            // Throws if sects\<label>.xml does not exist; nothing here catches the exception.
            doc.Load(xml_path);
            // Selects the root element only if it is named cxshapes. Otherwise the result is null
            // and the next line throws. A missing attribute gives an empty string, which the
            // checks below replace.
            XmlElement xmlelt1 = (XmlElement)doc.SelectSingleNode("cxshapes");
            obj_shoubiangaodu.Text = xmlelt1.GetAttribute("height");
            obj_shoubiankuandu.Text = xmlelt1.GetAttribute("width");

            obj_shifoushoubian.IsChecked = true;
            this.HasZsline = 1;
            // Example: a height attribute of "" shows "100" and stores 100; "80" stores 80. A
            // value that is present but not numeric makes float.Parse throw.
            if (!string.IsNullOrWhiteSpace(obj_shoubiangaodu.Text))
            {
                this.ZsLine_height = float.Parse(obj_shoubiangaodu.Text);
            }
            else
            {
                obj_shoubiangaodu.Text = "100";
                this.ZsLine_height = 100;
            }

            if (!string.IsNullOrWhiteSpace(obj_shoubiankuandu.Text))
            {
                this.ZsLine_depth = float.Parse(obj_shoubiankuandu.Text);
            }
            else
            {
                obj_shoubiankuandu.Text = "10";
                this.ZsLine_depth = 10;
            }
        }
        /// <summary>
        /// Makes every Border in the trim gallery transparent. The exact type test skips any child
        /// that is not exactly a Border.
        /// </summary>
        private void ClearZhuangShiXian()
        {
            int childcount = VisualTreeHelper.GetChildrenCount(opt_showjiaoxianleixin);
            for (int i = 0; i < childcount; i++)
            {
                DependencyObject dp = VisualTreeHelper.GetChild(opt_showjiaoxianleixin, i);
                if (dp.GetType() == typeof(Border))
                {
                    (dp as Border).BorderBrush = new SolidColorBrush(Color.FromArgb(0, 0, 0, 0));
                }
            }
        }
        /// <summary>
        /// 是否收边
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void obj_shifoushoubian_Click(object sender, RoutedEventArgs e)
        {
            // Tracks the checkbox directly: checked gives 1 and unchecked gives 0.
            if (obj_shifoushoubian.IsChecked == true)
            {
                this.HasZsline = 1;
            }
            else
            {
                this.HasZsline = 0;
            }
        }

        /// <summary>
        /// Checked gives 1 and unchecked gives 0; SetZsLineValue reads this value back.
        /// </summary>
        private void obj_dendai_Click(object sender, RoutedEventArgs e)
        {
            if (obj_dendai.IsChecked == true)
            {
                this.ZsLine_HasLight = 1;
            }
            else
            {
                this.ZsLine_HasLight = 0;

            }
        }

        /// <summary>
        /// Same parse-or-keep pattern as the other KeyUp handlers; invalid text leaves ZsLine_depth
        /// unchanged.
        /// </summary>
        private void obj_shoubiankuandu_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                ZsLine_depth = float.Parse(obj_shoubiankuandu.Text);
            }
            catch (Exception)
            {


            }
        }

        private void obj_shoubiangaodu_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                ZsLine_height = float.Parse(obj_shoubiangaodu.Text);
            }
            catch (Exception)
            {


            }
        }
        // 标高改之后
        private void obj_biaogao_KeyUp(object sender, KeyEventArgs e)
        {
            // Unlike GetTxtBoxValue, invalid text is left in the box untouched; only the field
            // keeps its previous value.
            try
            {
                this.Y_BiaoGao = float.Parse(obj_biaogao.Text);
            }
            catch (Exception)
            {


            }
        }

        private void obj_chang_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                this.Y_Chang = float.Parse(obj_chang.Text);
            }
            catch (Exception)
            {


            }
        }

        private void obj_kuan_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                this.Y_Kuan = float.Parse(obj_kuan.Text);


            }
            catch (Exception)
            {


            }
        }

        private void obj_gao_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                this.Y_Gao = float.Parse(obj_gao.Text);

            }
            catch (Exception)
            {


            }
        }

        private void Bind_JiaoXian()
        {
            // Any path that contains ".jpg" (case-sensitive, anywhere in the path) becomes a tile.
            // The label is the text after the last backslash, up to the first dot:
            // "…\sects\abc.jpg" becomes "abc", and "a.b.jpg" becomes "a", so the click handler
            // will look for a.xml.
            string path = APP_Path + "//sects";
            string[] fis = Directory.GetFiles(path);
            foreach (var fr in fis)
            {
                if (fr.Contains(".jpg"))
                {
                    // Each tile is a Border holding a StackPanel with [Image, TextBlock]; the
                    // click handler and ClearZhuangShiXian depend on this nesting.
                    Border bd = new Border();
                    StackPanel sp = new StackPanel();
                    Image img = new Image();
                    bd.BorderThickness = new Thickness(2, 2, 2, 2);
                    bd.Margin = new Thickness(3, 3, 3, 5);
                    sp.MouseLeftButtonDown += ZhuangShiXian_MouseLeftButtonDown;
                    img.Source = new BitmapImage(new Uri(fr));
                    img.Width = 90;
                    TextBlock tbb = new TextBlock() { TextAlignment = TextAlignment.Center };
                    var col1 = fr.Substring(fr.LastIndexOf("\\") + 1);
                    var col2 = col1.Split('.');
                    var col3 = col2[0];
                    tbb.Text = col3;
                    bd.Child = sp;
                    sp.Children.Add(img);
                    sp.Children.Add(tbb);
                    opt_showjiaoxianleixin.Children.Add(bd);
                }
            }
        }



        private void Bind_MenTao()
        {
            // Same gallery build for door-frame profiles under sects\wdframe. Its tiles go to
            // opt_showmemtaoleixin and use MenTao_MouseLeftButtonDown.
            string path = APP_Path + "//sects//wdframe";
            string[] fis = Directory.GetFiles(path);
            foreach (var fr in fis)
            {
                if (fr.Contains(".jpg"))
                {
                    Border bd = new Border();
                    StackPanel sp = new StackPanel();
                    Image img = new Image();
                    bd.BorderThickness = new Thickness(2, 2, 2, 2);
                    bd.Margin = new Thickness(3, 3, 3, 5);
                    sp.MouseLeftButtonDown += MenTao_MouseLeftButtonDown;
                    img.Source = new BitmapImage(new Uri(fr));
                    img.Width = 90;
                    TextBlock tbb = new TextBlock();
                    tbb.TextAlignment = TextAlignment.Center;
                    var col1 = fr.Substring(fr.LastIndexOf("\\") + 1);
                    var col2 = col1.Split('.');
                    var col3 = col2[0];
                    tbb.Text = col3;
                    bd.Child = sp;
                    sp.Children.Add(img);
                    sp.Children.Add(tbb);
                    opt_showmemtaoleixin.Children.Add(bd);
                }
            }
        }
        /// <summary>
        /// Highlights the clicked door-frame tile and loads sects\wdframe\&lt;label&gt;.xml. The
        /// width attribute goes into MenTao_Kuan, with 10 when it is blank, and selecting a tile
        /// turns the door frame on.
        /// </summary>
        private void MenTao_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ClearMenTao();
            StackPanel sp = sender as StackPanel;
            Border border = sp.Parent as Border;
            border.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            obj_mentaoWeiZhi.Text = (sp.Children[1] as TextBlock).Text;

            this.Y_MenTao_Sect = obj_mentaoWeiZhi.Text;

            string xml_path = this.APP_Path + "\\sects\\wdframe\\" + obj_mentaoWeiZhi.Text + ".xml";
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(xml_path);
            XmlElement xmlelt1 = (XmlElement)doc.SelectSingleNode("cxshapes");
            obj_mentaogaodu.Text = xmlelt1.GetAttribute("height");
            obj_mentao_kuan.Text = xmlelt1.GetAttribute("width");

            obj_mentao.IsChecked = true;
            this.MenTao = 1;
            if (!string.IsNullOrWhiteSpace(obj_mentaogaodu.Text))
            {
                this.ZsLine_height = float.Parse(obj_mentaogaodu.Text);
            }
            else
            {
                obj_mentaogaodu.Text = "100";
                this.ZsLine_height = 100;
            }

            if (!string.IsNullOrWhiteSpace(obj_mentao_kuan.Text))
            {
                this.MenTao_Kuan = float.Parse(obj_mentao_kuan.Text);
            }
            else
            {
                obj_mentao_kuan.Text = "10";
                this.MenTao_Kuan = 10;
            }


        }

        private void ClearMenTao()
        {
            int childcount = VisualTreeHelper.GetChildrenCount(opt_showmemtaoleixin);
            for (int i = 0; i < childcount; i++)
            {
                DependencyObject dp = VisualTreeHelper.GetChild(opt_showmemtaoleixin, i);
                if (dp.GetType() == typeof(Border))
                {
                    (dp as Border).BorderBrush = new SolidColorBrush(Color.FromArgb(0, 0, 0, 0));
                }
            }
        }

        /// <summary>
        /// Same gallery build for the foot profiles under sects\foot. Here the label and the tile
        /// are added only when the path is not blank.
        /// </summary>
        private void Bind_TiiaoXian()
        {
            string path = APP_Path + "//sects//foot";
            string[] fis = Directory.GetFiles(path);
            foreach (var fr in fis)
            {
                if (fr.Contains(".jpg"))
                {
                    Border bd = new Border()
                    {
                        BorderThickness = new Thickness(2, 2, 2, 2),
                        Margin = new Thickness(3, 3, 3, 5)
                    };
                    StackPanel sp = new StackPanel();
                    sp.MouseLeftButtonDown += TiJiaoXian_MouseLeftButtonDown;
                    Image img = new Image()
                    {
                        Source = new BitmapImage(new Uri(fr)),
                        Width = 90
                    };
                    TextBlock tbb = new TextBlock() { TextAlignment = TextAlignment.Center };
                    if (!string.IsNullOrWhiteSpace(fr))
                    {
                        var col1 = fr.Substring(fr.LastIndexOf("\\") + 1);
                        var col2 = col1.Split('.');
                        var col3 = col2[0];
                        tbb.Text = col3;
                        bd.Child = sp;
                        sp.Children.Add(img);
                        sp.Children.Add(tbb);
                        opt_showtijiaoxianleixin.Children.Add(bd);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the trim handler but loads from sects\foot. It writes to the same ZsLine_ fields
        /// and text boxes, so the foot and trim selections share one store; SetZsLineValue decides
        /// which gallery is visible.
        /// </summary>
        private void TiJiaoXian_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Clear_TiJiaoXianXian();
            StackPanel sp = sender as StackPanel;
            Border border = sp.Parent as Border;
            border.BorderBrush = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            obj_shoubianyangshi.Text = (sp.Children[1] as TextBlock).Text;

            this.ZsLine_Sect = obj_shoubianyangshi.Text;

            string xml_path = this.APP_Path + "\\sects\\foot\\" + obj_shoubianyangshi.Text + ".xml";
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(xml_path);
            XmlElement xmlelt1 = (XmlElement)doc.SelectSingleNode("cxshapes");
            obj_shoubiangaodu.Text = xmlelt1.GetAttribute("height");
            obj_shoubiankuandu.Text = xmlelt1.GetAttribute("width");

            obj_shifoushoubian.IsChecked = true;
            this.HasZsline = 1;
            if (!string.IsNullOrWhiteSpace(obj_shoubiangaodu.Text))
            {
                this.ZsLine_height = float.Parse(obj_shoubiangaodu.Text);
            }
            else
            {
                obj_shoubiangaodu.Text = "100";
                this.ZsLine_height = 100;
            }

            if (!string.IsNullOrWhiteSpace(obj_shoubiankuandu.Text))
            {
                this.ZsLine_depth = float.Parse(obj_shoubiankuandu.Text);
            }
            else
            {
                obj_shoubiankuandu.Text = "10";
                this.ZsLine_depth = 10;
            }
        }

        /// <summary>
        /// Makes every Border in the foot gallery transparent, so a new selection leaves only one
        /// highlight.
        /// </summary>
        private void Clear_TiJiaoXianXian()
        {
            int childcount = VisualTreeHelper.GetChildrenCount(opt_showtijiaoxianleixin);
            for (int i = 0; i < childcount; i++)
            {
                DependencyObject dp = VisualTreeHelper.GetChild(opt_showtijiaoxianleixin, i);
                if (dp.GetType() == typeof(Border))
                {
                    (dp as Border).BorderBrush = new SolidColorBrush(Color.FromArgb(0, 0, 0, 0));
                }
            }
        }

        /// <summary>
        /// 显示面积
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void obj_xianshimianji_Click(object sender, RoutedEventArgs e)
        {
            // Checked sets Ground_ShowArea to true and unchecked sets it to false.
            if (obj_xianshimianji.IsChecked == true)
            {
                this.Ground_ShowArea = true;
            }
            else
            {
                this.Ground_ShowArea = false;
            }
        }

        /// <summary>
        /// Inverted: ticking this box turns automatic area calculation off.
        /// </summary>
        private void obj_jisuanmianji_Click(object sender, RoutedEventArgs e)
        {
            if (obj_jisuanmianji.IsChecked == true)
            {
                this.Ground_CalArea = false;
            }
            else
            {
                this.Ground_CalArea = true;
            }
        }

        /// <summary>
        /// The checkbox is ticked before parsing, so even invalid text marks the area as manual. On
        /// failure, only the last character is removed: "12x" becomes "12". Empty text throws, but
        /// nothing is trimmed and Ground_Area keeps its value.
        /// </summary>
        private void obj_dimianmianji_KeyUp(object sender, KeyEventArgs e)
        {
            string aa = obj_dimianmianji.Text;
            try
            {
                this.obj_jisuanmianji.IsChecked = true;
                Ground_Area = float.Parse(aa);
                Ground_CalArea = false;
            }
            catch (Exception)
            {
                if (aa.Length > 0)
                {
                    obj_dimianmianji.Text = aa.Remove(aa.Length - 1);
                    obj_dimianmianji.CaretIndex = aa.Length;
                }

            }
        }

        /// <summary>
        /// GetTxtBoxValue parses the box into Huan_HouDu, or trims the bad last character.
        /// </summary>
        private void obj_huan_houdu_KeyUp(object sender, KeyEventArgs e)
        {
            GetTxtBoxValue<float>(sender, ref this.Huan_HouDu);
        }

        /// <summary>
        /// Copies the checkbox state directly; the other Huan_ checkboxes below follow the same
        /// pattern.
        /// </summary>
        private void obj_huan_shengcheng_Click(object sender, RoutedEventArgs e)
        {
            if (this.obj_huan_shengcheng.IsChecked == true)
            {
                this.Huan_ShengCheng = true;
            }
            else
            {
                this.Huan_ShengCheng = false;

            }
        }

        private void obj_huan_dengcao_Click(object sender, RoutedEventArgs e)
        {
            if (this.obj_huan_dengcao.IsChecked == true)
            {
                this.Huan_DengCao = true;
            }
            else
            {
                this.Huan_DengCao = false;

            }
        }

        private void obj_huan_tongdeng_Click(object sender, RoutedEventArgs e)
        {
            if (this.obj_huan_tongdeng.IsChecked == true)
            {
                this.Huan_TongDeng = true;
            }
            else
            {
                this.Huan_TongDeng = false;

            }
        }

        private void obj_huam_dingjiaoxian_Click(object sender, RoutedEventArgs e)
        {
            if (this.obj_huam_dingjiaoxian.IsChecked == true)
            {
                this.Huan_DingJiaoXian = true;
            }
            else
            {
                this.Huan_DingJiaoXian = false;

            }
        }

        /// <summary>
        /// 从文本框获取值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sender">文本框</param>
        /// <param name="obj">接收值的变量</param>
        public bool GetTxtBoxValue<T>(Object sender, ref T obj)
        {
            // The sender must be a TextBox, since the cast result is used without a check.
            // Convert.ChangeType parses with the current culture. On success it writes through ref
            // and returns true. On failure (including empty text) the target is unchanged, the
            // last character is dropped, and it returns false. Example: after "65", typing "a"
            // gives "65a", which fails; the box goes back to "65" and the field stays 65.
            TextBox txt = sender as TextBox;
            string aa = txt.Text;
            try
            {
                obj = (T)Convert.ChangeType(aa, typeof(T));
                return true;
            }
            catch (Exception)
            {
                if (aa.Length > 0)
                {
                    txt.Text = aa.Remove(aa.Length - 1);
                    txt.CaretIndex = aa.Length;
                }
                return false;
            }
        }

        private void obj_huan_jianju_KeyUp(object sender, KeyEventArgs e)
        {
            GetTxtBoxValue<float>(sender, ref this.Huan_JianJu);
        }

        private void obj_huan_kuandu_KeyUp(object sender, KeyEventArgs e)
        {
            GetTxtBoxValue<float>(sender, ref this.Huan_KuanDu);
        }

        /// <summary>
        /// Every key updates Y_N_Kuan when the text parses, but ShiShiXiuGai fires only when Enter
        /// is released on text that parsed.
        /// </summary>
        private void obj_n_kuan_KeyUp(object sender, KeyEventArgs e)
        {
            bool b = GetTxtBoxValue<float>(sender, ref this.Y_N_Kuan);
            if (e.Key == Key.Return && b)
            {
                XiuGai();
            }
        }
        private void obj_n_shen_KeyUp(object sender, KeyEventArgs e)
        {
            bool b = GetTxtBoxValue<float>(sender, ref this.Y_N_Sheng);
            if (e.Key == Key.Return && b)
            {
                XiuGai();

            }
        }

        private void obj_n_gao_KeyUp(object sender, KeyEventArgs e)
        {
            bool b = GetTxtBoxValue<float>(sender, ref this.Y_N_Gao);
            if (e.Key == Key.Return && b)
            {
                XiuGai();
            }
        }

        private void obj_n_x_KeyUp(object sender, KeyEventArgs e)
        {
            bool b = GetTxtBoxValue<float>(sender, ref this.Y_N_X);
            if (e.Key == Key.Return && b)
            {
                XiuGai();

            }
        }

        private void obj_n_y_KeyUp(object sender, KeyEventArgs e)
        {
            bool b = GetTxtBoxValue<float>(sender, ref this.Y_N_Y);
            if (e.Key == Key.Return && b)
            {
                XiuGai();

            }
        }
        private void obj_n_z_KeyUp(object sender, KeyEventArgs e)
        {
            bool b = GetTxtBoxValue<float>(sender, ref this.Y_N_Z);
            if (e.Key == Key.Return && b)
            {
                XiuGai();
            }
        }

        /// <summary>
        /// The angle boxes update their fields but never raise ShiShiXiuGai.
        /// </summary>
        private void obj_n_xang_KeyUp(object sender, KeyEventArgs e)
        {
            GetTxtBoxValue<float>(sender, ref this.Y_N_XAng);
        }

        private void obj_n_yang_KeyUp(object sender, KeyEventArgs e)
        {
            GetTxtBoxValue<float>(sender, ref this.Y_N_YAng);
        }

        private void obj_n_zang_KeyUp(object sender, KeyEventArgs e)
        {
            GetTxtBoxValue<float>(sender, ref this.Y_N_ZAng);
        }
        /// <summary>
        /// 加减
        /// </summary>
        /// <param name="btn">传进来的按钮</param>
        /// <param name="data"></param>
        /// <param name="isadd">是否是加</param>
        public void Zeng_Jian(Button btn, ref float data, bool isadd)
        {
            // Finds the TextBox as the second child of the button's grandparent, so the button and
            // the box must keep that nesting; any other element type there makes the cast throw.
            // Each call moves the value by exactly 1 and raises no event.
            var fu1 = VisualTreeHelper.GetParent(btn);
            var fu2 = VisualTreeHelper.GetParent(fu1);
            var gzxz = VisualTreeHelper.GetChild(fu2, 1);
            TextBox tbb = (TextBox)gzxz;
            if (isadd)
            {
                data = data + 1;
            }
            else
            {
                data = data - 1;
            }
            tbb.Text = data.ToString();
        }

        /// <summary>
        /// down_zeng and kuan_jian both change Y_N_Kuan, by +1 and -1 respectively.
        /// </summary>
        private void down_zeng(object sender, RoutedEventArgs e)
        {
            Zeng_Jian((Button)sender, ref Y_N_Kuan, true);
        }

        private void kuan_jian(object sender, RoutedEventArgs e)
        {
            Zeng_Jian((Button)sender, ref Y_N_Kuan, false);
        }

        private void obj_dimianleixin_Selected(object sender, RoutedEventArgs e)
        {


        }

        /// <summary>
        /// Copies the chosen entry into the room-name box only; Ground_Type takes the new value
        /// when Up_Props runs. SelectedItem can be null after SetDiMian clears the items, which the
        /// check below handles.
        /// </summary>
        private void obj_dimianleixin_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox combox = sender as ComboBox;
            var da = combox.SelectedItem;
            if (da != null)
            {
                TextBlock combtb = da as TextBlock;
                this.obj_roomname.Text = combtb.Text;
            }
        }
    }
}
