using System;
using System.Drawing;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Diagnostics;
using cyneNor;
using System.IO.Pipes;
using Cx2DView;
using WpfAnimatedGif;
using ReportDataModel;
using quarovia.UserForm.TuZhi;
using cyneNor.Connect2DAnd3D;
using cxXML;
namespace quarovia
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:

#line 13 "..\..\MainWindow.xaml"
                    ((quarovia.MainWindow)(target)).Closed += new System.EventHandler(this.Window_Closed);

#line default
#line hidden

#line 13 "..\..\MainWindow.xaml"
                    ((quarovia.MainWindow)(target)).SizeChanged += new System.Windows.SizeChangedEventHandler(this.Window_SizeChanged);

#line default
#line hidden

#line 13 "..\..\MainWindow.xaml"
                    ((quarovia.MainWindow)(target)).Closing += new System.ComponentModel.CancelEventHandler(this.Window_Closing);

#line default
#line hidden
                    return;
                case 2:
                    this.gridmap = ((System.Windows.Controls.Grid)(target));
                    return;
                case 3:

#line 38 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Border)(target)).MouseEnter += new System.Windows.Input.MouseEventHandler(this.Border_MouseEnter);

#line default
#line hidden
                    return;
                case 4:
                    this.Obj_HouseName = ((System.Windows.Controls.TextBox)(target));

#line 51 "..\..\MainWindow.xaml"
                    this.Obj_HouseName.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.Obj_HouseName_TextChanged);

#line default
#line hidden
                    return;
                case 5:

#line 175 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_1);

#line default
#line hidden
                    return;
                case 6:
                    this.btnNormal = ((System.Windows.Controls.Button)(target));

#line 192 "..\..\MainWindow.xaml"
                    this.btnNormal.Click += new System.Windows.RoutedEventHandler(this.btnNormal_Click);

#line default
#line hidden
                    return;
                case 7:
                    this.btnMaximize = ((System.Windows.Controls.Button)(target));

#line 193 "..\..\MainWindow.xaml"
                    this.btnMaximize.Click += new System.Windows.RoutedEventHandler(this.btnMaximize_Click);

#line default
#line hidden
                    return;
                case 8:

#line 194 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Close);

#line default
#line hidden
                    return;
                case 9:
                    this.imgLogo = ((System.Windows.Controls.Image)(target));
                    return;
                case 10:

#line 236 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.StackPanel)(target)).MouseLeave += new System.Windows.Input.MouseEventHandler(this.StackPanel_MouseLeave_2);

#line default
#line hidden
                    return;
                case 11:
                    this.BtnYunfabu = ((System.Windows.Controls.Button)(target));

#line 241 "..\..\MainWindow.xaml"
                    this.BtnYunfabu.LostFocus += new System.Windows.RoutedEventHandler(this.BtnYunfabu_LostFocus);

#line default
#line hidden

#line 241 "..\..\MainWindow.xaml"
                    this.BtnYunfabu.Click += new System.Windows.RoutedEventHandler(this.BtnYunfabu_Click);

#line default
#line hidden
                    return;
                case 12:

#line 243 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).LostFocus += new System.Windows.RoutedEventHandler(this.Button_LostFocus);

#line default
#line hidden

#line 243 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_5);

#line default
#line hidden
                    return;
                case 13:

#line 244 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click);

#line default
#line hidden
                    return;
                case 14:

#line 245 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).LostFocus += new System.Windows.RoutedEventHandler(this.Button_LostFocus_1);

#line default
#line hidden

#line 245 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_6);

#line default
#line hidden
                    return;
                case 15:

#line 246 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).LostFocus += new System.Windows.RoutedEventHandler(this.Button_LostFocus_2);

#line default
#line hidden

#line 246 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_7);

#line default
#line hidden
                    return;
                case 16:

#line 247 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).LostFocus += new System.Windows.RoutedEventHandler(this.Button_LostFocus_3);

#line default
#line hidden

#line 247 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_8);

#line default
#line hidden
                    return;
                case 17:

#line 248 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).LostFocus += new System.Windows.RoutedEventHandler(this.Button_LostFocus_4);

#line default
#line hidden

#line 248 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_9);

#line default
#line hidden
                    return;
                case 18:
                    this.pop_topMenuFile = ((System.Windows.Controls.Primitives.Popup)(target));

#line 255 "..\..\MainWindow.xaml"
                    this.pop_topMenuFile.MouseLeave += new System.Windows.Input.MouseEventHandler(this.StackPanel_MouseLeave);

#line default
#line hidden
                    return;
                case 19:
                    this.stp_fileOpt = ((System.Windows.Controls.StackPanel)(target));
                    return;
                case 20:
                    this.bor_filePanel = ((System.Windows.Controls.Border)(target));
                    return;
                case 21:
                    this.opt_xinjian = ((System.Windows.Controls.Button)(target));

#line 306 "..\..\MainWindow.xaml"
                    this.opt_xinjian.Click += new System.Windows.RoutedEventHandler(this.opt_xinjian_Click);

#line default
#line hidden
                    return;
                case 22:

#line 315 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.StackPanel)(target)).MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.StackPanel_MouseDown_1);

#line default
#line hidden
                    return;
                case 23:
                    this.opt_dakai = ((System.Windows.Controls.Button)(target));

#line 321 "..\..\MainWindow.xaml"
                    this.opt_dakai.Click += new System.Windows.RoutedEventHandler(this.opt_dakai_Click);

#line default
#line hidden
                    return;
                case 24:

#line 333 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.TextBlock)(target)).MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBlock_MouseDown_2);

#line default
#line hidden
                    return;
                case 25:
                    this.opt_baocun = ((System.Windows.Controls.Button)(target));

#line 334 "..\..\MainWindow.xaml"
                    this.opt_baocun.Click += new System.Windows.RoutedEventHandler(this.opt_baocun_Click);

#line default
#line hidden
                    return;
                case 26:
                    this.opt_OpenC3d = ((System.Windows.Controls.Button)(target));

#line 347 "..\..\MainWindow.xaml"
                    this.opt_OpenC3d.Click += new System.Windows.RoutedEventHandler(this.opt_OpenC3d_Click);

#line default
#line hidden
                    return;
                case 27:
                    this.opt_dakaiwenjian = ((System.Windows.Controls.Button)(target));

#line 390 "..\..\MainWindow.xaml"
                    this.opt_dakaiwenjian.Click += new System.Windows.RoutedEventHandler(this.Opt_dakaiwenjian_Click);

#line default
#line hidden
                    return;
                case 28:

#line 399 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.TextBlock)(target)).MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBlock_MouseDown_3);

#line default
#line hidden
                    return;
                case 29:
                    this.opt_baocunwenjian = ((System.Windows.Controls.Button)(target));

#line 400 "..\..\MainWindow.xaml"
                    this.opt_baocunwenjian.Click += new System.Windows.RoutedEventHandler(this.Opt_baocunwenjian_Click);

#line default
#line hidden
                    return;
                case 30:
                    this.opt_lingcun = ((System.Windows.Controls.Button)(target));

#line 407 "..\..\MainWindow.xaml"
                    this.opt_lingcun.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Pop_Top_Backfile_MouseLeave);

#line default
#line hidden

#line 407 "..\..\MainWindow.xaml"
                    this.opt_lingcun.Click += new System.Windows.RoutedEventHandler(this.opt_lingcun_Click);

#line default
#line hidden
                    return;
                case 31:
                    this.opt_BeiFen = ((System.Windows.Controls.Button)(target));

#line 420 "..\..\MainWindow.xaml"
                    this.opt_BeiFen.Click += new System.Windows.RoutedEventHandler(this.opt_BeiFen_Click_1);

#line default
#line hidden

#line 420 "..\..\MainWindow.xaml"
                    this.opt_BeiFen.MouseLeave += new System.Windows.Input.MouseEventHandler(this.opt_BeiFen_MouseLeave);

