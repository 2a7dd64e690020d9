/*
 * Runs the right-hand menu window. It decides which custom-product and floor-plan buttons are
 * shown from app settings and local XML files, points the embedded browser at the online sample
 * page, and fills the soft-decoration catalogue from RightMenuServices: the type tree, the color
 * and style filters, and the paged item list. Toolbar clicks and drag gestures go to mainWindow's
 * scene and 2D server. The window is placed from a parent origin plus horizontal and vertical
 * offsets held in shared fields. LoadReplace and Load_SameShow look the selected 3D object's type
 * names up in PublicPartsTypeListBegin and PublicPartsTypeListAfter, so they rely on
 * ContentRendered having filled those lists through LoadContextRender.
 */
using CYNENOR_Cache.Model;
using Cynenor_Common.Helper;
using BRIRIVIK;
using LorriVo;
using LorriVo._2DModel;
using LorriVo.Vr;
using CYNENOR_WebService.Service;
using quarovia.MainMenuInfo;
using Edit_Widget;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Media;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Application = System.Windows.Forms.Application;
using FileStream = System.IO.FileStream;

namespace quarovia
{
    /// <summary>
    /// Win_RightMenu.xaml 的交互逻辑
    /// </summary>
    public partial class Win_RightMenu : Window
    {
        #region 数据绑定

        /// <summary>
        /// Sets button visibility first, then the sample browser. The early return on an empty
        /// sample URL skips only the browser part. Button visibility is already set by then.
        /// </summary>
        public void LoadData()
        {
            // 初始化界面显示菜单 
            var l_ProductLibrary = System.Configuration.ConfigurationSettings.AppSettings["ProductLibrary"];
            // The ProductLibrary config value is compared exactly. "local" shows btnHuxing and
            // hides clearBtn, and "inter" shows both. Any other value leaves both buttons as the
            // XAML declared them.
            if (l_ProductLibrary == "local")
            {
                btnHuxing.Visibility = Visibility.Visible;
                clearBtn.Visibility = Visibility.Collapsed;

            }
            else if (l_ProductLibrary == "inter")
            {
                btnHuxing.Visibility = Visibility.Visible;
                clearBtn.Visibility = Visibility.Visible;
            }

            // Each category has a large and a small radio, and each is gated by a permission flag
            // and the existence of its XML under the executable's folder. The first two categories
            // are passed "1", so only their XML file decides them.
            if (Cynenor_Common.AppSettingUser.ProductLibrary == 0)
            {
                string filePath1 = BRIRIVIK.Helper.WebSetting.exePath + "\\定制产品\\产品体系.xml";
                string filePath2 = BRIRIVIK.Helper.WebSetting.exePath + "\\定制产品\\curtain.xml";
                string filePath3 = BRIRIVIK.Helper.WebSetting.exePath + "\\定制产品\\cupboard.xml";
                string filePath4 = BRIRIVIK.Helper.WebSetting.exePath + "\\定制产品\\wooddoor.xml";
                string filePath5 = BRIRIVIK.Helper.WebSetting.exePath + "\\定制产品\\bath.xml";
                string filePath6 = BRIRIVIK.Helper.WebSetting.exePath + "\\定制产品\\chuguiE.xml";
                SetDingZhiQuanXian(radioYiGui, radioYiGui1, "1", filePath1);
                SetDingZhiQuanXian(radioChuangLian, radioChuangLian1, "1", filePath2);
                SetDingZhiQuanXian(radioChuGui, radioChuGui1, Cynenor_Common.AppSettingUser.CupBoard, filePath3);
                SetDingZhiQuanXian(radioMuMen, radioMuMen1, Cynenor_Common.AppSettingUser.WdoorType, filePath4);
                SetDingZhiQuanXian(radioWeiYu, radioWeiYu1, Cynenor_Common.AppSettingUser.BathType, filePath5);
                SetDingZhiQuanXian(radioEChuGui, radioEChuGui1, Cynenor_Common.AppSettingUser.EnginType, filePath6);
                // With WdoorType "2", SetDingZhiQuanXian has just collapsed the wood-door radios,
                // because "2" is not "1". This block shows them again whether or not wooddoor.xml
                // exists, and hides both wardrobe radios.
                if (Cynenor_Common.AppSettingUser.WdoorType == "2")
                {
                    radioMuMen.Visibility = Visibility.Visible;
                    radioMuMen1.Visibility = Visibility.Visible;

                    radioYiGui1.Visibility = Visibility.Collapsed;
                    radioYiGui.Visibility = Visibility.Collapsed;


                }

            }
            #region 样板初始化

            // 在线样板
            string sampleUri = Cynenor_Common.Helper.IniHelper.ReadIniData(BRIRIVIK.Helper.WebSetting.exePath + "\\webbase.ini", "WebBase", "TempleUrl", "");
            // With no TempleUrl in webbase.ini, the browser source and ServerPath are never set by
            // this method.
            if (sampleUri == "")
            {
                return;
            }

           
            string batchName = GetLineHelper.GetLineVar("", "RoomName");

            string roomArea = GetLineHelper.GetLineVar("", "RoomArea");

            string clientName = string.Empty;
            
            // When ProductLibrary is 0 and ClientName matches none of the three names, clientName
            // stays empty and the URL carries "Client=". Any non-zero ProductLibrary always sends
            // "yigui".
            if (Cynenor_Common.AppSettingUser.ProductLibrary == 0)
            {
                if (Cynenor_Common.AppSettingUser.ClientName == "YIGUI")
                {
                    clientName = "yigui";
                }
                else if (Cynenor_Common.AppSettingUser.ClientName == "ZENRORO")
                {
                    clientName = "zenroro";
                }
                else if (Cynenor_Common.AppSettingUser.ClientName == "PELNERIX")
                {
                    clientName = "pelnerix";
                }
            }
            else
            {
                clientName = "yigui";
            }

            string serialCode = Cynenor_Common.AppSettingUser.SerialCode;
            
            // Example: clientName "yigui", serial "S1", RoomType "R" and RoomArea "20" give
            // "?Client=yigui&sf=S1&RoomType=R&RoomArea=20#" appended to the ini URL. The trailing
            // "#" starts an empty fragment.
            string requestMef =  "Client=" + clientName + "&sf=" + serialCode + "&RoomType=" + batchName + "&RoomArea=" + roomArea + "#";

            sampleUri = sampleUri + "?" + requestMef;

            // ServerPath keeps the same full URL, query included, that the browser was sent to.
            this.uC_Browser.MyIE.Source = new Uri(sampleUri);
            ServerPath = sampleUri;
            #endregion
        }

