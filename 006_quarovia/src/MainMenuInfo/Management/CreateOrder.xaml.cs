/*
 * Collects an order number and customer details, has the 3D panel export the scene's bill of
 * materials, stamps it with registry values and the customer data, and turns it into production
 * output. When AppSettingUser.ProductLibrary is 1, it builds an Excel material list, DXF drawings
 * and CNC files in a fresh cnc\crm folder and copies them to a folder the user picks. Otherwise it
 * writes cnc\data\plantdata.xml and hands it to CNCFileTranslate.exe. CreateType, set by the
 * caller before the click, chooses the export parameters. GetRemberString and SetRemberString save
 * and restore the form as one '|'-joined string.
 */
using quarovia.Popup;
using quarovia.MainMenuInfo;
using Cynenor_Common;
using Cynenor_Common.Helper;
using BririVik;
using BRIRIVIK.Helper;
using GarraVia;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Xml;
using FileInfo = System.IO.FileInfo;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Forms;
using WPF3D.Helper;

namespace MainMenuInfo.Management
{
    /// <summary>
    /// Picks which extra parameters Button_Click_1 appends to the ApplyCrmParm command. It is only
    /// read in the ProductLibrary == 1 branch.
    /// </summary>
    public enum CreateType
    {
        Normal,
        DanFangJian,
        XuanZeXiaDan,
        XianYouXuanZeXiaDan,
        ShengChenDinDan,
        XianYouShuJu,
    }
    /// <summary>
    /// CreateOrder.xaml 的交互逻辑
    /// </summary>
    public partial class CreateOrder : Window
    {
        public CreateType createTP = CreateType.Normal;
        public CreateOrder(OpenType tp,string remberStr=null)
        {
            InitializeComponent();
            if (tp == OpenType.DaoChuShengChanShuJu)
            {
                obj_tp.Text = "导出生产数据";
                obj_resetopt.Visibility = Visibility.Visible;
            }
            else if (tp == OpenType.DaoChuShengChanXiaDan)
            {
                obj_tp.Text = "生成订单";
                obj_resetopt.Visibility = Visibility.Collapsed;
            }
            // A restored string takes priority. Only when nothing is restored does the order
            // number default to the current time as 18 digits: four for the year, two each for
            // month, day, hour, minute and second, then four fractional-second digits.
            if (!SetRemberString(remberStr))
            {
                string day = String.Format("{0:yyyyMMddHHmmssffff}", DateTime.Now);
                textOrderNo.Text = day;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
        /// <summary>
        /// Empties a folder by deleting it with all its contents and creating it again, so any
        /// output from an earlier run is gone before new files are written.
        /// </summary>
        public void ReCreateDir(string dirPath)
        {
            if (System.IO.Directory.Exists(dirPath))
            {
                System.IO.Directory.Delete(dirPath, true);
            }
            System.IO.Directory.CreateDirectory(dirPath);
        }
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            string day = textOrderNo.Text.Trim();
            string strPhone = textPhone.Text.Trim();
            string strCutsom = textCustomer.Text.Trim();
            string strAddress = textAddress.Text.Trim();
            if (AppSettingUser.ProductLibrary == 1)
            {
                // Only this branch requires the customer name and order number. The other branch
                // accepts blanks.
                if (strCutsom == "" || day == "")
                {
                    CXMessageBox cBox = new CXMessageBox(BoxType.Warrning, "请填写必须项.");
                    cBox.ShowDialog();
                    return;
                }
                System.Windows.Forms.FolderBrowserDialog openFile = new System.Windows.Forms.FolderBrowserDialog();
                //设置选择文件的标题
                openFile.Description = "请选择文件路径";
                if (openFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The confirm button stays disabled on success and on a CNC error, and is
                    // re-enabled only when no bill of materials appears.
                    enter.IsEnabled = false;
                    string tpFilePath = openFile.SelectedPath;
                    string bmoPath = WebSetting.exePath + "\\cnc\\crm\\bom.xml";
                    string tmpFilePut =WebSetting.exePath+ "cnc\\crm\\";
                    // The crm folder is wiped before the panel is asked to export. Because of
                    // that, bom.xml found afterwards must have been written after the wipe and not
                    // left over from an earlier order.
                    ReCreateDir(tmpFilePut);

                    // Parameters use key=value pairs joined by '&'. For order A1 in Normal mode
                    // the command text is
                    // "OrderCode=A1&DrillMapPath=<exePath>\cnc\crm\drillmap\&ResetLink=0".
                    string tpStr =  "OrderCode="+day+ "&DrillMapPath=" + WebSetting.exePath+ "\\cnc\\crm\\drillmap\\";
                    // Orders from existing data keep the existing links (ResetLink=0), as XianYouXuanZeXiaDan does.
                    if (createTP == CreateType.Normal || createTP == CreateType.XianYouShuJu)
                    {
                        tpStr += "&ResetLink=0";
                        Panel_3D.SendCommand_Str(EnumClass.CommandSetting.ApplyCrmParm, tpStr);
                    }
                    else if (createTP == CreateType.DanFangJian)
                    {
                        tpStr += "&CurRoomOnly=1";
                        Panel_3D.SendCommand_Str(EnumClass.CommandSetting.ApplyCrmParm, tpStr);
                    }
                    else if (createTP == CreateType.XuanZeXiaDan)
                    {
                        tpStr += "&SaveCx3d=1&OnlySel=1";
                        Panel_3D.SendCommand_Str(EnumClass.CommandSetting.ApplyCrmParm, tpStr);
                    }
                    else if (createTP == CreateType.XianYouXuanZeXiaDan)
                    {
                        tpStr += "&SaveCx3d=1&OnlySel=1&ResetLink=0";
                        Panel_3D.SendCommand_Str(EnumClass.CommandSetting.ApplyCrmParm, tpStr);
                    }
                    else if (createTP == CreateType.ShengChenDinDan)
                    {
                        // ShengChenDinDan sends only the order code and drill map path, with no
                        // extra flags.
                        Panel_3D.SendCommand_Str(EnumClass.CommandSetting.ApplyCrmParm, tpStr);
                    }
                    if (File.Exists(bmoPath))
                    {
                        XmlDocument docs = new XmlDocument();
                        docs.Load(bmoPath);
                        // bom.xml must have SceneBOM as its root element. Otherwise the lookup
                        // returns null and the first SetAttribute throws.
                        XmlElement pEle = (XmlElement)docs.SelectSingleNode("SceneBOM");
                        pEle.SetAttribute("UpdateNumber", RegistryHelper.RegistryGetByName("PUPDATE"));
                        pEle.SetAttribute("SaleShop", RegistryHelper.RegistryGetByName("strSaleShop"));
                        pEle.SetAttribute("InstallVersion", RegistryHelper.RegistryGetByName("UPDATE"));
                        pEle.SetAttribute("OrderCode", day);
                        pEle.SetAttribute("UserName", strCutsom);
                        pEle.SetAttribute("CustomPhone", strPhone);
                        pEle.SetAttribute("CustomAddress", strAddress);
                        docs.Save(bmoPath);
                        // The file is saved before XML_UpBomXMLData and the Excel, DXF and CNC
                        // steps, so they all read the stamped attributes from disk.
                        StyleHelper.XML_UpBomXMLData(bmoPath);
                        //BOM转换Excel表
                        string xmlPath = WebSetting.exePath + "\\cnc\\crm\\bom.xml";
                        string excelPath = WebSetting.exePath + "\\cnc\\crm\\物料清单.xls";
                        // A material list that cannot be written is reported, and the CNC output
                        // still goes on.
                        try
                        {
                            BomExcelDLLHelper.BomToExcel(xmlPath, excelPath);
                        }
                        catch (Exception ex)
                        {
                            StyleHelper.ShowMessageBox_Info(ex.Message);
                        }
                        //物料转DXF图纸
                        string tmpDxfPath = tmpFilePut + "\\dxf\\";
                        ReCreateDir(tmpDxfPath);
                        BomExcelDLLHelper.BomToDxf(xmlPath, tmpDxfPath);

                        //开始生成CNC文件
                        try
                        {
                            string tmpCNCFilesPath = tmpFilePut + "CNCFiles\\";
                            ReCreateDir(tmpCNCFilesPath);
                            CNCDllHelper.OutPutCncToken(xmlPath, WebSetting.LoginResultData.Token, tmpCNCFilesPath);
                            ////生成完毕，复制到目标地址
                            FileHelper.CopyDirectory(tmpFilePut, tpFilePath + "\\" + day + "\\", true);
                            StyleHelper.ShowMessageBox_Info("保存成功");
                        }
                        catch (Exception et)
                        {
                            StyleHelper.ShowMessageBox_Info(et.Message);
                            // Returning here skips setting DialogResult, so the window stays open
                            // after the error message.
                            return;
                        }
                    }
                    else
                    {
                        // No bill of materials was produced, so the user can try again. No message
                        // is shown.
                        enter.IsEnabled = true;
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                // Non-library branch: the plant data file is deleted before the CNC_File command.
                // File.Exists afterwards then tells whether this run produced it, and File.Delete
                // does nothing if the file is absent.
                Panel_3D.SendCommand_Str(EnumClass.CommandSetting.CNC_FileOp, "1");
                string strBom = WebSetting.exePath + "\\cnc\\data\\plantdata.xml";
                File.Delete(strBom);
                string tpStr = "XmlFile=" + strBom + "&PrjCode=" + day;

                // Comparing with false and true leaves an indeterminate check box out of both
                // flags. For order A1 with relink unchecked and only-selected checked, the text
                // becomes "XmlFile=<path>&PrjCode=A1&ResetLink=0&OnlySel=1&ShowLink=0".
                if (NCheckRelink.IsChecked == false)
                {
                    tpStr += "&ResetLink=0";
                }
                if (NCheckOnlySel.IsChecked == true)
                {
                    tpStr += "&OnlySel=1";
                }
                tpStr += "&ShowLink=0";
                Panel_3D.SendCommand_Str(EnumClass.CommandSetting.CNC_File, tpStr);
                if (File.Exists(strBom))
                {
                    XmlDocument docs = new XmlDocument();
                    docs.Load(strBom);
                    // This branch stamps a different attribute set from the library branch:
                    // SerialCode and ClientName are added, and the customer fields are named
                    // UserTel and UserAddr instead of CustomPhone and CustomAddress.
                    XmlElement pEle = (XmlElement)docs.SelectSingleNode("SceneBOM");
                    pEle.SetAttribute("UpdateNumber", RegistryHelper.RegistryGetByName("PUPDATE"));
                    pEle.SetAttribute("InstallVersion", RegistryHelper.RegistryGetByName("UPDATE"));
                    pEle.SetAttribute("SaleShop", RegistryHelper.RegistryGetByName("strSaleShop"));
                    pEle.SetAttribute("SerialCode", RegistryHelper.RegistryGetByName("SerialCode"));
                    pEle.SetAttribute("ClientName", AppSettingUser.ClientName);
                    pEle.SetAttribute("OrderCode", day);
                    pEle.SetAttribute("UserName", strCutsom);
                    pEle.SetAttribute("UserTel", strPhone);
                    pEle.SetAttribute("UserAddr", strAddress);
                    docs.Save(strBom);
                    StyleHelper.XML_UpBomXMLData(strBom);

                    string tmpStr = WebSetting.exePath+"\\CNC\\CNCFileTranslate.exe";
                    {
                        // The XML path is wrapped in quotes so a path with spaces reaches the
                        // translator as one argument. The process is started and not waited for,
                        // so it keeps running after this dialog closes.
                        Process proc = new Process
                        {
                            StartInfo =
                            {
                                CreateNoWindow = true,
                                FileName = tmpStr,
                                Arguments = "\"" + strBom + "\"",
                                UseShellExecute = true,
                                WorkingDirectory=WebSetting.exePath+"CNC"
                            }
                        };
                        proc.Start();
                    }
                }
                else
                {
                    StyleHelper.ShowMessageBox_Error("未找到生成文件");
                    return;
                }
            }
            // Reached only on the two success paths. Setting DialogResult closes the dialog and
            // returns true to the caller of ShowDialog.
            DialogResult = true;
        }

        /// <summary>
        /// Saves the form as eight '|'-separated fields in a fixed order: order number, customer,
        /// address, phone, design date, payment date, relink check and only-selected check.
        /// SetRemberString reads them back by these indexes, so a '|' typed into any field shifts
        /// every later field.
        /// </summary>
        public string GetRemberString()
        {
            List<String> list = new List<string>();
            list.Add(textOrderNo.Text);
            list.Add(textCustomer.Text);
            list.Add(textAddress.Text);
            list.Add(textPhone.Text);
            list.Add(DateDesgin.Text);
            list.Add(DatePayFor.Text);
            list.Add(StyleHelper.GetCheckBox_IsChecked(NCheckRelink));
            list.Add(StyleHelper.GetCheckBox_IsChecked(NCheckOnlySel));
            return String.Join("|", list);
        }

        /// <summary>
        /// Fills the form only when there are at least six fields. The two check boxes are set only
        /// when fields 6 and 7 exist.
        /// </summary>
        public bool SetRemberString(string retDT)
        {
            bool tpReturn = false;
            if (string.IsNullOrWhiteSpace(retDT) == false)
            {
                String[] tmpList = retDT.Split('|');
                if (tmpList.Length > 5)
                {
                    DatePayFor.Text=tmpList[5];
                    DateDesgin.Text= tmpList[4];
                    textAddress.Text = tmpList[2];
                    textCustomer.Text = tmpList[1];
                    textOrderNo.Text = tmpList[0];
                    textPhone.Text = tmpList[3];
                    if (tmpList.Length > 6) StyleHelper.SetCheckBox_IsChecked(NCheckRelink, tmpList[6]);
                    if (tmpList.Length > 7) StyleHelper.SetCheckBox_IsChecked(NCheckOnlySel, tmpList[7]);
                }
                // True is returned for any non-blank string, even one with five or fewer fields
                // that fills nothing. In that case the constructor skips the timestamp and the
                // order number stays empty.
                tpReturn = true;
            }
            return tpReturn;
        }

    }
}