#line default
#line hidden

#line 420 "..\..\MainWindow.xaml"
                    this.opt_BeiFen.MouseEnter += new System.Windows.Input.MouseEventHandler(this.opt_BeiFen_MouseEnter_1);

#line default
#line hidden
                    return;
                case 32:
                    this.opt_baocunchangjin = ((System.Windows.Controls.Button)(target));

#line 427 "..\..\MainWindow.xaml"
                    this.opt_baocunchangjin.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Pop_Top_Backfile_MouseLeave);

#line default
#line hidden

#line 427 "..\..\MainWindow.xaml"
                    this.opt_baocunchangjin.Click += new System.Windows.RoutedEventHandler(this.opt_baocunchangjin_Click);

#line default
#line hidden
                    return;
                case 33:
                    this.opt_import3WJfile = ((System.Windows.Controls.Button)(target));

#line 428 "..\..\MainWindow.xaml"
                    this.opt_import3WJfile.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Pop_Top_Backfile_MouseLeave);

#line default
#line hidden

#line 428 "..\..\MainWindow.xaml"
                    this.opt_import3WJfile.Click += new System.Windows.RoutedEventHandler(this.opt_import3WJfile_Click);

#line default
#line hidden
                    return;
                case 34:

#line 444 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Border)(target)).MouseEnter += new System.Windows.Input.MouseEventHandler(this.Pop_Top_Backfile_MouseLeave);

#line default
#line hidden
                    return;
                case 35:
                    this.btnOpenOldcfd = ((System.Windows.Controls.Button)(target));

#line 471 "..\..\MainWindow.xaml"
                    this.btnOpenOldcfd.Click += new System.Windows.RoutedEventHandler(this.btnOpenOldcfd_Click);

#line default
#line hidden
                    return;
                case 36:
                    this.btnOpenOrderFile = ((System.Windows.Controls.Button)(target));

#line 474 "..\..\MainWindow.xaml"
                    this.btnOpenOrderFile.Click += new System.Windows.RoutedEventHandler(this.btnOpenOrderFile_Click);

#line default
#line hidden
                    return;
                case 37:
                    this.import_cxpfile = ((System.Windows.Controls.Button)(target));

#line 493 "..\..\MainWindow.xaml"
                    this.import_cxpfile.Click += new System.Windows.RoutedEventHandler(this.import_cxpfile_Click);

#line default
#line hidden
                    return;
                case 38:
                    this.outPut_cxpfile = ((System.Windows.Controls.Button)(target));

#line 494 "..\..\MainWindow.xaml"
                    this.outPut_cxpfile.Click += new System.Windows.RoutedEventHandler(this.outPut_cxpfile_Click);

#line default
#line hidden
                    return;
                case 39:
                    this.btnExportRib = ((System.Windows.Controls.Button)(target));

#line 530 "..\..\MainWindow.xaml"
                    this.btnExportRib.Click += new System.Windows.RoutedEventHandler(this.btnExportRib_Click);

#line default
#line hidden
                    return;
                case 40:
                    this.btnExportRib2 = ((System.Windows.Controls.Button)(target));

#line 556 "..\..\MainWindow.xaml"
                    this.btnExportRib2.Click += new System.Windows.RoutedEventHandler(this.btnExportRib2_Click);

#line default
#line hidden
                    return;
                case 41:
                    this.stp_backFile = ((System.Windows.Controls.ScrollViewer)(target));

#line 605 "..\..\MainWindow.xaml"
                    this.stp_backFile.MouseLeave += new System.Windows.Input.MouseEventHandler(this.opt_BeiFen_MouseLeave);

#line default
#line hidden
                    return;
                case 42:
                    this.stc_beifen = ((System.Windows.Controls.StackPanel)(target));
                    return;
                case 43:
                    this.pop_topMenuPic = ((System.Windows.Controls.Primitives.Popup)(target));

#line 610 "..\..\MainWindow.xaml"
                    this.pop_topMenuPic.MouseLeave += new System.Windows.Input.MouseEventHandler(this.pop_topMenuPic_MouseLeave);

#line default
#line hidden
                    return;
                case 44:

#line 619 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_43);

#line default
#line hidden
                    return;
                case 45:

#line 648 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_4);

#line default
#line hidden
                    return;
                case 46:
                    this.pop_topMenuRender = ((System.Windows.Controls.Primitives.Popup)(target));

#line 662 "..\..\MainWindow.xaml"
                    this.pop_topMenuRender.MouseLeave += new System.Windows.Input.MouseEventHandler(this.pop_topMenuRender_MouseLeave);

#line default
#line hidden
                    return;
                case 47:

#line 685 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_12);

#line default
#line hidden
                    return;
                case 48:

#line 691 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_13);

#line default
#line hidden
                    return;
                case 49:
                    this.pop_topMenuPrice = ((System.Windows.Controls.Primitives.Popup)(target));

#line 702 "..\..\MainWindow.xaml"
                    this.pop_topMenuPrice.MouseLeave += new System.Windows.Input.MouseEventHandler(this.pop_topMenuPrice_MouseLeave);

#line default
#line hidden
                    return;
                case 50:
                    this.pop_topMenuPrice_stack = ((System.Windows.Controls.StackPanel)(target));
                    return;
                case 51:

#line 708 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_2);

#line default
#line hidden
                    return;
                case 52:
                    this.opt_jxsReport = ((System.Windows.Controls.Button)(target));

#line 713 "..\..\MainWindow.xaml"
                    this.opt_jxsReport.Click += new System.Windows.RoutedEventHandler(this.opt_jxsReport_Click);

#line default
#line hidden
                    return;
                case 53:
                    this.btnSelectPrice = ((System.Windows.Controls.Button)(target));

#line 722 "..\..\MainWindow.xaml"
                    this.btnSelectPrice.Click += new System.Windows.RoutedEventHandler(this.Button_Click_51);

#line default
#line hidden
                    return;
                case 54:
                    this.pop_topMenuToOrder = ((System.Windows.Controls.Primitives.Popup)(target));

#line 731 "..\..\MainWindow.xaml"
                    this.pop_topMenuToOrder.MouseLeave += new System.Windows.Input.MouseEventHandler(this.pop_topMenuToOrder_MouseLeave);

#line default
#line hidden
                    return;
                case 55:
                    this.pop_topMenuToOrder_stack = ((System.Windows.Controls.StackPanel)(target));
                    return;
                case 56:

#line 736 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_3);

#line default
#line hidden
                    return;
                case 57:
                    this.btnSignRoomOrder = ((System.Windows.Controls.Button)(target));

#line 741 "..\..\MainWindow.xaml"
                    this.btnSignRoomOrder.Click += new System.Windows.RoutedEventHandler(this.opt_SignRoom_Click_1);

#line default
#line hidden
                    return;
                case 58:
                    this.btnSelectOrder = ((System.Windows.Controls.Button)(target));

#line 750 "..\..\MainWindow.xaml"
                    this.btnSelectOrder.Click += new System.Windows.RoutedEventHandler(this.Button_Click_50);

#line default
#line hidden
                    return;
                case 59:
                    this.opt_xianyouxiadan = ((System.Windows.Controls.Button)(target));

#line 759 "..\..\MainWindow.xaml"
                    this.opt_xianyouxiadan.Click += new System.Windows.RoutedEventHandler(this.opt_xianyouxiadan_Click_1);

#line default
#line hidden
                    return;
                case 60:
                    this.opt_xianyouXuanZeXiaDan = ((System.Windows.Controls.Button)(target));

#line 777 "..\..\MainWindow.xaml"
                    this.opt_xianyouXuanZeXiaDan.Click += new System.Windows.RoutedEventHandler(this.opt_xianyouXuanZeXiaDan_Click);

#line default
#line hidden
                    return;
                case 61:
                    this.btnOrderCrm = ((System.Windows.Controls.Button)(target));

