/*
 * Drives the hard-decoration paging and the favourites area of the right-hand menu window. A
 * clicked radio button's Name picks the branch that shows or hides sub-panels. Collected products
 * load page by page into panelShouCangSYH. Saved plans become list buttons, and their preview
 * images are downloaded and cut to thumbnails on a background delegate. A plan's products are
 * grouped into tiles under header buttons that turn the checked tiles into a '!'-terminated record
 * string for DownLoadFiles. Shared state is the page counters, IsGuiTi, IsReplacePartsBase,
 * downClasses and textSCName.Tag. InitModelProductList must build the tiles before its header
 * buttons are clicked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using LorriVo;
using BRIRIVIK;
using BririVik;
using LorriVo.OnlineDecor;
using quarovia.Popup;
using quarovia.Properties;
using quarovia.UC_Control;
using CYNENOR_WebService;
using BRIRIVIK.Helper;

namespace quarovia
{
    /// <summary>
    /// Win_RightMenu.xaml 的交互逻辑
    /// </summary>
    public partial class Win_RightMenu : Window
    {
        #region 硬装界面
        /// <summary>
        /// Loads the next page of hard decorations for the selected tree node. When nothing is
        /// selected, or the selection is not a PartsType, nothing loads and the page counter is
        /// left unchanged.
        /// </summary>
        private void Button_Click_7(object sender, RoutedEventArgs e)
        {
            PartsType pt = TreePartsBasePartsType.SelectedItem as PartsType;
            if (pt != null)
            {
                string ids = pt.id;
                // The counter is raised before the call, so the page requested is always one past
                // the last one loaded.
                partsBasPageInt++;
                LoadHardDecorate(partsBasPageInt.ToString(), ids, PanelDecoration);
            }
        }
        private void Button_Click_8(object sender, RoutedEventArgs e)
        {
            Uc_TbxContent.Text = "";
        }
        #region 软装界面内相关事件
        private void TextBoxPageInt2_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Digit filter for numeric text boxes: it stops typed text that holds any character other
        /// than 0-9, '.' or '-'.
        /// </summary>
        private void tb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Each character is checked on its own and not their order. Typing "a" matches, so
            // Handled is set and the key is dropped; "1.-" passes.
            Regex re = new Regex("[^0-9.-]+");
            e.Handled = re.IsMatch(e.Text);
        }

        void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scrollViewer = e.OriginalSource as ScrollViewer;
            if (scrollViewer == null)
            {
                return;
            }
            // Remaining distance to the bottom. Example: extent 1000, offset 680, viewport 300
            // gives 20, which is inside the 30-unit band and loads the next page.
            var offset = scrollViewer.ExtentHeight - scrollViewer.VerticalOffset - scrollViewer.ViewportHeight;
            //当滚动条滑到底部，加载下一页
            if (scrollViewer.VerticalOffset > 0)
            {
                if (offset == 0 || offset < 30)
                {
                    // Appends the next page for the current tree value without clearing. The
                    // handler runs on every scroll event inside the band, so it can fire more than
                    // once near the bottom.
                    LoadHardDecorate2(treeValue, false);
                }
            }
        }

        private void Uc_TbxContent_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs a search that clears the list and starts again from an empty tree value.
            if (e.Key == Key.Return)
            {
                LoadHardDecorate2("", true);
            }
        }
        #endregion

        #endregion

        private void Button_Click_14(object sender, RoutedEventArgs e)
        {
            // Shows an informational dialog and does nothing else.
            CXMessageBox cmb = new CXMessageBox(BoxType.Info, "本功能暂不开放");
            cmb.ShowDialog();
        }

        #region 我的收藏
        /// <summary>
        /// Switches the favourites area to the section named by typename, which is the Name of the
        /// clicked radio button. It first closes the plan popups and hides the plan list so no
        /// earlier section stays visible. Sections not matched below do nothing after that reset.
        /// </summary>
        private void LoadShouCangData(string typename, bool IsClear)
        {
            //软装方案面板相关隐藏
            mainWindow.N_SetTitle_Hidden();
            popfangan.Visibility = Visibility.Collapsed;
            panelPlanList.Visibility = Visibility.Collapsed;
            btnUploadNext.Visibility = Visibility.Collapsed;
            popType.IsOpen = false;
            popTypePic.IsOpen = false;
            if (typename == "radioShouSP")
            {
                // The product section only builds the category list here. Tiles load once a
                // category button is checked in Btn_Checked.
                radioShouSP_LoadList();//商品的菜单获取
            }
            else if (typename == "radioShouYB")
            {
                // The sample and floor-plan sections only switch panels and leave the tile panel
                // empty.
                ShouCangOperaVisDis(typename);
                panelShouCangSYH.Children.Clear();
            }
            else if (typename == "radioShouHX")
            {
                ShouCangOperaVisDis(typename);
                panelShouCangSYH.Children.Clear();
            }
            else if (typename == "radioFangan")
            {
                // One client name sends the plan view to a separate filter page instead of the
                // inline list below.
                if (Cynenor_Common.AppSettingUser.ClientName == "YIGUI")
                {
                    Load_Common_Frame(CYNENOR_Page.Enum_Page.饰品方案页面, null, null);//筛选界面
                }
                else
                {
                    mainWindow.N_SetTitle("智能配饰收藏");

                    // The 220 top margin places the plan popup lower than the product category
                    // popup, which radioShouSP_LoadList sets to 0.
                    popfangan.Margin = new Thickness(0, 220, 0, 0);
                    popfangan.Visibility = Visibility.Visible;
                    panelPlanList.Visibility = Visibility.Visible;
                    panelPlanList.Children.Clear();
                    List<PlanInfo> planList = DecorationServices.GetPlan(Cynenor_Common.AppSettingUser.SerialCode);
                    if (planList.Count == 0)
                    {
                        panelPlanList.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        panelPlanList.Visibility = Visibility.Visible;
                    }

                    //检测文件夹路径
                    if (!Directory.Exists(WebSetting.exePath + "\\temp\\scenepic"))
                    {
                        Directory.CreateDirectory(WebSetting.exePath + "\\temp\\scenepic");
                    }
                    if (!Directory.Exists(WebSetting.exePath + "\\temp\\scenepic\\bigpic"))
                    {
                        Directory.CreateDirectory(WebSetting.exePath + "\\temp\\scenepic\\bigpic");
                    }
                    // One radio button per plan. Since C# 5 each foreach iteration has its own
                    // planInfo, so each lambda captures its own plan and not the last one.
                    foreach (var planInfo in planList)
                    {
                        //获取方案
                        RadioButton btn = new RadioButton
                        {
                            Margin = new Thickness(0, 2, 0, 2),
                            Content = planInfo.Name,
                            Style = FindResource("RanderLiButtonLer") as Style
                        };
                        // The image path is set as DataContext so the hover handlers have it on
                        // the button, and the full PlanInfo goes into Tag for Btn_Checked.
                        btn.DataContext = planInfo.ImgPath;
                        if (planInfo.ImgPath != null)
                        {
                            Action action = () =>
                            {
                                string path = WebSetting.exePath + "\\temp\\scenepic\\" + Path.GetFileName(planInfo.ImgPath);
                                string bigpath = WebSetting.exePath + "\\temp\\scenepic\\bigpic\\" + Path.GetFileName(planInfo.ImgPath);
                                string url = WebSetting.UrlPartsBaseDownLoad + planInfo.ImgPath;
                                // The download depends on whether the thumbnail is missing, not
                                // the full image. A plan with a full image but no thumbnail
                                // downloads it again before cutting.
                                if (!File.Exists(path))
                                {
                                    Cynenor_Common.Helper.WebHelper.DownloadFile(bigpath, url);
                                }
                                if (!File.Exists(path))
                                {
                                    // Cut mode gives an exact 333×250 center crop of the
                                    // downloaded image.
                                    MakeThumbnail(bigpath, path, 333, 250, "Cut");
                                }
                            };
                            // BeginInvoke runs the delegate on a thread-pool thread, so the button
                            // is added at once without waiting for the image.
                            action.BeginInvoke(null, null);
                        }
                        btn.MouseEnter += MainImage_MouseEnter;
                        btn.MouseLeave += MainImage_MouseLeave;
                        btn.Checked += Btn_Checked;
                        btn.Tag = planInfo;
                        panelPlanList.Children.Add(btn);
                    }
                }


            }
            else if (typename == "radioMuUpload")
            {

                ShouCangOperaVisDis(typename);
                panelShouCangSYH.Children.Clear();
                // The upload sections switch panels and then reload their own lists from the first
                // state (true).
                loadMyUpload(true);
            }
            else if (typename == "radioMuUploadPic")
            {

                ShouCangOperaVisDis(typename);
                panelShouCangSYH.Children.Clear();
                loadMyUploadPic(true);
            }
        }


        /// <summary>
        /// Writes a JPEG thumbnail of originalImagePath to thumbnailPath. Mode "W" keeps the width
        /// and scales the height. "H" keeps the height and scales the width. "Cut" center-crops to
        /// the target aspect ratio and scales to exactly width×height. "HW", or any other string,
        /// stretches the whole image to width×height.
        /// </summary>
        public void MakeThumbnail(string originalImagePath, string thumbnailPath, int width, int height, string mode)
        {
            System.Drawing.Image originalImage = System.Drawing.Image.FromFile(originalImagePath);
            int towidth = width;
            int toheight = height;
            int x = 0;
            int y = 0;
            int ow = originalImage.Width;
            int oh = originalImage.Height;
            switch (mode)
            {
                case "W":
                    // Integer math truncates. Example: 800×600 with width 333 gives 600*333/800 =
                    // 249.
                    toheight = originalImage.Height * width / originalImage.Width;
                    break;
                case "H":
                    towidth = originalImage.Width * height / originalImage.Height;
                    break;
                case "Cut":
                    // Cut example: a 1000×500 source has ratio 2.0, above 333/250 ≈ 1.33, so ow =
                    // 500*333/250 = 666 and x = (1000-666)/2 = 167. The source rectangle is then
                    // (167,0,666,500).
                    if ((double)originalImage.Width / (double)originalImage.Height > (double)towidth / (double)toheight)
                    {
                        oh = originalImage.Height;
                        ow = originalImage.Height * towidth / toheight;
                        y = 0;
                        x = (originalImage.Width - ow) / 2;
                    }
                    else
                    {
                        // Cut example for a tall image: 400×600 has ratio 0.67, so oh =
                        // 400*250/333 = 300 and y = 150. That crops the middle band
                        // (0,150,400,300).
                        ow = originalImage.Width;
                        oh = originalImage.Width * height / towidth;
                        x = 0;
                        y = (originalImage.Height - oh) / 2;
                    }
                    break;
                case "HW":
                    break;
            }
            // The output bitmap always has the target size. Only the source rectangle changes
            // between modes.
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(towidth, toheight);

            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap);

            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

            g.Clear(System.Drawing.Color.Transparent);

            System.Drawing.Imaging.EncoderParameters encoderParams = new System.Drawing.Imaging.EncoderParameters();
            // A quality of 100 is passed to the JPEG encoder.
            long[] qua ={ 100L };
            System.Drawing.Imaging.EncoderParameter encoderParam = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, qua);
            encoderParams.Param[0] = encoderParam;

            System.Drawing.Imaging.ImageCodecInfo[] arrayICI = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
            System.Drawing.Imaging.ImageCodecInfo jpegICIinfo = null;
            for (int i = 0; i < arrayICI.Length; i++)
            {
                // The JPEG codec is chosen by its format description, so the file is JPEG whatever
                // extension thumbnailPath has.
                if (arrayICI[i].FormatDescription.Equals("JPEG"))
                {
                    jpegICIinfo = arrayICI[i];
                    break;
                }
            }

            // Draws the chosen source rectangle scaled into the whole bitmap.
            g.DrawImage(originalImage, new System.Drawing.Rectangle(0, 0, towidth, toheight),
            new System.Drawing.Rectangle(x, y, ow, oh),
                            System.Drawing.GraphicsUnit.Pixel);
            try
            {
                bitmap.Save(thumbnailPath, jpegICIinfo, encoderParams);

            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                // Disposing the original releases the file handle Image.FromFile holds, so the
                // source file can later be overwritten or deleted.
                originalImage.Dispose();
                bitmap.Dispose();
                g.Dispose();
            }
        }

        /// <summary>
        /// 商品、样板、户型，上传
        /// </summary>
        /// <param name="typename">类型名称</param>
        private void ShouCangOperaVisDis(string typename)
        {
            // The batch-select button text is reset on every call. An unrecognised typename
            // changes only this text.
            btnCollectSelect.Content = "批量选择";
            if (typename == "radioShouSP")
            {
                // Hidden keeps the panels' layout space, so the surrounding layout does not jump
                // between sections.
                panelBtnProgramOpera.Visibility = Visibility.Hidden;
                panelShangChuanOpera.Visibility = Visibility.Hidden;
                panelBtnCollectBatch.Visibility = Visibility.Hidden;
                panelFAName.Visibility = Visibility.Hidden;
                panelShangChuanPicOpera.Visibility = Visibility.Hidden;
                panelSCName.Visibility = Visibility.Visible;
                panelBtnCollectionOperate.Visibility = Visibility.Visible;

            }
            else if (typename == "radioShouYB")
            {
                panelBtnProgramOpera.Visibility = Visibility.Hidden;
                panelShangChuanOpera.Visibility = Visibility.Hidden;
                panelBtnCollectBatch.Visibility = Visibility.Hidden;
                panelSCName.Visibility = Visibility.Hidden;
                panelBtnCollectionOperate.Visibility = Visibility.Hidden;
                panelShangChuanPicOpera.Visibility = Visibility.Hidden;
                panelFAName.Visibility = Visibility.Hidden;

            }
            else if (typename == "radioShouHX")
            {
                panelBtnProgramOpera.Visibility = Visibility.Hidden;
                panelShangChuanOpera.Visibility = Visibility.Hidden;
                panelBtnCollectBatch.Visibility = Visibility.Hidden;
                panelSCName.Visibility = Visibility.Hidden;
                panelFAName.Visibility = Visibility.Hidden;
                panelBtnCollectionOperate.Visibility = Visibility.Hidden;
                panelShangChuanPicOpera.Visibility = Visibility.Hidden;
                panelFAName.Visibility = Visibility.Hidden;

            }
            else if (typename == "radioFangan")
            {
                panelShangChuanOpera.Visibility = Visibility.Hidden;
                panelBtnCollectBatch.Visibility = Visibility.Hidden;
                panelSCName.Visibility = Visibility.Hidden;
                panelBtnCollectionOperate.Visibility = Visibility.Hidden;
                panelShangChuanPicOpera.Visibility = Visibility.Hidden;
                // The plan section shows the plan actions and name and leaves btnUploadNext as it
                // was. The two upload branches make it visible.
                panelBtnProgramOpera.Visibility = Visibility.Visible;
                panelFAName.Visibility = Visibility.Visible;

            }
            else if (typename == "radioMuUpload")
            {
                panelBtnCollectBatch.Visibility = Visibility.Hidden;
                panelBtnCollectionOperate.Visibility = Visibility.Hidden;
                panelBtnProgramOpera.Visibility = Visibility.Hidden;
                panelFAName.Visibility = Visibility.Hidden;
                btnUploadNext.Visibility = Visibility.Visible;
                panelSCName.Visibility = Visibility.Hidden;
                panelShangChuanOpera.Visibility = Visibility.Visible;
                panelShangChuanPicOpera.Visibility = Visibility.Hidden;

            }
            else if (typename == "radioMuUploadPic")
            {
                panelBtnCollectBatch.Visibility = Visibility.Hidden;
                panelBtnCollectionOperate.Visibility = Visibility.Hidden;
                panelBtnProgramOpera.Visibility = Visibility.Hidden;
                panelFAName.Visibility = Visibility.Hidden;
                btnUploadNext.Visibility = Visibility.Visible;
                panelSCName.Visibility = Visibility.Hidden;
                panelShangChuanOpera.Visibility = Visibility.Hidden;
                panelShangChuanPicOpera.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// 获取商品类型列表
        /// </summary>
        private void radioShouSP_LoadList()
        {
            // Product categories reuse the plan popup and list panel but place it at the top.
            popfangan.Visibility = System.Windows.Visibility.Visible;
            popfangan.Margin = new Thickness(0, 0, 0, 0);

            panelPlanList.Children.Clear();
            panelPlanList.Visibility = Visibility.Visible;
            //获取列表类表
            List<tbl_type> typeList = RightMenuServices.GetCustomPartsTypes();
            // Two fixed entries come first: Id -1 for every category and Id 0 for uncategorised
            // items. The server categories follow.
            List<tbl_type> typelists = new List<tbl_type>();
            typelists.Add(new tbl_type() { Id = -1, Name = "全部" });
            typelists.Add(new tbl_type() { Id = 0, Name = "未分类" });
            if (typelists.Count > 0)
            {
                typelists.AddRange(typeList);
            }
            // Because the two fixed entries are always added, this list is never empty here and
            // the panel stays visible.
            if (typelists.Count == 0)
            {
                panelPlanList.Visibility = Visibility.Collapsed;
            }
            else
            {
                panelPlanList.Visibility = Visibility.Visible;
            }
            foreach (tbl_type type in typelists)
            {
                RadioButton btn = new RadioButton
                {
                    Margin = new Thickness(0, 2, 0, 2),
                    Content = type.Name,
                    Style = FindResource("RanderLiButtonLer") as Style,
                };
                // Uses the same Checked handler as the plan buttons. Btn_Checked tells them apart
                // by the Tag's runtime type.
                btn.Checked += Btn_Checked;
                btn.Tag = type;
                panelPlanList.Children.Add(btn);
            }
        }
        /// <summary>
        /// 点击商品菜单，展示数据
        /// </summary>
        private void radioShouSP_Click(object sender, RoutedEventArgs e)
        {
            // Restarts collected-product paging at page 1 and dispatches by the button's Name. The
            // XAML names must match the strings tested in LoadShouCangData.
            RadioButton rbtn = (RadioButton)sender;
            partsBasPageIntShouCang = 1;
            LoadShouCangData(rbtn.Name, true);
        }
        /// <summary>
        /// 加载单个商品
        /// </summary>
        private void Btn_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton rbtn = sender as RadioButton;
            // The Tag's type name is compared as a string. Any Tag that is not a tbl_type is
            // treated as a PlanInfo.
            if (rbtn.Tag.GetType().Name == "tbl_type")
            {
                ShouCangOperaVisDis("radioShouSP");
                tbl_type type = rbtn.Tag as tbl_type;
                string typeid = type.Id.ToString();
                textSCName.Text = type.Name;
                // The category id kept in Tag is what the scroll handler reads to fetch later
                // pages of the same category.
                textSCName.Tag = typeid;
                this.LoadShouCangShiPin(true, typeid);
            }
            else
            {
                ShouCangOperaVisDis("radioFangan");
                // An empty IsGuiTi makes InitModelProductList show all four placement groups of
                // the plan.
                IsGuiTi = "";
                PlanInfo planInfo = rbtn.Tag as PlanInfo;
                textFAName.Text = planInfo.Name;
                panelShouCangSYH.Children.Clear();
                // The plan kept on the panel's Tag records which plan the tiles belong to.
                panelShouCangSYH.Tag = planInfo;
                ModelProductList list = DecorationServices.GetPlanList(Cynenor_Common.AppSettingUser.SerialCode, planInfo.Id);
                InitModelProductList(list, panelShouCangSYH);
            }
        }
        /// <summary>
        /// Fills panel1 with one group per placement name: a header row with select and arrange-all
        /// buttons, a separator line, then a tile per product. Items whose PlantTypeName is not in
        /// Names are not shown. A null list adds nothing and leaves the check state alone.
        /// </summary>
        public void InitModelProductList(ModelProductList list, WrapPanel panel1)
        {
            if (list == null)
            {
                return;
            }
            string[] Names = { };
            // A non-empty IsGuiTi limits the view to that one group; for example "柜体" shows only
            // cabinet items.
            if (IsGuiTi != "")
            {
                Names = new string[] { IsGuiTi };
            }
            else
            {
                Names = new string[] { "墙面", "顶面", "地面", "柜体" };
            }
            foreach (var PlantTypeName in Names)
            {
                List<ModelProducts> pl = list.DataList.Where(m => m.PlantTypeName == PlantTypeName).ToList();
                if (pl.Count != 0)
                {
                    StackPanel sp = new StackPanel() { Orientation = Orientation.Horizontal, Width = 250, Height = 30 };
                    Image img = new Image() { Source = new BitmapImage(new Uri(AppPtah + "/Image/shoucang.png")), Width = 18 };
                    TextBlock tblpName = new TextBlock()
                    {
                        Width = 80,
                        Height = 30,
                        FontSize = 13,
                        Padding = new Thickness(2, 5, 2, 0),
                    };
                    tblpName.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#fff"));
                    tblpName.TextAlignment = TextAlignment.Left;
                    tblpName.Text = PlantTypeName;
                    tblpName.Margin = new Thickness(0, 5, 0, 0);
                    // Both header buttons carry the same product list in Tag. The click handlers
                    // then read each item's tile through uc_HardDecorate.
                    Button btncheck = new Button()
                    {
                        Width = 60,
                        Height = 20,
                        Content = "选择布置",
                        Style = FindResource("ListbtnopBlue") as Style,

                        Tag = pl

                    };
                    btncheck.Click += FlatButtonCheck_Click;
                    Button btn = new Button()
                    {
                        Width = 60,
                        Height = 20,
                        Margin = new Thickness(10, 0, 0, 0),
                        Content = "全部布置",
                        Style = FindResource("ListbtnopBlue") as Style,

                        Tag = pl

                    };
                    btn.Click += FlatButton_Click;
                    sp.Children.Add(img);
                    sp.Children.Add(tblpName);
                    sp.Children.Add(btncheck);
                    sp.Children.Add(btn);
                    Border borderlin = new Border();
                    borderlin.BorderThickness = new Thickness(0, 1, 0, 0);
                    borderlin.Height = 1;
                    borderlin.Width = 230;
                    borderlin.Margin = new Thickness(0, -5, 0, 5);
                    borderlin.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#444851"));
                    panel1.Children.Add(sp);
                    panel1.Children.Add(borderlin);
                    foreach (var item in pl)
                    {
                        Uc_HardDecorate uchd = new Uc_HardDecorate(item, mainWindow);
                        // The check box is shown because the header buttons send only checked
                        // tiles.
                        uchd.checkStatus.Visibility = Visibility.Visible;
                        if (IsReplacePartsBase)
                        {
                            uchd.btnReplaceOne.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            uchd.btnReplaceOne.Visibility = Visibility.Collapsed;
                        }
                        uchd.OnSetTitle += Hard_OnSetTitle;
                        panel1.Children.Add(uchd);
                        // This back-reference is what FlatButton_Click and FlatButtonCheck_Click
                        // use to read each item's check state.
                        item.uc_HardDecorate = uchd;
                    }
                }
            }
            // Puts both favourites panels into batch mode with every tile checked, so by default
            // each header button sends the whole group.
            cheAllPlanShare.IsChecked = true;
            cheAllPlan.IsChecked = true;
            ChangedSetPlanList(true, true, panelShouCangSYHShare);
            ChangedSetPlanList(true, true, panelShouCangSYH);
        }

        /// <summary>
        /// 全部布置按钮
        /// </summary>
        private void FlatButton_Click(object sender, RoutedEventArgs e)
        {
            // Builds one '!'-terminated record per checked tile and sends them all to
            // DownLoadFiles. Unlike FlatButtonCheck_Click it has no null check, so every item
            // needs a tile from InitModelProductList.
            List<ModelProducts> pl = (sender as Button).Tag as List<ModelProducts>;
            // downClasses gets a fresh list before GetDownListdown runs for each checked tile, so
            // entries from an earlier click are not kept.
            downClasses = new List<DownClassShoucang>();
            string IdsString = "";
            foreach (var item in pl)
            {
                Uc_HardDecorate uchd = item.uc_HardDecorate as Uc_HardDecorate;
                if (uchd.checkStatus.IsChecked == true)
                {
                    GetDownListdown(uchd);
                    // Fields are joined as name=value with '&'. Example record:
                    // "Name=A&PlaceType=墙面&PartsID=12&…&Info=…!". Values are inserted as they are.
                    IdsString += "Name=" + item.Product.pname;
                    IdsString += "&PlaceType=" + item.PlantTypeName;
                    IdsString += "&PartsID=" + item.Product.id.ToString();
                    IdsString += "&SubType=" + item.Flag.ToString();
                    IdsString += "&PartsNumber=" + item.Product.pno;
                    IdsString += "&Zpos=" + item.Zpos;
                    IdsString += "&Ypos=" + item.Ypos;
                    IdsString += "&Xpos=" + item.Xpos;
                    IdsString += "&Zrot=" + item.Zrot;
                    IdsString += "&Yrot=" + item.Yrot;
                    IdsString += "&Xrot=" + item.Xrot;
                    IdsString += "&ComposeType=" + item.ComposeType;
                    IdsString += "&GoodsType=" + item.GoodsType;
                    IdsString += "&RoomType=" + item.RoomType;
                    IdsString += "&Info=" + GetInfoString(item.Flag, item) + "!";

                }


            }
            // With no tile checked the string is empty, and DownLoadFiles is still called.
            DownLoadFiles(IdsString, 5337);
        }

        /// <summary>
        /// 选择布置
        /// </summary>
        private void FlatButtonCheck_Click(object sender, RoutedEventArgs e)
        {
            // Same record format as FlatButton_Click, but it skips items that have no tile and
            // sends a different numeric code.
            List<ModelProducts> pl = (sender as Button).Tag as List<ModelProducts>;
            downClasses = new List<DownClassShoucang>();
            string IdsString = "";
            foreach (var item in pl)
            {
                Uc_HardDecorate uchd = item.uc_HardDecorate as Uc_HardDecorate;
                if (uchd != null)
                {
                    if (uchd.checkStatus.IsChecked == true)
                    {
                        GetDownListdown(uchd);
                        IdsString += "Name=" + item.Product.pname;
                        IdsString += "&PlaceType=" + item.PlantTypeName;
                        IdsString += "&PartsID=" + item.Product.id.ToString();
                        IdsString += "&SubType=" + item.Flag.ToString();
                        IdsString += "&PartsNumber=" + item.Product.pno;
                        IdsString += "&Zpos=" + item.Zpos;
                        IdsString += "&Ypos=" + item.Ypos;
                        IdsString += "&Xpos=" + item.Xpos;
                        IdsString += "&Zrot=" + item.Zrot;
                        IdsString += "&Yrot=" + item.Yrot;
                        IdsString += "&Xrot=" + item.Xrot;
                        IdsString += "&ComposeType=" + item.ComposeType;
                        IdsString += "&GoodsType=" + item.GoodsType;
                        IdsString += "&RoomType=" + item.RoomType;
                        IdsString += "&Info=" + GetInfoString(item.Flag, item) + "!";

                    }
                }

            }
            DownLoadFiles(IdsString, 5338);
        }

        /// <summary>
        /// Builds the Info field for one product. Fields are separated by commas so the result can
        /// sit inside the outer '&amp;'-joined record. Types other than 2 and 0 give an empty
        /// string.
        /// </summary>
        public string GetInfoString(int type, ModelProducts ModelProduct)
        {
            tbl_products prod = ModelProduct.Product;
            if (type == 2)
            {
                string PartsSpecs = "";
                // Example: pwidth 0, plength 600, pheight 300 gives "600*300"; pwidth 400, plength
                // 600 gives "400*600".
                if (prod.pwidth != 0)
                {
                    PartsSpecs = prod.pwidth.ToString() + "*" + prod.plength.ToString() + "";
                }
                else
                {
                    PartsSpecs = prod.plength.ToString() + "*" + prod.pheight.ToString() + "";
                }

                string coding = "PartsID=" + prod.id.ToString() + ",PartsNumber=" + prod.pno + ",PartsName=" + prod.pname;
                coding += ",PartsSpecs=" + PartsSpecs + ",PartsPrice=" + prod.price.ToString() + ",SalesName=" + ModelProduct.SalesName;
                coding += ",SalesTel=111" + ",PMTypeName=" + ModelProduct.PMTypeName + ",PSTypeName=" + ModelProduct.PSTypeName + ",SubType=2";
                coding += ",PicPath=" + WebSetting.UrlPartsBaseDownLoad + prod.package;

                string Toushead = "0";
                // A product named "玻璃" gets a transparency of 200. Every other product gets "0".
                if (prod.pname == "玻璃" && Toushead == "0")
                {
                    Toushead = "200";
                }
                if (prod.pname == "玻璃")
                {
                    // This writes back to the ModelProduct, so its fsxs stays 100 after the call.
                    ModelProduct.fsxs = 100;// 指定玻璃类型透明点固定反射系数100
                }
                coding += ",FanSheXiShu=" + ModelProduct.fsxs.ToString();
                coding += ",PingHuaDu=" + ModelProduct.phd.ToString();
                coding += ",AoTuDu=" + ModelProduct.atd.ToString();
                coding += ",TouMingDu=" + Toushead;
                return coding;
            }
            else if (type == 0)
            {
                // Type 0 records give all three dimensions. They use imgpath for PicPath and
                // package for UrlPath, while type 2 uses package for PicPath.
                string values = "PartsID=" + prod.id.ToString() + "&PartsNumber=" + prod.pno + "&PartsName=" + prod.pname;
                // The type 0 record reports PartsPrice from prod.price.
                values += "&PartsSpecs=" + prod.pwidth.ToString() + "*" + prod.plength.ToString() + "*" + prod.pheight.ToString() + "&PartsPrice=" + prod.price.ToString();
                values += "&SalesName=" + ModelProduct.SalesName;
                values += "&PMTypeName=" + ModelProduct.PMTypeName + "&PSTypeName=" + ModelProduct.PSTypeName;
                values += "&SubType=0";
                values += "&PicPath=" + WebSetting.UrlPartsBaseDownLoad + prod.imgpath;
                values += "&UrlPath=" + WebSetting.UrlPartsBaseDownLoad + prod.package;
                // Built with '&' and then changed to ','. Any '&' inside a name becomes ',' as
                // well.
                values = values.Replace('&', ',');
                return values;
            }
            else
            {
                return "";
            }
        }

        private void scrollViewerPanelSYH_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scrollViewer = e.OriginalSource as ScrollViewer;
            if (scrollViewer == null)
                return;

            // This list pages only at the exact bottom (offset 0), unlike the 30-unit band in
            // ScrollViewer_ScrollChanged.
            var offset = scrollViewer.ExtentHeight - scrollViewer.VerticalOffset - scrollViewer.ViewportHeight;
            //当滚动条滑到底部，加载下一页
            if (scrollViewer.VerticalOffset > 0 && offset == 0)
            {
                Action act = () =>
                {
                    // The operate panel is visible only in the product-category section, so
                    // scrolling a plan or upload list does not page collected products.
                    if (panelBtnCollectionOperate.Visibility == Visibility.Visible)
                    {
                        partsBasPageIntShouCang++;
                        // Without a category selected, "-1" asks for every category.
                        string typeid = "-1";
                        if (textSCName.Tag != null)
                        {
                            typeid = textSCName.Tag.ToString();
                        }
                        LoadShouCangShiPin(false, typeid);
                    }
                };
                // The lambda is invoked directly, so the load runs on the UI thread.
                act();
            }
        }
        /// <summary>
        /// Fetches page partsBasPageIntShouCang of collected products in typeid and appends tiles
        /// to panelShouCangSYH, or replaces them when IsClear is true.
        /// </summary>
        public void LoadShouCangShiPin(bool IsClear, string typeid = "-1")
        {
            ModelProductList list = new RightMenuServices().SelectPartsBaseShouCang(partsBasPageIntShouCang, Cynenor_Common.AppSettingUser.SerialCode, typeid);
            if (IsClear)
            {
                panelShouCangSYH.Children.Clear();
            }
            // An empty first page leaves the panel empty. An empty later page falls through: no
            // tiles are added, but the page counter is still updated below.
            if (list == null || list.DataList == null || list.DataList.Count == 0)
            {
                if (IsClear)
                {
                    panelShouCangSYH.Children.Clear();
                    return;
                }
            }


            if (list == null || list.DataList == null)
            {
                return;
            }
            foreach (ModelProducts item in list.DataList)
            {
                // These tiles do not get uc_HardDecorate or a visible check box; those are set
                // only on plan tiles.
                Uc_HardDecorate uchd = new Uc_HardDecorate(item, mainWindow);
                if (IsReplacePartsBase)
                {
                    uchd.btnReplaceOne.Visibility = Visibility.Visible;
                }
                else
                {
                    uchd.btnReplaceOne.Visibility = Visibility.Collapsed;
                }
                uchd.OnSetTitle += Hard_OnSetTitle;
                panelShouCangSYH.Children.Add(uchd);
            }
            // The counter takes the page index the server reports, so the next scroll continues
            // from the server's value.
            partsBasPageIntShouCang = list.PageIndex;
        }

        #region 批量相关操作
        /// <summary>
        /// Turns batch mode on or off for every tile in panel. Header rows and separators are
        /// skipped. When isvis is true, the selection box is shown and set to ischeck. When it is
        /// false, the collect box returns and the current check states are kept.
        /// </summary>
        public void ChangedSetPlanList(bool isvis, bool ischeck, WrapPanel panel)
        {
            foreach (var item in panel.Children)
            {
                if (item is Uc_HardDecorate)
                {
                    Uc_HardDecorate uchd = item as Uc_HardDecorate;
                    if (isvis)
                    {
                        uchd.checkCollect.Visibility = Visibility.Collapsed;
                        uchd.checkStatus.Visibility = Visibility.Visible;
                        uchd.checkStatus.IsChecked = ischeck;
                    }
                    else
                    {
                        uchd.checkCollect.Visibility = Visibility.Visible;
                        uchd.checkStatus.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }
        #endregion
        private void TabControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // SelectionChanged can fire while the window is still being built, before the named
            // panels are ready.
            if (!this.IsLoaded)
                return;
            TabControl tab = sender as TabControl;
            // For a tab with any other name this empty panel is used, so the loops below do
            // nothing.
            WrapPanel panel = new WrapPanel();
            if (tab.Name == "tabshoucangfanganShare")
            {
                panel = panelShouCangSYHShare;
            }
            else if (tab.Name == "tabshoucangfangan")
            {
                panel = panelShouCangSYH;
            }

            // Only the second tab shows the header-row buttons. Any other tab hides them and keeps
            // their space.
            if ((sender as TabControl).SelectedIndex == 1)
            {
                foreach (var item in panel.Children)
                {
                    if (item is StackPanel)
                    {
                        foreach (var subitem in (item as StackPanel).Children)
                        {
                            if (subitem is Button)
                            {
                                (subitem as Button).Visibility = Visibility.Visible;
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (var item in panel.Children)
                {
                    if (item is StackPanel)
                    {
                        foreach (var subitem in (item as StackPanel).Children)
                        {
                            if (subitem is Button)
                            {
                                (subitem as Button).Visibility = Visibility.Hidden;
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
