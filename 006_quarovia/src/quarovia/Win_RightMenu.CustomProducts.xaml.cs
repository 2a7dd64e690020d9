/*
 * Loads product tiles into the window's panels from four sources: local XML folders read in pages,
 * a remote product service, the standard-module databases picked through a tree, and a searchable
 * model library that pages from the server. Local custom products are split into pages of 15
 * files, chained as a linked list of LoadingModel nodes, and drawn one page per idle dispatcher
 * turn. The shared LoadID counter lets a newer load stop any chain still running from an older
 * one. Network loads run the fetch on a background delegate through BeginInvoke, wrap it in
 * SmartDownFile.StartEnd_Task(false) and StartEnd_Task(true), and push every UI change back
 * through Dispatcher.Invoke. Menu handlers build the model-type tree as buttons and radio buttons
 * whose Tag strings carry '&'-joined id paths, which the click handlers split again to choose what
 * LoadHardDecorate2 loads.
 */
using CYNENOR_Cache;
using Cynenor_Common;
using Cynenor_Common.ConfigXML_Model;
using Cynenor_Common.Helper;
using BririVik;
using BRIRIVIK;
using LorriVo;
using LorriVo.standard;
using quarovia.ChildForm.FormWebView;
using quarovia.UC_Control;
using Edit_Widget;
using Microsoft.Win32;
using ReportDataModel;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.IO;
using System.Windows.Media.Animation;
using GarraVia;
using WPF.UI.Controls;
using quarovia.MainMenuInfo;
using quarovia.ChildForm;

namespace quarovia
{
    /// <summary>
    /// Win_RightMenu.xaml 的交互逻辑
    /// </summary>
    public partial class Win_RightMenu : Window
    {
        #region 加载定制产品

        /// <summary>
        /// 加载定制产品
        /// </summary>
        /// <param name="value"></param>
        public void Load_DingZhiChanPin(MainType value)
        {
            if (value == null)
                return;
            // A null category exits before anything is cleared, so the panel keeps whatever it
            // showed before.
            string partpath = value.path;
            if (partpath == "")
                return;
            // The category path is joined to AppPtah by plain string concatenation, so any
            // separator between them has to come from one of the two strings.
            string realpath = AppPtah + partpath;
            if (!Directory.Exists(realpath))
                return;
            DirectoryInfo mydir = new DirectoryInfo(realpath);
            // Only *.xml files are taken, newest first by LastWriteTime, so the most recently
            // saved products fill the first page.
            List<FileInfo> tempList = mydir.GetFiles("*.xml").OrderByDescending(m => m.LastWriteTime).ToList();

            // The panel is cleared and scrolled to the top before any batch runs, because the
            // batches only ever add tiles.
            PanelHardDecorate.Children.Clear();
            PanelHardDecorate_Scroll.ScrollToVerticalOffset(0);

            // Raising LoadID leaves every chain started earlier with a smaller LoadID, and
            // SecondaryLoading drops those chains at its next check.
            LoadID++;
            int PageCount = 15;
            // Page count is a ceiling division. With 31 files, 31 % 15 is 1, so the count is 31 /
            // 15 + 1 = 3. With 30 files it is exactly 2, and with 0 files it is 0.
            int MyCount = tempList.Count % PageCount == 0 ? tempList.Count / PageCount : tempList.Count / PageCount + 1;

            LoadingModel rootModel = new LoadingModel()
            {
                mainType = value,
                LoadPath = realpath,
                LoadID = LoadID,
                BigClass = BigClass
            };
            // tempModel walks down the chain. Each node gets its page of files and then gets a
            // fresh empty child appended to it.
            LoadingModel tempModel = rootModel;
            // With 31 files the nodes hold 15, 15 and 1 files, and a fourth node with a null
            // LoadDT ends the chain. With no files at all, the root keeps a null LoadDT and
            // nothing is drawn.
            for (int i = 0; i < MyCount; i++)
            {
                List<FileInfo> tempLoadList = tempList.Skip(i * PageCount).Take(PageCount).ToList();
                tempModel.LoadDT = tempLoadList;
                LoadingModel childModel = new LoadingModel()
                {
                    mainType = value,
                    LoadPath = realpath,
                    LoadID = LoadID,
                    BigClass = BigClass
                };
                tempModel.ChinderLoadModel = childModel;
                tempModel = childModel;
            }

            // Only the root is passed on. Each page starts the next one itself once its own tiles
            // have been added.
            SecondaryLoading(rootModel);
        }
        /// <summary>
        /// 分批加载定制产品
        /// </summary>
        /// <param name="loadmodel"></param>
        public void SecondaryLoading(LoadingModel loadmodel)
        {
            // Stops at the terminating node, which has neither files nor child. Every filled node
            // has a child, so every filled page is drawn.
            if (loadmodel.LoadDT == null || loadmodel.ChinderLoadModel == null)
                return;
            // A chain whose LoadID is older than the current one belongs to a load that has since
            // been replaced, so it ends here.
            if (loadmodel.LoadID < LoadID)
                return;
            // The page is queued at ApplicationIdle priority, so tiles are built only when the
            // dispatcher has no more urgent work. The next page is started from inside this
            // delegate, which keeps the pages strictly in order.
            Dispatcher.Invoke(new Action(() =>
            {
                // Matches names containing "xml" in any letter case. The folder read already
                // limited the files to *.xml.
                List<FileInfo> curList = loadmodel.LoadDT.FindAll(x => x.Name.ToLower().Contains("xml"));

                foreach (FileInfo fileinfo in curList)
                {
                    // Checked again for each file, so a newer load can cut a page short partway
                    // through.
                    if (loadmodel.LoadID < LoadID)
                        return;

                    Uc_HardDecorate uc_myDecorate = new Uc_HardDecorate("", fileinfo.FullName, loadmodel.mainType, loadmodel.BigClass);
                    // A tile that reports HaveErr after reading its file is dropped and gets no
                    // handlers.
                    if (!uc_myDecorate.HaveErr)
                    {
                        uc_myDecorate.OnShowBigImage += new Uc_HardDecorate.showBigImage(OnHardShowBigImage);
                        uc_myDecorate.OnSetTitle += new Uc_HardDecorate.SetTitle(Hard_OnSetTitle);
                        PanelHardDecorate.Children.Add(uc_myDecorate);
                    }
                }

                // Moves to the next page by recursion. The terminating node ends the recursion
                // through the first check.
                if (loadmodel.ChinderLoadModel != null)
                    SecondaryLoading(loadmodel.ChinderLoadModel);
            }), DispatcherPriority.ApplicationIdle);
        }