#line 793 "..\..\MainWindow.xaml"
                    this.btnOrderCrm.Click += new System.Windows.RoutedEventHandler(this.Button_Click_37);

#line default
#line hidden
                    return;
                case 62:
                    this.pop_topMenuProduct = ((System.Windows.Controls.Primitives.Popup)(target));

#line 800 "..\..\MainWindow.xaml"
                    this.pop_topMenuProduct.MouseLeave += new System.Windows.Input.MouseEventHandler(this.pop_topMenuProduct_MouseLeave);

#line default
#line hidden
                    return;
                case 63:
                    this.pop_topMenuProduct_stack = ((System.Windows.Controls.StackPanel)(target));
                    return;
                case 64:
                    this.opt_CurSceneDrill = ((ZdfFlatUI.FlatCheckBox)(target));

#line 805 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.opt_CurSceneDrill)).Click += new System.Windows.RoutedEventHandler(this.opt_CurSceneDrill_Click);

#line default
#line hidden
                    return;
                case 65:
                    this.btnSceneDrill = ((ZdfFlatUI.FlatCheckBox)(target));

#line 807 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.btnSceneDrill)).Click += new System.Windows.RoutedEventHandler(this.btnSceneDrill_Click);

#line default
#line hidden
                    return;
                case 66:
                    this.btnShowDrill = ((System.Windows.Controls.Button)(target));

#line 808 "..\..\MainWindow.xaml"
                    this.btnShowDrill.Click += new System.Windows.RoutedEventHandler(this.BtnShowDrill_Click);

#line default
#line hidden
                    return;
                case 67:
                    this.btnCADPic = ((System.Windows.Controls.Button)(target));

#line 852 "..\..\MainWindow.xaml"
                    this.btnCADPic.Click += new System.Windows.RoutedEventHandler(this.Button_Click_39);

#line default
#line hidden
                    return;
                case 68:
                    this.btnMaterialList = ((System.Windows.Controls.Button)(target));

#line 854 "..\..\MainWindow.xaml"
                    this.btnMaterialList.Click += new System.Windows.RoutedEventHandler(this.Button_Click_33);

#line default
#line hidden
                    return;
                case 69:
                    this.opt_XianYouXiaDan = ((System.Windows.Controls.Button)(target));

#line 865 "..\..\MainWindow.xaml"
                    this.opt_XianYouXiaDan.Click += new System.Windows.RoutedEventHandler(this.opt_XianYouXiaDan_Click);

#line default
#line hidden
                    return;
                case 70:
                    this.opt_XianYouXiaDan_Name = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 71:
                    this.opt_ImportCXB = ((System.Windows.Controls.Button)(target));

#line 868 "..\..\MainWindow.xaml"
                    this.opt_ImportCXB.Click += new System.Windows.RoutedEventHandler(this.opt_ImportCXB_Click);

#line default
#line hidden
                    return;
                case 72:
                    this.opt_ImportCXB_Name = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 73:
                    this.opt_NowData = ((System.Windows.Controls.Button)(target));

#line 871 "..\..\MainWindow.xaml"
                    this.opt_NowData.Click += new System.Windows.RoutedEventHandler(this.opt_NowData_Click);

#line default
#line hidden
                    return;
                case 74:
                    this.opt_ImportShengChan = ((System.Windows.Controls.Button)(target));

#line 874 "..\..\MainWindow.xaml"
                    this.opt_ImportShengChan.Click += new System.Windows.RoutedEventHandler(this.opt_ImportKongWei_Click);

#line default
#line hidden
                    return;
                case 75:
                    this.opt_ImportShengChan_Now = ((System.Windows.Controls.Button)(target));

#line 877 "..\..\MainWindow.xaml"
                    this.opt_ImportShengChan_Now.Click += new System.Windows.RoutedEventHandler(this.opt_ImportShengChan_Now_Click);

#line default
#line hidden
                    return;
                case 76:

#line 902 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.StackPanel)(target)).MouseLeave += new System.Windows.Input.MouseEventHandler(this.StackPanel_MouseLeave_2);

#line default
#line hidden
                    return;
                case 77:
                    this.opt_HouTaiManage = ((System.Windows.Controls.Button)(target));

#line 919 "..\..\MainWindow.xaml"
                    this.opt_HouTaiManage.LostFocus += new System.Windows.RoutedEventHandler(this.Button_LostFocus_5);

#line default
#line hidden

#line 919 "..\..\MainWindow.xaml"
                    this.opt_HouTaiManage.Click += new System.Windows.RoutedEventHandler(this.opt_HouTaiManage_Click);

#line default
#line hidden
                    return;
                case 78:
                    this.btnLinghtSet = ((System.Windows.Controls.Button)(target));

#line 920 "..\..\MainWindow.xaml"
                    this.btnLinghtSet.LostFocus += new System.Windows.RoutedEventHandler(this.Button_LostFocus_5);

#line default
#line hidden

#line 920 "..\..\MainWindow.xaml"
                    this.btnLinghtSet.Click += new System.Windows.RoutedEventHandler(this.btnLinghtSet_Click);

#line default
#line hidden
                    return;
                case 79:
                    this.btnEditSet = ((System.Windows.Controls.Button)(target));

#line 922 "..\..\MainWindow.xaml"
                    this.btnEditSet.LostFocus += new System.Windows.RoutedEventHandler(this.btnEditSet_LostFocus);

#line default
#line hidden

#line 922 "..\..\MainWindow.xaml"
                    this.btnEditSet.Click += new System.Windows.RoutedEventHandler(this.btnEditSet_Click);

#line default
#line hidden
                    return;
                case 80:
                    this.btnSet = ((System.Windows.Controls.Button)(target));

#line 925 "..\..\MainWindow.xaml"
                    this.btnSet.LostFocus += new System.Windows.RoutedEventHandler(this.Button_LostFocus_5);

#line default
#line hidden

#line 925 "..\..\MainWindow.xaml"
                    this.btnSet.Click += new System.Windows.RoutedEventHandler(this.Button_Click_10);

#line default
#line hidden
                    return;
                case 81:

#line 926 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_11);

#line default
#line hidden

#line 926 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).LostFocus += new System.Windows.RoutedEventHandler(this.Button_LostFocus_7);

#line default
#line hidden
                    return;
                case 82:
                    this.pop_topMenuSet = ((System.Windows.Controls.Primitives.Popup)(target));

#line 939 "..\..\MainWindow.xaml"
                    this.pop_topMenuSet.MouseLeave += new System.Windows.Input.MouseEventHandler(this.pop_topMenuSet_MouseLeave);

#line default
#line hidden
                    return;
                case 83:

#line 948 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Btn_CanShuSheZhi);

#line default
#line hidden
                    return;
                case 84:
                    this.set_skin = ((System.Windows.Controls.Button)(target));

#line 959 "..\..\MainWindow.xaml"
                    this.set_skin.Click += new System.Windows.RoutedEventHandler(this.set_skin_Click);

#line default
#line hidden
                    return;
                case 85:
                    this.Opt_QuanJuSet = ((System.Windows.Controls.Button)(target));

#line 960 "..\..\MainWindow.xaml"
                    this.Opt_QuanJuSet.Click += new System.Windows.RoutedEventHandler(this.Opt_QuanJuSet_Click);

#line default
#line hidden
                    return;
                case 86:

#line 963 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_28);

#line default
#line hidden
                    return;
                case 87:

#line 975 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Btn_Mode_Click);

#line default
#line hidden
                    return;
                case 88:
                    this.Mode = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 89:
                    this.obj_liulanfangshi = ((ZdfFlatUI.FlatCheckBox)(target));

#line 977 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.obj_liulanfangshi)).Click += new System.Windows.RoutedEventHandler(this.obj_liulanfangshi_Click);

#line default
#line hidden
                    return;
                case 90:
                    this.checkMiaoBian = ((ZdfFlatUI.FlatCheckBox)(target));

