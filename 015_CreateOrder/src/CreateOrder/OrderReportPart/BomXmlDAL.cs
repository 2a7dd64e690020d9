/*
 * Enriches a scene BOM XML document with attributes taken from local configuration XML files, and
 * patches the BOM file on disk before it is sent out. InitObjectPriceType is the entry point for
 * the in-memory pass. It loads crm/bom.xml, strips DrillData, sets price types from
 * ObjectTypeConfig.xml, then hands the document to AddAttrituateData. That method copies CRM,
 * unit, size and colour settings from ProductMaterialConfig.xml onto SingleGroup, Object, Parts
 * and Link nodes. Matching uses XPath predicates built from each config entry, and an entry that
 * yields no predicate is skipped. Only InitBomCxbData writes to disk; the other methods change the
 * passed document in place.
 */
using CreateOrder.Helper;
using BrateLin.Helper;
using System;
using System.IO;
using System.Xml;

namespace CreateOrder.OrderReportPart
{
    /**
     * Bom.xml的数据访问层。
     * 可以做Bom.xml的批量业务处理。
     */
    public
    class BomXmlDAL
    {
        public static void AddLinksAttribute(XmlDocument matdoc,XmlDocument xmldoc)
        {
            XmlNodeList _xmlnodelist = matdoc.SelectNodes("Product/Links/Link");
            foreach (XmlNode childnode in _xmlnodelist)
            {
                
                // Values are carried over as read; an empty one is later skipped rather than
                // written, so an entry can set only some attributes.
                string Name = XmlHelper.ReadAttribute(childnode, "Name");
                string LinkCode = XmlHelper.ReadAttribute(childnode, "LinkCode");
                string ObjType = XmlHelper.ReadAttribute(childnode, "ObjType");
                string CrmType = XmlHelper.ReadAttribute(childnode, "CrmType");
                string CrmFlow = XmlHelper.ReadAttribute(childnode, "CrmFlow");
                string CrmVis = XmlHelper.ReadAttribute(childnode, "CrmVis");
                string UnitName = XmlHelper.ReadAttribute(childnode, "UnitName");
                string Specs= XmlHelper.ReadAttribute(childnode, "Specs");
                string IsReport = XmlHelper.ReadAttribute(childnode, "IsReport");
                string exp = "SceneBOM/ComposeGroup/SingleGroup/Object/LinkParts/Link";
                string strWhere = "";
                // Predicate example: Name "Hinge" and LinkCode "H1" give
                // ".../LinkParts/Link[@Name='Hinge' and @Number='H1']"; Name alone gives
                // "[@Name='Hinge']", and LinkCode alone gives "[@Number='H1']".
                if (Name != "")
                {
                    strWhere += "@Name='" + Name + "'";
                }
                if (LinkCode != "")
                {
                    if (strWhere != "")
                    {
                        strWhere += " and " + "@Number='" + LinkCode + "'";
                    }
                    else
                    {
                        strWhere += "@Number='" + LinkCode + "'";
                    }
                }
                // With neither Name nor LinkCode there is nothing to filter on, so the entry is
                // skipped rather than applied to every Link.
                if (strWhere == "")
                {
                    continue;
                }
                else
                {
                    exp = exp + "[" + strWhere + "]";
                }
                AddLinksAttribute(xmldoc,exp, CrmType, CrmFlow, CrmVis, ObjType, UnitName,Specs, IsReport);
            }
        }

        /// <summary>
        /// Writes each non-empty value onto every node the XPath selects; an empty value makes no
        /// call, so that attribute of the node stays as it was. A path that selects nothing changes
        /// nothing.
        /// </summary>
        public static void AddLinksAttribute(XmlDocument xmldoc, string exp, string ct, string cf, string cv, string ObjType, string um, string Specs, string IsReport)
        {
            XmlNodeList xnl = xmldoc.SelectNodes(exp);
            foreach (XmlNode xn in xnl)
            {
                if (ct != "")
                {
                    XmlHelper.CreateAttributeValue(xn, "CrmType", ct);
                }

                if (cf != "")
                {
                    XmlHelper.CreateAttributeValue(xn, "CrmFlow", cf);
                }

                if (cv != "")
                {
                    XmlHelper.CreateAttributeValue(xn, "CrmVis", cv);
                }
                if (ObjType != "")
                {
                    XmlHelper.CreateAttributeValue(xn, "ObjType", ObjType);
                }
                if (um != "")
                {
                    XmlHelper.CreateAttributeValue(xn, "UnitName", um);
                }
                if (Specs != "")
                {
                    XmlHelper.CreateAttributeValue(xn, "Specs", Specs);
                }
                if(IsReport!="")
                {
                    XmlHelper.CreateAttributeValue(xn, "IsReport", IsReport);
                }
            }
        }