        #endregion

        #region 互联网产品
        /// <summary>
        /// 互联网产品
        /// </summary>
        private void LoadInterProduct(int pageIndex, bool isClear)
        {
            // The clear happens now for instant feedback and again on the UI thread after the
            // fetch, so tiles added in between are removed as well.
            if (isClear)
            {
                PanelHardDecorate_Scroll.ScrollToVerticalOffset(0);
                PanelHardDecorate.Children.Clear();
            }

            long time = 0;
            // The current product type is read from the panel's Tag. Without one, the method
            // returns before the spinner is shown.
            DZ_ProductType ptype = PanelHardDecorate.Tag as DZ_ProductType;
            if (ptype == null)
                return;
            obj_ProductLoad.Visibility = Visibility.Visible;
            // The fetch runs inside this delegate on a background thread. Everything that touches
            // controls is wrapped in Dispatcher.Invoke.
            var temAct = new Action<long>((t) =>
            {
                // Called with false before the service call; the completion callback calls it with
                // true once the delegate has finished.
                SmartDownFile.StartEnd_Task(false);
                var modelproduct = BRIRIVIK.RightMenuServices.GetDataList(pageIndex, ptype.Id, BigClass);

                Dispatcher.Invoke(new Action(() =>
                {
                    if (isClear)
                        PanelHardDecorate.Children.Clear();

                    // A missing response or missing Data leaves the panel as it is. GetErrMessage
                    // returning false also stops the loop before any tile is added.
                    if (modelproduct == null || modelproduct.Data == null)
                        return;
                    if (!GetErrMessage(modelproduct.ErrorCode))
                        return;
                    foreach (var item in modelproduct.Data)
                    {
                        Uc_HardDecorate hard = new Uc_HardDecorate(item, this.mainWindow);
                        hard.OnSetTitle += new Uc_HardDecorate.SetTitle(Hard_OnSetTitle);
                        // Items whose FilePath has a .cxp extension are queued with SmartDownFile
                        // under the file name as Pno. The callback updates that tile's state on
                        // the UI thread.
                        if (System.IO.Path.GetExtension(item.FilePath).Contains(".cxp"))
                        {
                            string pnoID = System.IO.Path.GetFileNameWithoutExtension(item.FilePath);
                            SmartDownFile.AddDTToDB_PackOrImage(new Cache_FileModel()
                            {
                                Pno = pnoID,
                                PackAge_Url = item.FilePath,
                                Md5 = item.MD5Code
                            }, (o) =>
                            {
                                Dispatcher.Invoke(new Action(() =>
                                {
                                    hard.OnlineProduct_ChangeState();
                                }));
                            });
                        }
                        PanelHardDecorate.Children.Add(hard);
                    }
                }));
            });
            // Asynchronous delegate invocation (a .NET Framework feature). The callback runs when
            // the delegate ends, including early returns, so the task flag is reset and the
            // spinner is hidden in every case.
            temAct.BeginInvoke(time, (a) =>
            {
                SmartDownFile.StartEnd_Task(true);
                Dispatcher.Invoke(new Action(() =>
                {
                    obj_ProductLoad.Visibility = Visibility.Collapsed;
                }));
            }, null);
        }
        #endregion