        /// <summary>
        /// The permission string qx must be exactly "1" to show the pair. Null or any other value
        /// collapses both radios. When permission is granted but the file is missing, the pair is
        /// disabled rather than hidden, and its visibility stays as it was.
        /// </summary>
        private void SetDingZhiQuanXian(System.Windows.Controls.RadioButton radio, System.Windows.Controls.RadioButton smallradio, string qx, string filePath)
        {
            if (qx == "1")
            {
                if (System.IO.File.Exists(filePath))
                {
                    radio.Visibility = Visibility.Visible;
                    smallradio.Visibility = Visibility.Visible;
                }
                else
                {
                    radio.IsEnabled = false;
                    smallradio.IsEnabled = false;
                }
            }
            else
            {
                radio.Visibility = Visibility.Collapsed;
                smallradio.Visibility = Visibility.Collapsed;
            }
        }

        #endregion

        #region 右键窗口相关

        /// <summary>
        /// Any mouse-down on this window closes every popup that mainWindow has open.
        /// </summary>
        private void Win_RightMenu_MouseDown(object sender, MouseButtonEventArgs e)
        {
            mainWindow.HiddenAllPop();
        }

        /// <summary>
        /// The label text depends only on ClientName. After the catalogue is loaded, the small
        /// companion button is owned by mainWindow rather than this window. It copies this window's
        /// Height only once, here, so later height changes are not passed on to it.
        /// </summary>
        private void Win_RightMenu_ContentRendered(object sender, EventArgs e)
        {
            if (Cynenor_Common.AppSettingUser.ClientName == "ZENRORO")
            {
                aishejiname.Text = "大师岛";
            }
            else
            {
                aishejiname.Text = "云样板";
            }

            LoadContextRender();
            LoadShouCangShiPin(true);
            _smallButton.Owner = this.mainWindow;
            _smallButton.SetThisHeight(Height);
            SetSmallButtonLocation();
            _smallButton.Show();
        }
        /// <summary>
        /// 加载模块 
        /// </summary>
        public void LoadContextRender()
        {
            // Every client gets the shared type tree. PELNERIX additionally gets its private
            // types, loaded after the shared ones.
            LoadHardDecorateType_First();

            if (Cynenor_Common.AppSettingUser.ClientName == "PELNERIX")
            {
                LoadHardDecorateTypePrivate();
            }
        }
        /// <summary>
        /// Stores the parent origin and places the window at origin plus the current offsets. The
        /// offset setters below reuse Parent_X and Parent_Y, so this must run first for them to
        /// place the window correctly.
        /// </summary>
        public void SetLoction(double x, double y)
        {
            Parent_X = x;
            Parent_Y = y;
            Left = x + H_OffSet;
            Top = y + V_OffSet;
        }
      