#line 980 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.checkMiaoBian)).Click += new System.Windows.RoutedEventHandler(this.checkMiaoBian_Click);

#line default
#line hidden
                    return;
                case 91:
                    this.obj_MemoState = ((ZdfFlatUI.FlatCheckBox)(target));

#line 981 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.obj_MemoState)).Click += new System.Windows.RoutedEventHandler(this.obj_MemoState_Click);

#line default
#line hidden
                    return;
                case 92:
                    this.checkBuHuo = ((ZdfFlatUI.FlatCheckBox)(target));

#line 982 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.checkBuHuo)).Click += new System.Windows.RoutedEventHandler(this.checkBuHuo_Click);

#line default
#line hidden
                    return;
                case 93:
                    this.checkZhengTiXuanZe = ((ZdfFlatUI.FlatCheckBox)(target));

#line 983 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.checkZhengTiXuanZe)).Click += new System.Windows.RoutedEventHandler(this.checkZhengTiXuanZe_Click);

#line default
#line hidden
                    return;
                case 94:
                    this.opt_reloaddata = ((System.Windows.Controls.Button)(target));

#line 1001 "..\..\MainWindow.xaml"
                    this.opt_reloaddata.Click += new System.Windows.RoutedEventHandler(this.opt_reloaddata_Click);

#line default
#line hidden
                    return;
                case 95:

#line 1004 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_44);

#line default
#line hidden
                    return;
                case 96:
                    this.opt_clearmat = ((System.Windows.Controls.Button)(target));

#line 1007 "..\..\MainWindow.xaml"
                    this.opt_clearmat.Click += new System.Windows.RoutedEventHandler(this.opt_clearmat_Click);

#line default
#line hidden
                    return;
                case 97:
                    this.btnSetVeriy = ((System.Windows.Controls.Button)(target));

#line 1028 "..\..\MainWindow.xaml"
                    this.btnSetVeriy.Click += new System.Windows.RoutedEventHandler(this.btnSetVeriy_Click);

#line default
#line hidden
                    return;
                case 98:
                    this.btnChangeLogo = ((System.Windows.Controls.Button)(target));

#line 1031 "..\..\MainWindow.xaml"
                    this.btnChangeLogo.Click += new System.Windows.RoutedEventHandler(this.Button_Click_34);

#line default
#line hidden
                    return;
                case 99:
                    this.fenge_last = ((System.Windows.Controls.Border)(target));
                    return;
                case 100:
                    this.btn_baojiahoutai = ((System.Windows.Controls.Button)(target));

#line 1036 "..\..\MainWindow.xaml"
                    this.btn_baojiahoutai.Click += new System.Windows.RoutedEventHandler(this.btn_baojiahoutai_Click);

#line default
#line hidden
                    return;
                case 101:

#line 1037 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.clear_product_Click);

#line default
#line hidden
                    return;
                case 102:
                    this.pop_topMenuEdit = ((System.Windows.Controls.Primitives.Popup)(target));

#line 1053 "..\..\MainWindow.xaml"
                    this.pop_topMenuEdit.MouseLeave += new System.Windows.Input.MouseEventHandler(this.pop_topMenuEdit_MouseLeave);

#line default
#line hidden
                    return;
                case 103:

#line 1066 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_45);

#line default
#line hidden
                    return;
                case 104:
                    this.btnComposeMart = ((System.Windows.Controls.Button)(target));

#line 1081 "..\..\MainWindow.xaml"
                    this.btnComposeMart.Click += new System.Windows.RoutedEventHandler(this.Button_Click_14);

#line default
#line hidden
                    return;
                case 105:

#line 1094 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_40);

#line default
#line hidden
                    return;
                case 106:

#line 1097 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_25);

#line default
#line hidden
                    return;
                case 107:

#line 1098 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_26);

#line default
#line hidden
                    return;
                case 108:
                    this.MenFengSet = ((System.Windows.Controls.Button)(target));

#line 1099 "..\..\MainWindow.xaml"
                    this.MenFengSet.Click += new System.Windows.RoutedEventHandler(this.Button_Click_52);

#line default
#line hidden
                    return;
                case 109:

#line 1108 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.opt_caizhibianji);

#line default
#line hidden
                    return;
                case 110:

#line 1109 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_18);

#line default
#line hidden
                    return;
                case 111:

#line 1113 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_49);

#line default
#line hidden
                    return;
                case 112:

#line 1115 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_48);

#line default
#line hidden
                    return;
                case 113:

#line 1119 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_19);

#line default
#line hidden
                    return;
                case 114:
                    this.btnSetBackImg = ((System.Windows.Controls.Button)(target));

#line 1123 "..\..\MainWindow.xaml"
                    this.btnSetBackImg.Click += new System.Windows.RoutedEventHandler(this.BtnSetBackImg_Click);

#line default
#line hidden
                    return;
                case 115:

#line 1126 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_21);

#line default
#line hidden
                    return;
                case 116:

#line 1134 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_22);

#line default
#line hidden
                    return;
                case 117:

#line 1139 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_24);

#line default
#line hidden
                    return;
                case 118:

#line 1143 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_27);

#line default
#line hidden
                    return;
                case 119:

#line 1147 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_35);

#line default
#line hidden
                    return;
                case 120:

#line 1151 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_36);

#line default
#line hidden
                    return;
                case 121:
                    this.pop_topMenuHelp = ((System.Windows.Controls.Primitives.Popup)(target));

#line 1161 "..\..\MainWindow.xaml"
                    this.pop_topMenuHelp.MouseLeave += new System.Windows.Input.MouseEventHandler(this.pop_topMenuHelp_MouseLeave);

#line default
#line hidden
                    return;
                case 122:

#line 1170 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_20);

#line default
#line hidden
                    return;
                case 123:
                    this.btnNewInfo = ((System.Windows.Controls.Button)(target));

#line 1174 "..\..\MainWindow.xaml"
                    this.btnNewInfo.Click += new System.Windows.RoutedEventHandler(this.Button_Click_38);

#line default
#line hidden
                    return;
                case 124:
                    this.btnUpdateInfo = ((System.Windows.Controls.Button)(target));

#line 1176 "..\..\MainWindow.xaml"
                    this.btnUpdateInfo.Click += new System.Windows.RoutedEventHandler(this.btnUpdateInfo_Click);

#line default
#line hidden
                    return;
                case 125:
                    this.btnFreeTrial = ((System.Windows.Controls.Button)(target));

#line 1179 "..\..\MainWindow.xaml"
                    this.btnFreeTrial.Click += new System.Windows.RoutedEventHandler(this.btnUpdateInfo_Click_1);

#line default
#line hidden
                    return;
                case 126:
                    this.Pop_Top_Backfile = ((System.Windows.Controls.Primitives.Popup)(target));

#line 1182 "..\..\MainWindow.xaml"
                    this.Pop_Top_Backfile.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Pop_Top_Backfile_MouseLeave);

#line default
#line hidden

#line 1182 "..\..\MainWindow.xaml"
                    this.Pop_Top_Backfile.MouseEnter += new System.Windows.Input.MouseEventHandler(this.Pop_Top_Backfile_MouseEnter);

#line default
#line hidden
                    return;
                case 127:
                    this.obj_beifen_select1 = ((System.Windows.Controls.Button)(target));

#line 1187 "..\..\MainWindow.xaml"
                    this.obj_beifen_select1.Click += new System.Windows.RoutedEventHandler(this.opt_BeiFen_Click);

#line default
#line hidden
                    return;
                case 128:
                    this.obj_beifen_select2 = ((System.Windows.Controls.Button)(target));

#line 1190 "..\..\MainWindow.xaml"
                    this.obj_beifen_select2.Click += new System.Windows.RoutedEventHandler(this.opt_BeiFen_Click);

#line default
#line hidden
                    return;
                case 129:
                    this.pop_HouTai = ((System.Windows.Controls.Primitives.Popup)(target));

