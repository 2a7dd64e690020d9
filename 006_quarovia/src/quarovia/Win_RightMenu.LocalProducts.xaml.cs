/*
 * Builds and drives the right-hand product menu. A private parts library is shown as a type tree
 * over a paged card panel that loads more cards as the user nears the bottom. Custom products come
 * from local XML files, a local parts table, or a remote tree service, chosen by the
 * "ProductLibrary" app setting. Each source fills panelMenuBig with first-level radio buttons and
 * checks the first one. Its Checked handler fills panelMenuBigTwo with second-level buttons and
 * checks the first of those, so Btn_CheckedTwo loads products. The chain works because setting
 * IsChecked to true raises the Checked event.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using LorriVo;
using LorriVo.MotorFurnitureModel;
using Cynenor_Common;
using BRIRIVIK;

namespace quarovia
{
    public partial class Win_RightMenu : Window
    {
        /// <summary>
        /// Applies the current IsReplacePartsBase flag to the replace button of every card already
        /// shown in PanelDecoration2 and PanelDecoration; children of any other type are skipped.
        /// Cards created later get the same flag in LoadHardDecoratePrivate, so call this after
        /// changing the flag to bring existing cards in line.
        /// </summary>
        public void ChangedGetReplaceList()
        {
            foreach (UIElement item in PanelDecoration2.Children)
            {
                if (item is UC_Control.Uc_HardDecorate)
                {
                    UC_Control.Uc_HardDecorate hard = item as UC_Control.Uc_HardDecorate;
                    if (IsReplacePartsBase)
                    {
                        hard.btnReplaceOne.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        hard.btnReplaceOne.Visibility = Visibility.Collapsed;
                    }
                }
            }

            foreach (UIElement item in PanelDecoration.Children)
            {
                if (item is UC_Control.Uc_HardDecorate)
                {
                    UC_Control.Uc_HardDecorate hard = item as UC_Control.Uc_HardDecorate;
                    if (IsReplacePartsBase)
                    {
                        hard.btnReplaceOne.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        hard.btnReplaceOne.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// Binds the private parts-type tree to a ViewModel built from the type list that the
        /// service returns for argument 0, then expands the first root and marks its first child
        /// selected. Indexing [0] on both levels requires the service to return at least one root
        /// with at least one child.
        /// </summary>
        public void LoadHardDecorateTypePrivate()
        {
            var view = new ViewModel(new RightMenuServices().SelectPartsBasePartsType(0));
            var tr = view.TreeNodes;
            string ClientName = AppSettingUser.ClientName;

            // The tree's DataContext is the node collection itself, not the ViewModel.
            TreePartsBasePartsTypePrivate.DataContext = view.TreeNodes;

            view.TreeNodes[0].IsExpanded = true;
            view.TreeNodes[0].ChildList[0].IsSelected = true;


        }

        /// <summary>
        /// When a PartsType node is selected, loading restarts at page 1 for that node's id and
        /// clears the private panel first. Any selected item that is not a PartsType is ignored.
        /// </summary>
        private void TreePartsBasePartsTypePrivate_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var partsType = this.TreePartsBasePartsTypePrivate.SelectedItem as PartsType;
            if (partsType != null)
            {
                var id = partsType.id;
                this.partsBasPagePrivateInt = 1;

                if (this.partsBasPagePrivateInt <= 0)
                {
                    return;
                }

                // The Action is invoked directly, so the load runs synchronously on the UI thread
                // before this handler returns.
                new Action(() =>
                {
                    LoadHardDecoratePrivate(this.partsBasPagePrivateInt.ToString(), id, this.PanelDecorationPrivate, true);

                }).Invoke();
            }
        }

        /// <summary>
        /// Reloads the current private page with an empty type id and the current search text,
        /// clearing the panel first.
        /// </summary>
        private void Button_Click_30(object sender, RoutedEventArgs e)
        {
            LoadHardDecoratePrivate(this.partsBasPagePrivateInt.ToString(), "", this.PanelDecorationPrivate, true);
        }

        /// <summary>
        /// Requests one page of parts from the service and shows each part as a Uc_HardDecorate
        /// card in the given panel. When IsClear is true the panel is replaced; when it is false
        /// the cards are appended, which is how scroll paging grows the list. The loader does
        /// nothing until the window is loaded and a non-empty serial code exists.
        /// </summary>
        public void LoadHardDecoratePrivate(string pageIndex, string typeid, WrapPanel panel, bool IsClear)
        {
            if (IsLoaded == false)
            {
                return;
            }

            if (AppSettingUser.SerialCode == "")
            {
                return;
            }

            // The trimmed text of the private search box filters the query, so typing and then
            // clicking Button_Click_30 searches across all types.
            string tname = this.Uc_TbxContentPrivate1.Text.Trim();
            string displaytype = "0";
            string filtrate = "";

            var productList = new RightMenuServices().SelectPartsBase(pageIndex, typeid, tname, AppSettingUser.SerialCode, displaytype, filtrate,"","", 0);

            // With no result, or an empty page, the panel is still cleared when IsClear is set, so
            // a search with no hits shows an empty panel instead of stale cards. When appending,
            // the existing cards stay.
            if (productList == null || productList.DataList == null || productList.DataList.Count == 0)
            {
                if (IsClear)
                {
                    panel.Children.Clear();
                }
                return;
            }

            if (IsClear)
            {
                panel.Children.Clear();
            }

            // Each card gets the replace-button visibility from IsReplacePartsBase and has
            // OnSetTitle routed to Hard_OnSetTitle before it is added.
            foreach (var item in productList.DataList)
            {
                var UC_Decorate = new UC_Control.Uc_HardDecorate(item, this.mainWindow);

                if (this.IsReplacePartsBase)
                {
                    UC_Decorate.btnReplaceOne.Visibility = Visibility.Visible;
                }
                else
                {
                    UC_Decorate.btnReplaceOne.Visibility = Visibility.Collapsed;
                }

                UC_Decorate.OnSetTitle += new UC_Control.Uc_HardDecorate.SetTitle(Hard_OnSetTitle);
                panel.Children.Add(UC_Decorate);
            }

            // The page fields show the page index and page count reported by the service, not the
            // requested ones.
            this.TextBoxPageIntPrivate.Text = productList.PageIndex.ToString();
            PageTotalPrivate.Text = productList.PageCount.ToString();

            // The shared page counter is reset to the page the service returned. The next scroll
            // increment therefore continues from the server's page; for example, if it returned
            // page 3, the next request asks for page 4.
            this.partsBasPagePrivateInt = productList.PageIndex;
        }

        /// <summary>
        /// Infinite-scroll handler for the private panel. Because it reads e.OriginalSource, scroll
        /// events from any nested ScrollViewer also arrive here.
        /// </summary>
        private void ScrollViewerPrivate_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var ScrollViewer = e.OriginalSource as ScrollViewer;

            if (ScrollViewer == null)
            {
                return;
            }

            // Remaining distance below the viewport. For example, an extent of 1000, an offset of
            // 620 and a viewport of 360 give 20, which is under the 30 threshold and triggers the
            // next page.
            var height = ScrollViewer.ExtentHeight - ScrollViewer.VerticalOffset - ScrollViewer.ViewportHeight;

            // Requiring a positive offset keeps the load from firing at the top, including when
            // the content is shorter than the viewport and the remaining distance is 0.
            if (ScrollViewer.VerticalOffset > 0)
            {
                if (height == 0 || height < 30)
                {
                    // The counter is advanced before the request. The load then appends with
                    // IsClear false, and only when a PartsType node is still selected.
                    this.partsBasPagePrivateInt++;

                    new Action(() =>
                    {
                        var partsType = this.TreePartsBasePartsTypePrivate.SelectedItem as PartsType;
                        if (partsType != null)
                        {
                            var id = partsType.id;
                            LoadHardDecoratePrivate(this.partsBasPagePrivateInt.ToString(), id, this.PanelDecorationPrivate, false);
                        }
                    }).Invoke();
                }
            }
        }







        public void HideLeftMenu(object sender, RoutedEventArgs e)
        {
        }

        public void ShowRightPanel()
        {
            if (RightIsShow == false)
            {
                HideLeftMenu();
            }
        }

        public void HiddenRightPanel()
        {
            ShowHiddenRightPanel(false);
        }

        private void RightMenu_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void LeftMenu_MouseEnter(object sender, MouseEventArgs e)
        {
        }





        /// <summary>
        /// Routes a product-type request by the "ProductLibrary" app setting: "local" reads XML or
        /// the local parts table, "inter" queries the tree service. Any other value, including a
        /// missing key, does nothing.
        /// </summary>
        public void LoadLocalProduct(string type)
        {
            string productLibrary = System.Configuration.ConfigurationSettings.AppSettings["ProductLibrary"];

            if (productLibrary == "local")
            {
                LoadDingZhiChanPin_Local(type);
            }
            else if (productLibrary == "inter")
            {
                LoadDingZhiChanPin_Inter(type);
            }
        }

        /// <summary>
        /// Two type names, "标准模块" and "19888套餐", switch to the standard-module grid and hand off to
        /// LoadStandardType_Local. Every other type shows the custom grid and builds first-level
        /// buttons, either from a per-type XML file or, for "公司材质", from the local parts-type tree.
        /// </summary>
        public void LoadDingZhiChanPin_Local(string type)
        {
            if (type == "标准模块" || type == "19888套餐")
            {
                dingzhiTitle.Text = type;
                gridDingZhi.Visibility = Visibility.Collapsed;
                gridBiaoZhun.Visibility = Visibility.Visible;
                ButtonLa.Visibility = Visibility.Collapsed;

                LoadStandardType_Local(type);
                return;
            }
            else
            {
                gridDingZhi.Visibility = Visibility.Visible;
                gridBiaoZhun.Visibility = Visibility.Collapsed;
                ButtonLa.Visibility = Visibility.Visible;
            }

            // The type name selects a numeric big-class code and an XML file under AppPtah. The
            // same codes appear in GetBigClass_Number, and both must stay in step because the
            // filter list matches on that code. A type not listed keeps code 0 and an empty path.
            int ibigclass = 0;
            string path = String.Empty;

            if (type == "衣柜")
            {
                ibigclass = 0;
                path = AppPtah + "\\定制产品\\产品体系.xml";
            }
            else if (type == "橱柜")
            {
                ibigclass = 1;
                path = AppPtah + "\\定制产品\\cupboard.xml";
            }
            else if (type == "木门墙板")
            {
                ibigclass = 2;
                path = AppPtah + "\\定制产品\\wooddoor.xml";
            }
            else if (type == "窗帘")
            {
                ibigclass = 7;
                path = AppPtah + "\\定制产品\\curtain.xml";
            }
            else if (type == "工程橱柜")
            {
                ibigclass = 4;
                path = AppPtah + "\\定制产品\\chuguiE.xml";
            }
            else if (type == "工程卫浴")
            {
                ibigclass = 8;
                path = AppPtah + "\\定制产品\\bath.xml";
            }

            // A missing file, including the empty path of an unlisted type, ends the load with the
            // title and the old buttons unchanged. "公司材質" is the one type allowed through, because
            // it does not read a file.
            if (!System.IO.File.Exists(path))
            {
                if (type != "公司材质")
                {
                    return;
                }
            }


            dingzhiTitle.Text = type;

            // The "公司材质" branch builds buttons from the local parts-type tree. Only second-level
            // nodes whose name contains "花色" become buttons. Each button carries its
            // TablePartsType in Tag for Btn_CheckedLocal.
            if (type == "公司材质")
            {
                //查询一级
                panelMenuBig.Children.Clear();
                panelMenuBigTwo.Children.Clear();
                PanelHardDecorate.Children.Clear();

                var list = WPF3D.DAL.NewPartsBaseHelper.GetTablePartsTypeTree("0", "", "", "", false, false);

                // For this client name, only the children of one named root node are scanned. If
                // that root is absent, the method returns after the panels were already cleared,
                // leaving them empty.
                if (AppSettingUser.ClientName == "ZENRORO")
                {
                    var hl = list.Find(m => m.tname == "好莱客材质");

                    if (hl == null)
                    {
                        return;
                    }

                    foreach (TablePartsType item in hl.ChildList)
                    {
                        if (item.tname.Contains("花色"))
                        {
                            RadioButton radioButton = new RadioButton();
                            radioButton.Margin = new Thickness(2);
                            radioButton.Style = FindResource("RanderLiButtonLez") as Style;
                            radioButton.Content = item.tname;
                            radioButton.Checked += new RoutedEventHandler(Btn_CheckedLocal);
                            radioButton.Tag = item;
                            radioButton.ToolTip = item.tname;

                            panelMenuBig.Children.Add(radioButton);
                        }                        
                    }

                    // Checking the first button raises Checked, which runs Btn_CheckedLocal and
                    // fills the second-level row.
                    if (this.panelMenuBig.Children.Count > 0)
                    {
                        var firstrdbtn = this.panelMenuBig.Children[0] as RadioButton;//第一个类型
                        firstrdbtn.IsChecked = true;
                    }
                }
                else
                {
                    // For other clients, the children of every root are scanned, so buttons appear
                    // in root order, then in child order.
                    foreach (TablePartsType item in list)
                    {
                        foreach (TablePartsType item2 in item.ChildList)
                        {
                            if (item2.tname.Contains("花色"))
                            {
                                RadioButton radioButton = new RadioButton();
                                radioButton.Margin = new Thickness(2);
                                radioButton.Style = FindResource("RanderLiButtonLez") as Style;
                                radioButton.Content = item2.tname;
                                radioButton.Checked += new RoutedEventHandler(Btn_CheckedLocal);
                                radioButton.Tag = item2;
                                radioButton.ToolTip = item2.tname;

                                panelMenuBig.Children.Add(radioButton);
                            }
                        }
                    }

                    if (this.panelMenuBig.Children.Count > 0)
                    {
                        var firstrdbtn = this.panelMenuBig.Children[0] as RadioButton;//第一个类型
                        firstrdbtn.IsChecked = true;
                    }
                }

                if (type != "公司材质" )
                {
                    if (this.ProductTypeInterList == null || this.ProductTypeInterList.Count == 0)
                    {
                        panelMenuBigTwo.Children.Clear();
                        PanelHardDecorate.Children.Clear();
                        return;
                    }
                }
            }
            else
            {
                // The XML file is deserialised into guiTypeList, a field that later handlers can
                // read. The panels are cleared only after a successful read.
                guiTypeList = Cxmt_Common.Helper.LocalCacheFactoy.FromFile<LorriVo.GuiTypeList>(path);

                panelMenuBig.Children.Clear();
                panelMenuBigTwo.Children.Clear();
                PanelHardDecorate.Children.Clear();

                // Dispatcher.Invoke blocks until the delegate runs at ApplicationIdle priority, so
                // the buttons exist when this method returns.
                Dispatcher.Invoke(() =>
                {
                    foreach (var item in guiTypeList.MainType)
                    {
                        // For this client only, a main type is hidden when the filter list has an
                        // entry with an empty GuiTypePath, the same main-type name and the same
                        // big-class code as a string (for example "2" for code 2).
                        if (AppSettingUser.ClientName == "PELNERIX")
                        {
                            if (AppSettingUser.filterList != null
                                && AppSettingUser.filterList.Any(m => (m.GuiTypePath == "") && m.MainTypeName == item.name && m.BigClass == ibigclass.ToString()))
                            {
                                continue;
                            }
                        }

                        // Main types marked visible "0" and those with blank names get no button.
                        if (item.visible == "0")
                        {
                            continue;
                        }

                        if (item.name.Trim() == "")
                        {
                            continue;
                        }

                        // Split "1" puts a 70×2 grey rule before the button, so panelMenuBig can
                        // hold Border children between the radio buttons.
                        if ( item.Split == "1")
                        {
                            var border = new Border { Width = 70, Height = 2, BorderBrush = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#8c8d8e")) };
                            border.BorderThickness = new Thickness(0, 1.5, 0, 0);

                            panelMenuBig.Children.Add(border);
                        }

                        RadioButton radioButton = new RadioButton();
                        radioButton.Margin = new Thickness(2);
                        radioButton.Style = FindResource("RanderLiButtonLez") as Style;
                        radioButton.Content = item.name;
                        radioButton.Checked += new RoutedEventHandler(Btn_CheckedLocal);
                        radioButton.Tag = item;
                        radioButton.ToolTip = item.name;

                        panelMenuBig.Children.Add(radioButton);
                    }

                    if (this.panelMenuBig.Children.Count > 0)
                    {
                        var firstrdbtn = this.panelMenuBig.Children[0] as RadioButton;//第一个类型
                        firstrdbtn.IsChecked = true;
                    }

                }, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
            }
        }

        //更新接口
        void LoadDingZhiChanPin_Inter(string type)
        {
            // The remote variant. "标准模块" switches to the standard grid and LoadStandardType_Inter.
            // Any other type hides the custom grid, clears the first-level row, then fetches the
            // type tree on a background thread and rebuilds the row on the UI thread.
            if (type == "标准模块")
            {
                clearBtn.Visibility = Visibility.Collapsed;

                dingzhiTitle.Text = type;
                gridBiaoZhun.Visibility = Visibility.Visible;
                gridDingZhi.Visibility = Visibility.Collapsed;
                ButtonLa.Visibility = Visibility.Collapsed;
                LoadStandardType_Inter(type);
                return;
            }
            else
            {
                clearBtn.Visibility = Visibility.Visible;
                gridBiaoZhun.Visibility = Visibility.Collapsed;
                gridDingZhi.Visibility = Visibility.Visible;
                ButtonLa.Visibility = Visibility.Visible;
            }

            // Maps the type to the class code sent to GetTreeDataList; any type not listed stays
            // 0. Two types also set a help title through mainWindow.N_SetTitle.
            int classbig = 0;
            if (type == "衣柜")
            {
                classbig = 0;//衣柜
                mainWindow.N_SetTitle("定制产品-衣柜按钮");
            }
            else if (type == "橱柜")
            {
                classbig = 1;//橱柜
            }
            else if (type == "木门墙板")
            {
                classbig = 2;//木门
                mainWindow.N_SetTitle("木门使用");
            }
            else if (type == "门窗")
            {
                classbig = 3;//门窗
            }
            else if (type == "工程橱柜")
            {
                classbig = 4;//橱柜
            }
            else if (type == "窗帘")
            {
                classbig = 7;
            }

            if (type == "衣柜")
            {
                dingzhiTitle.Text = "衣柜";
            }
            else if (type == "橱柜")
            {
                dingzhiTitle.Text = "厨卫";
            }
            else if (type == "木门墙板")
            {
                dingzhiTitle.Text = "木门";
            }
            else if (type == "门窗" || type == "窗帘")
            {
                dingzhiTitle.Text = "窗帘";
            }

            // The grid stays hidden until the fetched data is accepted, so the user never sees a
            // half-built menu. ButtonLa is collapsed until the second row knows its size.
            this.gridDingZhi.Visibility = Visibility.Hidden;
            panelMenuBig.Children.Clear();

            ButtonLa.Visibility = Visibility.Collapsed;

            // Delegate BeginInvoke runs the fetch on a thread-pool thread, so the network call
            // does not block the UI. All control access is marshalled back through
            // Dispatcher.Invoke.
            new Action(() =>
            {
                var retobj = RightMenuServices.GetTreeDataList(classbig.ToString());

                this.Dispatcher.Invoke(new Action(() =>
                {
                    // A result whose error code mainWindow.SelectErrCode reports as false ends the
                    // update here, leaving the grid hidden.
                    if (retobj != null && GetErrMessage(retobj.ErrorCode) == false)
                    {
                        return;
                    }

                    this.gridDingZhi.Visibility = Visibility.Visible;

                    if (retobj == null || retobj.Data == null)
                    {
                        return;
                    }

                    // Only nodes whose BigClassText equals the requested type name are kept.
                    // ProductTypeInterList holds them for later checks.
                    this.ProductTypeInterList = retobj.Data.Where(m => m.BigClassText == type).ToList();

                    if (ProductTypeInterList.Count > 0)
                    {
                        // Distinct keeps the order in which each group first appears, and each
                        // group's buttons are preceded by a 1-pixel grey rule. So the row always
                        // starts with a Border, never a button.
                        var distinctGroupType = ProductTypeInterList.Select(m => m.GroupTypeText).Distinct().ToList();
                        foreach (var groupType in distinctGroupType)
                        {
                            var border = new Border { Width = 70, Height = 2, BorderBrush = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#8c8d8e")) };
                            border.BorderThickness = new Thickness(0, 1, 0, 0);

                            panelMenuBig.Children.Add(border);

                            foreach (var item in ProductTypeInterList.Where(m => m.GroupTypeText == groupType))
                            {
                                RadioButton radioButton = new RadioButton();
                                radioButton.Margin = new Thickness(2);
                                radioButton.Style = FindResource("RanderLiButtonLez") as Style;
                                radioButton.Content = item.Title;
                                radioButton.Checked += new RoutedEventHandler(Btn_CheckedInter);
                                radioButton.Tag = item;

                                panelMenuBig.Children.Add(radioButton);
                            }

                        }

                        // Index 1 is the first radio button, because index 0 is the rule of the
                        // first group. Checking it raises Checked and runs Btn_CheckedInter.
                        if (this.panelMenuBig.Children.Count > 1)
                        {
                            var firstrdbtn = this.panelMenuBig.Children[1] as RadioButton;//第一个类型
                            if (firstrdbtn != null)
                            {
                                firstrdbtn.IsChecked = true;
                            }
                        }

                    }
                    else
                    {
                        // With no matching nodes, the second row and the product panel are cleared
                        // so nothing from the previous type remains.
                        this.panelMenuBigTwo.Children.Clear();
                        this.PanelHardDecorate.Children.Clear();
                    }
                }));
            }).BeginInvoke(null, null);
        }

        /// <summary>
        /// Returns mainWindow.SelectErrCode for the code; the remote loader treats false as a
        /// reason to stop.
        /// </summary>
        public bool GetErrMessage(int errCode)
        {
            return this.mainWindow.SelectErrCode(errCode);
        }

        /// <summary>
        /// Toggles the second-level row between a two-row view of 80 and its full height. The full
        /// height is (rows − 2) × 40 + 80, with rows being the count divided by 3 and rounded up.
        /// </summary>
        private void Button_Click_9(object sender, RoutedEventArgs e)
        {
            if (this.panelMenuBigTwo.Height == 80)
            {
                int count = panelMenuBigTwo.Children.Count;

                // Example: 8 children give 8 % 3 = 2, so rows = 2 + 1 = 3 and the height is (3 −
                // 2) × 40 + 80 = 120.
                float num = count % 3;
                double rowCount = count / 3 + (num == 0 ? 0 : 1);

                panelMenuBigTwo.Height = (rowCount - 2) * 40 + 80;
            }
            else
            {
                panelMenuBigTwo.Height = 80;
            }

        }

        /// <summary>
        /// First-level handler for remote nodes. It sets a help title from the node's BigClassText
        /// and PathText, fills panelMenuBigTwo with the node's children, and checks the first child
        /// so products load through Btn_CheckedTwo.
        /// </summary>
        private void Btn_CheckedInter(object sender, RoutedEventArgs e)
        {
            RadioButton btn = sender as RadioButton;
            if (btn != null)
            {
                panelMenuBigTwo.Children.Clear();

                DZ_ProductType dd = btn.Tag as DZ_ProductType;

                // A node without children clears the product panel and leaves the second row
                // empty.
                if (dd.Children == null)
                {
                    this.PanelHardDecorate.Children.Clear();
                    return;
                }

                // Specific PathText values map to fixed title keys; some deliberately set none.
                // The default arms build a key of the form "定制产品_" + BigClassText + "_" +
                // PathText, and when N_SetTitle returns false for it, the title is hidden.
                switch (dd.BigClassText)
                {
                    case "木门墙板":

                        switch (dd.PathText)
                        {
                            case "护墙板":
                                {
                                    mainWindow.N_SetTitle("护墙板");
                                    break;
                                }
                            case "背景墙":
                                {
                                    mainWindow.N_SetTitle("背景墙");
                                    break;
                                }
                            case "平口门套":
                                {
                                    break;
                                }
                            default:
                                {
                                    if (!mainWindow.N_SetTitle("定制产品_" + dd.BigClassText + "_" + dd.PathText))
                                    {
                                        mainWindow.N_SetTitle_Hidden();
                                    }
                                    break;
                                }
                        }

                        break;
                    case "橱柜":

                        switch (dd.PathText)
                        {
                            case "脚线":
                                {
                                    mainWindow.N_SetTitle("橱柜脚线使用");
                                    break;
                                }
                            case "台面":
                                {
                                    mainWindow.N_SetTitle("橱柜台面使用");
                                    break;
                                }
                            case "水槽":
                                {
                                    mainWindow.N_SetTitle("水盆及对应龙头的使用");
                                    break;
                                }
                            case "顶线":
                                {
                                    mainWindow.N_SetTitle("橱柜顶线使用");
                                    break;
                                }
                            case "抽屉":
                                {
                                    mainWindow.N_SetTitle("定制产品_衣柜_抽屉");
                                    break;
                                }
                            default:
                                {
                                    if (!mainWindow.N_SetTitle("定制产品_" + dd.BigClassText + "_" + dd.PathText))
                                    {
                                        mainWindow.N_SetTitle_Hidden();
                                    }
                                    break;
                                }
                        }

                        break;
                    case "衣柜":

                        switch (dd.PathText)
                        {
                            case "掩门":
                            case "柜门":
                                {
                                    mainWindow.N_SetTitle("点击掩门/柜门后");
                                    break;
                                }
                            case "抽屉":
                                {
                                    mainWindow.N_SetTitle("定制产品_衣柜_抽屉");
                                    break;
                                }
                            case "榻榻米":
                                {
                                    mainWindow.N_SetTitle("定制产品_衣柜_榻榻米");
                                    break;
                                }
                            case "移门":
                                {
                                    mainWindow.N_SetTitle("移门设置");
                                    break;
                                }
                            case "现代柜体":
                                {
                                    break;
                                }
                            default:
                                {
                                    if (!mainWindow.N_SetTitle("定制产品_" + dd.BigClassText + "_" + dd.PathText))
                                    {
                                        mainWindow.N_SetTitle_Hidden();
                                    }
                                    break;
                                }
                        }

                        break;
                    case "窗帘":
                        {
                            mainWindow.N_SetTitle("窗帘使用");
                            break;
                        }
                    default:
                        {
                            if (!mainWindow.N_SetTitle("定制产品_" + dd.BigClassText + "_" + dd.PathText))
                            {
                                mainWindow.N_SetTitle_Hidden();
                            }
                            break;
                        }
                }

                // Each child becomes a 75-wide button tagged with its node, routed to
                // Btn_CheckedTwo.
                foreach (var item in dd.Children)
                {
                    RadioButton radioButton = new RadioButton();
                    radioButton.Width = 75;
                    radioButton.Margin = new Thickness(5);
                    radioButton.Style = FindResource("RanderLiButtonLeb") as Style;
                    radioButton.Content = item.Title;
                    radioButton.ToolTip = item.Title;
                    radioButton.Checked += new RoutedEventHandler(Btn_CheckedTwo);
                    radioButton.Tag = item;

                    panelMenuBigTwo.Children.Add(radioButton);
                }

                // Same height formula as Button_Click_9. Example: 5 children give rows = 2 and a
                // height of 80; 2 children give rows = 1 and a height of 40.
                int count = panelMenuBigTwo.Children.Count;

                float num = count % 3;
                double rowCount = count / 3 + (num == 0 ? 0 : 1);

                panelMenuBigTwo.Height = (rowCount - 2) * 40 + 80;

                // Beyond six children (two rows of three), the row is cut to 80 and ButtonLa is
                // shown so Button_Click_9 can expand it.
                if (panelMenuBigTwo.Children.Count > 6)
                {
                    ButtonLa.Visibility = Visibility.Visible;
                    panelMenuBigTwo.Height = 80;
                }
                else
                {
                    ButtonLa.Visibility = Visibility.Collapsed;
                }

                // Checking the first child raises Checked and loads its products.
                if (panelMenuBigTwo.Children.Count > 0)
                {
                    var firstrdbtn = this.panelMenuBigTwo.Children[0] as RadioButton;//第一个类型
                    firstrdbtn.IsChecked = true;
                }
            }
        }

        /// <summary>
        /// First-level handler for local data. Its behaviour depends on the BigClass field. Custom
        /// classes list the MainType children as second-level buttons. "公司材质" skips the second
        /// level and shows parts directly. "标准模块" only makes the second row visible.
        /// </summary>
        private void Btn_CheckedLocal(object sender, RoutedEventArgs e)
        {
            RadioButton btn = sender as RadioButton;
            if (btn != null)
            {
                this.panelMenuBigTwo.Visibility = Visibility.Visible;

                if (this.BigClass != "标准模块" && this.BigClass != "公司材质")
                {
                    // The Tag is expected to be the MainType set by the XML branch of
                    // LoadDingZhiChanPin_Local.
                    var ptype = btn.Tag as MainType;
                    this.panelMenuBigTwo.Children.Clear();
                    this.PanelHardDecorate.Children.Clear();

                    // The class code from GetBigClass_Number is compared as a string with the
                    // filter entries' BigClass.
                    int nowBig = GetBigClass_Number();

                    this.Dispatcher.Invoke(() =>
                    {
                        foreach (var item in ptype.children)
                        {
                            // A child is hidden when a filter entry matches its path (entry path
                            // trimmed), the parent main-type name and the class code. Unlike the
                            // first-level filter, this check applies to every client name.
                            if (Cxmt_Common.AppSettingUser.filterList != null
                                && Cxmt_Common.AppSettingUser.filterList.Any(m => m.GuiTypePath.Trim() == item.path && m.MainTypeName == ptype.name && m.BigClass == nowBig.ToString()))
                            {
                                continue;
                            }

                            RadioButton radioButton = new RadioButton();
                            radioButton.Width = 75;
                            radioButton.Margin = new Thickness(5);
                            radioButton.Style = FindResource("RanderLiButtonLeb") as Style;
                            radioButton.Content = item.name;
                            // IsChecked is set before the Checked handler is attached, so a
                            // preselected child does not trigger a load while the row is being
                            // built.
                            radioButton.IsChecked = item.IsSelected;
                            radioButton.Checked += new RoutedEventHandler(Btn_CheckedTwo);
                            radioButton.Tag = item;
                            radioButton.ToolTip = item.name;

                            panelMenuBigTwo.Children.Add(radioButton);
                        }

                        // Same layout as the remote handler: the computed height, then a cut to 80
                        // with ButtonLa when there are more than six children.
                        int count = panelMenuBigTwo.Children.Count;

                        float num = count % 3;
                        double rowCount = count / 3 + (num == 0 ? 0 : 1);

                        panelMenuBigTwo.Height = (rowCount - 2) * 40 + 80;

                        if (panelMenuBigTwo.Children.Count > 6)
                        {
                            ButtonLa.Visibility = Visibility.Visible;
                            panelMenuBigTwo.Height = 80;
                        }
                        else
                        {
                            ButtonLa.Visibility = Visibility.Collapsed;
                        }

                        if (panelMenuBigTwo.Children.Count > 0)
                        {
                            var firstrdbtn = this.panelMenuBigTwo.Children[0] as RadioButton;//第一个类型
                            firstrdbtn.IsChecked = true;
                        }
                    }, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
                }
                else if (this.BigClass == "公司材质")
                {
                    // The second row is hidden, and its buttons removed, because parts of this
                    // type are shown directly.
                    this.panelMenuBigTwo.Visibility = Visibility.Collapsed;

                    this.panelMenuBigTwo.Children.Clear();

                    var ptype = btn.Tag as TablePartsType;
                    // Every "s" is removed from the id and written back to the TablePartsType in
                    // the button's Tag. A later check of the same button therefore queries with
                    // the stripped id.
                    ptype.id = ptype.id.Replace("s", "");
                    var ListAll = WPF3D.DAL.NewPartsBaseHelper.SelectTablePartsByPSTypeID(ptype.id);

                    PanelHardDecorate.Children.Clear();

                    foreach (var item in ListAll)
                    {
                        // A part is shown only if an image exists. The first search is for
                        // PartsNumber.jpg anywhere under product\maps, and product\jpg with the
                        // .JPG name is the fallback; both searches run for every part.
                        var basePath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                        var files = System.IO.Directory.GetFiles(basePath + "\\product\\maps\\", item.PartsNumber + ".jpg", System.IO.SearchOption.AllDirectories);
                        string[] files2 = System.IO.Directory.GetFiles(basePath + "\\product\\jpg\\", item.PartsNumber + ".JPG", System.IO.SearchOption.AllDirectories);

                        if (files.Length == 0)
                        {
                            files = files2;
                        }

                        if (files.Count() > 0)
                        {
                            // These cards are built without mainWindow and without the
                            // replace-button setting, unlike the private panel's cards.
                            var hard = new UC_Control.Uc_HardDecorate(item);
                            hard.OnSetTitle += new UC_Control.Uc_HardDecorate.SetTitle(Hard_OnSetTitle);
                            PanelHardDecorate.Children.Add(hard);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts the BigClass field to the same numeric code used by LoadDingZhiChanPin_Local.
        /// For example, "工程卫浴" gives 8 and "窗帘" gives 7. Any unlisted class returns 0, the same
        /// code as "衣柜".
        /// </summary>
        public int GetBigClass_Number()
        {
            int ibigclass = 0;

            if (BigClass == "衣柜")
            {
                ibigclass = 0;
            }
            else if (BigClass == "橱柜")
            {
                ibigclass = 1;
            }
            else if (BigClass == "木门墙板")
            {
                ibigclass = 2;
            }
            else if (BigClass == "窗帘")
            {
                ibigclass = 7;
            }
            else if (BigClass == "工程橱柜")
            {
                ibigclass = 4;
            }
            else if (BigClass == "工程卫浴")
            {
                ibigclass = 8;
            }

            return ibigclass;
        }

        private void Btn_Checked1(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Second-level handler shared by both libraries. It reads the "ProductLibrary" setting
        /// again, so the Tag type it expects follows that setting.
        /// </summary>
        private void Btn_CheckedTwo(object sender, RoutedEventArgs e)
        {
            RadioButton btn = sender as RadioButton;
            if (btn != null)
            {
                string productLibrary = System.Configuration.ConfigurationSettings.AppSettings["ProductLibrary"];

                if (productLibrary == "local")
                {
                    // In local mode the Tag must be a MainType. The local search box is cleared
                    // and the node is kept in LocalNowOptionMainType before Load_DingZhiChanPin
                    // runs.
                    MainType dd = btn.Tag as MainType;
                    if (dd != null)
                    {
                        Uc_TbxContentd.Text = "";

                        this.LocalNowOptionMainType = dd;

                        Load_DingZhiChanPin(dd);
                    }
                }
                else if (productLibrary == "inter")
                {
                    // In remote mode the selected node is stored on PanelHardDecorate.Tag, and
                    // paging restarts at 1 with a clearing load.
                    this.PanelHardDecorate.Tag = btn.Tag;
                    this.PageIndexProductInter = 1;
                    LoadInterProduct(this.PageIndexProductInter, true);
                }
            }
        }
    }
}