        /// <summary>
        /// Replaces both offsets, unlike SetH_Offset and SetV_Offset, which add to them.
        /// </summary>
        public void Set_HV_Offset(double h, double v)
        {
            H_OffSet = h;
            V_OffSet = v;
            Left = Parent_X + H_OffSet;
            Top = Parent_Y + V_OffSet;
        }
        /// <summary>
        /// Replaces only the horizontal offset, but reapplies Top as well, so a changed Parent_Y is
        /// picked up too.
        /// </summary>
        public void Set_H_Offset(double h)
        {
            H_OffSet = h;
            Left = Parent_X + H_OffSet;
            Top = Parent_Y + V_OffSet;
        }
        /// <summary>
        /// Parent_Width is stored but is not used by CalHeight.
        /// </summary>
        public void SetParentHeight(double parentWidth, double parentHeight)
        {
            Parent_Width = parentWidth;
            Parent_Height = parentHeight;
            CalHeight();
        }
        public void CalHeight()
        {
            // Example: Parent_Height 800 and V_OffSet 100 give 800 - 100 + 74 = 774. SetV_Offset
            // and SetLoctionByParent change V_OffSet without calling this, so Height stays stale
            // until CalHeight or SetParentHeight runs again.
            Height = Parent_Height - V_OffSet + 74;
        }
        /// <summary>
        /// Adds h to the stored offset, so repeated calls accumulate. Top is left untouched.
        /// </summary>
        public void SetH_Offset(double h)
        {
            H_OffSet = H_OffSet + h;
            Left = Parent_X + H_OffSet;
        }
        public void SetV_Offset(double h)
        {
            V_OffSet = V_OffSet + h;
            Top = Parent_Y + V_OffSet;
        }
        /// <summary>
        /// Shifts both offsets by a delta, for example when the parent moves by (x, y) while
        /// Parent_X and Parent_Y stay the same.
        /// </summary>
        public void SetLoctionByParent(double x, double y)
        {
            H_OffSet = H_OffSet + x;
            V_OffSet = V_OffSet + y;
            Left = Parent_X + H_OffSet;
            Top = Parent_Y + V_OffSet;
        }
        #endregion

        #region 顶部菜单

        private void DropObj_MouseEnter(object sender, MouseEventArgs e)
        {

        }

        private void DropObj_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        #region 拖拽2D菜单响应

        //2D菜单鼠标按下响应事件
        private void Send2D_Drop_MouseDownCommand(object sender, MouseButtonEventArgs e)
        {
            mainWindow.N_SetTitle("门窗梁柱阳台");
            GarraVia.Drop_Command drop_Command;
            // The StackPanel's Name must match a Drop_Command member. On a failed parse, TryParse
            // leaves drop_Command at the enum's default value, and that value is still sent. A
            // sender that isn't a StackPanel throws on the cast.
            Enum.TryParse(((StackPanel)sender).Name, out drop_Command);
            // The mouse position in e is not read. The point passed on is always (0, 0), here and
            // in the up and move handlers.
            System.Drawing.Point drop_Point = new System.Drawing.Point(0, 0);
            mainWindow.Scence_Set.Send2D_Drop_MouseDownCommand(drop_Command, drop_Point);

        }

        //2D菜单鼠标抬起响应事件
        private void Send2D_Drop_MouseMoUpCommand(object sender, MouseButtonEventArgs e)
        {
            System.Drawing.Point drop_Point = new System.Drawing.Point(0, 0);
            mainWindow.Scence_Set.Send2D_Drop_MouseMoUpCommand(drop_Point);

        }
        //2D菜单鼠标移动响应事件
        private void Send2D_Drop_MouseMoveCommand(object sender, MouseEventArgs e)
        {
            System.Drawing.Point drop_Point = new System.Drawing.Point(0, 0);
            mainWindow.Scence_Set.Send2D_Drop_MouseMoveCommand(drop_Point);
        }

        #endregion

        #region 2D命令响应
        //2D菜单命令控制事件 2D工具栏
        private void Send2D_Command(object sender, RoutedEventArgs e)
        {
            // The "is loaded" check runs before anything else. The 2D drawing window is then shown
            // only when the button's name contains "Create_Wall" and hidden for every other
            // command.
            mainWindow.CheckIsLoad();


            string tmpName = ((Button)sender).Name;
            if (tmpName.Contains("Create_Wall"))
            {
                mainWindow.Show_WinDraw2D(true);
            }
            else
            {
                mainWindow.Show_WinDraw2D(false);
            }
            //进入窗口响应
            GarraVia.Command2D command2D;
            // A name that isn't a Command2D member parses to the enum default. The comparisons
            // that follow then use that value's name, not the button name.
            Enum.TryParse(tmpName, out command2D);
            if (command2D.ToString() == "Auto_InsertBack")
            {
                // Return codes 2 and 3 from CreateProgect skip both the title and the
                // background-image dialog. Every other code opens them.
                int l_ret = mainWindow.Scence_Set.CreateProgect();
                if (l_ret != 2 && l_ret != 3)
                {
                    mainWindow.N_SetTitle("户型图");
                    mainWindow.ShowInserBackImg();
                }
            }
            else
            {
                // Titles are matched on the exact button name. A name that only contains
                // "Create_Wall" opens the draw window above but gets no title here.
                if (tmpName == "Create_Hole")
                {
                    mainWindow.N_SetTitle("满铺吊顶、洞口");
                }
                else if (tmpName == "Create_DiaoDing" || tmpName == "Create_DiTai")
                {
                    mainWindow.N_SetTitle("地台吊顶");
                }
                else if ("Create_Wall" == tmpName)
                {
                    mainWindow.N_SetTitle("墙体角度");
                }
                // The command is sent before the room dialog opens. For Create_Room, the 2D server
                // is already in that mode while the user fills in sizes.
                mainWindow._server_2D.Send_2D_Command(command2D);
                if (command2D.ToString() == "Create_Room")
                {
                    // The dialog is owned by this window. It is prefilled with the 2D server's
                    // current wall height and thickness, and ShowDialog blocks until it closes.
                    var l_SelectRoomXaml = new WELBENOR.SelectRoomxaml();
                    l_SelectRoomXaml.Owner = this;
                    l_SelectRoomXaml.onqueren += delegate (WELBENOR.SelectRoomxaml x)
                    {
                        // Wall height and thickness are applied before CreateRoom, so the new room
                        // uses the values just entered. LenE from the dialog becomes DrawType.
                        mainWindow._server_2D.Set_Parameters_WallHeightAndWallHou((float)l_SelectRoomXaml.WallHeight, (float)l_SelectRoomXaml.WallHou);
                        var l_CreateRoomModel = new LorriVo._2DModel.CreateRoomModel();
                        l_CreateRoomModel.LenA = x.LenA;
                        l_CreateRoomModel.LenB = x.LenB;
                        l_CreateRoomModel.LenC = x.LenC;
                        l_CreateRoomModel.LenD = x.LenD;
                        l_CreateRoomModel.Angle = x.Angle;
                        l_CreateRoomModel.DrawType = x.LenE;
                        l_CreateRoomModel.RoomTP = x.RoomTP;
                        mainWindow._server_2D.CreateRoom(l_CreateRoomModel);
                    };
                    var getPar = mainWindow._server_2D.Get_Parameters();
                    l_SelectRoomXaml.obj_WallGao.Text = getPar.N_WallHeight.ToString();
                    l_SelectRoomXaml.obj_WallHou.Text = getPar.N_WallThickness.ToString();
                    l_SelectRoomXaml.ShowDialog();
                }
            }

        }