#line 1198 "..\..\MainWindow.xaml"
                    this.pop_HouTai.MouseLeave += new System.Windows.Input.MouseEventHandler(this.pop_HouTai_MouseLeave);

#line default
#line hidden
                    return;
                case 130:
                    this.opt_FileCodeWarn = ((ZdfFlatUI.FlatCheckBox)(target));

#line 1200 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.opt_FileCodeWarn)).Click += new System.Windows.RoutedEventHandler(this.opt_FileCodeWarn_Click);

#line default
#line hidden
                    return;
                case 131:
                    this.opt_ModLinkState = ((ZdfFlatUI.FlatCheckBox)(target));

#line 1208 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.opt_ModLinkState)).Click += new System.Windows.RoutedEventHandler(this.opt_ModLinkState_Click);

#line default
#line hidden
                    return;
                case 132:
                    this.opt_SaveCompose = ((System.Windows.Controls.Button)(target));

#line 1223 "..\..\MainWindow.xaml"
                    this.opt_SaveCompose.Click += new System.Windows.RoutedEventHandler(this.opt_SaveCompose_Click);

#line default
#line hidden
                    return;
                case 133:
                    this.opt_SaveGuiGroup = ((System.Windows.Controls.Button)(target));

#line 1225 "..\..\MainWindow.xaml"
                    this.opt_SaveGuiGroup.Click += new System.Windows.RoutedEventHandler(this.opt_SaveGuiGroup_Click);

#line default
#line hidden
                    return;
                case 134:
                    this.opt_ClearMatGroup = ((System.Windows.Controls.Button)(target));

#line 1227 "..\..\MainWindow.xaml"
                    this.opt_ClearMatGroup.Click += new System.Windows.RoutedEventHandler(this.opt_ClearMatGroup_Click);

#line default
#line hidden
                    return;
                case 135:
                    this.opt_SaveDoorGroup = ((System.Windows.Controls.Button)(target));

#line 1231 "..\..\MainWindow.xaml"
                    this.opt_SaveDoorGroup.Click += new System.Windows.RoutedEventHandler(this.opt_SaveDoorGroup_Click);

#line default
#line hidden
                    return;
                case 136:
                    this.opt_SaveZCompose = ((System.Windows.Controls.Button)(target));

#line 1234 "..\..\MainWindow.xaml"
                    this.opt_SaveZCompose.Click += new System.Windows.RoutedEventHandler(this.opt_SaveZCompose_Click);

#line default
#line hidden
                    return;
                case 137:
                    this.opt_BatchUpload = ((System.Windows.Controls.Button)(target));

#line 1236 "..\..\MainWindow.xaml"
                    this.opt_BatchUpload.Click += new System.Windows.RoutedEventHandler(this.opt_BatchUpload_Click);

#line default
#line hidden
                    return;
                case 138:
                    this.opt_JieGouWuJin = ((System.Windows.Controls.Button)(target));

#line 1240 "..\..\MainWindow.xaml"
                    this.opt_JieGouWuJin.Click += new System.Windows.RoutedEventHandler(this.opt_JieGouWuJin_Click);

#line default
#line hidden
                    return;
                case 139:
                    this.AIfenGe = ((System.Windows.Controls.Border)(target));
                    return;
                case 140:
                    this.opt_AIAutoCutNext = ((ZdfFlatUI.FlatCheckBox)(target));

#line 1244 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Primitives.ButtonBase)(this.opt_AIAutoCutNext)).Click += new System.Windows.RoutedEventHandler(this.AIAutoCutNext_Click);

#line default
#line hidden
                    return;
                case 141:
                    this.opt_AICheckOrder = ((System.Windows.Controls.Button)(target));

#line 1246 "..\..\MainWindow.xaml"
                    this.opt_AICheckOrder.Click += new System.Windows.RoutedEventHandler(this.opt_AICheckOrder_Click);

#line default
#line hidden
                    return;
                case 142:
                    this.btnEditManagerProduct = ((System.Windows.Controls.Button)(target));

#line 1249 "..\..\MainWindow.xaml"
                    this.btnEditManagerProduct.Click += new System.Windows.RoutedEventHandler(this.Button_Click_46);

#line default
#line hidden
                    return;
                case 143:
                    this.btnEditManagerMan = ((System.Windows.Controls.Button)(target));

#line 1250 "..\..\MainWindow.xaml"
                    this.btnEditManagerMan.Click += new System.Windows.RoutedEventHandler(this.Button_Click_47);

#line default
#line hidden
                    return;
                case 144:
                    this.btnManageProduct = ((System.Windows.Controls.Button)(target));

#line 1252 "..\..\MainWindow.xaml"
                    this.btnManageProduct.Click += new System.Windows.RoutedEventHandler(this.btnEditManagerMan_Click);

#line default
#line hidden
                    return;
                case 145:
                    this.Opt_1988Manage = ((System.Windows.Controls.Button)(target));

#line 1256 "..\..\MainWindow.xaml"
                    this.Opt_1988Manage.Click += new System.Windows.RoutedEventHandler(this.Opt_1988Manage_Click);

#line default
#line hidden
                    return;
                case 146:
                    this.Opt_ManageGuiBoard = ((System.Windows.Controls.Button)(target));

#line 1257 "..\..\MainWindow.xaml"
                    this.Opt_ManageGuiBoard.Click += new System.Windows.RoutedEventHandler(this.Opt_ManageGuiBoard_Click);

#line default
#line hidden
                    return;
                case 147:
                    this.Opt_BiaoZhun = ((System.Windows.Controls.Button)(target));

#line 1259 "..\..\MainWindow.xaml"
                    this.Opt_BiaoZhun.Click += new System.Windows.RoutedEventHandler(this.Opt_BiaoZhun_Click);

#line default
#line hidden
                    return;
                case 148:
                    this.opt_fittingInput = ((System.Windows.Controls.Button)(target));

#line 1261 "..\..\MainWindow.xaml"
                    this.opt_fittingInput.Click += new System.Windows.RoutedEventHandler(this.opt_fittingInput_Click);

#line default
#line hidden
                    return;
                case 149:
                    this.opt_ChuGuifittingInput = ((System.Windows.Controls.Button)(target));

#line 1263 "..\..\MainWindow.xaml"
                    this.opt_ChuGuifittingInput.Click += new System.Windows.RoutedEventHandler(this.opt_ChuGuifittingInput_Click_1);

#line default
#line hidden
                    return;
                case 150:
                    this.opt_GonChengChuGui = ((System.Windows.Controls.Button)(target));

#line 1266 "..\..\MainWindow.xaml"
                    this.opt_GonChengChuGui.Click += new System.Windows.RoutedEventHandler(this.opt_GonChengChuGui_Click);

#line default
#line hidden
                    return;
                case 151:
                    this.opt_GongChengWeiYu = ((System.Windows.Controls.Button)(target));

#line 1267 "..\..\MainWindow.xaml"
                    this.opt_GongChengWeiYu.Click += new System.Windows.RoutedEventHandler(this.opt_GongChengWeiYu_Click);

#line default
#line hidden
                    return;
                case 152:
                    this.opt_CaiZhi = ((System.Windows.Controls.Button)(target));

#line 1269 "..\..\MainWindow.xaml"
                    this.opt_CaiZhi.Click += new System.Windows.RoutedEventHandler(this.opt_CaiZhi_Click);

#line default
#line hidden
                    return;
                case 153:
                    this.opt_BanCai = ((System.Windows.Controls.Button)(target));

#line 1271 "..\..\MainWindow.xaml"
                    this.opt_BanCai.Click += new System.Windows.RoutedEventHandler(this.opt_BanCai_Click);

#line default
#line hidden
                    return;
                case 154:
                    this.opt_PinPai = ((System.Windows.Controls.Button)(target));