        #region 标准化
        public void LoadStandardType_Inter(string type)
        {
            // Only the "标准模块" type fetches data. Any other type leaves the list empty and returns
            // without changing the tree.
            List<TableType> listtableType = new List<TableType>();
            if (type == "标准模块")
            {
                listtableType = RightMenuServices.Get_DZ_ComposeType();
            }

            if (listtableType == null || listtableType.Count == 0)
                return;

            // Opens the first root node, then opens and selects its first child. Setting
            // IsSelected can raise TreeLocalProductStandard_SelectedItemChanged once the tree is
            // loaded.
            ViewModelTableType tb = new ViewModelTableType(listtableType);
            tb.TreeNodes[0].IsExpanded = true;
            if (tb.TreeNodes[0].ChildList != null && tb.TreeNodes[0].ChildList.Count > 0)
            {
                tb.TreeNodes[0].ChildList[0].IsExpanded = true;
                tb.TreeNodes[0].ChildList[0].IsSelected = true;
            }
            TreeLocalProductStandard.DataContext = tb.TreeNodes;
        }

        public void LoadStandardType_Local(string type)
        {
            List<TableType> listtableType = new List<TableType>();
            // The type string is stored in the tree's Tag. The selection handler reads it back to
            // choose the matching database and image/XML folder.
            if (type == "标准模块")
            {
                TreeLocalProductStandard.Tag = type;
                listtableType = ZenroroStandardServices.SelectTableType("standard\\db\\standard.mdb", -1);
            }
            else if (type == "19888套餐")
            {
                TreeLocalProductStandard.Tag = type;
                listtableType = ZenroroStandardServices.SelectTableType("Promotion\\db\\standard.mdb", -1);
            }
            if (listtableType.Count == 0)
                return;

            ViewModelTableType tb = new ViewModelTableType(listtableType);
            tb.TreeNodes[0].IsExpanded = true;
            if (tb.TreeNodes[0].ChildList != null && tb.TreeNodes[0].ChildList.Count > 0)
            {
                tb.TreeNodes[0].ChildList[0].IsExpanded = true;
                tb.TreeNodes[0].ChildList[0].IsSelected = true;
                // The local tree also opens and selects a third level when the first child has
                // children of its own, so a leaf category is preselected.
                if (tb.TreeNodes[0].ChildList[0].ChildList.Count != 0)
                {
                    tb.TreeNodes[0].ChildList[0].ChildList[0].IsExpanded = true;
                    tb.TreeNodes[0].ChildList[0].ChildList[0].IsSelected = true;
                }

            }
            TreeLocalProductStandard.DataContext = tb.TreeNodes;
        }

        private void TreeLocalProductStandard_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Selections raised before the tree is loaded, including those set in code during
            // construction, are ignored.
            if (!this.TreeLocalProductStandard.IsLoaded)
                return;
            if (TreeLocalProductStandard.SelectedValue != null)
            {
                TableType model = TreeLocalProductStandard.SelectedValue as TableType;
                if (model == null)
                    return;
                if (model.softtype == LorriVo.Enums.E_SoftWareType.Standard)
                {
                    this.wrapMainPanel.Children.Clear();
                    string Startpath = "";
                    List<TableCompose> composeList = new List<TableCompose>();
                    // Requires Tag to have been set by LoadStandardType_Local. If it holds neither
                    // known value, composeList stays empty and the panel is only cleared.
                    if (TreeLocalProductStandard.Tag.ToString() == "标准模块")
                    {
                        composeList = ZenroroStandardServices.SelectTableCompose(model.ID, "\\standard\\db\\standard.mdb", -1);
                        Startpath = AppPtah + "\\standard\\";
                    }
                    else if (TreeLocalProductStandard.Tag.ToString() == "19888套餐")
                    {
                        composeList = ZenroroStandardServices.SelectTableCompose(model.ID, "\\Promotion\\db\\standard.mdb", -1);
                        Startpath = AppPtah + "\\Promotion\\";
                    }

                    foreach (var item in composeList)
                    {
                        // Files are found by the item's Number. For example, Number "A01" under
                        // the standard folder gives standard\jpg\A01.jpg and standard\xml\A01.xml.
                        // A tile is made only when both files exist.
                        string jpgpath = Startpath + "jpg\\" + item.Number + ".jpg";
                        string xmlpath = Startpath + "xml\\" + item.Number + ".xml";
                        if (File.Exists(jpgpath) && File.Exists(xmlpath))
                        {
                            Uc_HardDecorate uc_myDecorate = new Uc_HardDecorate(item.Name, item.Number, jpgpath, xmlpath, model);
                            uc_myDecorate.OnShowBigImage += new Uc_HardDecorate.showBigImage(Hard_OnShowBigImage);
                            this.wrapMainPanel.Children.Add(uc_myDecorate);
                        }
                    }
                }
                else if (model.softtype == LorriVo.Enums.E_SoftWareType.BiaoZhunWoWo)
                {
                    // Nodes whose ParentID is "0" are top-level categories and load nothing. Only
                    // sub-categories fetch their compose list from RightMenuServices.
                    if (model.ParentID != "0")
                    {
                        this.wrapMainPanel.Children.Clear();
                        biaozhunmodel_scorll.ScrollToVerticalOffset(0);

                        var listEntity = RightMenuServices.Get_DZ_Compose(model.ID);
                        foreach (var item in listEntity)
                        {
                            Uc_HardDecorate uc_myDecorate = new Uc_HardDecorate(this.mainWindow, item.Name, item.ImgPath, item.FilePath, item.MD5Code, item);
                            uc_myDecorate.OnShowBigImage += new Uc_HardDecorate.showBigImage(Hard_OnShowBigImage_WebOrLocal);
                            this.wrapMainPanel.Children.Add(uc_myDecorate);
                        }
                    }
                }

            }
        }
        #endregion