        #endregion


        #endregion

        #region 定制家具


        private void RadioButton_Click(object sender, RoutedEventArgs e)
        {
            // Clicks are ignored until the window has loaded.
            if (this.IsLoaded)
            {
                var l_RadioButton = sender as System.Windows.Controls.RadioButton;
                if (l_RadioButton != null)
                {
                    string bigType = string.Empty;
                    // Matching uses Contains, so a large radio and its small partner, for example
                    // radioYiGui and radioYiGui1, map to the same category. A name matching no
                    // branch leaves bigType empty, and LoadLocalProduct is still called with "".
                    if (l_RadioButton.Name.Contains("radioYiGui")) //衣柜
                    {
                        bigType = "衣柜";
                    }
                    else if (l_RadioButton.Name.Contains("radioChuGui")) //橱柜
                    {
                        bigType = "橱柜";
                    }
                    else if (l_RadioButton.Name.Contains("radioMuMen")) //木门
                    {
                        mainWindow.N_SetTitle("木门使用");
                        bigType = "木门墙板";
                    }
                    else if (l_RadioButton.Name.Contains("radioMenChuang"))//门窗  公司材质
                    {
                        bigType = "公司材质";
                    }
                    else if (l_RadioButton.Name.Contains("radioEChuGui")) //定制二期橱柜
                    {
                        bigType = "工程橱柜";

                    }

                    else if (l_RadioButton.Name.Contains("radioChuangLian"))  //窗帘
                    {
                        mainWindow.N_SetTitle("窗帘使用");
                        bigType = "窗帘";
                    }
                    else if (l_RadioButton.Name.Contains("radioBiaoKuai")) //标准模块
                    {
                        bigType = "标准模块";
                    }
                    else if (l_RadioButton.Name.Contains("radio19888")) //19888
                    {
                        bigType = "19888套餐";
                    }
                    else if (l_RadioButton.Name.Contains("radioWeiYu"))
                    {
                        bigType = "工程卫浴";
                    }
                    // BigClass is set before LoadLocalProduct runs and keeps the last category
                    // clicked.
                    BigClass = bigType;

                    LoadLocalProduct(bigType);
                    New_Set_RightShowFunction("btnDingZhi_Panel");
                }
            }
        }

        /// <summary>
        /// Reads with Encoding.Default, which on .NET Framework is the system ANSI code page.
        /// </summary>
        public string readFileStr(string path)
        {
            try
            {
                StreamReader sr = new StreamReader(path, Encoding.Default);
                String line;
                String result = "";
                // Lines are joined with no separator, so the line breaks are lost: "a" and "b"
                // become "ab".
                while ((line = sr.ReadLine()) != null)
                {
                    result += line;
                }
                return result;
            }
            catch (Exception ex)
            {
                // On any read error, shows the stack trace and returns "", so callers cannot tell
                // an empty file from a failed read.
                MessageBox.Show(ex.StackTrace.ToString());
                return "";
            }
        }
        #endregion

        #region 软装模块