#line 1273 "..\..\MainWindow.xaml"
                    this.opt_PinPai.Click += new System.Windows.RoutedEventHandler(this.opt_PinPai_Click);

#line default
#line hidden
                    return;
                case 155:
                    this.panel = ((System.Windows.Controls.DockPanel)(target));
                    return;
                case 156:
                    this.XianShiYingCang = ((System.Windows.Controls.Primitives.Popup)(target));

#line 1297 "..\..\MainWindow.xaml"
                    this.XianShiYingCang.MouseLeave += new System.Windows.Input.MouseEventHandler(this.XianShiYingCang_MouseLeave);

#line default
#line hidden
                    return;
                case 157:
                    this.btnShowAll = ((System.Windows.Controls.Button)(target));

#line 1305 "..\..\MainWindow.xaml"
                    this.btnShowAll.Click += new System.Windows.RoutedEventHandler(this.BtnShowAll_Click);

#line default
#line hidden
                    return;
                case 158:
                    this.checkpeishi = ((System.Windows.Controls.CheckBox)(target));

#line 1306 "..\..\MainWindow.xaml"
                    this.checkpeishi.Unchecked += new System.Windows.RoutedEventHandler(this.checkpeishi_Unchecked);

#line default
#line hidden

#line 1306 "..\..\MainWindow.xaml"
                    this.checkpeishi.Checked += new System.Windows.RoutedEventHandler(this.checkpeishi_Checked);

#line default
#line hidden
                    return;
                case 159:
                    this.checkmen = ((System.Windows.Controls.CheckBox)(target));

#line 1319 "..\..\MainWindow.xaml"
                    this.checkmen.Unchecked += new System.Windows.RoutedEventHandler(this.checkpeishi_Unchecked);

#line default
#line hidden

#line 1319 "..\..\MainWindow.xaml"
                    this.checkmen.Checked += new System.Windows.RoutedEventHandler(this.checkpeishi_Checked);

#line default
#line hidden
                    return;
                case 160:
                    this.checkchouti = ((System.Windows.Controls.CheckBox)(target));

#line 1327 "..\..\MainWindow.xaml"
                    this.checkchouti.Unchecked += new System.Windows.RoutedEventHandler(this.checkpeishi_Unchecked);

#line default
#line hidden

#line 1327 "..\..\MainWindow.xaml"
                    this.checkchouti.Checked += new System.Windows.RoutedEventHandler(this.checkpeishi_Checked);

#line default
#line hidden
                    return;
                case 161:
                    this.checkyiui = ((System.Windows.Controls.CheckBox)(target));

#line 1335 "..\..\MainWindow.xaml"
                    this.checkyiui.Unchecked += new System.Windows.RoutedEventHandler(this.checkpeishi_Unchecked);

#line default
#line hidden

#line 1335 "..\..\MainWindow.xaml"
                    this.checkyiui.Checked += new System.Windows.RoutedEventHandler(this.checkpeishi_Checked);

#line default
#line hidden
                    return;
                case 162:
                    this.checkchugui = ((System.Windows.Controls.CheckBox)(target));

#line 1343 "..\..\MainWindow.xaml"
                    this.checkchugui.Unchecked += new System.Windows.RoutedEventHandler(this.checkpeishi_Unchecked);

#line default
#line hidden

#line 1343 "..\..\MainWindow.xaml"
                    this.checkchugui.Checked += new System.Windows.RoutedEventHandler(this.checkpeishi_Checked);

#line default
#line hidden
                    return;
                case 163:
                    this.checkmumen = ((System.Windows.Controls.CheckBox)(target));

#line 1351 "..\..\MainWindow.xaml"
                    this.checkmumen.Unchecked += new System.Windows.RoutedEventHandler(this.checkpeishi_Unchecked);

#line default
#line hidden

#line 1351 "..\..\MainWindow.xaml"
                    this.checkmumen.Checked += new System.Windows.RoutedEventHandler(this.checkpeishi_Checked);

#line default
#line hidden
                    return;
                case 164:
                    this.checkgongchengchugui = ((System.Windows.Controls.CheckBox)(target));

#line 1358 "..\..\MainWindow.xaml"
                    this.checkgongchengchugui.Unchecked += new System.Windows.RoutedEventHandler(this.checkpeishi_Unchecked);

#line default
#line hidden

#line 1358 "..\..\MainWindow.xaml"
                    this.checkgongchengchugui.Checked += new System.Windows.RoutedEventHandler(this.checkpeishi_Checked);

#line default
#line hidden
                    return;
                case 165:
                    this.checkchengpin = ((System.Windows.Controls.CheckBox)(target));

#line 1367 "..\..\MainWindow.xaml"
                    this.checkchengpin.Unchecked += new System.Windows.RoutedEventHandler(this.checkpeishi_Unchecked);

#line default
#line hidden

#line 1367 "..\..\MainWindow.xaml"
                    this.checkchengpin.Checked += new System.Windows.RoutedEventHandler(this.checkpeishi_Checked);

#line default
#line hidden
                    return;
                case 166:
                    this.checkchuanglian = ((System.Windows.Controls.CheckBox)(target));

#line 1375 "..\..\MainWindow.xaml"
                    this.checkchuanglian.Unchecked += new System.Windows.RoutedEventHandler(this.checkpeishi_Unchecked);

#line default
#line hidden

#line 1375 "..\..\MainWindow.xaml"
                    this.checkchuanglian.Checked += new System.Windows.RoutedEventHandler(this.checkpeishi_Checked);

#line default
#line hidden
                    return;
                case 167:
                    this.checkqiangmian = ((System.Windows.Controls.CheckBox)(target));

#line 1383 "..\..\MainWindow.xaml"
                    this.checkqiangmian.Unchecked += new System.Windows.RoutedEventHandler(this.checkpeishi_Unchecked);

#line default
#line hidden

#line 1383 "..\..\MainWindow.xaml"
                    this.checkqiangmian.Checked += new System.Windows.RoutedEventHandler(this.checkpeishi_Checked);

#line default
#line hidden
                    return;
                case 168:
                    this.checkdiaoding = ((System.Windows.Controls.CheckBox)(target));

#line 1391 "..\..\MainWindow.xaml"
                    this.checkdiaoding.Unchecked += new System.Windows.RoutedEventHandler(this.checkpeishi_Unchecked);

#line default
#line hidden

#line 1391 "..\..\MainWindow.xaml"
                    this.checkdiaoding.Checked += new System.Windows.RoutedEventHandler(this.checkpeishi_Checked);

#line default
#line hidden
                    return;
                case 169:
                    this.XianShiYingCang_2D = ((System.Windows.Controls.Primitives.Popup)(target));

#line 1400 "..\..\MainWindow.xaml"
                    this.XianShiYingCang_2D.MouseLeave += new System.Windows.Input.MouseEventHandler(this.XianShiYingCang_2d_MouseLeave);

#line default
#line hidden
                    return;
                case 170:
                    this.btnShowAll_2d = ((System.Windows.Controls.Button)(target));

#line 1409 "..\..\MainWindow.xaml"
                    this.btnShowAll_2d.Click += new System.Windows.RoutedEventHandler(this.ShowHidden_2d_ShowAll);

#line default
#line hidden
                    return;
                case 171:
                    this.wall = ((System.Windows.Controls.CheckBox)(target));

#line 1410 "..\..\MainWindow.xaml"
                    this.wall.Unchecked += new System.Windows.RoutedEventHandler(this.UnCheck_ShowHidden_2d);

#line default
#line hidden

#line 1410 "..\..\MainWindow.xaml"
                    this.wall.Checked += new System.Windows.RoutedEventHandler(this.Check_ShowHidden_2d);

#line default
#line hidden
                    return;
                case 172:
                    this.door = ((System.Windows.Controls.CheckBox)(target));

#line 1419 "..\..\MainWindow.xaml"
                    this.door.Unchecked += new System.Windows.RoutedEventHandler(this.UnCheck_ShowHidden_2d);