        public static void AddPartsAttribute(XmlDocument matdoc, XmlDocument xmldoc)
        {
            XmlNodeList _xmlnodelist = matdoc.SelectNodes("Product/Parts/Part");
            foreach (XmlNode childnode in _xmlnodelist)
            {

                string Name = XmlHelper.ReadAttribute(childnode, "Name");
                string LinkCode = XmlHelper.ReadAttribute(childnode, "LinkCode");
                string ObjType = XmlHelper.ReadAttribute(childnode, "ObjType");
                string CrmType = XmlHelper.ReadAttribute(childnode, "CrmType");
                string CrmFlow = XmlHelper.ReadAttribute(childnode, "CrmFlow");
                string CrmVis = XmlHelper.ReadAttribute(childnode, "CrmVis");
                string UnitName = XmlHelper.ReadAttribute(childnode, "UnitName");
                string Specs = XmlHelper.ReadAttribute(childnode, "Specs");
                string IsReport = XmlHelper.ReadAttribute(childnode, "IsReport");
                string exp = "SceneBOM/ComposeGroup/PartsList/Parts";
                string strWhere = "";
                if (Name != "")
                {
                    strWhere += "@Name='" + Name + "'";
                }
                if (LinkCode != "")
                {
                    if (strWhere != "")
                    {
                        strWhere += " and " + "@Number='" + LinkCode + "'";
                    }
                    else
                    {
                        strWhere += "@Number='" + LinkCode + "'";
                    }
                }
                // An entry with no Name and no LinkCode is skipped before any of the three levels
                // is touched.
                if (strWhere == "")
                {
                    continue;
                }
                else
                {
                    exp = exp + "[" + strWhere + "]";
                }
                AddPartsAttribute(xmldoc, exp, CrmType, CrmFlow, CrmVis, ObjType, UnitName,Specs, IsReport);
                // The second and third predicates are built the same way as the first, so all
                // three levels get the same match rule and the same values.
                string exp2 = "SceneBOM/ComposeGroup/SingleGroup/PartsList/Parts";
                string strWhere2 = "";
                if (Name != "")
                {
                    strWhere2 += "@Name='" + Name + "'";
                }
                if (LinkCode != "")
                {
                    if (strWhere2 != "")
                    {
                        strWhere2 += " and " + "@Number='" + LinkCode + "'";
                    }
                    else
                    {
                        strWhere2 += "@Number='" + LinkCode + "'";
                    }
                }
                if (exp2 == "")
                {
                    continue;
                }
                else
                {
                    exp2 = exp2 + "[" + strWhere2 + "]";
                }

                AddPartsAttribute(xmldoc, exp2, CrmType, CrmFlow, CrmVis, ObjType, UnitName,Specs, IsReport);

                string exp3 = "SceneBOM/ComposeGroup/SingleGroup/Object/PartsList/Parts";
                string strWhere3 = "";
                if (Name != "")
                {
                    strWhere3 += "@Name='" + Name + "'";
                }
                if (LinkCode != "")
                {
                    if (strWhere3 != "")
                    {
                        strWhere3 += " and " + "@Number='" + LinkCode + "'";
                    }
                    else
                    {
                        strWhere3 += "@Number='" + LinkCode + "'";
                    }
                }
                if (exp3 == "")
                {
                    continue;
                }
                else
                {
                    exp3 = exp3 + "[" + strWhere3 + "]";
                }
                AddPartsAttribute(xmldoc, exp3, CrmType, CrmFlow, CrmVis, ObjType, UnitName,Specs, IsReport);
            }
        }