        #region 搜索
        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_10(object sender, RoutedEventArgs e)
        {
            SelectData();
        }

        public void SelectData()
        {
            // When BigClass is "标准产品", a search does nothing. For other classes the local search
            // runs only while ProductLibrary is 0.
            if (BigClass == "标准产品")
            {

            }
            else
            {
                string value = Uc_TbxContentd.Text.Trim();
                if (Cxmt_Common.AppSettingUser.ProductLibrary == 0)
                {
                    SelectPathData(value);
                }
            }
        }

        /// <summary>
        /// 从本地文件系统中搜索
        /// </summary>
        /// <param name="finStr"></param>
        public void SelectPathData(string finStr)
        {
            // An empty search reloads the category selected last, through the paged loader,
            // instead of searching.
            if (string.IsNullOrEmpty(finStr))
            {
                if (LocalNowOptionMainType != null)
                {
                    Load_DingZhiChanPin(LocalNowOptionMainType);
                }
                return;
            }

            string xmlpath = "";
            // BigClass chooses the category configuration XML. A class not listed here leaves
            // xmlpath empty, and the method does nothing.
            switch (BigClass)
            {
                case "衣柜":
                    xmlpath = AppPtah + "\\定制产品\\产品体系.xml";
                    break;
                case "橱柜":
                    xmlpath = AppPtah + "\\定制产品\\cupboard.xml";
                    break;
                case "木门墙板":
                    xmlpath = AppPtah + "\\定制产品\\wooddoor.xml";
                    break;
                case "窗帘":
                    xmlpath = AppPtah + "\\定制产品\\curtain.xml";
                    break;
                case "工程橱柜":
                    xmlpath = AppPtah + "\\定制产品\\chuguiE.xml";
                    break;
                case "工程卫浴":
                    xmlpath = AppPtah + "\\定制产品\\bath.xml";
                    break;
            }
            if (xmlpath != "" && finStr != "")
            {
                // The search button is disabled during the search. The search runs synchronously
                // on the UI thread, without paging or LoadID checks.
                obj_selectdingzhi.IsEnabled = false;
                List<MainType> FindList = new List<MainType>();
                var config = LocalCacheFactoy.FromFile<GuiTypeList>(xmlpath);
                // Only the children of each top-level MainType are searched; the top-level
                // entries' own paths are not scanned.
                foreach (MainType item in config.MainType)
                {
                    FindList.AddRange(item.children);
                }
                PanelHardDecorate.Children.Clear();
                PanelHardDecorate_Scroll.ScrollToVerticalOffset(0);
                foreach (MainType item in FindList)
                {
                    string path = item.path;
                    if (path != "")
                    {
                        string realpath = AppPtah + path;
                        if (Directory.Exists(realpath))
                        {
                            DirectoryInfo mydir = new DirectoryInfo(realpath);
                            // Keeps files whose name contains the search text, matched with case,
                            // newest first within each folder. Tiles are grouped folder by folder
                            // in the configuration's order.
                            foreach (FileInfo fileinfo in mydir.GetFiles("*.xml").ToList().FindAll(x => x.Name.Contains(finStr)).OrderByDescending(m => m.LastWriteTime))
                            {
                                Uc_HardDecorate uc_myDecorate = new Uc_HardDecorate("", fileinfo.FullName, item, BigClass);
                                if (!uc_myDecorate.HaveErr)
                                {
                                    uc_myDecorate.OnShowBigImage += new Uc_HardDecorate.showBigImage(OnHardShowBigImage);
                                    uc_myDecorate.OnSetTitle += new Uc_HardDecorate.SetTitle(Hard_OnSetTitle);
                                    PanelHardDecorate.Children.Add(uc_myDecorate);
                                }
                            }
                        }
                    }
                }
                obj_selectdingzhi.IsEnabled = true;
            }
        }