#line default
#line hidden

#line 1419 "..\..\MainWindow.xaml"
                    this.door.Checked += new System.Windows.RoutedEventHandler(this.Check_ShowHidden_2d);

#line default
#line hidden
                    return;
                case 173:
                    this.window = ((System.Windows.Controls.CheckBox)(target));

#line 1427 "..\..\MainWindow.xaml"
                    this.window.Unchecked += new System.Windows.RoutedEventHandler(this.UnCheck_ShowHidden_2d);

#line default
#line hidden

#line 1427 "..\..\MainWindow.xaml"
                    this.window.Checked += new System.Windows.RoutedEventHandler(this.Check_ShowHidden_2d);

#line default
#line hidden
                    return;
                case 174:
                    this.balcony = ((System.Windows.Controls.CheckBox)(target));

#line 1435 "..\..\MainWindow.xaml"
                    this.balcony.Unchecked += new System.Windows.RoutedEventHandler(this.UnCheck_ShowHidden_2d);

#line default
#line hidden

#line 1435 "..\..\MainWindow.xaml"
                    this.balcony.Checked += new System.Windows.RoutedEventHandler(this.Check_ShowHidden_2d);

#line default
#line hidden
                    return;
                case 175:
                    this.floor = ((System.Windows.Controls.CheckBox)(target));

#line 1443 "..\..\MainWindow.xaml"
                    this.floor.Unchecked += new System.Windows.RoutedEventHandler(this.UnCheck_ShowHidden_2d);

#line default
#line hidden

#line 1443 "..\..\MainWindow.xaml"
                    this.floor.Checked += new System.Windows.RoutedEventHandler(this.Check_ShowHidden_2d);

#line default
#line hidden
                    return;
                case 176:
                    this.platform = ((System.Windows.Controls.CheckBox)(target));

#line 1451 "..\..\MainWindow.xaml"
                    this.platform.Unchecked += new System.Windows.RoutedEventHandler(this.UnCheck_ShowHidden_2d);

#line default
#line hidden

#line 1451 "..\..\MainWindow.xaml"
                    this.platform.Checked += new System.Windows.RoutedEventHandler(this.Check_ShowHidden_2d);

#line default
#line hidden
                    return;
                case 177:
                    this.suspendedceiling = ((System.Windows.Controls.CheckBox)(target));

#line 1459 "..\..\MainWindow.xaml"
                    this.suspendedceiling.Unchecked += new System.Windows.RoutedEventHandler(this.UnCheck_ShowHidden_2d);

#line default
#line hidden

#line 1459 "..\..\MainWindow.xaml"
                    this.suspendedceiling.Checked += new System.Windows.RoutedEventHandler(this.Check_ShowHidden_2d);

#line default
#line hidden
                    return;
                case 178:
                    this.ceilinghole = ((System.Windows.Controls.CheckBox)(target));

#line 1466 "..\..\MainWindow.xaml"
                    this.ceilinghole.Unchecked += new System.Windows.RoutedEventHandler(this.UnCheck_ShowHidden_2d);

#line default
#line hidden

#line 1466 "..\..\MainWindow.xaml"
                    this.ceilinghole.Checked += new System.Windows.RoutedEventHandler(this.Check_ShowHidden_2d);

#line default
#line hidden
                    return;
                case 179:
                    this.decorativerib = ((System.Windows.Controls.CheckBox)(target));

#line 1474 "..\..\MainWindow.xaml"
                    this.decorativerib.Unchecked += new System.Windows.RoutedEventHandler(this.UnCheck_ShowHidden_2d);

#line default
#line hidden

#line 1474 "..\..\MainWindow.xaml"
                    this.decorativerib.Checked += new System.Windows.RoutedEventHandler(this.Check_ShowHidden_2d);

#line default
#line hidden
                    return;
                case 180:
                    this.composegroup = ((System.Windows.Controls.CheckBox)(target));

#line 1481 "..\..\MainWindow.xaml"
                    this.composegroup.Unchecked += new System.Windows.RoutedEventHandler(this.UnCheck_ShowHidden_2d);

#line default
#line hidden

#line 1481 "..\..\MainWindow.xaml"
                    this.composegroup.Checked += new System.Windows.RoutedEventHandler(this.Check_ShowHidden_2d);

#line default
#line hidden
                    return;
                case 181:
                    this.model = ((System.Windows.Controls.CheckBox)(target));

#line 1489 "..\..\MainWindow.xaml"
                    this.model.Unchecked += new System.Windows.RoutedEventHandler(this.UnCheck_ShowHidden_2d);

#line default
#line hidden

#line 1489 "..\..\MainWindow.xaml"
                    this.model.Checked += new System.Windows.RoutedEventHandler(this.Check_ShowHidden_2d);

#line default
#line hidden
                    return;
                case 182:
                    this.ShiTuQieHuan = ((System.Windows.Controls.Primitives.Popup)(target));

#line 1501 "..\..\MainWindow.xaml"
                    this.ShiTuQieHuan.MouseLeave += new System.Windows.Input.MouseEventHandler(this.ShiTuQieHuan_MouseLeave);

#line default
#line hidden
                    return;
                case 183:
                    this.btnViewAxis = ((System.Windows.Controls.Button)(target));

#line 1508 "..\..\MainWindow.xaml"
                    this.btnViewAxis.Click += new System.Windows.RoutedEventHandler(this.BtnViewAxis_Click);

#line default
#line hidden
                    return;
                case 184:
                    this.btnViewTop = ((System.Windows.Controls.Button)(target));

#line 1511 "..\..\MainWindow.xaml"
                    this.btnViewTop.Click += new System.Windows.RoutedEventHandler(this.BtnViewTop_Click);

#line default
#line hidden
                    return;
                case 185:
                    this.btnViewCamera = ((System.Windows.Controls.Button)(target));

#line 1514 "..\..\MainWindow.xaml"
                    this.btnViewCamera.Click += new System.Windows.RoutedEventHandler(this.BtnViewCamera_Click);

#line default
#line hidden
                    return;
                case 186:
                    this.btnViewSave = ((System.Windows.Controls.Button)(target));

#line 1522 "..\..\MainWindow.xaml"
                    this.btnViewSave.Click += new System.Windows.RoutedEventHandler(this.BtnViewSave_Click);

#line default
#line hidden
                    return;
                case 187:
                    this.XianShiFangShi = ((System.Windows.Controls.Primitives.Popup)(target));

#line 1534 "..\..\MainWindow.xaml"
                    this.XianShiFangShi.MouseLeave += new System.Windows.Input.MouseEventHandler(this.XianShiFangShi_MouseLeave);

#line default
#line hidden
                    return;
                case 188:

#line 1544 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_15);

#line default
#line hidden
                    return;
                case 189:

#line 1548 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_16);

#line default
#line hidden
                    return;
                case 190:

#line 1552 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_17);

#line default
#line hidden
                    return;
                case 191:
                    this.BanQiangXianshi = ((System.Windows.Controls.Primitives.Popup)(target));

#line 1562 "..\..\MainWindow.xaml"
                    this.BanQiangXianshi.MouseLeave += new System.Windows.Input.MouseEventHandler(this.BanQiangXianshi_MouseLeave);

#line default
#line hidden
                    return;
                case 192:

#line 1567 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_29);

#line default
#line hidden
                    return;
                case 193:

#line 1573 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_30);

#line default
#line hidden
                    return;
                case 194:
                    this.popQiehuanmoshi = ((System.Windows.Controls.Primitives.Popup)(target));

#line 1586 "..\..\MainWindow.xaml"
                    this.popQiehuanmoshi.MouseLeave += new System.Windows.Input.MouseEventHandler(this.popQiehuanmoshi_MouseLeave);

#line default
#line hidden
                    return;
                case 195:

#line 1595 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_31);

#line default
#line hidden
                    return;
                case 196:
                    this.btnQiehuanmoshi = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 197:
                    this.kefu = ((System.Windows.Controls.Primitives.Popup)(target));

