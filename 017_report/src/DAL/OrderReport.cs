/*
 * Builds an Excel quote report from a local BOM XML file. InitObjectPriceType loads the BOM,
 * strips DrillData, stamps PriceType and IsCabinet from ObjectTypeConfig.xml, then copies
 * attributes from ProductMaterialConfig.xml onto matching groups, objects, links and parts.
 * OutPutExcel sends the enriched XML as JSON to the quote service through PostBomList and parses
 * the returned Data into a SceneBOM. It then either shows the validation problems or exports the
 * workbook and opens it. Errors are logged, returned as text or shown in message boxes rather than
 * thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using report.Component;
using System.Diagnostics;
using System.Xml;
using log4net;
using report.Helper;
using CreateOrder.Helper;

namespace report.DAL
{
    /// <summary>
    /// Holds the per-order context for one report; the XML helpers below all mutate the loaded BOM
    /// XmlDocument in place before it is posted.
    /// </summary>
    public class OrderReport
    {
        /// <summary>
        /// Selects the report mode passed to ExportExcelReport: true sends "1", false sends "2".
        /// </summary>
        public bool IsLogin
        {
            get;
            set;
        }
        public float DiscountFactor
        {
            get;
            set;
        }
        public string UserId
        {
            get;
            set;
        }
        /// <summary>
        /// Passed as-is to ExportExcelReport together with the SceneBOM and the product list.
        /// </summary>
        public global::DataModel.DataModel.OrderInfoDataModel OrderInfo
        {
            get;
            set;
        }
        /// <summary>
        /// Parent of the working directory at construction time, e.g. a working directory
        /// C:\App\bin gives C:\App; it prefixes the ReportDataFile setting and
        /// Config\ObjectTypeConfig.xml.
        /// </summary>
        public string InstallPath
        { 
            get; 
            set; 
        }
        private string SerialCode;
        ILog log = null;
        /// <summary>
        ///  
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="SerialCode"></param>
        public OrderReport(string userId, string SerialCode, global::DataModel.DataModel.OrderInfoDataModel orderinfo, bool IsLogin)
        {
            log = LogManager.GetLogger("");
            UserId = userId;
            this.SerialCode = SerialCode;
            OrderInfo = orderinfo;
            this.IsLogin = IsLogin;
            // Captured once here, while OutPutExcel and AddAttrituateData read
            // Environment.CurrentDirectory on each call, so a later directory change affects only
            // those paths.
            InstallPath = System.IO.Directory.GetParent(System.Environment.CurrentDirectory).FullName;
        }

        /// <summary>
        /// Excel输出表格
        /// </summary>
        public void OutPutExcel()
        {
            // Only FileName is set on this before Process.Start opens the generated workbook.
            System.Diagnostics.ProcessStartInfo pstr = new ProcessStartInfo();
            try
            {
                // Null means the BOM file was absent or loading/enrichment threw; both end here
                // with an error box and nothing is posted.
                XmlDocument xmldoc = InitObjectPriceType();
                if (xmldoc == null || xmldoc.InnerXml == "")//报价数据文件不存在
                {

                    CXMessageBox pxBox = new CXMessageBox(Component.BoxType.Error, "报价相关数据文件不存在！\n请检查是否存在异常！");
                    pxBox.ShowDialog();
                    return;
                }

                // The output folder lives under the current working directory, not under
                // InstallPath, and is created on first use.
                string newfilepath = System.Environment.CurrentDirectory + "\\excel";
                if (!System.IO.Directory.Exists(newfilepath))
                {
                    System.IO.Directory.CreateDirectory(newfilepath);
                }

                string reportFile = System.Environment.CurrentDirectory + "\\excel\\定制家居报价.xls";
                // When an earlier report exists it is regenerated only if FileStatus reports it as
                // not in use; otherwise the user is told to close it and no request is sent.
                if (File.Exists(reportFile))
                {
                    bool iIsUse = FileStatus.FileIsUsed(reportFile);
                    if (!iIsUse)
                    {
                        // The whole enriched XML travels as one JSON field, e.g.
                        // {"bomxml":"<SceneBOM>...</SceneBOM>"}.
                        Dictionary<string, string> param = new Dictionary<string, string>();
                        param.Add("bomxml", xmldoc.InnerXml);
                        string json = Newtonsoft.Json.JsonConvert.SerializeObject(param);
                        string strResult = PostBomList(json);
                        // PostBomList returns an exception message on failure; if that text is not
                        // valid JSON, deserialization throws and the outer catch only logs it,
                        // with no dialog.
                        AjaxData AjaxResult = Newtonsoft.Json.JsonConvert.DeserializeObject<AjaxData>(strResult);
                        string strData = AjaxResult.Data;
                        // An empty or null Data field is treated as a failed request and stops the
                        // export.
                        if (string.IsNullOrEmpty(strData))
                        {
                            CXMessageBox pxBox = new CXMessageBox(Component.BoxType.Error, "数据请求失败！\n请检查你的网速是否正常！");
                            pxBox.ShowDialog();
                            return;
                        }

                        // Data carries a serialized SceneBOM document, rebuilt here as the model
                        // the template library works on.
                        global::DataModel.DocumentStructModel.SceneBOM pBom = LocalCacheFactoy.FromDocument<global::DataModel.DocumentStructModel.SceneBOM>(strData);
                        List<ExcelTemplateDLL.Model.ReportDataModel> lispro = new List<ExcelTemplateDLL.Model.ReportDataModel>();
                        // Fills lispro from pBom; the same list is then validated and, if clean,
                        // exported.
                        ExcelTemplateDLL.CloudExcelTemplateApi.DealWidthSceneBOMProducts(pBom, lispro);
                        // Any returned exception row blocks the export; the rows are shown in
                        // ShowWeb instead of producing a workbook.
                        List<DataModel.ReportExceptionModel> proList = ValidateProduct.GetValidateTextNew(lispro);

                        if (proList.Count != 0)
                        {
                            ShowWeb pship = new ShowWeb(proList);
                            pship.ShowDialog();
                        }
                        else
                        {
                            if (IsLogin)
                            {
                                ExcelTemplateDLL.CloudExcelTemplateApi.ExportExcelReport(pBom, lispro, OrderInfo, "1", System.Environment.CurrentDirectory);
                            }
                            else
                            {
                                ExcelTemplateDLL.CloudExcelTemplateApi.ExportExcelReport(pBom, lispro, OrderInfo, "2", System.Environment.CurrentDirectory);
                            }
                            // Opens reportFile by its fixed path after the export was given the
                            // current directory as its output root.
                            pstr.FileName = reportFile;
                            Process.Start(pstr);
                        }
                    }
                    else
                    {
                        CXMessageBox pxBox = new CXMessageBox(Component.BoxType.Info, "文件已打开，请关闭文件！");
                        pxBox.ShowDialog();
                    }

                }
                else
                {
                    // Same request, validation and export sequence as the branch above, without
                    // the lock check since no earlier file exists; its request-failure box uses
                    // Info rather than Error.
                    Dictionary<string, string> param = new Dictionary<string, string>();
                    param.Add("bomxml", xmldoc.InnerXml);
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(param);
                    string strResult = PostBomList(json);
                    AjaxData AjaxResult = Newtonsoft.Json.JsonConvert.DeserializeObject<AjaxData>(strResult);
                    string strData = AjaxResult.Data;
                    if (string.IsNullOrEmpty(strData))
                    {
                        CXMessageBox pxBox = new CXMessageBox(Component.BoxType.Info, "数据请求失败！\n请检查你的网速是否正常！");
                        pxBox.ShowDialog();
                        return;
                    }

                    global::DataModel.DocumentStructModel.SceneBOM pBom = LocalCacheFactoy.FromDocument<global::DataModel.DocumentStructModel.SceneBOM>(strData);
                    double PriceRate = ExcelTemplateDLL.CloudExcelTemplateApi.PriceRate;
                    List<ExcelTemplateDLL.Model.ReportDataModel> lispro = new List<ExcelTemplateDLL.Model.ReportDataModel>();
                    ExcelTemplateDLL.CloudExcelTemplateApi.DealWidthSceneBOMProducts(pBom, lispro);
                    List<DataModel.ReportExceptionModel> proList = ValidateProduct.GetValidateTextNew(lispro);

                    if (proList.Count != 0)
                    {
                        ShowWeb pship = new ShowWeb(proList);
                        pship.ShowDialog();
                    }
                    else
                    {
                        if (IsLogin)
                        {
                            ExcelTemplateDLL.CloudExcelTemplateApi.ExportExcelReport(pBom, lispro, OrderInfo, "1", System.Environment.CurrentDirectory);
                        }
                        else
                        {
                            ExcelTemplateDLL.CloudExcelTemplateApi.ExportExcelReport(pBom, lispro, OrderInfo, "2", System.Environment.CurrentDirectory);
                        }
                        pstr.FileName = reportFile;
                        Process.Start(pstr);
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message and stack trace reach the log; the user gets no dialog for
                // exceptions thrown anywhere in the method.
                LogHelper.WriteLog(typeof(OrderReport), e.Message + "\n" + e.StackTrace);
            }
        }
        /// <summary>
        /// Shape of the quote service's JSON reply; OutPutExcel reads only Data from it.
        /// </summary>
        public class AjaxData
        {
            /// <summary>
            /// 数据
            /// </summary>
            public string Data { get; set; }
            /// <summary>
            /// 总记录数
            /// </summary>
            public int Total { get; set; }
            public string Success { get; set; }
            public string Msg { get; set; }

            public int ErrorCode { get; set; }
        }

        /// <summary>
        /// 提交BOM数据到报价服务计算
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static string PostBomList(string json)
        {
            // The URL is the configured host followed by a fixed path, so QuoteServiceHost should
            // not end with a slash.
            string host = AppSetting.QuoteServiceHost;
            string url = host + "/Cx3d_CloudReport/P_ProductPrice/CalculateBomData";
            string strResult = "";
            try
            {
                // ContentLength must be the UTF-8 byte count, not json.Length, because non-ASCII
                // characters in the XML take more than one byte.
                byte[] postData = Encoding.UTF8.GetBytes(json);
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "POST";
                req.ContentType = "application/json";
                req.ContentLength = postData.Length;
                // The bearer token is read from AppSetting on every call.
                req.Headers.Add("Authorization", "Bearer " + AppSetting.Token);
                Stream newStream = req.GetRequestStream();
                newStream.Write(postData, 0, postData.Length);
                newStream.Close();
                // GetResponse throws a WebException for error HTTP status codes, so those
                // responses land in the catch below instead of returning their body.
                HttpWebResponse aa = (HttpWebResponse)req.GetResponse();
                Stream repStream = aa.GetResponseStream();
                StreamReader repStreamReader = new StreamReader(repStream);
                strResult = repStreamReader.ReadToEnd();
                repStream.Close();
            }
            catch (Exception e)
            {
                // The caller receives an error message and a response body through the same
                // string; OutPutExcel separates them only by whether JSON parsing succeeds.
                strResult = e.Message;
            }
            return strResult;
        }

        /// <summary>
        /// 初始化报价文件
        /// </summary>
        /// <returns></returns>
        private XmlDocument InitObjectPriceType()
        {
            try
            {
                // Passed to AddAttrituateData for ProductMaterialConfig.xml, while the BOM and
                // type config below are read from InstallPath.
                string ConfigPath = System.Environment.CurrentDirectory;
                // The ReportDataFile setting is appended directly, so it must carry its own
                // leading path separator.
                string BomXmlPath = InstallPath + AppSetting.GetConfig("ReportDataFile");
                // A missing BOM yields null, which OutPutExcel reports as absent quote data.
                if (!File.Exists(BomXmlPath))
                    return null;//文件不存在
                XmlDocument bomDoc = new XmlDocument();
                // With XmlResolver set to null, external resources referenced by the document are
                // not fetched while loading.
                bomDoc.XmlResolver = null;
                bomDoc.Load(BomXmlPath);

                string filePath = InstallPath + "\\Config\\ObjectTypeConfig.xml";
                // Without the type config the raw BOM is returned: DrillData stays, and no type,
                // material, part or link attributes are added.
                if (!File.Exists(filePath))
                    return bomDoc;
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.Load(filePath);
                if (xmldoc == null)
                    return bomDoc;
                //删除钻孔数据
                DeleteDrillData(bomDoc);
                // DrillData has just been removed, so that removal happens only when
                // ObjectTypeConfig.xml exists; each Var maps an Object Name to a PriceType and an
                // IsCabinet flag.
                XmlNodeList xmlnodelist = xmldoc.SelectNodes("Config/ObjTypes/Var");
                foreach (XmlNode xmlnode in xmlnodelist)
                {
                    XmlNode xnn = xmlnode.Attributes.GetNamedItem("Name");
                    XmlNode xtn = xmlnode.Attributes.GetNamedItem("Type");
                    XmlNode xcn = xmlnode.Attributes.GetNamedItem("IsCabinet");
                    string Name = xnn != null ? xnn.Value : "";
                    string Type = xtn != null ? xtn.Value : "";
                    // IsCabinet defaults to "1" when absent; a Var lacking Name or Type is skipped
                    // entirely.
                    string IsCabinet = xcn != null ? xcn.Value : "1";
                    if (Name == "" || Type == "")
                        continue;
                    // Matches only Object nodes directly under a SingleGroup, e.g. Name=Door gives
                    // SceneBOM/ComposeGroup/SingleGroup/Object[@Name='Door'].
                    string exp = "SceneBOM/ComposeGroup/SingleGroup/Object[@Name='" + Name + "']";
                    XmlNodeList singlenodelist = bomDoc.SelectNodes(exp);
                    foreach (XmlNode sn in singlenodelist)
                    {
                        // An existing non-empty PriceType is kept; only an absent or empty one
                        // receives Type from the config.
                        XmlNode xmnn1 = sn.Attributes.GetNamedItem("PriceType");
                        if (xmnn1 == null)
                        {
                            XmlHelper.CreateAttribute(sn, "PriceType", Type);
                        }
                        else
                        {
                            string psri = xmnn1.Value;
                            if (psri == "")
                            {
                                XmlHelper.ModifyAttribute(sn, "PriceType", Type);
                            }
                        }
                        // Unlike PriceType, IsCabinet is written for every matched Object
                        // regardless of any value it already has.
                        XmlHelper.CreateAttribute(sn, "IsCabinet", IsCabinet);
                    }
                }

                //读取商品原始的各属性数据
                AddAttrituateData(bomDoc, ConfigPath);
                //根据线条产品长度计算长度数量
                DealWidthLineData(bomDoc);

                // Every step above has mutated bomDoc in place; the same document object is
                // returned for posting.
                return bomDoc;
            }
            catch (Exception ex)
            {
                // Any load or XPath error is logged and null returned, which OutPutExcel handles
                // like a missing file.
                LogHelper.WriteLog(typeof(DatabaseHelper), ex.Message + "\n" + ex.StackTrace);
                return null;
            }
        }
        /// <summary>
        /// 删除钻孔数据
        /// </summary>
        /// <param name="xmldoc"></param>
        private void DeleteDrillData(XmlDocument xmldoc)
        {
            // Only Objects directly under a SingleGroup are cleaned, and only the first DrillData
            // child of each is removed.
            XmlNodeList Singlenodelist = xmldoc.SelectNodes("SceneBOM/ComposeGroup/SingleGroup/Object");
            foreach (XmlNode snode in Singlenodelist)
            {
                XmlNode New_Node = snode.SelectSingleNode("DrillData");
                if (New_Node != null)
                {
                    snode.RemoveChild(New_Node);
                }
            }
        }
        /// <summary>
        /// 给BOON数据添加新的属性值
        /// </summary>
        private void AddAttrituateData(XmlDocument xmldoc, string install)
        {
            // The install argument is the working directory passed by InitObjectPriceType; if this
            // file is absent the method returns at once, so parts and links are skipped too.
            string filePath = install + "\\Config\\ProductMaterialConfig.xml";
            if (!File.Exists(filePath))
                return;
            XmlDocument matdoc = new XmlDocument();
            matdoc.XmlResolver = null;
            matdoc.Load(filePath);
            XmlNodeList matnodelist = matdoc.SelectNodes("Product/SingleGroup");
            foreach (XmlNode matnode in matnodelist)
            {
                string gt = GetAttributeValue(matnode, "GoodsType"); ;
                string Name = GetAttributeValue(matnode, "Name");
                string LinkCode = GetAttributeValue(matnode, "LinkCode");
                string CrmType = GetAttributeValue(matnode, "CrmType");
                string CrmFlow = GetAttributeValue(matnode, "CrmFlow");
                string CrmVis = GetAttributeValue(matnode, "CrmVis");
                string SizeType = GetAttributeValue(matnode, "SizeType");
                string UnitName = GetAttributeValue(matnode, "UnitName");
                string IsColor = GetAttributeValue(matnode, "IsColor");
                string IsBase = GetAttributeValue(matnode, "IsBase");
                string StandLength = GetAttributeValue(matnode, "StandLength");

                // The predicate is built from whichever of Name, LinkCode and GoodsType are
                // non-empty, joined by and, with GoodsType compared to SubType; e.g. Name=A and
                // GoodsType=B gives SingleGroup[@Name='A' and  @SubType='B' ].
                string exp = "SceneBOM/ComposeGroup/SingleGroup";
                string exp2 = "";
                if (Name != "")
                {
                    exp2 += "@Name='" + Name + "'";
                }
                if (LinkCode != "")
                {
                    if (exp2 != "")
                    {
                        exp2 += " and @LinkCode='" + LinkCode + "'";
                    }
                    else
                    {
                        exp2 += "@LinkCode='" + LinkCode + "'";
                    }
                }
                if (gt != "")
                {
                    if (exp2 != "")
                    {
                        exp2 += " and  @SubType='" + gt + "' ";
                    }
                    else
                    {
                        exp2 += "@SubType='" + gt + "' ";
                    }
                }
                // An entry with no key is skipped, so a keyless config group can never match every
                // SingleGroup.
                if (exp2 == "")
                {   
                    continue;
                }
                else
                {
                    exp = exp + "[" + exp2 + "]";
                    XmlNodeList xmnl = xmldoc.SelectNodes(exp);
                    foreach (XmlNode xmn in xmnl)
                    {
                        // Empty config values leave the BOM attribute untouched; non-empty values
                        // create it or overwrite it.
                        if (CrmType != "")
                        {
                            CreateAttributeValue(xmn, "CrmType", CrmType);
                        }

                        if (CrmFlow != "")
                        {
                            CreateAttributeValue(xmn, "CrmFlow", CrmFlow);
                        }
                        if (CrmVis != "")
                        {
                            CreateAttributeValue(xmn, "CrmVis", CrmVis);
                        }
                        if (SizeType != "")
                        {
                            CreateAttributeValue(xmn, "SizeType", SizeType);
                        }
                        if (UnitName != "")
                        {
                            CreateAttributeValue(xmn, "UnitName", UnitName);
                        }
                        if (StandLength != "")
                        {
                            CreateAttributeValue(xmn, "StandLength", StandLength);
                        }
                        // IsColor or IsBase equal to "0" blanks ColorName or BaseName on the group
                        // node; any other value, including an absent one, leaves them alone.
                        if (IsColor == "0")
                        {
                            CreateAttributeValue(xmn, "ColorName", "");
                        }
                        if (IsBase == "0")
                        {
                            CreateAttributeValue(xmn, "BaseName", "");
                        }                        
                        // The config group's Object children are then matched only within this BOM
                        // group.
                        AddObjectAttribute(matnode, xmn);//解析部件各种属性


                    }
                }
            }
            // Parts and links run once after all groups, whatever the group matches were.
            AddPartsAttribute(matdoc, xmldoc);//解析配件的信息
            AddLinksAttribute(matdoc, xmldoc);//解析五金的信息
        }
        /// <summary>
        /// 添加部件的属性属性
        /// </summary>
        /// <param name="node"></param>
        /// <param name="sxn"></param>
        public void AddObjectAttribute(XmlNode node, XmlNode sxn)
        {
            // The predicate uses only Name and LinkCode and is evaluated relative to sxn, so only
            // that group's direct Object children can match.
            XmlNodeList Objectlist = node.SelectNodes("Object");
            foreach (XmlNode Objectnode in Objectlist)
            {
                string Name = GetAttributeValue(Objectnode, "Name");
                string LinkCode = GetAttributeValue(Objectnode, "LinkCode");
                string CrmType = GetAttributeValue(Objectnode, "CrmType");
                string CrmFlow = GetAttributeValue(Objectnode, "CrmFlow");
                string CrmVis = GetAttributeValue(Objectnode, "CrmVis");
                string SizeType = GetAttributeValue(Objectnode, "SizeType");
                string UnitName = GetAttributeValue(Objectnode, "UnitName");
                string IsColor = GetAttributeValue(Objectnode, "IsColor");
                string IsBase = GetAttributeValue(Objectnode, "IsBase");
                // StandLength is read from the config group node, not from the Object entry, so
                // every matched object receives the group's value.
                string StandLength = GetAttributeValue(node, "StandLength");
                string exp = "Object";
                string exp2 = "";
                if (Name != "")
                {
                    exp2 += "@Name='" + Name + "'";
                }
                if (LinkCode != "")
                {
                    if (exp2 != "")
                    {
                        exp2 += " and @LinkCode='" + LinkCode + "'";
                    }
                    else
                    {
                        exp2 += "@LinkCode='" + LinkCode + "'";
                    }
                }
                if (exp2 == "")
                {
                    continue;
                }
                else
                {
                    exp = exp + "[" + exp2 + "]";
                    XmlNodeList objNodeList = sxn.SelectNodes(exp);
                    foreach (XmlNode objnode in objNodeList)
                    {
                        if (CrmType != "")
                        {
                            CreateAttributeValue(objnode, "CrmType", CrmType);
                        }

                        if (CrmFlow != "")
                        {
                            CreateAttributeValue(objnode, "CrmFlow", CrmFlow);
                        }
                        if (CrmVis != "")
                        {
                            CreateAttributeValue(objnode, "CrmVis", CrmVis);
                        }
                        if (SizeType != "")
                        {
                            CreateAttributeValue(objnode, "SizeType", SizeType);
                        }
                        if (UnitName != "")
                        {
                            CreateAttributeValue(objnode, "UnitName", UnitName);
                        }
                        if (StandLength != "")
                        {
                            CreateAttributeValue(objnode, "StandLength", StandLength);
                        }
                        // Unlike the group level, colour and base are blanked on the object's
                        // first Material child, and nothing happens when there is none.
                        if (IsColor == "0")
                        {
                            XmlNode Mnode = objnode.SelectSingleNode("Material");
                            if (Mnode != null)
                                CreateAttributeValue(Mnode, "ColorName", "");
                        }
                        if (IsBase == "0")
                        {
                            XmlNode Mnode = objnode.SelectSingleNode("Material");
                            if (Mnode != null)
                                CreateAttributeValue(Mnode, "BaseName", "");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 添加连结件的属性
        /// </summary>
        public void AddLinksAttribute(XmlDocument matdoc, XmlDocument xmldoc)
        {
            // Link entries match LinkParts/Link nodes under SingleGroup Objects, and the config
            // LinkCode is compared against the BOM's Number attribute.
            XmlNodeList matnodelist = matdoc.SelectNodes("Product/Links/Link");
            foreach (XmlNode matnode in matnodelist)
            {
                string Name = GetAttributeValue(matnode, "Name");
                string LinkCode = GetAttributeValue(matnode, "LinkCode");
                string ObjType = GetAttributeValue(matnode, "ObjType");
                string CrmType = GetAttributeValue(matnode, "CrmType");
                string CrmFlow = GetAttributeValue(matnode, "CrmFlow");
                string CrmVis = GetAttributeValue(matnode, "CrmVis");
                string UnitName = GetAttributeValue(matnode, "UnitName");
                string Specs = GetAttributeValue(matnode, "Specs");
                string IsReport = GetAttributeValue(matnode, "IsReport");

                string exp = "SceneBOM/ComposeGroup/SingleGroup/Object/LinkParts/Link";
                string exp2 = "";
                if (Name != "")
                {
                    exp2 += "@Name='" + Name + "'";
                }
                if (LinkCode != "")
                {
                    if (exp2 != "")
                    {
                        exp2 += " and @Number='" + LinkCode + "'";
                    }
                    else
                    {
                        exp2 += "@Number='" + LinkCode + "'";
                    }
                }
                if (exp2 == "")
                {
                    continue;
                }
                else
                {
                    exp = exp + "[" + exp2 + "]";
                    // Resolves to the nine-argument overload below, which writes the values onto
                    // every node the path selects.
                    AddLinksAttribute(xmldoc, exp, CrmType, CrmFlow, CrmVis, ObjType, UnitName, Specs, IsReport);
                }
            }
        }
        /// <summary>
        /// 给连结件节点添加属性
        /// </summary>
        /// <param name="xmldoc"></param>
        /// <param name="exp"></param>
        /// <param name="ct"></param>
        /// <param name="cf"></param>
        /// <param name="cv"></param>
        /// <param name="ObjType"></param>
        public void AddLinksAttribute(XmlDocument xmldoc, string exp, string ct, string cf, string cv, string ObjType, string um, string Specs, string IsReport)
        {
            // Each non-empty value is written with create-or-overwrite; empty ones leave the
            // node's attribute as it was.
            XmlNodeList Linknodelist = xmldoc.SelectNodes(exp);
            foreach (XmlNode ln in Linknodelist)
            {
                if (ct != "")
                {
                    CreateAttributeValue(ln, "CrmType", ct);
                }
                if (cf != "")
                {
                    CreateAttributeValue(ln, "CrmFlow", cf);
                }
                if (cv != "")
                {
                    CreateAttributeValue(ln, "CrmVis", cv);
                }
                if (ObjType != "")
                {
                    CreateAttributeValue(ln, "ObjType", ObjType);
                }
                if (um != "")
                {
                    CreateAttributeValue(ln, "UnitName", um);
                }
                if (Specs != "")
                {
                    CreateAttributeValue(ln, "Specs", Specs);
                }
                if (IsReport != "")
                {
                    CreateAttributeValue(ln, "IsReport", IsReport);
                }
            }
        }
        /// <summary>
        /// 添加配件的属性
        /// </summary>
        public void AddPartsAttribute(XmlDocument matdoc, XmlDocument xmldoc)
        {
            // Each Part entry is applied at three BOM depths in turn: ComposeGroup/PartsList,
            // SingleGroup/PartsList and SingleGroup/Object/PartsList, matching LinkCode against
            // Number each time.
            XmlNodeList matnodelist = matdoc.SelectNodes("Product/Parts/Part");
            foreach (XmlNode matnode in matnodelist)
            {
                string Name = GetAttributeValue(matnode, "Name");
                string LinkCode = GetAttributeValue(matnode, "LinkCode");
                string ObjType = GetAttributeValue(matnode, "ObjType");
                string CrmType = GetAttributeValue(matnode, "CrmType");
                string CrmFlow = GetAttributeValue(matnode, "CrmFlow");
                string CrmVis = GetAttributeValue(matnode, "CrmVis");
                string UnitName = GetAttributeValue(matnode, "UnitName");
                string Specs = GetAttributeValue(matnode, "Specs");
                string IsReport = GetAttributeValue(matnode, "IsReport");

                string exp = "SceneBOM/ComposeGroup/PartsList/Parts";
                string exp2 = "";
                if (Name != "")
                {
                    exp2 += "@Name='" + Name + "'";
                }
                if (LinkCode != "")
                {
                    if (exp2 != "")
                    {
                        exp2 += " and @Number='" + LinkCode + "'";
                    }
                    else
                    {
                        exp2 += "@Number='" + LinkCode + "'";
                    }
                }
                // An entry with neither Name nor LinkCode is skipped here, before any of the three
                // depths is tried.
                if (exp2 == "")
                {
                    continue;
                }
                else
                {
                    exp = exp + "[" + exp2 + "]";
                    AddPartsAttribute(xmldoc, exp, CrmType, CrmFlow, CrmVis, ObjType, UnitName, Specs, IsReport);
                }
                // Second depth; the predicate is rebuilt from the same Name and LinkCode, so it
                // matches the first one.
                exp = "SceneBOM/ComposeGroup/SingleGroup/PartsList/Parts";
                exp2 = "";
                if (Name != "")
                {
                    exp2 += "@Name='" + Name + "'";
                }
                if (LinkCode != "")
                {
                    if (exp2 != "")
                    {
                        exp2 += " and @Number='" + LinkCode + "'";
                    }
                    else
                    {
                        exp2 += "@Number='" + LinkCode + "'";
                    }
                }
                if (exp == "")
                {
                    continue;
                }
                else
                {
                    exp = exp + "[" + exp2 + "]";
                    AddPartsAttribute(xmldoc, exp, CrmType, CrmFlow, CrmVis, ObjType, UnitName, Specs, IsReport);
                }
                // Third depth, for parts nested under individual Objects.
                exp = "SceneBOM/ComposeGroup/SingleGroup/Object/PartsList/Parts";
                exp2 = "";
                if (Name != "")
                {
                    exp2 += "@Name='" + Name + "'";
                }
                if (LinkCode != "")
                {
                    if (exp2 != "")
                    {
                        exp2 += " and @Number='" + LinkCode + "'";
                    }
                    else
                    {
                        exp2 += "@Number='" + LinkCode + "'";
                    }
                }
                if (exp == "")
                {
                    continue;
                }
                else
                {
                    exp = exp + "[" + exp2 + "]";
                    AddPartsAttribute(xmldoc, exp, CrmType, CrmFlow, CrmVis, ObjType, UnitName, Specs, IsReport);
                }
            }
        }
        /// <summary>
        /// 给配件节点添加属性
        /// </summary>
        /// <param name="xmldoc"></param>
        /// <param name="exp"></param>
        /// <param name="ct"></param>
        /// <param name="cf"></param>
        /// <param name="cv"></param>
        /// <param name="ObjType"></param>
        public void AddPartsAttribute(XmlDocument xmldoc, string exp, string ct, string cf, string cv, string ObjType, string um, string Specs, string IsReport)
        {
            // Same rule as for links: only non-empty values are written, each via
            // create-or-overwrite, onto every node the path selects.
            XmlNodeList Linknodelist = xmldoc.SelectNodes(exp);
            foreach (XmlNode ln in Linknodelist)
            {
                if (ct != "")
                {
                    CreateAttributeValue(ln, "CrmType", ct);
                }
                if (cf != "")
                {
                    CreateAttributeValue(ln, "CrmFlow", cf);
                }
                if (cv != "")
                {
                    CreateAttributeValue(ln, "CrmVis", cv);
                }
                if (ObjType != "")
                {
                    CreateAttributeValue(ln, "ObjType", ObjType);
                }
                if (um != "")
                {
                    CreateAttributeValue(ln, "UnitName", um);
                }
                if (Specs != "")
                {
                    CreateAttributeValue(ln, "Specs", Specs);
                }
                if (IsReport != "")
                {
                    CreateAttributeValue(ln, "IsReport", IsReport);
                }
            }
        }
        /// <summary>
        /// 根据线条产品长度计算数量
        /// </summary>
        /// <param name="xmldoc"></param>
        private void DealWidthLineData(XmlDocument xmldoc)
        {
            // Errors here are logged and swallowed so InitObjectPriceType still returns the
            // enriched document.
            try
            {
                XmlNodeList Singlenodelist = xmldoc.SelectNodes("SceneBOM/ComposeGroup/SingleGroup");
                foreach (XmlNode snode in Singlenodelist)
                {
                    DealWidthSingleLineData(snode);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(OrderReport), ex.Message + "\n" + ex.StackTrace);
            }   
        }

        private void DealWidthSingleLineData(XmlNode node)
        {
            XmlNodeList Objectlist = node.SelectNodes("Object");
            foreach (XmlNode Objectnode in Objectlist)
            {
            }
        }
        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="attName"></param>
        /// <returns></returns>
        public string GetAttributeValue(XmlNode node, string attName)
        {
            // An absent attribute yields "" rather than null, and the callers in this class treat
            // "" as meaning not configured.
            XmlNode xn = node.Attributes.GetNamedItem(attName);
            return xn != null ? xn.Value : "";
        }
        /// <summary>
        /// 创建属性
        /// </summary>
        /// <param name="node"></param>
        /// <param name="attributeName"></param>
        /// <param name="value"></param>
        public void CreateAttributeValue(XmlNode node, string attributeName, string value)
        {
            // Creates the attribute or overwrites it, so when several config entries match the
            // same node, the last one processed sets the final value.
            XmlNode xn = node.Attributes.GetNamedItem(attributeName);
            if (xn == null)
            {
                XmlHelper.CreateAttribute(node, attributeName, value);
            }
            else
            {
                XmlHelper.ModifyAttribute(node, attributeName, value);
            }
        }
    }
}