        /// <summary>
        /// Like the Link overload, only non-empty values are written, onto every Parts node the
        /// path selects.
        /// </summary>
        public static void AddPartsAttribute(XmlDocument xmldoc, string exp, string ct, string cf, string cv, string ObjType, string um, string Specs,string IsReport)
        {
            XmlNodeList xnl = xmldoc.SelectNodes(exp);
            foreach (XmlNode xn in xnl)
            {
                if (ct != "")
                {
                    XmlHelper.CreateAttributeValue(xn, "CrmType", ct);
                }

                if (cf != "")
                {
                    XmlHelper.CreateAttributeValue(xn, "CrmFlow", cf);
                }

                if (cv != "")
                {
                    XmlHelper.CreateAttributeValue(xn, "CrmVis", cv);
                }
                if (ObjType != "")
                {
                    XmlHelper.CreateAttributeValue(xn, "ObjType", ObjType);
                }
                if (um != "")
                {
                    XmlHelper.CreateAttributeValue(xn, "UnitName", um);
                }
                if (Specs != "")
                {
                    XmlHelper.CreateAttributeValue(xn, "Specs", Specs);
                }
                if(IsReport!="")
                {
                    XmlHelper.CreateAttributeValue(xn, "IsReport", IsReport);
                }
            }
        }


        /// <summary>
        /// 更新bom.xml数据
        /// </summary>
        /// <param name="path"></param>
        public static void InitBomCxbData(string path)
        {
            // A missing file is a silent no-op; ExecDataProcessing checks for the file beforehand
            // and reports it.
            if (!File.Exists(path))
                return;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(path);
            // Only group-class Objects directly under a SingleGroup are examined. Each one without
            // an ObjType attribute gets the fixed default below, while an existing ObjType is
            // kept, even if it is empty.
            XmlNodeList xmlNodeList = xmlDoc.SelectNodes("SceneBOM/ComposeGroup/SingleGroup/Object[@class='group']");
            foreach (XmlNode node in xmlNodeList)
            {
                XmlNode nameNode = node.Attributes.GetNamedItem("ObjType");
                if (nameNode == null)
                {
                    XmlHelper.CreateAttributeValue(node, "ObjType", "矩形板");
                }
            }
            // Saves over the same path, so the default ObjType is in the file that later steps
            // copy and reload.
            xmlDoc.Save(path);
        }

        /// <summary>
        /// Appends one EdgeSet element under the SceneBOM root, holding a Var for each
        /// BomSet/EdgeThick/Var in bomset.xml, with code copied to Name and value copied to Value.
        /// Nothing is added when bomset.xml is absent, and each call appends another EdgeSet.
        /// </summary>
        public static void ReadBomSet(XmlDocument xmlDoc)
        {
            //修补参数
            string exeFilePath = AppSetting.CurrentDirectory;
            // Goes up one folder from the current directory, e.g. C:\App\bin gives
            // C:\App\定制产品\bomset.xml. Throws if the path has no separator (index -1).
            int index = exeFilePath.LastIndexOf(Path.DirectorySeparatorChar);
            exeFilePath = exeFilePath.Substring(0, index);
            string filePath = exeFilePath + "\\定制产品\\bomset.xml";
            if (File.Exists(filePath))
            {
                // If the document has no SceneBOM root, xnNode is null and the AppendChild below
                // throws.
                XmlNode xnNode = xmlDoc.SelectSingleNode("SceneBOM");
                XmlNode edgeSet2 = xmlDoc.CreateElement("EdgeSet");
                XmlDocument sceneBomSetXml = new XmlDocument();
                sceneBomSetXml.Load(filePath);
                XmlNodeList xnl = sceneBomSetXml.SelectNodes("BomSet/EdgeThick/Var");
                foreach (XmlNode eleNode in xnl)
                {
                    string code = XmlHelper.ReadAttribute(eleNode, "code");
                    string value = XmlHelper.ReadAttribute(eleNode, "value");
                    XmlNode newNode = xmlDoc.CreateElement("Var");
                    newNode.Attributes.Append(XmlHelper.CreateAttribute(newNode, "Name", code));
                    newNode.Attributes.Append(XmlHelper.CreateAttribute(newNode, "Value", value));
                    edgeSet2.AppendChild(newNode);
                }
                xnNode.AppendChild(edgeSet2);
            }
        }