        private void Uc_TbxContentd_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Return in the search box runs the same search as the button.
            if (e.Key == Key.Return)
            {
                SelectData();
            }
        }
        #endregion

        #region 动画面板设置
        /// <summary>
        /// 设置动画值
        /// </summary>
        /// <param name="start"></param>
        /// <param name="To"></param>
        public void Set_AnimationFun(double start, double To)
        {
            // Only stores the range. Show_AnimationFun must be called afterwards for the slide to
            // run.
            Right_DoubleAnimation.From = start;
            Right_DoubleAnimation.To = To;
        }

        /// <summary>
        /// 开始动画
        /// </summary>
        public void Show_AnimationFun()
        {
            // Starts the stored animation on the X offset of Right_Translate, which replaces any
            // animation already running on that property.
            Right_Translate.BeginAnimation(TranslateTransform.XProperty, Right_DoubleAnimation);
        }
        #endregion

        #region 中间部分功能按钮事件

        #region 中间部分功能按钮事件
        /// <summary>
        /// RadioButton模拟事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            RadioButton button = sender as RadioButton;
            // The button's Name picks the panel that New_Set_RightShowFunction shows.
            New_Set_RightShowFunction(button.Name);
        }

        private void RadioButton_Click_1(object sender, RoutedEventArgs e)
        {
            RadioButton button = sender as RadioButton;
            switch (button.Name)
            {
                case "radioShareMenuAI":
                    // Uses Owner as the main window here, while the other cases use the mainWindow
                    // field.
                    MainWindow main = Owner as MainWindow;
                    main.ShowWebUrl(0, false, true);
                    main.N_SetTitle("样板房套样");
                    break;
                case "radioShareMenuShare":
                    mainWindow.N_SetTitle("智能配饰");
                    // IsGuiTi is cleared before loading, so the shared-plan page opens without a
                    // category filter.
                    IsGuiTi = "";
                    LoadZhiNengSharePlan();
                    break;
                case "radioDingzhiMode":
                    ShowWebUrl win = new ShowWebUrl();
                    // ShowDialog is modal and blocks this handler until the window closes.
                    win.ShowDialog();
                    break;
            }
        }

        /// <summary>
        /// 加载智能配饰
        /// </summary>
        public void LoadZhiNengSharePlan()
        {
            // Does nothing before the window is loaded. When ClientName is "YIGUI" the page is
            // opened through Load_Common_Frame; otherwise the favourites-share panel is shown and
            // the plans are initialised.
            if (this.IsLoaded)
            {
                if (AppSettingUser.ClientName == "YIGUI")
                {
                    Load_Common_Frame(CXMT_Page.Enum_Page.智能配饰页面, IsGuiTi, null);
                }
                else
                {
                    New_Set_RightShowFunction("panelShouCangShare");
                    this.InitSharePlan();
                }
            }
        }

        /// <summary>
        /// 定制三级菜单显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDingZhi_MouseEnter(object sender, MouseEventArgs e)
        {
            // Slides the right panel in from an offset equal to the window width to 0, then hides
            // the six sibling panels so only panelDingZhiD stays visible.
            Set_AnimationFun(this.Width, 0);
            Show_AnimationFun();

            panelHuXing.Visibility = Visibility.Hidden;
            panelZhiNeng.Visibility = Visibility.Hidden;
            panelDingZhi.Visibility = Visibility.Hidden;
            panelRuanZhuangm.Visibility = Visibility.Hidden;
            panelPinPai.Visibility = Visibility.Hidden;
            panelShouCang.Visibility = Visibility.Hidden;

            panelDingZhiD.Visibility = Visibility.Visible;
        }

        #endregion

        #region 橱柜的选项


        private void Button_Click_5(object sender, RoutedEventArgs e)
        {
            // This handler and the next one are a pair that swap panelRuanZhuangm and
            // panelRuanZhuang between visible and collapsed.
            panelRuanZhuangm.Visibility = Visibility.Collapsed;
            panelRuanZhuang.Visibility = Visibility.Visible;
        }

        private void Button_Click_6(object sender, RoutedEventArgs e)
        {
            panelRuanZhuangm.Visibility = Visibility.Visible;
            panelRuanZhuang.Visibility = Visibility.Collapsed;
        }
        #endregion

        #region 三级菜单显示

        /// <summary>
        /// 进去RadioButton外
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioButton_LostFocus(object sender, RoutedEventArgs e)
        {
            // The sub-menu stays open while the pointer is over it, so the user can move from the
            // button onto the menu.
            if (TwoLeveLmenu.IsMouseOver == false)
            {
                TwoLeveLmenu.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 鼠标离开WrapPanel三级菜单面板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WrapPanel_MouseLeave(object sender, MouseEventArgs e)
        {
            TwoLeveLmenu.Visibility = Visibility.Collapsed;
        }

        private void RadioButton_MouseEnter(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// 显示3级子菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Bind_RadioButton_MouseEnter(object sender, MouseEventArgs e)
        {
            TwoLeveLmenu.Visibility = Visibility.Visible;
            RadioButton radiobutton = sender as RadioButton;
            // Finds the button's top-left corner relative to model2Scroll. The sub-menu is placed
            // 10 units below that point, so it follows scrolling.
            Point point = radiobutton.TransformToAncestor(this.model2Scroll).Transform(new Point(0, 0));

            double Y = point.Y + 10;
            // The right margin depends on which side the layout is docked: -15 only when docked
            // right, 0 when docked left.
            if (App._MainStyle.Loc_Type == ChildForm.LocalType.左)
            {
                TwoLeveLmenu.Margin = new Thickness(-15, Y, 0, 0);
            }
            else
            {
                TwoLeveLmenu.Margin = new Thickness(-15, Y, -15, 0);
            }
            // The button's DataContext, as text, is the type name that Bind_LoadTwoLeveLmenu looks
            // up.
            Bind_LoadTwoLeveLmenu(radiobutton.DataContext.ToString());
        }

        /// <summary>
        /// 装修离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radiozhuangxiu_MouseLeave(object sender, MouseEventArgs e)
        {
            if (TwoLeveLmenu.IsMouseOver == false)
            {
                TwoLeveLmenu.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// RadioButton 被编辑后的
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioKeTing_Click(object sender, RoutedEventArgs e)
        {
            RadioButton button = sender as RadioButton;
            StackPanel panel = button.Content as StackPanel;
            // Expects the button content to be a StackPanel whose second child is a TextBlock
            // holding the type name.
            TextBlock textb = panel.Children[1] as TextBlock;
            if (textb == null)
                return;
            // Takes the first type whose tname contains the text, not one that matches it exactly.
            // The search box is cleared so the type loads unfiltered from page 1.
            PartsType pt = PublicPartsTypeListBegin.Find(m => m.tname.Contains(textb.Text));
            if (pt != null)
            {
                Uc_TbxContent.Text = "";
                LoadHardDecorate2(pt.id.ToString(), true);
            }
        }
        #endregion

        #region 模型方案
        private void comBoxFanwei_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsLoaded)
            {
                // Sort changes reload from page 1 for treeValue, which is the last type id that
                // returned data.
                LoadHardDecorate2(treeValue, true);
            }
        }

        private void checkIsAsc_Checked(object sender, RoutedEventArgs e)
        {
            if (this.IsLoaded)
            {
                LoadHardDecorate2(treeValue, true);
            }
        }

        private void FlatButton_Click_1(object sender, RoutedEventArgs e)
        {
            //重新搜索刷新缓存
            this.opt_refresh.IsEnabled = false;
            // Deletes the cached model list before reloading. The refresh button is turned back on
            // only when a load returns data.
            CXMT_Cache.SmartCache.Delete_CacheJsonObj("网上模型");
            LoadHardDecorate2(treeValue, true);
        }

        /// <summary>
        /// 模型方案加载
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="IsClear"></param>
        public void LoadHardDecorate2(string typeid, bool IsClear)
        {
            if (!this.IsLoaded)
                return;
            // IsLoadNow allows one load at a time. A call made while one is running is dropped,
            // not queued.
            if (IsLoadNow)
            {
                //如果当前正在加载
                return;
            }
            this.obj_ModelState.Visibility = Visibility.Visible;
            string textSearchName2 = Uc_TbxContent.Text;
            // A clear load restarts at page 1. Otherwise the page number is raised first and is
            // corrected after the query.
            if (IsClear)
            {
                this.PanelDecoration2.Children.Clear();
                partsBasPageInt2 = 1;
                scrollViewerPanel2.ScrollToVerticalOffset(0);
            }
            else
            {
                partsBasPageInt2++;
            }

            IsLoadNow = true;

            ComboBoxItem comboxItem;
            // A checked box sends "0" and an unchecked one sends "1".
            string strIsAsc = checkIsAsc.IsChecked == true ? "0" : "1";
            string strOrderBy = "";
            comboxItem = comBoxFanwei.SelectedItem as ComboBoxItem;
            if (comboxItem == null)
                strOrderBy = "";
            else
            {
                // Maps the combo text to a sort code: the default entry gives "", the others give
                // "1", "2" and "3". An unknown text keeps "".
                if (comboxItem.Content.ToString() == "默认排序")
                {
                    strOrderBy = "";
                }
                else if (comboxItem.Content.ToString() == "按时间")
                {
                    strOrderBy = "1";
                }
                else if (comboxItem.Content.ToString() == "按最新")
                {
                    strOrderBy = "2";
                }
                else if (comboxItem.Content.ToString() == "按关注")
                {
                    strOrderBy = "3";
                }
            }




            var temAct = new Action(() =>
            {
                SmartDownFile.StartEnd_Task(false);
                RightMenuServices rs = new RightMenuServices();
                ModelProductList list = rs.SelectPartsBase(partsBasPageInt2.ToString(),
                                                           typeid,
                                                           textSearchName2,                //搜索带的名称
                                                           Cxmt_Common.AppSettingUser.SerialCode,
                                                           strIsAsc, //是不是升序。0降序，1升序
                                                           strOrderBy, //按时间排序，或者按最热
                                                           StyleId,//按风格排序 
                                                           ColorId,//按色系排序
                                                           1);

                // An empty result undoes the page step. For example, a next-page request from page
                // 3 to 4 that returns nothing goes back to 3, and the panel is left as it was.
                if (list.DataList == null || list.DataList.Count == 0)
                {
                    partsBasPageInt2--;
                }
                else
                {
                    // treeValue is updated only on success, and the page number is taken from the
                    // server's PageIndex.
                    treeValue = typeid;
                    partsBasPageInt2 = list.PageIndex;
                    Dispatcher.Invoke(new Action(() =>
                    {
                        if (IsClear)
                        {
                            this.PanelDecoration2.Children.Clear();
                            scrollViewerPanel2.ScrollToVerticalOffset(0);
                        }
                        foreach (ModelProducts item in list.DataList)
                        {
                            Uc_HardDecorate uc_myDecorate = new Uc_HardDecorate(item, this.mainWindow);
                            // The replace button is shown only while IsReplacePartsBase is set.
                            if (IsReplacePartsBase)
                            {
                                uc_myDecorate.btnReplaceOne.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                uc_myDecorate.btnReplaceOne.Visibility = Visibility.Collapsed;
                            }
                            uc_myDecorate.OnSetTitle += new Uc_HardDecorate.SetTitle(Hard_OnSetTitle);
                            PanelDecoration2.Children.Add(uc_myDecorate);

                            // Each product is queued for download with its package and image URLs
                            // built on UrlPartsBaseDownLoad.
                            CXMT_Cache.Cache_FileModel cacheModel = new CXMT_Cache.Cache_FileModel()
                            {
                                Pno = item.Product.pno,
                                Md5 = item.Product.md5,
                                PackAge_Url = BRIRIVIK.Helper.WebSetting.UrlPartsBaseDownLoad + item.Product.package,
                                ImgPath_Url = BRIRIVIK.Helper.WebSetting.UrlPartsBaseDownLoad + item.Product.imgpath
                            };
                            // The image URL is rewritten from the /jpg/ folder to /xjpg/, so a
                            // different image variant is queued.
                            cacheModel.ImgPath_Url = cacheModel.ImgPath_Url.Replace("/jpg/", "/xjpg/");

                            CXMT_Cache.SmartDownFile.AddDTToDB(cacheModel);
                        }
                        this.TextBoxPageInt2.Text = list.PageIndex.ToString();
                        this.PageTotal2.Text = list.PageCount.ToString();
                        this.opt_refresh.IsEnabled = true;
                    }));
                }
            });
            // The completion callback clears IsLoadNow and hides the loading mark after every run,
            // whether or not data came back.
            temAct.BeginInvoke((a) =>
            {
                SmartDownFile.StartEnd_Task(true);
                IsLoadNow = false;
                Dispatcher.Invoke(new Action(() =>
                {
                    this.obj_ModelState.Visibility = Visibility.Collapsed;
                }));
            }, null);
        }

        /// <summary>
        /// 绑定定制产品三级菜单
        /// </summary>
        /// <param name="name"></param>
        public void Bind_LoadTwoLeveLmenu(string name)
        {
            this.TwoLeveLmenuChild.Children.Clear();
            // Finds the type by exact name in PublicPartsTypeListAfter. No match leaves the
            // sub-menu empty.
            PartsType currentLoadpt = this.PublicPartsTypeListAfter.Find(m1 => m1.tname == name);
            if (currentLoadpt == null)
                return;
            Bind_Model_SmallPanel(TwoLeveLmenuChild, currentLoadpt);
        }

        /// <summary>
        /// 绑定模型小面板
        /// </summary>
        /// <param name="parentPanel"></param>
        /// <param name="partstype"></param>
        public void Bind_Model_SmallPanel(WrapPanel parentPanel, PartsType partstype)
        {
            // The font size defaults to 11 and can be overridden by the style configuration for
            // model buttons.
            double d_fontsize = 11d;
            ConfigXML_Style.Read_ConfigXML_Style_Attributes<double>(ConfigXML_Style_node.style_model_btn,
            ConfigXML_Style_Item.fontsize, ref d_fontsize);
            foreach (PartsType item in partstype.ChildList)
            {
                StackPanel stackpanel = new StackPanel();
                stackpanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                stackpanel.MaxWidth = 255;

                #region 一级菜单
                Button button = new Button();
                button.Content = item.tname + "->";
                button.Style = this.FindResource("Firstbtn") as Style;
                // Tags carry id paths. With root id 10, child 20 and grandchild 30, the button Tag
                // is "20&10" and the radio button Tag is "30&20&10".
                button.Tag = item.id + "&" + partstype.id;
                button.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                // Only buttons that have a row of children below them get a fixed width of 200.
                if (item.ChildList.Count > 0)
                {
                    button.Width = 200;
                }
                button.FontSize = d_fontsize;
                button.Click += new RoutedEventHandler(Btn_Click);
                StackPanel stackChildPanel = new StackPanel() { Orientation = Orientation.Horizontal, VerticalAlignment = System.Windows.VerticalAlignment.Top };
                stackChildPanel.Children.Add(button);
                stackpanel.Children.Add(stackChildPanel);
                #endregion

                #region 二级菜单
                if (item.ChildList.Count > 0)
                {
                    WrapPanel Childwrap = new WrapPanel();
                    foreach (PartsType type in item.ChildList)
                    {
                        RadioButton radiobutton = new RadioButton();
                        radiobutton.Content = type.tname;
                        radiobutton.Style = this.FindResource("RanderLimaunLe") as Style;
                        radiobutton.Tag = type.id + "&" + item.id + "&" + partstype.id;
                        radiobutton.Checked += new RoutedEventHandler(RadioButton_Checked1);
                        radiobutton.FontSize = d_fontsize;
                        Childwrap.Children.Add(radiobutton);
                    }
                    stackpanel.Children.Add(Childwrap);
                }
                #endregion
                parentPanel.Children.Add(stackpanel);
            }
        }

        private void RadioButton_Checked1(object sender, RoutedEventArgs e)
        {
            //隐藏三级菜单
            TwoLeveLmenu.Visibility = Visibility.Collapsed;
            Model_SmallPanel.Visibility = Visibility.Collapsed;
            RadioButton radioButton = sender as RadioButton;
            if (radioButton.Tag != null)
            {
                Uc_TbxContent.Text = "";
                PanelDecoration2.Children.Clear();
                // The Tag splits into third, second and root ids, at indexes 0, 1 and 2.
                string[] strlist = radioButton.Tag.ToString().Split('&');
                PartsType Rootpt = PublicPartsTypeListAfter.Find(m => m.id == strlist[2]);
                if (Rootpt == null)
                    LoadHardDecorate2(Rootpt.id, true);

                // Walks root, then second, then third level by id. When the third level is found,
                // models for strlist[0] are loaded from page 1.
                PartsType Secondpt = Rootpt.ChildList.Find(m => m.id == strlist[1]);
                if (Secondpt == null)
                    LoadHardDecorate2(Secondpt.id, true);

                PartsType Thirdpt = Secondpt.ChildList.Find(m => m.id == strlist[0]);
                if (Thirdpt == null)
                    LoadHardDecorate2(Thirdpt.id, true);
                else
                {
                    LoadHardDecorate2(strlist[0], true);
                }
            }
        }


        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            TwoLeveLmenu.Visibility = Visibility.Collapsed;
            Button radioButton = sender as Button;
            if (radioButton.Tag != null)
            {
                PanelDecoration2.Children.Clear();
                // The button Tag is "childId&rootId". strlist[1] finds the root, and strlist[0]
                // finds the child under it, whose id is loaded.
                string[] strlist = radioButton.Tag.ToString().Split('&');
                PartsType Secondpt = PublicPartsTypeListAfter.Find(m => m.id == strlist[1]);
                if (Secondpt == null)
                    LoadHardDecorate2(Secondpt.id, true);

                PartsType Thirdpt = Secondpt.ChildList.Find(m => m.id == strlist[0]);
                if (Thirdpt == null)
                    LoadHardDecorate2(Thirdpt.id, true);
                else
                {
                    LoadHardDecorate2(Thirdpt.id, true);
                }
            }
        }

        #endregion

        #region 橱柜的选项

        /// <summary>
        /// 显示专业户型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_32(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 显示专业橱柜套色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click_42(object sender, RoutedEventArgs e)
        {
        }

        //橱柜界面显示下一层
        private void Button_Click2(object sender, RoutedEventArgs e)
        {
        }

        //橱柜界面显示户型
        private void Button_Click_12(object sender, RoutedEventArgs e)
        {
        }
        private void comboBoxType3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changes made while IsSelectRadioBtn is set are ignored.
            if (IsSelectRadioBtn)
                return;
            object temp1 = comboBoxType3.SelectedItem;
        }
        #endregion


        #endregion
    }
}