        private void TreePartsBasePartsType_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (TreePartsBasePartsType.SelectedItem is PartsType)
            {
                PartsType selectPartsType = TreePartsBasePartsType.SelectedItem as PartsType;
                string typeId = selectPartsType.id;
                // A tree selection reloads page partsBasPageInt of the chosen type, but only once
                // that counter is above zero. Invoke runs the action synchronously on the UI
                // thread.
                if (partsBasPageInt > 0)
                {
                    new Action(() => { LoadHardDecorate((partsBasPageInt).ToString(), typeId, this.PanelDecoration); }).Invoke();
                }
            }
        }
        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            // Next page. Nothing happens on the last page. The counter is raised before the
            // asynchronous load, and LoadHardDecorate overwrites it with the server's PageIndex
            // only when that page has items.
            if (partsBasPageInt == partsBasPageCount)
            {
                return;
            }
            if (TreePartsBasePartsType.SelectedItem is PartsType)
            {
                PartsType selectPartsType = TreePartsBasePartsType.SelectedItem as PartsType;
                string typeId = selectPartsType.id;
                partsBasPageInt++;
                LoadHardDecorate(partsBasPageInt.ToString(), typeId, PanelDecoration);
            }
        }
        private void Button_Click_4(object sender, RoutedEventArgs e)
        {
            // Previous page. Page 1 is the lower bound.
            if (partsBasPageInt == 1)
            {
                return;
            }
            if (TreePartsBasePartsType.SelectedItem is PartsType)
            {
                PartsType selectPartsType = TreePartsBasePartsType.SelectedItem as PartsType;
                string typeId = selectPartsType.id;
                partsBasPageInt--;
                LoadHardDecorate(partsBasPageInt.ToString(), typeId, PanelDecoration);
            }
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (TreePartsBasePartsType.SelectedItem is PartsType)
            {
                PartsType selectPartsType = TreePartsBasePartsType.SelectedItem as PartsType;
                string typeId = selectPartsType.id;
                // Jumps to the last page using the page count from the most recent non-empty load.
                partsBasPageInt = partsBasPageCount;
                LoadHardDecorate(partsBasPageInt.ToString(), typeId, PanelDecoration);
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if (TreePartsBasePartsType.SelectedItem is PartsType)
            {
                PartsType selectPartsType = TreePartsBasePartsType.SelectedItem as PartsType;
                string typeId = selectPartsType.id;
                // Jumps back to page 1 of the selected type.
                partsBasPageInt = 1;
                LoadHardDecorate(partsBasPageInt.ToString(), typeId, PanelDecoration);
            }
        }
        //树形模块第一次加载
        public void LoadHardDecorateType_First()
        {
            // Fetches the types with argument 1 and sorts them by seq. The index-based selections
            // in LoadHardDecorateType depend on that order.
            RightMenuServices service = new RightMenuServices();
            //获取父节点
            PublicPartsTypeListBegin = service.SelectPartsBasePartsType(1);
            PublicPartsTypeListBegin = PublicPartsTypeListBegin.OrderBy(x => x.seq).ToList();

            LoadHardDecorateType();
        }

        /// <summary>
        /// 获取软装类型
        /// </summary>
        public void LoadHardDecorateType()
        {
            // ViewModel builds the tree from the flat list. Its TreeNodes become
            // PublicPartsTypeListAfter, which Load_SameShow searches by name.
            var ViewModel = new ViewModel(PublicPartsTypeListBegin);
            PublicPartsTypeListAfter = ViewModel.TreeNodes;
            if (Cynenor_Common.AppSettingUser.ClientName == "ZENRORO")
            {
                // For ZENRORO, the "成品配套" node is removed first. If it is absent, Remove(null)
                // just returns false. Renaming the first node's id to "300" changes its place in
                // the string ordering of the bound view, but the indexes below still address the
                // unsorted list.
                PartsType tpt = ViewModel.TreeNodes.Find(m => m.tname == "成品配套");
                ViewModel.TreeNodes.Remove(tpt);
                ViewModel.TreeNodes[0].id = "300";
                TreePartsBasePartsType.DataContext = ViewModel.TreeNodes.OrderBy(m => m.id);
                ViewModel.TreeNodes[1].IsExpanded = true;
                ViewModel.TreeNodes[1].ChildList[0].IsSelected = true;

            }
            else
            {
                TreePartsBasePartsType.DataContext = ViewModel.TreeNodes;
                // The first root node must have at least one child, or ChildList[0] throws. An
                // empty tree skips the selection.
                if (ViewModel.TreeNodes.Count > 0)
                {
                    ViewModel.TreeNodes[0].IsExpanded = true;
                    ViewModel.TreeNodes[0].ChildList[0].IsSelected = true;

                }
            }
            // Shows the tree container and rebuilds the icon column, then builds the filters. The
            // color and style panels are not cleared here, so each call appends one more radio per
            // color and style.
            TreePartsBasePartsType1.Visibility = Visibility.Visible;

            Bind_LoadHardDecorateType(ViewModel);

            #region 颜色 风格
            // Every color radio and every style radio shares the "RanderLimaunLe" style. Tag holds
            // the server id, which the Checked handlers copy into ColorId or StyleId.
            List<PartsBaseColor> listColor = RightMenuServices.SelectPartsBaseColor(1);
            List<PartsBaseStyle> listStyle = RightMenuServices.SelectPartsBaseStyle(1);
            foreach (var item in listColor)
            {
                RadioButton radio = new RadioButton();
                radio.Content = item.cname;
                radio.Tag = item.id;
                radio.Checked += RadioButton_Checked2;
                radio.Style = this.FindResource("RanderLimaunLe") as Style;
                this.panelPartsBaseColor.Children.Add(radio);
            }

            foreach (var item in listStyle)
            {
                RadioButton radio = new RadioButton();
                radio.Content = item.sname;
                radio.Tag = item.id;
                radio.Checked += RadioButton_Checked3;
                radio.Style = this.FindResource("RanderLimaunLe") as Style;
                this.panelPartsBaseStyle.Children.Add(radio);
            }
            #endregion
        }
        public void Bind_LoadHardDecorateType(ViewModel model)
        {
            // Rebuilds the icon column from the root nodes in the view model's own order, not in
            // the OrderBy order that the ZENRORO tree is bound to.
            obj_Model2Menu.Children.Clear();
            foreach (PartsType item in model.TreeNodes)
            {
                Image image = new Image();
                image.Width = 25;
                image.Height = 25;
                image.Margin = new Thickness(0, 5, 0, 0);
                // Looks for an icon named after the node under Image2, with 饰品.png as the
                // fallback. In the white style, a "白色_" variant wins over both when it exists.
                string url = AppPtah + "\\Image2\\" + item.tname + ".png";
                if (!File.Exists(url))
                {
                    url = AppPtah + "/Image2/饰品.png";
                }
                if (App._MainStyle.style_type == ChildForm.StyleType.白色)
                {
                    string url1 = AppPtah + "\\Image2\\白色_" + item.tname + ".png";
                    if (File.Exists(url1))
                    {
                        url = url1;
                    }
                }
                StyleHelper.Bind_Image(image, url);
                TextBlock textBlock = new TextBlock();
                textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                textBlock.Text = item.tname;
                StackPanel sp = new StackPanel();
                sp.HorizontalAlignment = HorizontalAlignment.Center;
                sp.Children.Add(image);
                sp.Children.Add(textBlock);
                RadioButton radio = new RadioButton();
                radio.Click += radioKeTing_Click;
                radio.MouseEnter += Bind_RadioButton_MouseEnter;
                radio.MouseLeave += radiozhuangxiu_MouseLeave;
                radio.LostFocus += RadioButton_LostFocus;
                radio.Margin = new Thickness(0, 5, 0, 5);
                radio.Style = this.FindResource("RanderLiButtonLe") as Style;
                // DataContext holds the type name, which is how the click handler can identify the
                // node.
                radio.DataContext = item.tname;
                radio.Content = sp;

                this.obj_Model2Menu.Children.Add(radio);
            }

            // A 100-unit empty panel is added after the last icon to pad the end of the list.
            StackPanel spcx = new StackPanel();
            spcx.Height = 100;
            obj_Model2Menu.Children.Add(spcx);
        }
        //风格
        private void RadioButton_Checked3(object sender, RoutedEventArgs e)
        {
            // Checked fires only when a radio becomes checked, so clicking the one already
            // selected does not reload.
            var l_radio = sender as RadioButton;
            StyleId = l_radio.Tag.ToString();
            // With "search all" checked, the type filter is dropped by passing "". Otherwise the
            // current tree value is used.
            if (this.radioAllSearch.IsChecked == true)
            {
                LoadHardDecorate2("");
            }
            else
            {
                LoadHardDecorate2(treeValue);
            }
            // Shows how many filters are active. "2" means a color and a style are both chosen,
            // and "1" means only the one just picked.
            if (ColorId != "")
            {
                textColorStyle.Text = "2";
            }
            else
            {
                textColorStyle.Text = "1";
            }
            borderColorStyle.Visibility = Visibility.Visible;
        }
        //色系
        private void RadioButton_Checked2(object sender, RoutedEventArgs e)
        {
            var l_radio = sender as RadioButton;
            ColorId = l_radio.Tag.ToString();
            if (this.radioAllSearch.IsChecked == true)
            {
                LoadHardDecorate2("");
            }
            else
            {
                LoadHardDecorate2(treeValue);
            }
            // Same count as in the style handler, seen from the color side.
            if (StyleId != "")
            {
                textColorStyle.Text = "2";
            }
            else
            {
                textColorStyle.Text = "1";
            }
            borderColorStyle.Visibility = Visibility.Visible;
        }
        private void RadioButton_Checked_1(object sender, RoutedEventArgs e)
        {

        }
        public void LoadHardDecorate(string pageIndex, string typeid, WrapPanel panel)
        {
            // Does nothing until the window has loaded or when no serial code is set.
            if (!this.IsLoaded)
            {
                return;
            }
            if (Cynenor_Common.AppSettingUser.SerialCode == "")
            {
                return;
            }

            // Search text, sort direction and order are read here on the UI thread because the
            // worker below cannot touch the controls. Checked "ascending" sends "0" and unchecked
            // sends "1".
            string searchName = Uc_TbxContent2.Text;
            var strIsAsc = checkIsAsc.IsChecked == true ? "0" : "1";

            // Order codes: "按时间" is "1", "按最新" is "2", "按关注" is "3". No selection or any other
            // text sends "".
            string strOrderBy = "";
            var vcomBoxFanWei = comBoxFanwei.SelectedItem as ComboBoxItem;
            if (vcomBoxFanWei == null || vcomBoxFanWei.Content == null)
            {
                strOrderBy = "";
            }
            else if (vcomBoxFanWei.Content.ToString() == "按时间")
            {
                strOrderBy = "1";
            }
            else if (vcomBoxFanWei.Content.ToString() == "按最新")
            {
                strOrderBy = "2";
            }
            else if (vcomBoxFanWei.Content.ToString() == "按关注")
            {
                strOrderBy = "3";
            }
            // Delegate BeginInvoke runs the service call on a thread-pool thread under .NET
            // Framework. Dispatcher.Invoke then brings the results back to the UI thread to build
            // the controls.
            new Action(() =>
            {
                var getApI = new RightMenuServices();
                var pages = getApI.SelectPartsBase(pageIndex, typeid, searchName, Cynenor_Common.AppSettingUser.SerialCode, strIsAsc, strOrderBy);
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // A null or empty page returns before clearing, so the panel, page labels and
                    // counters keep their previous state.
                    if (pages != null && pages.DataList != null && pages.DataList.Count > 0)
                    {
                        panel.Children.Clear();
                    }
                    else
                    {
                        return;
                    }
                    foreach (var r in pages.DataList)
                    {
                        var item = new UC_Control.Uc_HardDecorate(r, mainWindow);
                        // Each item's replace button follows IsReplacePartsBase at build time.
                        // Items already shown do not change when the flag does.
                        if (IsReplacePartsBase)
                        {
                            item.btnReplaceOne.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            item.btnReplaceOne.Visibility = Visibility.Collapsed;
                        }
                        item.OnSetTitle += Hard_OnSetTitle;
                        panel.Children.Add(item);
                    }
                    // The counters take the server's values, which keeps the paging buttons in
                    // range even if the requested page was adjusted.
                    TextBoxPageInt.Text = pages.PageIndex.ToString();
                    PageTotal.Text = pages.PageCount.ToString();
                    partsBasPageCount = pages.PageCount;
                    partsBasPageInt = pages.PageIndex;
                }));
            }).BeginInvoke(null, null);
        }

        private void Hard_OnSetTitle(string showTitle)
        {
            mainWindow.N_SetTitle(showTitle);
        }

        /// <summary>
        /// 加载软装模块
        /// </summary>
        /// <param name="nodeType"></param>
        /// <param name="typeId"></param>
        /// <param name="objName"></param>
        public void LoadLighting(string nodeType, string typeId, string objName)
        {
            // Switches to the soft-decoration panel first. Node types "10" and "4" rebuild and
            // reselect the tree, and any other type just loads typeId.
            New_Set_RightShowFunction("btnRuanZhuangm");
            //筒灯
            if (nodeType == "10")
            {
                // The list is refetched here without the seq sort used by
                // LoadHardDecorateType_First, so the fixed indexes below refer to server order.
                // PublicPartsTypeListAfter is not updated.
                RightMenuServices service = new RightMenuServices();
                PublicPartsTypeListBegin = service.SelectPartsBasePartsType(1);
                var ViewModel = new ViewModel(PublicPartsTypeListBegin);
                if (Cynenor_Common.AppSettingUser.ClientName == "ZENRORO")
                {
                    // Fixed tree positions: index 5 for ZENRORO and index 2 otherwise must exist
                    // and have children. The type ids passed below are tied to the server's
                    // catalogue.
                    ViewModel.TreeNodes[0].id = "300";
                    TreePartsBasePartsType.DataContext = ViewModel.TreeNodes.OrderBy(m => m.id);
                    ViewModel.TreeNodes[5].IsExpanded = true;
                    ViewModel.TreeNodes[5].ChildList[0].IsSelected = true;
                    LoadHardDecorate2("225");
                }
                else
                {
                    TreePartsBasePartsType.DataContext = ViewModel.TreeNodes;
                    ViewModel.TreeNodes[2].IsExpanded = true;
                    ViewModel.TreeNodes[2].ChildList[0].IsSelected = true;
                    LoadHardDecorate2("19");
                }
            }
            else if (nodeType == "4")
            {
                RightMenuServices service = new RightMenuServices();
                //获取父节点
                PublicPartsTypeListBegin = service.SelectPartsBasePartsType(1);
                var ViewModel = new ViewModel(PublicPartsTypeListBegin);
                if (Cynenor_Common.AppSettingUser.ClientName == "ZENRORO")
                {
                    ViewModel.TreeNodes[0].id = "300";
                    TreePartsBasePartsType.DataContext = ViewModel.TreeNodes.OrderBy(m => m.id);
                    ViewModel.TreeNodes[5].IsExpanded = true;
                    ViewModel.TreeNodes[5].ChildList[0].IsSelected = true;
                    // For node type "4", an object name containing "门" selects a different type id
                    // than all other names.
                    if (objName.Contains("门"))
                    {
                        LoadHardDecorate2("1516");
                    }
                    else
                    {
                        LoadHardDecorate2("249");
                    }
                }
                else
                {
                    TreePartsBasePartsType.DataContext = ViewModel.TreeNodes;
                    ViewModel.TreeNodes[2].IsExpanded = true;
                    ViewModel.TreeNodes[2].ChildList[0].IsSelected = true;
                    if (objName.Contains("门"))
                    {
                        LoadHardDecorate2("222");
                    }
                    else
                    {
                        LoadHardDecorate2("224");
                    }
                }

            }
            else
            {
                // Any other node type loads the caller's typeId directly, leaving the bound tree
                // as it is.
                LoadHardDecorate2(typeId);
            }
        }

        public void LoadReplace()
        {
            // Asks the 3D panel for the selected object's node type. Only "0", "1", "4" and "10"
            // enter replace mode, and any other type returns with the mode unchanged.
            string nodetype = mainWindow.Scence_Set.panel_3D.Send3DCommand(Cynenor_Common.EnumClass.CommandSetting.GetSelectObjectnodetype);
            if (nodetype != "0" && nodetype != "10" && nodetype != "4" && nodetype != "1")
            {
                return;
            }
            // Replace mode and its button are turned on before the type lookup. They stay on even
            // when no type matches below.
            IsReplacePartsBase = true;
            btnReplace.Visibility = Visibility.Visible;
            string result = mainWindow.Scence_Set.panel_3D.Send3DCommand(Cynenor_Common.EnumClass.CommandSetting.GetSelectedObjectdetail);
            string ObjName = GetLineHelper.GetLineVar(result, "ObjName");
            string strPSTypeName = GetLineHelper.GetLineVar(result, "PSTypeName");
            string strPMTypeyName = GetLineHelper.GetLineVar(result, "PMTypeName");

            // Tries an exact name match first, then a substring match. The substring match returns
            // the first type whose name contains PSTypeName, and an empty PSTypeName matches the
            // first type.
            var SelectTpyeId = PublicPartsTypeListBegin.Find(m => m.tname == strPSTypeName);
            if (SelectTpyeId == null)
            {
                SelectTpyeId = PublicPartsTypeListBegin.Find(m => m.tname.Contains(strPSTypeName));
            }
            if (SelectTpyeId != null)
            {
                // Example: ObjName "Door1" and type "X" become "Door1_X", which LoadLighting then
                // checks for "门".
                ObjName = ObjName + "_" + SelectTpyeId.tname;
                LoadLighting(nodetype, SelectTpyeId.id, ObjName);
                New_Set_RightShowFunction("btnRuanZhuangm");
                ChangedGetReplaceList();

            }
        }

        public void Load_SameShow()
        {
            // Accepts node types "1", "3", "5" and "14". Others leave the panel and replace mode
            // untouched.
            string nodetype = mainWindow.Scence_Set.panel_3D.Send3DCommand(Cynenor_Common.EnumClass.CommandSetting.GetSelectObjectnodetype);
            //1地板2吊顶3墙纸4墙漆8墙砖-17地砖-9顶角线-10筒灯(射灯)-16台下盆-15台上盆-14踢脚线
            if (nodetype == "1" || nodetype == "3" || nodetype == "5" || nodetype == "14")
            {
                string result = mainWindow.Scence_Set.panel_3D.Send3DCommand(Cynenor_Common.EnumClass.CommandSetting.GetSelectedObjectdetail);
                string ObjName = GetLineHelper.GetLineVar(result, "ObjName");
                string pmTypeName = GetLineHelper.GetLineVar(result, "PMTypeName");
                string strPSTypeName = GetLineHelper.GetLineVar(result, "PSTypeName");

                // PMTypeName is looked up among the tree's root nodes. A more specific PSTypeName
                // match in the full list is preferred, and the root's own id is the fallback.
                var SelectTpyeId = PublicPartsTypeListAfter.Find(x => x.tname == pmTypeName);
                if (SelectTpyeId != null)
                {
                    var SelectTpyeId1 = PublicPartsTypeListBegin.Find(x => x.tname == strPSTypeName);
                    if (SelectTpyeId1 != null)
                    {
                        LoadHardDecorate2(SelectTpyeId1.id);
                    }
                    else
                    {
                        LoadHardDecorate2(SelectTpyeId.id);
                    }

                    IsReplacePartsBase = true;
                    btnReplace.Visibility = Visibility.Visible;
                    New_Set_RightShowFunction("btnRuanZhuangm");
                    ChangedGetReplaceList();

                }
                else
                {
                    // With no root match, node type "3" falls back to "壁纸" and the others to "地板".
                    // If that type is missing too, nothing changes.
                    string tpStype = "地板";
                    if (nodetype == "3")
                    {
                        tpStype = "壁纸";
                    }
                    var SelectTpyeId2 = PublicPartsTypeListBegin.Find(x => x.tname == tpStype);
                    if (SelectTpyeId2 != null)
                    {
                        IsReplacePartsBase = true;
                        btnReplace.Visibility = Visibility.Visible;
                        LoadHardDecorate2(SelectTpyeId2.id);
                        New_Set_RightShowFunction("btnRuanZhuangm");
                        ChangedGetReplaceList();
                    }
                }
               
            }
        }

        private void btnReplace_Click(object sender, RoutedEventArgs e)
        {
            // Leaves replace mode and refreshes the list, then hides the button that started it.
            IsReplacePartsBase = false;
            ChangedGetReplaceList();
            btnReplace.Visibility = Visibility.Collapsed;
        }
        #endregion
    }
}