#line 1599 "..\..\MainWindow.xaml"
                    this.kefu.MouseLeave += new System.Windows.Input.MouseEventHandler(this.kefu_MouseLeave_1);

#line default
#line hidden
                    return;
                case 198:
                    this.kfborder = ((System.Windows.Controls.Border)(target));
                    return;
                case 199:

#line 1602 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_42);

#line default
#line hidden
                    return;
                case 200:
                    this.MyIE = ((System.Windows.Controls.WebBrowser)(target));
                    return;
                case 201:
                    this.house_area = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 202:
                    this.house_height = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 203:
                    this.DownOpt_2D = ((System.Windows.Controls.StackPanel)(target));

#line 1630 "..\..\MainWindow.xaml"
                    this.DownOpt_2D.MouseLeave += new System.Windows.Input.MouseEventHandler(this.Button_MouseLeave);

#line default
#line hidden
                    return;
                case 204:

#line 1637 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Ope_2D_KuanXuan);

#line default
#line hidden
                    return;
                case 205:

#line 1652 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Ope_2D_ShowAll);

#line default
#line hidden

#line 1652 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).LostFocus += new System.Windows.RoutedEventHandler(this.Button_LostFocus_8);

#line default
#line hidden
                    return;
                case 206:
                    this.catchWall = ((System.Windows.Controls.CheckBox)(target));

#line 1662 "..\..\MainWindow.xaml"
                    this.catchWall.Click += new System.Windows.RoutedEventHandler(this.CheckBox_Click);

#line default
#line hidden
                    return;
                case 207:
                    this.DownOpt_3D = ((System.Windows.Controls.StackPanel)(target));

#line 1699 "..\..\MainWindow.xaml"
                    this.DownOpt_3D.MouseLeave += new System.Windows.Input.MouseEventHandler(this.DownOpt_3D_MouseLeave);

#line default
#line hidden
                    return;
                case 208:
                    this.checkMove = ((System.Windows.Controls.CheckBox)(target));

#line 1701 "..\..\MainWindow.xaml"
                    this.checkMove.Checked += new System.Windows.RoutedEventHandler(this.CheckBox_Checked);

#line default
#line hidden

#line 1701 "..\..\MainWindow.xaml"
                    this.checkMove.Unchecked += new System.Windows.RoutedEventHandler(this.CheckBox_Checked);

#line default
#line hidden
                    return;
                case 209:
                    this.checkKuangX = ((System.Windows.Controls.CheckBox)(target));

#line 1707 "..\..\MainWindow.xaml"
                    this.checkKuangX.Checked += new System.Windows.RoutedEventHandler(this.CheckBox_Checked);

#line default
#line hidden

#line 1707 "..\..\MainWindow.xaml"
                    this.checkKuangX.Unchecked += new System.Windows.RoutedEventHandler(this.CheckBox_Checked);

#line default
#line hidden
                    return;
                case 210:
                    this.opt_buzhuo = ((System.Windows.Controls.CheckBox)(target));

#line 1713 "..\..\MainWindow.xaml"
                    this.opt_buzhuo.Click += new System.Windows.RoutedEventHandler(this.checkBuHuo_Click);

#line default
#line hidden
                    return;
                case 211:
                    this.btnChuShi = ((System.Windows.Controls.Button)(target));

#line 1722 "..\..\MainWindow.xaml"
                    this.btnChuShi.Click += new System.Windows.RoutedEventHandler(this.btnChuShi_Click);

#line default
#line hidden
                    return;
                case 212:
                    this.BtnDingShi = ((System.Windows.Controls.Button)(target));

#line 1728 "..\..\MainWindow.xaml"
                    this.BtnDingShi.Click += new System.Windows.RoutedEventHandler(this.Button_Click_23);

#line default
#line hidden
                    return;
                case 213:
                    this.btnPingShi = ((System.Windows.Controls.Button)(target));

#line 1730 "..\..\MainWindow.xaml"
                    this.btnPingShi.Click += new System.Windows.RoutedEventHandler(this.btnPingShi_Click);

#line default
#line hidden
                    return;
                case 214:
                    this.BtnShiTuQieHuan = ((System.Windows.Controls.Button)(target));

#line 1772 "..\..\MainWindow.xaml"
                    this.BtnShiTuQieHuan.Click += new System.Windows.RoutedEventHandler(this.BtnShiTuQieHuan_Click);

#line default
#line hidden
                    return;
                case 215:
                    this.Btnbanqiang = ((System.Windows.Controls.Button)(target));

#line 1816 "..\..\MainWindow.xaml"
                    this.Btnbanqiang.Click += new System.Windows.RoutedEventHandler(this.Btnbanqiang_Click);

#line default
#line hidden
                    return;
                case 216:
                    this.BtnXianSiFangShi = ((System.Windows.Controls.Button)(target));

#line 1878 "..\..\MainWindow.xaml"
                    this.BtnXianSiFangShi.Click += new System.Windows.RoutedEventHandler(this.BtnXianSiFangShi_Click);

#line default
#line hidden

#line 1878 "..\..\MainWindow.xaml"
                    this.BtnXianSiFangShi.LostFocus += new System.Windows.RoutedEventHandler(this.BtnXianSiFangShi_LostFocus);

#line default
#line hidden
                    return;
                case 217:
                    this.BtnXianShiYingCang = ((System.Windows.Controls.Button)(target));

#line 1918 "..\..\MainWindow.xaml"
                    this.BtnXianShiYingCang.Click += new System.Windows.RoutedEventHandler(this.BtnXianShiYingCang_Click);

#line default
#line hidden

#line 1918 "..\..\MainWindow.xaml"
                    this.BtnXianShiYingCang.LostFocus += new System.Windows.RoutedEventHandler(this.BtnXianShiYingCang_LostFocus);

#line default
#line hidden
                    return;
                case 218:
                    this.panelMoshi = ((System.Windows.Controls.StackPanel)(target));

#line 1962 "..\..\MainWindow.xaml"
                    this.panelMoshi.MouseLeave += new System.Windows.Input.MouseEventHandler(this.panelMoshi_MouseLeave);

#line default
#line hidden
                    return;
                case 219:
                    this.btnmodelName = ((System.Windows.Controls.Button)(target));

#line 1971 "..\..\MainWindow.xaml"
                    this.btnmodelName.Click += new System.Windows.RoutedEventHandler(this.Button_Click_31);

#line default
#line hidden
                    return;
                case 220:

#line 1976 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Button_Click_31);

#line default
#line hidden
                    return;
                case 221:
                    this.textqiehuanmoshi = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 222:

#line 1986 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.StackPanel)(target)).MouseLeave += new System.Windows.Input.MouseEventHandler(this.imgzaixiankefu_MouseLeave);

#line default
#line hidden
                    return;
                case 223:
                    this.imgzaixiankefu = ((System.Windows.Controls.StackPanel)(target));

#line 1991 "..\..\MainWindow.xaml"
                    this.imgzaixiankefu.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.TextBlock_MouseDown_5);

#line default
#line hidden

#line 1991 "..\..\MainWindow.xaml"
                    this.imgzaixiankefu.MouseLeave += new System.Windows.Input.MouseEventHandler(this.imgzaixiankefu_MouseLeave_2);

#line default
#line hidden
                    return;
                case 224:
                    this.KeFuLogo = ((System.Windows.Controls.Image)(target));
                    return;
                case 225:

#line 1997 "..\..\MainWindow.xaml"
                    ((System.Windows.Controls.StackPanel)(target)).MouseEnter += new System.Windows.Input.MouseEventHandler(this.StackPanel_MouseEnter);

#line default
#line hidden
                    return;
                case 226:
                    this.textShowString = ((System.Windows.Controls.TextBlock)(target));
                    return;
            }
            this._contentLoaded = true;
        }
    }
}