        /// <summary>
        /// 独立方法，处理对象价格计算的类型，来自于往来单位
        /// </summary>
        public static XmlDocument InitObjectPriceType()
        {
            // Returns null when crm/bom.xml is absent or anything throws; the exception is logged.
            // Returns the loaded document unchanged when ObjectTypeConfig.xml is absent, so
            // DrillData removal and all enrichment happen only when that config exists.
            try
            {
                string dir = AppSetting.CurrentDirectory;
                // bom.xml is read from the current directory, while both config files come from
                // the install directory.
                string filePath = Path.Combine(dir, "crm", "bom.xml");
                if (!File.Exists(filePath))
                    return null;
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(filePath);
                string filePath3 =Path.Combine(AppSetting.InstallDirectory,"Config\\ObjectTypeConfig.xml");
                if (!File.Exists(filePath3))
                    return xmlDoc;
                XmlDocument xmldoc3 = new XmlDocument();
                xmldoc3.Load(filePath3);
                if (xmldoc3 == null)
                    return xmlDoc;
                //清除Drill项
                DeleteDrillData(xmlDoc);

                // Each Config/ObjTypes/Var names an object and its price type. DrillData has
                // already been removed above, in memory only, so bom.xml on disk keeps it.
                XmlNodeList xnl = xmldoc3.SelectNodes("Config/ObjTypes/Var");
                foreach (XmlNode childnode in xnl)
                {
                    string objName = XmlHelper.ReadAttribute(childnode, "Name");
                    string objPriceType = XmlHelper.ReadAttribute(childnode, "Type");
                    // IsCabinet is read with "1" as the third argument and is later written onto
                    // every matched Object, whether or not its PriceType changed.
                    string isCabinet = XmlHelper.ReadAttribute(childnode, "IsCabinet", "1");
                    //表示不是需要业务决策的对象
                    if (objName == "" || objPriceType == "")
                        continue;
                    //给面板对象添加价格类型
                    XmlNodeList nodeObjects = xmlDoc.SelectNodes("SceneBOM/ComposeGroup/SingleGroup/Object[@Name='" + objName + "']");
                    // Matches on exact Object Name directly under a SingleGroup; for example, Var
                    // Name "Door" selects SingleGroup/Object[@Name='Door'] in every group.
                    foreach (XmlNode nodeObj in nodeObjects)
                    {
                        XmlNode priceTypeNode = nodeObj.Attributes.GetNamedItem("PriceType");
                        // PriceType is filled in only when missing or empty. An Object that
                        // already has a non-empty PriceType keeps it, so values already in the BOM
                        // win over the config.
                        if (priceTypeNode == null)
                        {
                            XmlHelper.CreateAttribute(nodeObj, "PriceType", objPriceType);
                        }
                        else
                        {
                            string priceValue = priceTypeNode.Value;
                            if (priceValue == "")
                            {
                                XmlHelper.ModifyAttribute(nodeObj, "PriceType", objPriceType);
                            }
                        }
                        XmlHelper.CreateAttribute(nodeObj, "IsCabinet", isCabinet);
                    }
                }
                // Enrichment runs after price types are set. DealWidthLineData logs and swallows
                // its own exceptions, so a failure there still returns the document.
                AddAttrituateData(xmlDoc);
                DealWidthLineData(xmlDoc);
                return xmlDoc;
            }
            catch (Exception ex)
            {
                // Logged under the OrderReport type. Null is returned, so callers get no document
                // after any failure in this method.
                LogHelper.WriteLog(typeof(CreateOrder.OrderReportPart.OrderReport), ex.Message + "\n" + ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// 清除BOM.XML里面的Drill项，防止污染图纸
        /// </summary>
        /// <param name="xmldoc"></param>
        public static void DeleteDrillData(XmlDocument xmldoc)
        {
            // Only the first DrillData child of each Object directly under a SingleGroup is
            // removed; Objects on other paths are not searched.
            XmlNodeList xnl = xmldoc.SelectNodes("SceneBOM/ComposeGroup/SingleGroup/Object");
            foreach (XmlNode xn in xnl)
            {
                XmlNode xn2 = xn.SelectSingleNode("DrillData");
                if (xn2 != null)
                {
                    xn.RemoveChild(xn2);
                }
            }
        }

        /// <summary>
        /// 给Bom.xml里面的对象添加新的属性
        /// </summary>
        /// <param name="xmldoc"></param>
        public static void AddAttrituateData(XmlDocument xmldoc)
        {
            // Does nothing without ProductMaterialConfig.xml, so the Parts and Link passes at the
            // end are skipped too.
            string filePath = Path.Combine(AppSetting.InstallDirectory, "Config\\ProductMaterialConfig.xml");
            if (!File.Exists(filePath))
                return;
            XmlDocument matdoc = new XmlDocument();
            matdoc.Load(filePath);
            // Each Product/SingleGroup config entry selects BOM SingleGroups by Name, LinkCode and
            // GoodsType. Here LinkCode is compared with @LinkCode, and GoodsType is compared with
            // the BOM's @SubType.
            XmlNodeList xmlnodelist = matdoc.SelectNodes("Product/SingleGroup");
            foreach (XmlNode childnode in xmlnodelist)
            {
                string GoodsType = XmlHelper.ReadAttribute(childnode, "GoodsType");
                string Name = XmlHelper.ReadAttribute(childnode, "Name");
                string LinkCode=XmlHelper.ReadAttribute(childnode,"LinkCode");
                string ct = XmlHelper.ReadAttribute(childnode, "CrmType");
                string cf = XmlHelper.ReadAttribute(childnode, "CrmFlow");
                string cv = XmlHelper.ReadAttribute(childnode, "CrmVis");
                string sizeTye = XmlHelper.ReadAttribute(childnode, "SizeType");
                string um= XmlHelper.ReadAttribute(childnode, "UnitName");
                string isColor = XmlHelper.ReadAttribute(childnode, "IsColor");
                string isBase = XmlHelper.ReadAttribute(childnode, "IsBase");
                string standLength = XmlHelper.ReadAttribute(childnode, "StandLength");
                string exp = "SceneBOM/ComposeGroup/SingleGroup";
                string strWhere = "";
                // Example: Name "Cabinet", no LinkCode and GoodsType "A" build
                // SceneBOM/ComposeGroup/SingleGroup[@Name='Cabinet' and  @SubType='A' ]. The extra
                // spaces do not affect the XPath.
                if (Name != "")
                {
                    strWhere += "@Name='" + Name + "'";
                }
                if (LinkCode != "")
                {
                    if (strWhere != "")
                    {
                        strWhere += " and @LinkCode='" + LinkCode + "'";
                    }
                    else
                    {
                        strWhere += "@LinkCode='" + LinkCode + "'";
                    }
                }
                if (GoodsType != "")
                {
                    if (strWhere != "")
                    {
                        strWhere += " and  @SubType='" + GoodsType + "' ";
                    }
                    else
                    {
                        strWhere += "@SubType='" + GoodsType + "' ";
                    }
                }
                // An entry with none of the three filters is skipped, so it cannot apply to every
                // SingleGroup.
                if (strWhere == "")
                {
                    continue;
                }
                else
                {
                    exp = exp + "[" + strWhere + "]";
                }
                // Every SingleGroup the predicate selects receives the entry's non-empty values,
                // so one config entry can update many groups.
                XmlNodeList tmpNodelist = xmldoc.SelectNodes(exp);
                foreach (XmlNode childNode2 in tmpNodelist)
                {
                    if (ct != "")
                    {
                        XmlHelper.CreateAttributeValue(childNode2, "CrmType", ct);
                    }
                    if (cf != "")
                    {
                        XmlHelper.CreateAttributeValue(childNode2, "CrmFlow",cf);
                    }
                    if (cv != "")
                    {
                        XmlHelper.CreateAttributeValue(childNode2, "CrmVis", cv);
                    }
                    if (sizeTye != "")
                    {
                        XmlHelper.CreateAttributeValue(childNode2, "SizeType", sizeTye);
                    }
                    if (um != "")
                    {
                        XmlHelper.CreateAttributeValue(childNode2, "UnitName", um);
                    }

                    if (standLength != "")
                    {
                        XmlHelper.CreateAttributeValue(childNode2, "StandLength", standLength);
                    }
                    // An IsColor or IsBase of exactly "0" blanks ColorName or BaseName on the
                    // group node itself; any other value, including empty, leaves them alone.
                    if (isColor == "0")
                    {
                        XmlHelper.CreateAttributeValue(childNode2, "ColorName","");
                    }
                    if (isBase == "0")
                    {
                        XmlHelper.CreateAttributeValue(childNode2, "BaseName", "");
                    }
                    // The entry's own Object children are then matched against the Objects inside
                    // this one BOM SingleGroup.
                    AddObjectAttribute(childnode, childNode2);
                }
            }
            // Parts and Links are processed once per call, after all SingleGroups, using the same
            // loaded config.
            AddPartsAttribute(matdoc, xmldoc);
            AddLinksAttribute(matdoc, xmldoc);
        }

        public static void AddObjectAttribute(XmlNode node,XmlNode sxn)
        {
            XmlNodeList xmlnodelist = node.SelectNodes("Object");
            foreach (XmlNode childnode in xmlnodelist)
            {
                string Name = XmlHelper.ReadAttribute(childnode, "Name");
                string LinkCode = XmlHelper.ReadAttribute(childnode, "LinkCode");
                string ct = XmlHelper.ReadAttribute(childnode, "CrmType");
                string cf = XmlHelper.ReadAttribute(childnode, "CrmFlow");
                string cv = XmlHelper.ReadAttribute(childnode, "CrmVis");
                string sizeTye = XmlHelper.ReadAttribute(childnode, "SizeType");
                string um = XmlHelper.ReadAttribute(childnode, "UnitName");
                string isColor = XmlHelper.ReadAttribute(childnode, "IsColor");
                string isBase = XmlHelper.ReadAttribute(childnode, "IsBase");
                // StandLength is read from the config SingleGroup, not from the Object entry, so
                // every matched Object receives the group's value.
                string standLength = XmlHelper.ReadAttribute(node, "StandLength");
                string exp = "Object";
                string strWhere = "";
                if (Name != "")
                {
                    strWhere += "@Name='" + Name + "'";
                }
                if (LinkCode != "")
                {
                    if (strWhere != "")
                    {
                        strWhere += " and @LinkCode='" + LinkCode + "'";
                    }
                    else
                    {
                        strWhere += "@LinkCode='" + LinkCode + "'";
                    }
                }
                if (strWhere == "")
                {
                    continue;
                }
                else
                {
                    exp = exp + "[" + strWhere + "]";
                }
                // The XPath is relative to sxn, so only Objects of this one SingleGroup change.
                XmlNodeList tmpNodelist = sxn.SelectNodes(exp);
                foreach (XmlNode childNode2 in tmpNodelist)
                {
                    if (ct != "")
                    {
                        XmlHelper.CreateAttributeValue(childNode2, "CrmType", ct);
                    }
                    if (cf != "")
                    {
                        XmlHelper.CreateAttributeValue(childNode2, "CrmFlow", cf);
                    }
                    if (cv != "")
                    {
                        XmlHelper.CreateAttributeValue(childNode2, "CrmVis", cv);
                    }
                    if (sizeTye != "")
                    {
                        XmlHelper.CreateAttributeValue(childNode2, "SizeType", sizeTye);
                    }
                    if (um != "")
                    {
                        XmlHelper.CreateAttributeValue(childNode2, "UnitName", um);
                    }
                    if (standLength != "")
                    {
                        XmlHelper.CreateAttributeValue(childNode2, "StandLength", standLength);
                    }
                    // Unlike the group level, colour and base blanking here acts on the Object's
                    // first Material child, and is skipped when it has none.
                    if (isColor == "0")
                    {
                        XmlNode xn = childNode2.SelectSingleNode("Material");
                        if (xn != null)
                            XmlHelper.CreateAttributeValue(xn, "ColorName", "");
                    }
                    if (isBase == "0")
                    {
                        XmlNode xn = childNode2.SelectSingleNode("Material");
                        if (xn != null)
                            XmlHelper.CreateAttributeValue(xn, "BaseName", "");
                    }
                }
            }
        }

        /// <summary>
        /// 给BOM.XML内的对象添加封边标
        /// </summary>
        /// <param name="xmldoc"></param>
        private static void DealWidthLineData(XmlDocument xmldoc)
        {
            try
            {
                // Visits every SingleGroup. Any exception is logged and swallowed, so
                // InitObjectPriceType still returns its document.
                XmlNodeList xnl = xmldoc.SelectNodes("SceneBOM/ComposeGroup/SingleGroup");
                foreach (XmlNode xn in xnl)
                {
                    XmlNode node = xn.Attributes.GetNamedItem("StandLength");
                    if (node != null)
                    {
                    }
                    DealWidthSingleLineData(xn);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(CreateOrder.OrderReportPart.OrderReport), ex.Message + "\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// 处理单层级的直段材料
        /// </summary>
        /// <param name="node">SingleGroup节点</param>
        private static void DealWidthSingleLineData(XmlNode node)
        {
            XmlNodeList xnl = node.SelectNodes("Object");
            foreach (XmlNode xn in xnl)
            {
                XmlNode node2 = node.Attributes.GetNamedItem("StandLength");
                if (node2 != null)
                { 
                 
                }
            }
        }
    }
}
