/*
 * Reads a scene bill-of-materials XML file and flattens it into a list of PanelDataModel rows, one
 * per board, hardware item or part. Each public method walks the same path: the root SceneBOM
 * element, then the ComposeGroup elements picked by RoomNumber, then their SingleGroup children,
 * then each Object. An Object's attributes and its Var, Material, CncCode and LinkParts children
 * fill a row, and in the second and third methods so does DrillData. In the first two methods,
 * cabinet objects are merged by a many-field key that raises Number, while other objects become
 * one row each. The methods don't call one another or share state, and each logs any exception and
 * returns the rows built so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace BomExcelDLL.DataModel
{
    /// <summary>
    /// 她和Excel相关的xml数据
    /// </summary>
    public class DataHanderHelp
    {

        public static string filenum = "";

        /// <summary>
        /// 处理bom
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static List<PanelDataModel> DealWithBillOfMater(string path)
        {
            // Rows come only from ComposeGroup elements with RoomNumber '1', because the room list
            // below is fixed to one entry. Once the try block has started, the result is never
            // null, and an exception at any point leaves only the rows added before it.
            List<PanelDataModel> panelDataList = null;

            try
            {
                // The list is created first inside the try. A failure in Load or in the first
                // attribute read therefore still returns an empty list rather than null.
                panelDataList = new List<PanelDataModel>();

                XmlDocument doc = new XmlDocument();
                // XmlDocument.Load parses the whole file into memory. A missing file or malformed
                // XML throws, goes to the catch below and yields an empty list.
                doc.Load(path);


                // A relative name evaluated from the document node finds the root only when the
                // root is named SceneBOM. Otherwise node is null, the first attribute read throws
                // and the result is again an empty list.
                XmlNode node = doc.SelectSingleNode("SceneBOM");
                //加载场景显示几个，选择了几个出图，就再出几个

                string rooms = "1";
                // With rooms fixed to "1", roomList is {"1"}, so the room loop below runs exactly
                // once and queries ComposeGroup[@RoomNumber='1']. The room name "1" is also the
                // value every row stores in Room.
                string[] roomList = rooms.Split(',');
                // One OrderDataModel is built per call, and the same reference is placed on every
                // row, so a change made through one row's OrderData is seen by all rows. Each root
                // attribute that is absent becomes an empty string.
                OrderDataModel orderData = new OrderDataModel();
                XmlNode _orderCode = node.Attributes.GetNamedItem("OrderCode");
                orderData.OrderCode = _orderCode != null ? _orderCode.Value : "";
                XmlNode _userName = node.Attributes.GetNamedItem("UserName");
                orderData.UserName = _userName != null ? _userName.Value : "";
                XmlNode _userTel = node.Attributes.GetNamedItem("UserTel");
                orderData.UserTel = _userTel != null ? _userTel.Value : "";
                XmlNode _userAddr = node.Attributes.GetNamedItem("UserAddr");
                orderData.UserAddr = _userAddr != null ? _userAddr.Value : "";


                Dictionary<string, string> roomHash = new Dictionary<string, string>();
                // start stays 1 in this method, so the single entry "1" maps to room number "1".
                int start = 1;
                foreach (var item in roomList)
                {
                    roomHash.Add(item, start.ToString());
                }

                //for循环选择的房间
                foreach (string rRoom in roomList)
                {
                    string RoomNo = "";

                    // Every roomList entry was added as a key above, so the lookup always succeeds
                    // here. The empty check only guards the case where it would not.
                    if (roomHash.ContainsKey(rRoom))
                        RoomNo = roomHash[rRoom];

                    if (RoomNo == "")
                        continue;

                    // The room number is pasted into the XPath text. It is built from an integer,
                    // so it contains no quote that could break the expression. Only direct
                    // ComposeGroup children of SceneBOM match.
                    string xpathName = "ComposeGroup[@RoomNumber='" + RoomNo + "']";
                    //套组data 0
                    XmlNodeList composeList = node.SelectNodes(xpathName);
                    foreach (XmlNode composeNode in composeList)
                    {
                        // Name and GoodsType are required on every ComposeGroup. GetNamedItem
                        // returns null for a missing attribute, .Value then throws, and the rest
                        // of the file is abandoned. ID is optional and leaves CID empty.
                        string CName = composeNode.Attributes.GetNamedItem("Name").Value;
                        string CGoodsType = composeNode.Attributes.GetNamedItem("GoodsType").Value;
                        string CID = "";
                        XmlNode cidNode = composeNode.Attributes.GetNamedItem("ID");
                        if (cidNode != null)
                        {
                            CID = cidNode.Value;
                        }
                        //柜体或者单体data 1
                        XmlNodeList singleList = composeNode.SelectNodes("SingleGroup");

                        // SName and TuoQi live for the whole ComposeGroup, not for one
                        // SingleGroup. Once SName is set to "柜体" it keeps that value, and TuoQi
                        // holds the Name of the most recent non-cabinet SingleGroup.
                        string SName = "";

                        string TuoQi = "";
                        foreach (XmlNode singleNode in singleList)
                        {
                            //单体data 

                            #region 单体data

                            string SGoodsType = singleNode.Attributes.GetNamedItem("GoodsType").Value;

                            string SID = "";

                            XmlNode sidNode = singleNode.Attributes.GetNamedItem("SubType");
                            if (sidNode != null)
                            {
                                SID = sidNode.Value;
                            }

                            string pType = "";

                            // PanelType is optional and becomes an empty pType when absent. Only
                            // the value "0" changes the branch taken below.
                            XmlNode ffpType = singleNode.Attributes.GetNamedItem("PanelType");
                            if (ffpType != null)
                            {
                                pType = ffpType.Value;

                            }
                            //非正常类型门,则为脱器
                            if (((pType == "0" && !SGoodsType.Contains("掩门")) || SGoodsType == "柜体"))
                            {
                                // A SingleGroup is treated as a cabinet when its GoodsType is
                                // exactly "柜体", or when PanelType is "0" and GoodsType lacks "掩门".
                                // For example, GoodsType "抽屉" with PanelType "0" takes this path,
                                // while "掩门" with PanelType "0" does not. The same test is
                                // repeated below to choose the branch, so TuoQi is set in exactly
                                // the iterations that use it.
                                SName = "柜体";
                            }
                            else
                            {
                                // Name is required on non-cabinet SingleGroups. TuoQi becomes the
                                // SName of every row this group produces.
                                TuoQi = singleNode.Attributes.GetNamedItem("Name").Value;
                            }


                            // Only direct Object children of the SingleGroup are taken. Objects
                            // nested deeper produce no rows.
                            XmlNodeList objList = singleNode.SelectNodes("Object");

                            // In the cabinet branch, each object row is merged into an earlier
                            // identical row where one exists, instead of always being appended.
                            if (SGoodsType == "柜体" || (pType == "0" && !SGoodsType.Contains("掩门")))
                            {
                                foreach (XmlNode objNode in objList)
                                {
                                    XmlNode nNode = objNode.Attributes.GetNamedItem("Name");

                                    // Objects whose Name contains both "玻璃" and "层" are left out
                                    // of the cabinet rows. The Name attribute must exist on every
                                    // object here, because InnerText is read from nNode before any
                                    // null check.
                                    if (nNode.InnerText.Contains("玻璃") && nNode.InnerText.Contains("层"))
                                    {
                                        continue;
                                    }

                                    PanelDataModel panelData = new PanelDataModel();
                                    panelData.OrderData = orderData;
                                    panelData.CID = CID;
                                    panelData.Room = rRoom;
                                    panelData.CName = CName;
                                    panelData.CGoodsType = CGoodsType;
                                    panelData.SName = SName;
                                    // SGoodsType is forced to "柜体" even when the SingleGroup's own
                                    // GoodsType differs. A PanelType "0" group such as "抽屉"
                                    // therefore merges with real cabinet rows that share the other
                                    // key fields.
                                    panelData.SGoodsType = "柜体";

                                    XmlNode memoNode = objNode.Attributes.GetNamedItem("Memo");

                                    XmlNode classNameNode = objNode.Attributes.GetNamedItem("class");

                                    XmlNode objTypeNode = objNode.Attributes.GetNamedItem("ObjType");

                                    panelData.Name = nNode != null ? nNode.Value : "";
                                    panelData.Memo = memoNode != null ? memoNode.Value : "";
                                    panelData.ClassName = classNameNode != null ? classNameNode.Value : "";
                                    panelData.ObjType = objTypeNode != null ? objTypeNode.Value : "";
                                    // Sect is read only when a class attribute gave a non-empty
                                    // ClassName. Otherwise Sect keeps the model's default.
                                    if (panelData.ClassName != "" && panelData.ClassName != "")
                                    {
                                        XmlNode sectNode = objNode.Attributes.GetNamedItem("Sect");
                                        panelData.Sect = sectNode != null ? sectNode.Value : "";
                                    }

                                    XmlNode nodeID = objNode.Attributes.GetNamedItem("NodeID");
                                    panelData.NodeId = nodeID != null ? nodeID.Value : "";
                                    if (nNode != null)
                                    {
                                        // For a Name containing "半圆弧板", the row takes the Name
                                        // attribute of the parent node instead. The parent is the
                                        // SingleGroup, because objects were selected as its direct
                                        // children. If the parent has no Name attribute, the
                                        // indexer returns null and InnerText throws.
                                        if (nNode.InnerText.Contains("半圆弧板"))
                                        {
                                            XmlNode parentNode = objNode.ParentNode;
                                            panelData.Name = parentNode.Attributes["Name"].InnerText;
                                        }
                                    }
                                    // Var children map NickName onto the row's fields: Length,
                                    // Width, Thickness, EdgeSet, kLength and kWidth. Other names
                                    // are ignored, and a repeated NickName overwrites the earlier
                                    // value. NickName and Value must both be present on each Var,
                                    // and values stay strings with no numeric check.
                                    XmlNodeList varList = objNode.SelectNodes("Var");
                                    foreach (XmlNode varNode in varList)
                                    {
                                        string nickName = varNode.Attributes.GetNamedItem("NickName").Value;
                                        string value = varNode.Attributes.GetNamedItem("Value").Value;
                                        switch (nickName)
                                        {
                                            case "Length":
                                                panelData.LengthValue = value;
                                                break;
                                            case "Width":
                                                panelData.WidthValue = value;
                                                break;
                                            case "Thickness":
                                                panelData.DepthValue = value;
                                                break;
                                            case "EdgeSet":
                                                panelData.BandindSet = value;
                                                break;
                                            case "kLength":
                                                panelData.AutoCutLength = value;
                                                break;
                                            case "kWidth":
                                                panelData.AutoCutWidth = value;
                                                break;
                                        }
                                    }
                                    // Material is looked up as a direct child. Without it,
                                    // BaseName, ColorName, PartsNumber and BaseMat keep their
                                    // defaults.
                                    XmlNode matNode = objNode.SelectSingleNode("Material");
                                    if (matNode != null)
                                    {
                                        XmlNode baseNameNode = matNode.Attributes.GetNamedItem("BaseName");
                                        XmlNode colorNameNode = matNode.Attributes.GetNamedItem("ColorName");
                                        XmlNode partsNumberNode = matNode.Attributes.GetNamedItem("PartsNumber");


                                        XmlNode baseMatNode = matNode.Attributes.GetNamedItem("BaseMat");

                                        // DepthValue comes from the Thickness Var read above, so
                                        // the Var loop must run first. Convert.ToSingle returns 0
                                        // for a null string, so a panel without Thickness falls to
                                        // the else branch. A non-numeric value throws
                                        // FormatException and ends the whole parse with the rows
                                        // gathered so far, and parsing follows the current
                                        // culture.
                                        float DepthValue = Convert.ToSingle(panelData.DepthValue);

                                        // A thickness of 50 or more replaces the base material
                                        // name and BaseMat with fixed values and ignores the
                                        // Material attributes. Thickness "18" keeps the XML
                                        // values, while "50" or "60" uses the fixed pair.
                                        // ColorName and PartsNumber are read from the XML in both
                                        // cases.
                                        if (DepthValue >= 50)
                                        {
                                            panelData.BaseName = "生态板";
                                            panelData.BaseMat = "20141114-132210799";
                                        }
                                        else
                                        {

                                            panelData.BaseName = baseNameNode != null ? baseNameNode.Value : "";
                                            panelData.BaseMat = baseMatNode != null ? baseMatNode.Value : "";
                                        }
                                        panelData.ColorName = colorNameNode != null ? colorNameNode.Value : "";
                                        panelData.PartsNumber = partsNumberNode != null ? partsNumberNode.Value : "";
                                    }

                                    // CncCode is optional. When it is present, a missing Code1 or
                                    // Code2 becomes an empty string; when it is absent, both codes
                                    // keep their defaults. The two codes are part of the panel
                                    // merge key below, so panels that differ only in code stay
                                    // separate.
                                    XmlNode cncNode = objNode.SelectSingleNode("CncCode");
                                    if (cncNode != null)
                                    {
                                        XmlNode code1Node = cncNode.Attributes.GetNamedItem("Code1");
                                        if (code1Node != null)
                                        {
                                            panelData.Code1 = code1Node.Value;
                                        }
                                        else
                                        {
                                            panelData.Code1 = "";
                                        }
                                        XmlNode code2Node = cncNode.Attributes.GetNamedItem("Code2");
                                        if (code2Node != null)
                                        {
                                            panelData.Code2 = code2Node.Value;
                                        }
                                        else
                                        {
                                            panelData.Code2 = "";
                                        }
                                    }


                                    XmlNode linkpartsNode = objNode.SelectSingleNode("LinkParts");


                                    // Each row gets a fresh list, filled from the LinkParts
                                    // children and merged by name, brand, number and specs.
                                    panelData.LinkPartsList = new List<LinkPartsDataModel>();
                                    if (linkpartsNode != null)
                                    {

                                        // ChildNodes returns every child node, so each child must
                                        // be an element with a Name attribute. A comment node
                                        // inside LinkParts has no attribute collection and would
                                        // throw on the Name lookup.
                                        XmlNodeList linkList = linkpartsNode.ChildNodes;
                                        foreach (XmlNode itemNode in linkList)
                                        {
                                            LinkPartsDataModel linkePartsData = new LinkPartsDataModel();

                                            string linkName = itemNode.Attributes.GetNamedItem("Name").Value;
                                            XmlNode faceSideNode = itemNode.Attributes.GetNamedItem("FaceSide");
                                            XmlNode brandNode = itemNode.Attributes.GetNamedItem("Brand");
                                            XmlNode numberNode = itemNode.Attributes.GetNamedItem("Number");
                                            XmlNode specsNode = itemNode.Attributes.GetNamedItem("Specs");
                                            linkePartsData.LinkPartsName = linkName;
                                            linkePartsData.Count = 1;
                                            linkePartsData.FaceSide = faceSideNode != null ? faceSideNode.Value : "";
                                            linkePartsData.Brand = brandNode != null ? brandNode.Value : "";
                                            linkePartsData.Number = numberNode != null ? numberNode.Value : "";
                                            linkePartsData.Specs = specsNode != null ? specsNode.Value : "";
                                            // The link-part merge key is LinkPartsName, Brand,
                                            // Number and Specs. FaceSide is not compared, so a
                                            // later duplicate keeps the first entry's FaceSide.
                                            // For example, two children named H with equal Brand,
                                            // Number and Specs produce one entry with Count 2.
                                            List<LinkPartsDataModel> list = panelData.LinkPartsList.Where(a => a.LinkPartsName == linkName && a.Brand == linkePartsData.Brand && a.Number == linkePartsData.Number && a.Specs == linkePartsData.Specs).ToList();

                                            bool isadd = true;

                                            if (list.Count != 0)
                                            {
                                                // The Where above and this loop test the same key.
                                                // The loop raises Count on the first equal entry and
                                                // clears isadd, so the new entry object is
                                                // discarded.
                                                foreach (var model in panelData.LinkPartsList)
                                                {
                                                    bool b = model.LinkPartsName == linkName && model.Brand == linkePartsData.Brand && model.Number == linkePartsData.Number && model.Specs == linkePartsData.Specs;
                                                    if (b)
                                                    {
                                                        model.Count += 1;
                                                        isadd = false;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (isadd)
                                            {
                                                panelData.LinkPartsList.Add(linkePartsData);
                                            }

                                        }

                                    }

                                    // Each object starts as one unit. Number grows only when a
                                    // later object matches this row.
                                    panelData.Number = 1;

                                    // The panel merge key covers 19 fields: CID, Room, CName,
                                    // CGoodsType, SName and SGoodsType; Name, Memo and ClassName;
                                    // BaseName and ColorName; the size, edge and cut values; and
                                    // Code1 and Code2. ObjType, Sect, NodeId, PartsNumber, BaseMat
                                    // and the link-part list are not compared. A merged duplicate
                                    // only adds to Number, and its own values for those fields are
                                    // dropped. String == treats two nulls as equal.
                                    List<PanelDataModel> list2 = panelDataList.Where(a => a.CID == panelData.CID && a.Room == panelData.Room && a.CName == panelData.CName && a.CGoodsType == panelData.CGoodsType && a.SName == panelData.SName && a.SGoodsType == panelData.SGoodsType && a.Name == panelData.Name && a.Memo == panelData.Memo && a.ClassName == panelData.ClassName && a.BaseName == panelData.BaseName && a.ColorName == panelData.ColorName && a.LengthValue == panelData.LengthValue && a.WidthValue == panelData.WidthValue && a.DepthValue == panelData.DepthValue && a.BandindSet == panelData.BandindSet && a.AutoCutLength == panelData.AutoCutLength && a.AutoCutWidth == panelData.AutoCutWidth && a.Code1 == panelData.Code1 && a.Code2 == panelData.Code2).ToList();

                                    if (list2.Count != 0)
                                    {
                                        bool isadd = true;
                                        // Cabinet rows are added only when no match exists, and
                                        // every other row has an SGoodsType other than "柜体". So
                                        // list2 holds at most one row, which gets Number raised by
                                        // one, and isadd ends false. For example, three identical
                                        // side panels become one row with Number 3.
                                        foreach (var model in list2)
                                        {
                                            bool b = model.CID == panelData.CID && model.Room == panelData.Room && model.CName == panelData.CName && model.CGoodsType == panelData.CGoodsType && model.SName == panelData.SName && model.SGoodsType == panelData.SGoodsType && model.Name == panelData.Name && model.Memo == panelData.Memo && model.ClassName == panelData.ClassName && model.BaseName == panelData.BaseName && model.ColorName == panelData.ColorName && model.LengthValue == panelData.LengthValue && model.WidthValue == panelData.WidthValue && model.DepthValue == panelData.DepthValue && model.BandindSet == panelData.BandindSet && model.AutoCutLength == panelData.AutoCutLength && model.AutoCutWidth == panelData.AutoCutWidth && model.Code1 == panelData.Code1 && model.Code2 == panelData.Code2;
                                            if (b)
                                            {
                                                model.Number += 1;
                                                isadd = false;
                                            }
                                        }
                                        if (isadd)
                                        {
                                            panelDataList.Add(panelData);
                                        }
                                    }
                                    else
                                    {
                                        panelDataList.Add(panelData);
                                    }

                                }
                            }
                            else
                            {
                                // In the non-cabinet branch, each Object gets its own row with no
                                // merging. The row is named by TuoQi and keeps the SingleGroup's
                                // real GoodsType.
                                foreach (XmlNode objNode in objList)
                                {
                                    PanelDataModel panelData = new PanelDataModel();
                                    panelData.OrderData = orderData;
                                    panelData.CID = CID;
                                    panelData.Room = rRoom;
                                    panelData.CName = CName;
                                    panelData.CGoodsType = CGoodsType;
                                    panelData.SName = TuoQi;
                                    panelData.SGoodsType = SGoodsType;

                                    XmlNode nNode = objNode.Attributes.GetNamedItem("Name");

                                    XmlNode memoNode = objNode.Attributes.GetNamedItem("Memo");

                                    XmlNode classNameNode = objNode.Attributes.GetNamedItem("class");

                                    XmlNode objTypeNode = objNode.Attributes.GetNamedItem("ObjType");

                                    // Transform is used only for objects whose Name contains "柱头".
                                    // Those objects must have a direct Transform child with a
                                    // modelfile attribute, or the lookup below throws.
                                    XmlNode itemTrans = objNode.SelectSingleNode("./Transform");
                                    // These assignments change the ObjType attribute inside the
                                    // loaded XmlDocument itself, and the row reads it back a few
                                    // lines later. The document is never saved, so only this parse
                                    // sees the change. Name must exist on every object here, and
                                    // ObjType must exist when Name contains "楣板" or "柱头".
                                    if (nNode.InnerText.Contains("楣板"))
                                    {
                                        objTypeNode.InnerText = "做型";
                                    }
                                    else if (nNode.InnerText.Contains("柱头"))
                                    {
                                        //获取模型文件
                                        string tmp = itemTrans.Attributes["modelfile"].InnerText;

                                        // Path.GetFileNameWithoutExtension keeps only the last
                                        // path segment without its extension. For example, a
                                        // modelfile of "parts/col_a.3ds" gives "col_a", which
                                        // becomes both the XML ObjType and the row's ObjType.
                                        tmp = System.IO.Path.GetFileNameWithoutExtension(tmp); //柱头名称

                                        objTypeNode.InnerText = tmp; //柱头名称
                                    }



                                    // The Name, Memo, class and ObjType reads are null-checked
                                    // here, so apart from the cases above a missing attribute
                                    // becomes an empty string.
                                    panelData.Name = nNode != null ? nNode.Value : "";
                                    panelData.Memo = memoNode != null ? memoNode.Value : "";
                                    panelData.ClassName = classNameNode != null ? classNameNode.Value : "";
                                    panelData.ObjType = objTypeNode != null ? objTypeNode.Value : "";
                                    if (panelData.ClassName != "" && panelData.ClassName != "")
                                    {
                                        XmlNode sectNode = objNode.Attributes.GetNamedItem("Sect");
                                        panelData.Sect = sectNode != null ? sectNode.Value : "";
                                    }
                                    XmlNode nodeID = objNode.Attributes.GetNamedItem("NodeID");
                                    panelData.NodeId = nodeID != null ? nodeID.Value : "";

                                    // Objects whose Name contains "拉手" skip the material and Var
                                    // reading. Their BaseName, ColorName, PartsNumber, BaseMat and
                                    // sizes stay at their defaults.
                                    if (!panelData.Name.Contains("拉手"))
                                    {
                                        XmlNode matNode = objNode.SelectSingleNode("Material");
                                        if (matNode != null)
                                        {
                                            XmlNode baseNameNode = matNode.Attributes.GetNamedItem("BaseName");
                                            XmlNode colorNameNode = matNode.Attributes.GetNamedItem("ColorName");
                                            XmlNode partsNumberNode = matNode.Attributes.GetNamedItem("PartsNumber");
                                            XmlNode baseMatNode = matNode.Attributes.GetNamedItem("BaseMat");
                                            panelData.BaseName = baseNameNode != null ? baseNameNode.Value : "";
                                            panelData.ColorName = colorNameNode != null ? colorNameNode.Value : "";
                                            panelData.PartsNumber = partsNumberNode != null ? partsNumberNode.Value : "";
                                            panelData.BaseMat = baseMatNode != null ? baseMatNode.Value : "";

                                            // BaseName is blanked for names containing "柱头", "皮纹板"
                                            // or "玻璃", while ColorName, PartsNumber and BaseMat
                                            // are kept. The first two tests read the XML attribute
                                            // and the third reads the copied Name, but both hold
                                            // the same text. The checks run in order, so only the
                                            // first match applies, and all three have the same
                                            // effect.
                                            if (nNode != null)
                                            {
                                                if (nNode.InnerText.Contains("柱头"))
                                                {
                                                    panelData.BaseName = "";
                                                }
                                                else if (nNode.InnerText.Contains("皮纹板"))
                                                {
                                                    panelData.BaseName = "";
                                                }
                                                else if (panelData.Name.Contains("玻璃"))
                                                {
                                                    panelData.BaseName = "";
                                                }
                                            }
                                        }
                                    }
                                    // Non-cabinet rows always count one per object, because
                                    // nothing merges them later.
                                    panelData.Number = 1;

                                    if (!panelData.Name.Contains("拉手"))
                                    {
                                        XmlNodeList varList = objNode.SelectNodes("Var");
                                        foreach (XmlNode varNode in varList)
                                        {
                                            // The same NickName mapping as in the cabinet branch,
                                            // run only for names without "拉手". Every Var still
                                            // needs both NickName and Value attributes.
                                            string nickName = varNode.Attributes.GetNamedItem("NickName").Value;
                                            string value = varNode.Attributes.GetNamedItem("Value").Value;
                                            switch (nickName)
                                            {
                                                case "Length":
                                                    panelData.LengthValue = value;
                                                    break;
                                                case "Width":
                                                    panelData.WidthValue = value;
                                                    break;
                                                case "Thickness":
                                                    panelData.DepthValue = value;
                                                    break;
                                                case "EdgeSet":
                                                    panelData.BandindSet = value;
                                                    break;
                                                case "kLength":
                                                    panelData.AutoCutLength = value;
                                                    break;
                                                case "kWidth":
                                                    panelData.AutoCutWidth = value;
                                                    break;
                                            }
                                        }

                                    }

                                    // The CncCode handling matches the cabinet branch: codes are
                                    // copied unchanged, and a missing attribute becomes an empty
                                    // string.
                                    XmlNode cncNode = objNode.SelectSingleNode("CncCode");
                                    if (cncNode != null)
                                    {
                                        XmlNode code1Node = cncNode.Attributes.GetNamedItem("Code1");
                                        if (code1Node != null)
                                        {
                                            panelData.Code1 = code1Node.Value;
                                        }
                                        else
                                        {
                                            panelData.Code1 = "";
                                        }
                                        XmlNode code2Node = cncNode.Attributes.GetNamedItem("Code2");
                                        if (code2Node != null)
                                        {
                                            panelData.Code2 = code2Node.Value;
                                        }
                                        else
                                        {
                                            panelData.Code2 = "";
                                        }
                                    }
                                    // LinkParts are merged within this one row by the same name,
                                    // brand, number and specs key, with FaceSide taken from the
                                    // first occurrence.
                                    XmlNode linkpartsNode = objNode.SelectSingleNode("LinkParts");

                                    panelData.LinkPartsList = new List<LinkPartsDataModel>();

                                    if (linkpartsNode != null)
                                    {
                                        XmlNodeList linkList = linkpartsNode.ChildNodes;
                                        foreach (XmlNode itemNode in linkList)
                                        {
                                            LinkPartsDataModel linkePartsData = new LinkPartsDataModel();

                                            string linkName = itemNode.Attributes.GetNamedItem("Name").Value;
                                            XmlNode faceSideNode = itemNode.Attributes.GetNamedItem("FaceSide");
                                            XmlNode brandNode = itemNode.Attributes.GetNamedItem("Brand");
                                            XmlNode numberNode = itemNode.Attributes.GetNamedItem("Number");
                                            XmlNode specsNode = itemNode.Attributes.GetNamedItem("Specs");
                                            linkePartsData.LinkPartsName = linkName;
                                            linkePartsData.Count = 1;
                                            linkePartsData.FaceSide = faceSideNode != null ? faceSideNode.Value : "";
                                            linkePartsData.Brand = brandNode != null ? brandNode.Value : "";
                                            linkePartsData.Number = numberNode != null ? numberNode.Value : "";
                                            linkePartsData.Specs = specsNode != null ? specsNode.Value : "";

                                            List<LinkPartsDataModel> list = panelData.LinkPartsList.Where(a => a.LinkPartsName == linkName && a.Brand == linkePartsData.Brand && a.Number == linkePartsData.Number && a.Specs == linkePartsData.Specs).ToList();

                                            bool isadd = true;

                                            if (list.Count != 0)
                                            {
                                                foreach (var model in panelData.LinkPartsList)
                                                {
                                                    bool b = model.LinkPartsName == linkName && model.Brand == linkePartsData.Brand && model.Number == linkePartsData.Number && model.Specs == linkePartsData.Specs;
                                                    if (b)
                                                    {
                                                        model.Count += 1;
                                                        isadd = false;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (isadd)
                                            {
                                                panelData.LinkPartsList.Add(linkePartsData);
                                            }

                                        }
                                    }
                                    // ColorName is null when no Material child was found, which is
                                    // why it is checked first. A colour containing "银镜" overrides
                                    // the Thickness Var, so for example a Thickness of "18"
                                    // becomes "5". This runs after the Var loop, so it always wins
                                    // over it.
                                    if (panelData.ColorName != null)
                                    {
                                        if (panelData.ColorName.Contains("银镜"))
                                        {
                                            panelData.DepthValue = "5";
                                        }
                                    }
                                    // Rows are appended without a merge check, so two identical
                                    // door panels become two rows with Number 1 each.
                                    panelDataList.Add(panelData);
                                }
                                // Drawer groups add one extra row after their object rows, taken
                                // from the first Track child only; further Track children are
                                // ignored. The row gets the Track's Name, ClassName and ObjType
                                // "功能五金" and Number 1. Its size, material, code and LinkPartsList
                                // fields stay at their defaults.
                                if (SGoodsType == "抽屉")
                                {

                                    XmlNodeList trackList = singleNode.SelectNodes("Track");

                                    if (trackList.Count != 0)
                                    {
                                        PanelDataModel panelData = new PanelDataModel();
                                        //轨道
                                        panelData.OrderData = orderData;
                                        panelData.CID = CID;
                                        panelData.Room = rRoom;
                                        panelData.CName = CName;
                                        panelData.CGoodsType = CGoodsType;
                                        panelData.SName = TuoQi;
                                        panelData.SGoodsType = SGoodsType;

                                        XmlNode TrackNode = trackList[0];

                                        XmlNode Name = TrackNode.Attributes.GetNamedItem("Name");
                                        XmlNode LinkCode = TrackNode.Attributes.GetNamedItem("LinkCode");
                                        XmlNode Count = TrackNode.Attributes.GetNamedItem("Count");

                                        panelData.Name = Name != null ? Name.Value : "";
                                        panelData.ClassName = "功能五金";
                                        panelData.ObjType = "功能五金";
                                        panelData.Number = 1;
                                        panelDataList.Add(panelData);



                                    }
                                }
                                // Any GoodsType containing "移门" adds one row per Pulley child
                                // after the object rows. Number is the Pulley's Count attribute: a
                                // missing Count gives 0, and a non-numeric one throws
                                // FormatException, which ends the parse.
                                if (SGoodsType.Contains("移门"))
                                {

                                    XmlNodeList pulleyList = singleNode.SelectNodes("Pulley");

                                    if (pulleyList.Count > 0)
                                    {
                                        for (int i = 0; i < pulleyList.Count; i++)
                                        {
                                            PanelDataModel panelData = new PanelDataModel();
                                            //滑轮
                                            panelData.OrderData = orderData;
                                            panelData.CID = CID;
                                            panelData.Room = rRoom;
                                            panelData.CName = CName;
                                            panelData.CGoodsType = CGoodsType;
                                            panelData.SName = TuoQi;
                                            panelData.SGoodsType = SGoodsType;

                                            XmlNode PulleyNode = pulleyList[i];

                                            XmlNode Name = PulleyNode.Attributes.GetNamedItem("Name");
                                            XmlNode LinkCode = PulleyNode.Attributes.GetNamedItem("LinkCode");
                                            XmlNode Count = PulleyNode.Attributes.GetNamedItem("Count");

                                            panelData.Name = Name != null ? Name.Value : "";
                                            // Convert.ToInt32 accepts only whole numbers in the
                                            // current culture. A value such as "2.0" throws, and
                                            // the parse stops with the rows added so far.
                                            panelData.Number = Count != null ? Convert.ToInt32(Count.Value) : 0;
                                            panelDataList.Add(panelData);
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged through LogHelper and swallowed. The caller receives the
                // partial list and has no flag telling it apart from a complete one.
                LogHelper.WriteLog(typeof(DataHanderHelp), ex);
            }
            return panelDataList;
        }

        /// <summary>
        ///  处理新的CNCBom
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static List<PanelDataModel> DealWithBillOfMater2(string path)
        {
            // Unlike DealWithBillOfMater, this method takes the rooms from the root's rooms
            // attribute and prefixes CNC codes. It also shares CIDs across groups with the same
            // NearWall, reads drill data, maps link-part brands through PartsBrands, and appends
            // parts rows from a typed model of the same file.
            List<PanelDataModel> panelDataList = null;

            try
            {
                panelDataList = new List<PanelDataModel>();

                XmlDocument doc = new XmlDocument();
                doc.Load(path);


                XmlNode node = doc.SelectSingleNode("SceneBOM");
                //加载场景显示几个，选择了几个出图，就再出几个
                string rooms = node.Attributes.GetNamedItem("rooms") != null ? node.Attributes.GetNamedItem("rooms").Value : "";
                OrderDataModel orderData = new OrderDataModel();
                XmlNode _orderCode = node.Attributes.GetNamedItem("OrderCode");
                orderData.OrderCode = _orderCode != null ? _orderCode.Value : "";
                XmlNode _userName = node.Attributes.GetNamedItem("UserName");
                orderData.UserName = _userName != null ? _userName.Value : "";
                XmlNode _userTel = node.Attributes.GetNamedItem("UserTel");
                orderData.UserTel = _userTel != null ? _userTel.Value : "";
                XmlNode _userAddr = node.Attributes.GetNamedItem("UserAddr");
                orderData.UserAddr = _userAddr != null ? _userAddr.Value : "";
                // PartsBrands holds the brand mapping used by the non-cabinet link-part step
                // below. A missing attribute becomes "", and in that case every non-cabinet
                // link-part brand is blanked.
                XmlNode _PartsBrands = node.Attributes.GetNamedItem("PartsBrands");
                orderData.PartsBrands = _PartsBrands != null ? _PartsBrands.Value : "";

                string[] roomList = rooms.Split(',');


                // Each room name maps to its 1-based position. For example, rooms "A,B" gives {"A"
                // → "1", "B" → "2"}, so A reads ComposeGroup[@RoomNumber='1'] and B reads
                // RoomNumber '2'. A repeated name such as "A,A" makes Dictionary.Add throw
                // ArgumentException, which is caught below and leaves an empty result.
                Dictionary<string, string> roomHash = new Dictionary<string, string>();
                int start = 1;
                foreach (var item in roomList)
                {
                    roomHash.Add(item, start.ToString());
                    start += 1;
                }

                //for循环选择的房间
                foreach (string rRoom in roomList)
                {
                    string RoomNo = "";

                    if (roomHash.ContainsKey(rRoom))
                        RoomNo = roomHash[rRoom];

                    if (RoomNo == "")
                        continue;

                    // Groups are matched by RoomNumber position, not by room name. Reordering the
                    // rooms attribute changes which ComposeGroups each name receives.
                    string xpathName = "ComposeGroup[@RoomNumber='" + RoomNo + "']";
                    //套组data 0
                    XmlNodeList composeList = node.SelectNodes(xpathName);

                    // NearbyRoom stores pairs for this room: slot 2k holds a NearWall value and
                    // slot 2k+1 the CID of the first ComposeGroup seen with it. Each group adds at
                    // most one pair, so Count * 2 slots are enough. The array is rebuilt for every
                    // room, so CIDs are never shared across rooms.
                    string[] NearbyRoom = new string[composeList.Count * 2];
                    foreach (XmlNode composeNode in composeList)
                    {
                        // Name and GoodsType are required on each ComposeGroup, and NearWall is
                        // optional with an empty-string default.
                        string CName = composeNode.Attributes.GetNamedItem("Name").Value;
                        string CGoodsType = composeNode.Attributes.GetNamedItem("GoodsType").Value;
                        string NearWall = composeNode.Attributes.GetNamedItem("NearWall") != null ? composeNode.Attributes.GetNamedItem("NearWall").Value : "";
                        string CID = "";
                        XmlNode cidNode = composeNode.Attributes.GetNamedItem("ID");
                        if (cidNode != null)
                        {
                            CID = cidNode.Value;
                            // CName gets the group's own ID as a suffix before the NearWall step.
                            // It therefore keeps the original ID even when CID is replaced below;
                            // for example, Name "W" with ID "9" gives CName "W9".
                            CName = CName + CID;
                        }
                        int index = 0;
                        // The first group of a room fills slots 0 and 1 and reads the ID attribute
                        // directly. If that group's NearWall is empty, slot 0 stays empty, so the
                        // next group also takes this branch and overwrites the pair.
                        if (NearbyRoom[0] == null || NearbyRoom[0] == "")
                        {
                            NearbyRoom[0] = NearWall;
                            NearbyRoom[1] = cidNode.Value;
                            index = 2;
                        }
                        else
                        {
                            int pCount = 0;
                            // Later groups scan the filled pairs up to the first empty slot. A
                            // pair with the same NearWall replaces CID with its stored value and
                            // sets index to -1; otherwise pCount ends at the next free slot. For
                            // groups P (ID 7, W1), Q (ID 9, W1) and R (ID 4, W2), the pairs become
                            // [W1,7,W2,4], and Q's rows get CID "7" but CName "Q9".
                            for (int i = 0; i < NearbyRoom.Length; i += 2)
                            {
                                if (NearbyRoom[i] != null && NearbyRoom[i] != "")
                                {
                                    if (NearbyRoom[i] == NearWall)
                                    {
                                        CID = NearbyRoom[i + 1];
                                        index = -1;
                                        break;
                                    }
                                    else
                                    {
                                        pCount += 2;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                            // index is still 0 only when no pair matched. The group's NearWall and
                            // CID then go into the first empty slot the scan reached.
                            if (index == 0)
                            {
                                NearbyRoom[pCount] = NearWall;
                                NearbyRoom[pCount + 1] = CID;
                            }
                        }


                        //柜体或者单体data 1
                        XmlNodeList singleList = composeNode.SelectNodes("SingleGroup");

                        string SName = "";

                        string TuoQi = "";

                        // sid numbers the SingleGroups of one ComposeGroup starting at 1 and rises
                        // for every group, cabinet ones included, while cabinet rows themselves
                        // get SID 0. For groups [柜体, 抽屉, 掩门], cabinet rows get SID 0, drawer rows
                        // SID 2 and door rows SID 3.
                        int sid = 1;
                        foreach (XmlNode singleNode in singleList)
                        {
                            //单体data 

                            #region 单体data

                            string SGoodsType = singleNode.Attributes.GetNamedItem("GoodsType").Value;
                            XmlNode SmemoNode = singleNode.Attributes.GetNamedItem("PanelType");
                            string Smemo = "";
                            string HoleWidth = "";
                            string HoleHeight = "";
                            string OpenDir = "";
                            string SWidth = "";
                            string SHeight = "";
                            string SDepth = "";
                            string Ctwidth = "";
                            string Ctheight = "";
                            string Ctdepth = "";
                            {
                                // All these values are reset for each SingleGroup. width, height
                                // and depth fill SWidth, SHeight and SDepth for every group. For
                                // non-cabinet groups the same three attributes are read again into
                                // Ctwidth, Ctheight and Ctdepth, together with holewidth,
                                // holeheight and OpenDir; for cabinets those stay empty.
                                XmlNode width = singleNode.Attributes.GetNamedItem("width");
                                XmlNode height = singleNode.Attributes.GetNamedItem("height");
                                XmlNode depth = singleNode.Attributes.GetNamedItem("depth");
                                SWidth = width != null ? width.Value : "";
                                SHeight = height != null ? height.Value : "";
                                SDepth = depth != null ? depth.Value : "";


                                if (SGoodsType != "柜体")
                                {
                                    XmlNode holewidth = singleNode.Attributes.GetNamedItem("holewidth");
                                    XmlNode holeheight = singleNode.Attributes.GetNamedItem("holeheight");
                                    HoleWidth = holewidth != null ? holewidth.Value : "";
                                    HoleHeight = holeheight != null ? holeheight.Value : "";

                                    XmlNode opendinr = singleNode.Attributes.GetNamedItem("OpenDir");
                                    OpenDir = opendinr != null ? opendinr.Value : "";

                                    XmlNode ctwidth = singleNode.Attributes.GetNamedItem("width");
                                    XmlNode ctheight = singleNode.Attributes.GetNamedItem("height");
                                    XmlNode ctdepth = singleNode.Attributes.GetNamedItem("depth");
                                    Ctwidth = ctwidth != null ? ctwidth.Value : "";
                                    Ctheight = ctheight != null ? ctheight.Value : "";
                                    Ctdepth = ctdepth != null ? ctdepth.Value : "";
                                }
                            }
                            // Smemo is the text of a direct Memo child element, not the Memo
                            // attribute that objects carry. It is empty when the child is missing.
                            XmlNode Smemo2 = singleNode.SelectSingleNode("Memo");
                            if (Smemo2 != null)
                            {
                                Smemo = Smemo2.InnerText;
                            }
                            string pType = "";
                            if (SmemoNode != null)
                            {
                                pType = SmemoNode.Value;
                            }

                            // Only GoodsType "柜体" counts as a cabinet here; PanelType plays no
                            // part in the choice. Non-cabinet groups must have a Name attribute
                            // for TuoQi.
                            if (SGoodsType == "柜体")
                            {
                                SName = "柜体";
                            }
                            else
                            {
                                TuoQi = singleNode.Attributes.GetNamedItem("Name").Value;
                            }


                            XmlNodeList objList = singleNode.SelectNodes("Object");

                            if (SGoodsType == "柜体")
                            {
                                foreach (XmlNode objNode in objList)
                                {
                                    PanelDataModel panelData = new PanelDataModel();
                                    panelData.OrderData = orderData;

                                    // CrmName and LinkCode are optional on each object and default
                                    // to empty strings. NearWall and the possibly shared CID come
                                    // from the ComposeGroup step above.
                                    XmlNode CrmName = objNode.Attributes.GetNamedItem("CrmName");
                                    panelData.CrmName = CrmName != null ? CrmName.Value : "";

                                    panelData.NearWall = NearWall;
                                    panelData.CID = CID;
                                    panelData.Room = rRoom;
                                    panelData.CName = CName;
                                    panelData.CGoodsType = CGoodsType;
                                    // SName is written as the literal "柜体" for every cabinet row,
                                    // so all cabinet rows of one ComposeGroup share it in the
                                    // merge key.
                                    panelData.SName = "柜体";
                                    panelData.Smemo = Smemo;
                                    panelData.SID = 0;
                                    panelData.SGoodsType = "柜体";
                                    panelData.OpenDir = OpenDir;
                                    panelData.SWidth = SWidth;
                                    panelData.SHeight = SHeight;
                                    panelData.SDepth = SDepth;
                                    panelData.Ctwidth = Ctwidth;
                                    panelData.Ctheight = Ctheight;
                                    panelData.Ctdepth = Ctdepth;

                                    XmlNode nNode = objNode.Attributes.GetNamedItem("Name");

                                    XmlNode memoNode = objNode.Attributes.GetNamedItem("Memo");

                                    XmlNode classNameNode = objNode.Attributes.GetNamedItem("class");

                                    XmlNode objTypeNode = objNode.Attributes.GetNamedItem("ObjType");

                                    panelData.Name = nNode != null ? nNode.Value : "";
                                    panelData.Memo = memoNode != null ? memoNode.Value : "";
                                    panelData.ClassName = classNameNode != null ? classNameNode.Value : "";
                                    panelData.ObjType = objTypeNode != null ? objTypeNode.Value : "";
                                    // Sect is read for any class other than "panel", including
                                    // objects that have no class attribute at all.
                                    if (panelData.ClassName != "panel")
                                    {
                                        XmlNode sectNode = objNode.Attributes.GetNamedItem("Sect");
                                        panelData.Sect = sectNode != null ? sectNode.Value : "";
                                    }

                                    XmlNode nodeID = objNode.Attributes.GetNamedItem("NodeID");
                                    panelData.NodeId = nodeID != null ? nodeID.Value : "";

                                    XmlNode LinkCode = objNode.Attributes.GetNamedItem("LinkCode");
                                    panelData.LinkCode = LinkCode != null ? LinkCode.Value : "";

                                    XmlNode matNode = objNode.SelectSingleNode("Material");

                                    if (matNode != null)
                                    {
                                        XmlNode baseNameNode = matNode.Attributes.GetNamedItem("BaseName");
                                        XmlNode colorNameNode = matNode.Attributes.GetNamedItem("ColorName");
                                        XmlNode partsNumberNode = matNode.Attributes.GetNamedItem("PartsNumber");
                                        XmlNode baseMatNode = matNode.Attributes.GetNamedItem("BaseMat");
                                        panelData.BaseName = baseNameNode != null ? baseNameNode.Value : "";
                                        panelData.ColorName = colorNameNode != null ? colorNameNode.Value : "";
                                        panelData.PartsNumber = partsNumberNode != null ? partsNumberNode.Value : "";
                                        panelData.BaseMat = baseMatNode != null ? baseMatNode.Value : "";
                                    }

                                    // The Var mapping is the same as in DealWithBillOfMater: six
                                    // NickNames, later duplicates overwrite earlier ones, and
                                    // NickName and Value are required.
                                    XmlNodeList varList = objNode.SelectNodes("Var");
                                    foreach (XmlNode varNode in varList)
                                    {
                                        string nickName = varNode.Attributes.GetNamedItem("NickName").Value;
                                        string value = varNode.Attributes.GetNamedItem("Value").Value;
                                        switch (nickName)
                                        {
                                            case "Length":
                                                panelData.LengthValue = value;
                                                break;
                                            case "Width":
                                                panelData.WidthValue = value;
                                                break;
                                            case "Thickness":
                                                panelData.DepthValue = value;
                                                break;
                                            case "EdgeSet":
                                                panelData.BandindSet = value;
                                                break;
                                            case "kLength":
                                                panelData.AutoCutLength = value;
                                                break;
                                            case "kWidth":
                                                panelData.AutoCutWidth = value;
                                                break;
                                        }
                                    }
                                    XmlNode cncNode = objNode.SelectSingleNode("CncCode");
                                    if (cncNode != null)
                                    {
                                        XmlNode code1Node = cncNode.Attributes.GetNamedItem("Code1");
                                        if (code1Node != null)
                                        {
                                            // Code1 and Code2 are made unique per order by
                                            // removing dashes and putting OrderCode in front; for
                                            // example, OrderCode "A01" and Code1 "12-34" give
                                            // "A011234". With no OrderCode, the prefix is the
                                            // current local time as yyyyMMddHHmmss. The time is
                                            // taken anew for each value, so codes from one run can
                                            // carry different seconds if the clock ticks between
                                            // them.
                                            string tag = code1Node.Value;
                                            if (orderData.OrderCode != "")
                                            {
                                                tag = orderData.OrderCode + tag.Replace("-", "");
                                            }
                                            else
                                            {
                                                tag = System.DateTime.Now.ToString("yyyyMMddHHmmss") + tag.Replace("-", "");
                                            }
                                            panelData.Code1 = tag;

                                        }
                                        else
                                        {
                                            panelData.Code1 = "";
                                        }
                                        XmlNode code2Node = cncNode.Attributes.GetNamedItem("Code2");
                                        if (code2Node != null)
                                        {
                                            string tag = code2Node.Value;
                                            if (orderData.OrderCode != "")
                                            {
                                                tag = orderData.OrderCode + tag.Replace("-", "");
                                            }
                                            else
                                            {
                                                tag = System.DateTime.Now.ToString("yyyyMMddHHmmss") + tag.Replace("-", "");
                                            }
                                            panelData.Code2 = tag;

                                        }
                                        else
                                        {
                                            panelData.Code2 = "";
                                        }

                                        XmlNode code3Node = cncNode.Attributes.GetNamedItem("Code");

                                        // Code always gets the OrderCode prefix, even when that
                                        // prefix is empty, and never a time stamp. A CncCode
                                        // element without a Code attribute throws here and ends
                                        // the parse.
                                        panelData.Code = orderData.OrderCode + code3Node.Value.Replace("-", "");
                                    }

                                    XmlNode linkpartsNode = objNode.SelectSingleNode("LinkParts");


                                    panelData.LinkPartsList = new List<LinkPartsDataModel>();
                                    if (linkpartsNode != null)
                                    {

                                        XmlNodeList linkList = linkpartsNode.ChildNodes;
                                        foreach (XmlNode itemNode in linkList)
                                        {
                                            LinkPartsDataModel linkePartsData = new LinkPartsDataModel();

                                            string linkName = itemNode.Attributes.GetNamedItem("Name").Value;
                                            XmlNode faceSideNode = itemNode.Attributes.GetNamedItem("FaceSide");
                                            XmlNode brandNode = itemNode.Attributes.GetNamedItem("Brand");
                                            XmlNode numberNode = itemNode.Attributes.GetNamedItem("Number");
                                            XmlNode specsNode = itemNode.Attributes.GetNamedItem("Specs");

                                            linkePartsData.LinkPartsName = linkName;
                                            linkePartsData.Count = 1;
                                            linkePartsData.FaceSide = faceSideNode != null ? faceSideNode.Value : "";
                                            linkePartsData.Number = numberNode != null ? numberNode.Value : "";
                                            linkePartsData.Specs = specsNode != null ? specsNode.Value : "";

                                            // Brand is not assigned in this branch, so every entry
                                            // keeps LinkPartsDataModel's default Brand. The merge
                                            // therefore separates entries only by name, number and
                                            // specs.
                                            List<LinkPartsDataModel> list = panelData.LinkPartsList.Where(a => a.LinkPartsName == linkName && a.Brand == linkePartsData.Brand && a.Number == linkePartsData.Number && a.Specs == linkePartsData.Specs).ToList();

                                            bool isadd = true;

                                            if (list.Count != 0)
                                            {
                                                foreach (var model in panelData.LinkPartsList)
                                                {
                                                    bool b = model.LinkPartsName == linkName && model.Brand == linkePartsData.Brand && model.Number == linkePartsData.Number && model.Specs == linkePartsData.Specs;
                                                    if (b)
                                                    {
                                                        model.Count += 1;
                                                        isadd = false;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (isadd)
                                            {
                                                panelData.LinkPartsList.Add(linkePartsData);

                                            }

                                        }

                                    }
                                    // Each Drill under DrillData becomes one DrillDataMode, in
                                    // document order. Name, Diam, Depth and Face are required, and
                                    // Length, X, Y, XA, YA, ZA, XE and YE are copied only when
                                    // present, otherwise left at their defaults. All values stay
                                    // strings.
                                    panelData.DrillDataList = new List<DrillDataMode>();

                                    XmlNodeList drillList = objNode.SelectNodes("DrillData/Drill");

                                    foreach (XmlNode drill in drillList)
                                    {
                                        DrillDataMode model = new DrillDataMode();
                                        string name = drill.Attributes.GetNamedItem("Name").Value;
                                        string diam = drill.Attributes.GetNamedItem("Diam").Value;
                                        string depth = drill.Attributes.GetNamedItem("Depth").Value;
                                        string face = drill.Attributes.GetNamedItem("Face").Value;
                                        model.Name = name;
                                        model.Diam = diam;
                                        model.Depth = depth;
                                        model.Face = face;
                                        XmlNode length = drill.Attributes.GetNamedItem("Length");
                                        if (length != null)
                                        {
                                            model.Length = length.Value;
                                        }
                                        XmlNode x = drill.Attributes.GetNamedItem("X");
                                        if (x != null)
                                        {
                                            model.X = x.Value;
                                        }
                                        XmlNode y = drill.Attributes.GetNamedItem("Y");
                                        if (y != null)
                                        {
                                            model.Y = y.Value;
                                        }
                                        XmlNode xa = drill.Attributes.GetNamedItem("XA");
                                        if (xa != null)
                                        {
                                            model.XA = xa.Value;
                                        }
                                        XmlNode ya = drill.Attributes.GetNamedItem("YA");
                                        if (ya != null)
                                        {
                                            model.YA = ya.Value;
                                        }
                                        XmlNode za = drill.Attributes.GetNamedItem("ZA");
                                        if (za != null)
                                        {
                                            model.ZA = za.Value;
                                        }
                                        XmlNode xe = drill.Attributes.GetNamedItem("XE");
                                        if (xe != null)
                                        {
                                            model.XE = xe.Value;
                                        }
                                        XmlNode ye = drill.Attributes.GetNamedItem("YE");
                                        if (ye != null)
                                        {
                                            model.YE = ye.Value;
                                        }
                                        panelData.DrillDataList.Add(model);
                                    }


                                    panelData.Number = 1;

                                    // This uses the same 19-field merge key as
                                    // DealWithBillOfMater, applied to the prefixed Code1 and
                                    // Code2. With no OrderCode, two otherwise equal panels can
                                    // receive different time prefixes and then stay as separate
                                    // rows.
                                    List<PanelDataModel> list2 = panelDataList.Where(a => a.CID == panelData.CID && a.Room == panelData.Room && a.CName == panelData.CName && a.CGoodsType == panelData.CGoodsType && a.SName == panelData.SName && a.SGoodsType == panelData.SGoodsType && a.Name == panelData.Name && a.Memo == panelData.Memo && a.ClassName == panelData.ClassName && a.BaseName == panelData.BaseName && a.ColorName == panelData.ColorName && a.LengthValue == panelData.LengthValue && a.WidthValue == panelData.WidthValue && a.DepthValue == panelData.DepthValue && a.BandindSet == panelData.BandindSet && a.AutoCutLength == panelData.AutoCutLength && a.AutoCutWidth == panelData.AutoCutWidth && a.Code1 == panelData.Code1 && a.Code2 == panelData.Code2).ToList();

                                    if (list2.Count != 0)
                                    {
                                        bool isadd = true;
                                        foreach (var model in list2)
                                        {
                                            bool b = model.CID == panelData.CID && model.Room == panelData.Room && model.CName == panelData.CName && model.CGoodsType == panelData.CGoodsType && model.SName == panelData.SName && model.SGoodsType == panelData.SGoodsType && model.Name == panelData.Name && model.Memo == panelData.Memo && model.ClassName == panelData.ClassName && model.BaseName == panelData.BaseName && model.ColorName == panelData.ColorName && model.LengthValue == panelData.LengthValue && model.WidthValue == panelData.WidthValue && model.DepthValue == panelData.DepthValue && model.BandindSet == panelData.BandindSet && model.AutoCutLength == panelData.AutoCutLength && model.AutoCutWidth == panelData.AutoCutWidth && model.Code1 == panelData.Code1 && model.Code2 == panelData.Code2;
                                            if (b)
                                            {
                                                model.Number += 1;
                                                // On a merge, the duplicate's LinkParts children are
                                                // walked again. For each child that already has an
                                                // equal entry in the new panel's own list, Count is
                                                // raised on the equal entry of the existing row.
                                                // With equal keys, the existing row's counts
                                                // therefore grow alongside Number; for example, an
                                                // entry with Count 2 becomes 4 after one merge.
                                                if (linkpartsNode != null)
                                                {
                                                    XmlNodeList linkList = linkpartsNode.ChildNodes;
                                                    foreach (XmlNode itemNode in linkList)
                                                    {
                                                        LinkPartsDataModel linkePartsData = new LinkPartsDataModel();

                                                        string linkName = itemNode.Attributes.GetNamedItem("Name").Value;
                                                        XmlNode faceSideNode = itemNode.Attributes.GetNamedItem("FaceSide");
                                                        XmlNode brandNode = itemNode.Attributes.GetNamedItem("Brand");
                                                        XmlNode numberNode = itemNode.Attributes.GetNamedItem("Number");
                                                        XmlNode specsNode = itemNode.Attributes.GetNamedItem("Specs");
                                                        linkePartsData.LinkPartsName = linkName;
                                                        linkePartsData.Count = 1;
                                                        linkePartsData.FaceSide = faceSideNode != null ? faceSideNode.Value : "";
                                                        linkePartsData.Brand = brandNode != null ? brandNode.Value : "";
                                                        linkePartsData.Number = numberNode != null ? numberNode.Value : "";
                                                        linkePartsData.Specs = specsNode != null ? specsNode.Value : "";
                                                        List<LinkPartsDataModel> list = panelData.LinkPartsList.Where(a => a.LinkPartsName == linkName && a.Brand == linkePartsData.Brand && a.Number == linkePartsData.Number && a.Specs == linkePartsData.Specs).ToList();

                                                        bool isaddLink = true;

                                                        if (list.Count != 0)
                                                        {
                                                            foreach (var modelspace in model.LinkPartsList)
                                                            {
                                                                bool bb = modelspace.LinkPartsName == linkName && modelspace.Brand == linkePartsData.Brand && modelspace.Number == linkePartsData.Number && modelspace.Specs == linkePartsData.Specs;
                                                                if (bb)
                                                                {
                                                                    modelspace.Count += 1;
                                                                    isaddLink = false;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        if (isaddLink)
                                                        {
                                                            panelData.LinkPartsList.Add(linkePartsData);

                                                        }

                                                    }

                                                }
                                                // The flag is cleared once any row in list2 matched,
                                                // which with the same predicate is every row in
                                                // list2. The new panel and its drill list are then
                                                // not added.
                                                isadd = false;
                                            }
                                        }
                                        if (isadd)
                                        {
                                            panelDataList.Add(panelData);
                                        }
                                    }
                                    else
                                    {
                                        panelDataList.Add(panelData);
                                    }

                                }
                            }
                            else
                            {
                                // Non-cabinet objects each become their own row, without merging.
                                // Each row carries TuoQi as SName, the running sid, and the
                                // SingleGroup's size, OpenDir and Ct values.
                                foreach (XmlNode objNode in objList)
                                {
                                    PanelDataModel panelData = new PanelDataModel();
                                    panelData.OrderData = orderData;

                                    XmlNode CrmName = objNode.Attributes.GetNamedItem("CrmName");
                                    panelData.CrmName = CrmName != null ? CrmName.Value : "";

                                    panelData.NearWall = NearWall;
                                    panelData.CID = CID;
                                    panelData.Room = rRoom;
                                    panelData.CName = CName;
                                    panelData.CGoodsType = CGoodsType;
                                    panelData.SName = TuoQi;
                                    panelData.Smemo = Smemo;
                                    panelData.SID = sid;
                                    panelData.SGoodsType = SGoodsType;
                                    panelData.OpenDir = OpenDir;
                                    panelData.Ctwidth = Ctwidth;
                                    panelData.Ctheight = Ctheight;
                                    panelData.Ctdepth = Ctdepth;

                                    // Hole sizes are copied only for these four exact door goods
                                    // types. Other non-cabinet groups read holewidth and
                                    // holeheight but leave the row's fields at their defaults.
                                    if (SGoodsType == "移门" || SGoodsType == "掩门" || (SGoodsType == "上翻门" || SGoodsType == "下翻门"))
                                    {
                                        panelData.HoleWidth = HoleWidth;
                                        panelData.HoleHeight = HoleHeight;
                                    }
                                    panelData.SWidth = SWidth;
                                    panelData.SHeight = SHeight;
                                    panelData.SDepth = SDepth;

                                    XmlNode nNode = objNode.Attributes.GetNamedItem("Name");

                                    XmlNode memoNode = objNode.Attributes.GetNamedItem("Memo");

                                    XmlNode classNameNode = objNode.Attributes.GetNamedItem("class");

                                    XmlNode objTypeNode = objNode.Attributes.GetNamedItem("ObjType");


                                    // Missing Name, Memo, class or ObjType attributes become empty
                                    // strings, so the "拉手" tests below never see null.
                                    panelData.Name = nNode != null ? nNode.Value : "";
                                    panelData.Memo = memoNode != null ? memoNode.Value : "";
                                    panelData.ClassName = classNameNode != null ? classNameNode.Value : "";
                                    panelData.ObjType = objTypeNode != null ? objTypeNode.Value : "";
                                    if (panelData.ClassName != "panel")
                                    {
                                        XmlNode sectNode = objNode.Attributes.GetNamedItem("Sect");
                                        panelData.Sect = sectNode != null ? sectNode.Value : "";
                                    }
                                    XmlNode nodeID = objNode.Attributes.GetNamedItem("NodeID");
                                    panelData.NodeId = nodeID != null ? nodeID.Value : "";

                                    XmlNode LinkCode = objNode.Attributes.GetNamedItem("LinkCode");
                                    panelData.LinkCode = LinkCode != null ? LinkCode.Value : "";

                                    // Unlike the first method, the handle test here is an exact
                                    // match on "拉手". A Name that merely contains it still reads
                                    // material and Var values.
                                    if (panelData.Name != "拉手")
                                    {
                                        XmlNode matNode = objNode.SelectSingleNode("Material");
                                        if (matNode != null)
                                        {
                                            XmlNode baseNameNode = matNode.Attributes.GetNamedItem("BaseName");
                                            XmlNode colorNameNode = matNode.Attributes.GetNamedItem("ColorName");
                                            XmlNode partsNumberNode = matNode.Attributes.GetNamedItem("PartsNumber");
                                            XmlNode baseMatNode = matNode.Attributes.GetNamedItem("BaseMat");
                                            panelData.BaseName = baseNameNode != null ? baseNameNode.Value : "";
                                            panelData.ColorName = colorNameNode != null ? colorNameNode.Value : "";
                                            panelData.PartsNumber = partsNumberNode != null ? partsNumberNode.Value : "";
                                            panelData.BaseMat = baseMatNode != null ? baseMatNode.Value : "";
                                        }
                                    }
                                    panelData.Number = 1;

                                    if (panelData.Name != "拉手")
                                    {
                                        XmlNodeList varList = objNode.SelectNodes("Var");
                                        foreach (XmlNode varNode in varList)
                                        {
                                            string nickName = varNode.Attributes.GetNamedItem("NickName").Value;
                                            string value = varNode.Attributes.GetNamedItem("Value").Value;
                                            switch (nickName)
                                            {
                                                case "Length":
                                                    panelData.LengthValue = value;
                                                    break;
                                                case "Width":
                                                    panelData.WidthValue = value;
                                                    break;
                                                case "Thickness":
                                                    panelData.DepthValue = value;
                                                    break;
                                                case "EdgeSet":
                                                    panelData.BandindSet = value;
                                                    break;
                                                case "kLength":
                                                    panelData.AutoCutLength = value;
                                                    break;
                                                case "kWidth":
                                                    panelData.AutoCutWidth = value;
                                                    break;
                                            }
                                        }

                                    }

                                    // Code1 and Code2 get the same dash removal and OrderCode or
                                    // time-stamp prefix as in the cabinet branch.
                                    XmlNode cncNode = objNode.SelectSingleNode("CncCode");


                                    if (cncNode != null)
                                    {
                                        XmlNode code1Node = cncNode.Attributes.GetNamedItem("Code1");
                                        if (code1Node != null)
                                        {
                                            string tag = code1Node.Value;
                                            if (orderData.OrderCode != "")
                                            {
                                                tag = orderData.OrderCode + tag.Replace("-", "");
                                            }
                                            else
                                            {
                                                tag = System.DateTime.Now.ToString("yyyyMMddHHmmss") + tag.Replace("-", "");
                                            }
                                            panelData.Code1 = tag;
                                        }
                                        else
                                        {
                                            panelData.Code1 = "";
                                        }
                                        XmlNode code2Node = cncNode.Attributes.GetNamedItem("Code2");
                                        if (code2Node != null)
                                        {
                                            string tag = code2Node.Value;
                                            if (orderData.OrderCode != "")
                                            {
                                                tag = orderData.OrderCode + tag.Replace("-", "");
                                            }
                                            else
                                            {
                                                tag = System.DateTime.Now.ToString("yyyyMMddHHmmss") + tag.Replace("-", "");
                                            }
                                            panelData.Code2 = tag;
                                        }
                                        else
                                        {
                                            panelData.Code2 = "";
                                        }
                                        XmlNode code3Node = cncNode.Attributes.GetNamedItem("Code");
                                        // Code loses its dashes but, unlike the cabinet branch,
                                        // gets no OrderCode prefix. A CncCode element without a
                                        // Code attribute throws here.
                                        panelData.Code = code3Node.Value.Replace("-", "");


                                    }
                                    XmlNode linkpartsNode = objNode.SelectSingleNode("LinkParts");

                                    panelData.LinkPartsList = new List<LinkPartsDataModel>();

                                    if (linkpartsNode != null)
                                    {
                                        XmlNodeList linkList = linkpartsNode.ChildNodes;
                                        foreach (XmlNode itemNode in linkList)
                                        {
                                            LinkPartsDataModel linkePartsData = new LinkPartsDataModel();

                                            // Name is required on each LinkParts child, while
                                            // FaceSide, Brand, Number and Specs are optional.
                                            string linkName = itemNode.Attributes.GetNamedItem("Name").Value;
                                            XmlNode faceSideNode = itemNode.Attributes.GetNamedItem("FaceSide");
                                            XmlNode brandNode = itemNode.Attributes.GetNamedItem("Brand");
                                            XmlNode numberNode = itemNode.Attributes.GetNamedItem("Number");
                                            XmlNode specsNode = itemNode.Attributes.GetNamedItem("Specs");
                                            linkePartsData.LinkPartsName = linkName;
                                            linkePartsData.Count = 1;
                                            linkePartsData.FaceSide = faceSideNode != null ? faceSideNode.Value : "";
                                            //部件品牌查询替换
                                            bool isrepalce = true;
                                            // PartsBrands is a ';'-separated list of "key,brand"
                                            // entries. Every entry whose key occurs in the link
                                            // part's name sets the brand, and later matches
                                            // override earlier ones; the value "品牌0" means the
                                            // Brand attribute from the XML is used instead. For
                                            // example, "K1,B1;K2,品牌0" gives Brand "B1" for a part
                                            // named "K1-x" and the XML Brand for "K2-x". A part
                                            // matched by no entry keeps its default Brand.
                                            string list = panelData.OrderData.PartsBrands.Trim();
                                            if (list != "")
                                            {
                                                // An entry without a comma, including the empty one
                                                // left by a trailing ';', is skipped.
                                                string[] tmp = list.Split(';');
                                                for (int i = 0; i < tmp.Length; i++)
                                                {
                                                    if (tmp[i].Contains(",") && linkName.Contains(tmp[i].Split(',')[0]))
                                                    {
                                                        if (tmp[i].Split(',')[1] == "品牌0")
                                                        {
                                                            linkePartsData.Brand = brandNode != null ? brandNode.Value : "";
                                                            // isrepalce also serves as the add flag for the
                                                            // merge step below. It is cleared here and again
                                                            // when a merge happens.
                                                            isrepalce = false;

                                                        }
                                                        else
                                                        {
                                                            linkePartsData.Brand = tmp[i].Split(',')[1];
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // An empty or whitespace-only PartsBrands sets every
                                                // link-part brand to an empty string and ignores the
                                                // Brand attribute.
                                                linkePartsData.Brand = "";
                                            }
                                            linkePartsData.Number = numberNode != null ? numberNode.Value : "";
                                            linkePartsData.Specs = specsNode != null ? specsNode.Value : "";

                                            // The merge key is the same as elsewhere: name, brand,
                                            // number and specs. The loop acts only while isrepalce
                                            // is still true and stops at the first equal entry,
                                            // raising its Count.
                                            List<LinkPartsDataModel> list2 = panelData.LinkPartsList.Where(a => a.LinkPartsName == linkName && a.Brand == linkePartsData.Brand && a.Number == linkePartsData.Number && a.Specs == linkePartsData.Specs).ToList();

                                            if (list2.Count != 0)
                                            {
                                                foreach (var model in panelData.LinkPartsList)
                                                {
                                                    if (isrepalce)
                                                    {
                                                        bool b = model.LinkPartsName == linkName && model.Brand == linkePartsData.Brand && model.Number == linkePartsData.Number && model.Specs == linkePartsData.Specs;
                                                        if (b)
                                                        {
                                                            model.Count += 1;
                                                            isrepalce = false;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            if (isrepalce)
                                            {
                                                panelData.LinkPartsList.Add(linkePartsData);
                                            }
                                        }
                                    }

                                    // Drill children are read exactly as in the cabinet branch. A
                                    // Drill lacking Name, Diam, Depth or Face throws and ends the
                                    // parse.
                                    panelData.DrillDataList = new List<DrillDataMode>();

                                    XmlNodeList drillList = objNode.SelectNodes("DrillData/Drill");

                                    foreach (XmlNode drill in drillList)
                                    {
                                        DrillDataMode model = new DrillDataMode();
                                        string name = drill.Attributes.GetNamedItem("Name").Value;
                                        string diam = drill.Attributes.GetNamedItem("Diam").Value;
                                        string depth = drill.Attributes.GetNamedItem("Depth").Value;
                                        string face = drill.Attributes.GetNamedItem("Face").Value;
                                        model.Name = name;
                                        model.Diam = diam;
                                        model.Depth = depth;
                                        model.Face = face;
                                        XmlNode length = drill.Attributes.GetNamedItem("Length");
                                        if (length != null)
                                        {
                                            model.Length = length.Value;
                                        }
                                        XmlNode x = drill.Attributes.GetNamedItem("X");
                                        if (x != null)
                                        {
                                            model.X = x.Value;
                                        }
                                        XmlNode y = drill.Attributes.GetNamedItem("Y");
                                        if (y != null)
                                        {
                                            model.Y = y.Value;
                                        }
                                        XmlNode xa = drill.Attributes.GetNamedItem("XA");
                                        if (xa != null)
                                        {
                                            model.XA = xa.Value;
                                        }
                                        XmlNode ya = drill.Attributes.GetNamedItem("YA");
                                        if (ya != null)
                                        {
                                            model.YA = ya.Value;
                                        }
                                        XmlNode za = drill.Attributes.GetNamedItem("ZA");
                                        if (za != null)
                                        {
                                            model.ZA = za.Value;
                                        }
                                        XmlNode xe = drill.Attributes.GetNamedItem("XE");
                                        if (xe != null)
                                        {
                                            model.XE = xe.Value;
                                        }
                                        XmlNode ye = drill.Attributes.GetNamedItem("YE");
                                        if (ye != null)
                                        {
                                            model.YE = ye.Value;
                                        }
                                        panelData.DrillDataList.Add(model);
                                    }



                                    // Rows are appended directly, so two identical door panels in
                                    // one group give two rows.
                                    panelDataList.Add(panelData);

                                }
                            }
                            #endregion

                            // Drawer groups get one extra hardware row after their object rows.
                            // The row object is created once before the loop, and each Track
                            // overwrites its fields, so with two Track children only the last
                            // one's Name and Count remain. The row is added even when there is no
                            // Track at all, and it then carries only OrderData.
                            if (SGoodsType == "抽屉")
                            {

                                XmlNodeList trackList = singleNode.SelectNodes("Track");
                                PanelDataModel panelData = new PanelDataModel();
                                panelData.OrderData = orderData;
                                foreach (XmlNode TrackNode in trackList)
                                {

                                    //滑轨
                                    panelData.CID = CID;
                                    panelData.Room = rRoom;
                                    panelData.CName = CName;
                                    panelData.CGoodsType = CGoodsType;
                                    panelData.SName = TuoQi;
                                    panelData.Smemo = Smemo;
                                    panelData.SID = sid;
                                    panelData.SGoodsType = SGoodsType;
                                    panelData.OpenDir = OpenDir;
                                    panelData.Ctwidth = Ctwidth;
                                    panelData.Ctheight = Ctheight;
                                    panelData.Ctdepth = Ctdepth;

                                    panelData.OrderData = orderData;
                                    panelData.Name = TrackNode.Attributes.GetNamedItem("Name").Value;

                                    // Count is required on each Track and must parse as an Int32.
                                    // Otherwise the exception ends the parse, leaving this drawer
                                    // row unadded.
                                    panelData.Number = Convert.ToInt32(TrackNode.Attributes.GetNamedItem("Count").Value);


                                    panelData.DrillDataList = new List<DrillDataMode>();
                                    panelData.LinkPartsList = new List<LinkPartsDataModel>();


                                }
                                panelDataList.Add(panelData);
                            }
                            // sid rises after every SingleGroup, including cabinet groups and
                            // drawers, so SID follows the group's position within its
                            // ComposeGroup.
                            sid += 1;
                        }
                    }

                }

                // A typed CNCDataModel.SceneBOM is obtained for the same path through
                // LocalCacheFactoy.FromFile. Its parts lists become extra rows after all the rows
                // from the XML walk. These parts rows ignore the room selection, because every
                // ComposeGroup in the model is visited.
                CNCDataModel.SceneBOM bom = BomExcelDLL.LocalCache.LocalCacheFactoy.FromFile<CNCDataModel.SceneBOM>(path);
                if (bom.SelParts != null)
                {
                    List<CNCDataModel.Parts> partsList = bom.SelParts.Parts;
                    foreach (var item in partsList)
                    {
                        // Parts rows fill only Name, the X-prefixed fields, OrderData and an empty
                        // LinkPartsList. They have no room, group, size or CNC code, and the
                        // numeric Count is turned into a string.
                        PanelDataModel panel = new PanelDataModel();
                        panel.LinkPartsList = new List<LinkPartsDataModel>();
                        panel.OrderData = orderData;
                        panel.Name = item.Name;
                        panel.Xbrand = item.Brand;
                        panel.Xcount = item.Count.ToString();
                        panel.XgoodsType = item.GoodsType;
                        panel.XNumber = item.Number;
                        panel.Xspecs = item.Specs;
                        panel.Xunit = item.Unit;
                        panelDataList.Add(panel);

                    }
                }

                if (bom != null)
                {
                    // Parts rows are ordered as follows: SelParts first, then for each
                    // ComposeGroup its own parts, followed by the parts of its SingleGroups.
                    List<CNCDataModel.ComposeGroup> group2 = bom.ComposeGroupList;

                    foreach (var item in group2)
                    {
                        // A ComposeGroup or SingleGroup without a parts list adds nothing. Its
                        // SingleGroups are still visited.
                        if (item.PartsList != null)
                        {
                            List<CNCDataModel.Parts> partsList2 = item.PartsList.Parts;
                            foreach (var model in partsList2)
                            {
                                PanelDataModel panel = new PanelDataModel();
                                panel.LinkPartsList = new List<LinkPartsDataModel>();
                                panel.OrderData = orderData;
                                panel.Name = model.Name;
                                panel.Xbrand = model.Brand;
                                panel.Xcount = model.Count.ToString();
                                panel.XgoodsType = model.GoodsType;
                                panel.XNumber = model.Number;
                                panel.Xspecs = model.Specs;
                                panel.Xunit = model.Unit;
                                panelDataList.Add(panel);

                            }
                        }
                        List<CNCDataModel.SingleGroup> group3 = item.SingleGroupList;
                        foreach (var item2 in group3)
                        {
                            if (item2.PartsList != null)
                            {

                                List<CNCDataModel.Parts> partslist3 = item2.PartsList.Parts;
                                foreach (var model in partslist3)
                                {
                                    PanelDataModel panel = new PanelDataModel();
                                    panel.LinkPartsList = new List<LinkPartsDataModel>();
                                    panel.OrderData = orderData;
                                    panel.Name = model.Name;
                                    panel.Xbrand = model.Brand;
                                    panel.Xcount = model.Count.ToString();
                                    panel.XgoodsType = model.GoodsType;
                                    panel.XNumber = model.Number;
                                    panel.Xspecs = model.Specs;
                                    panel.Xunit = model.Unit;
                                    panelDataList.Add(panel);

                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // A failure is logged and the rows built so far are returned. If the typed load or
                // the parts step fails, all rows from the XML walk are still returned, but some or
                // all parts rows are missing.
                LogHelper.WriteLog(typeof(DataHanderHelp), ex);
            }
            return panelDataList;
        }
        /// <summary>
        /// 处理参数化的CNCBOM
        /// </summary>
        /// <param name="path"></param>
        public static List<PanelDataModel> DealWidthCNCData(string path)
        {
            // Builds plain, unmerged rows for every Object of the selected rooms, with drill data
            // but without OrderData, CrmName, LinkCode or link parts. The list is created before
            // the try, so even a failure in Load returns an empty list rather than null.
            List<PanelDataModel> panelDataList = new List<PanelDataModel>();

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);


                XmlNode node = doc.SelectSingleNode("SceneBOM");

                //加载场景显示几个，选择了几个出图，就再出几个
                string rooms = node.Attributes.GetNamedItem("rooms").Value;
                // rooms is required on the root here. Without it, GetNamedItem returns null,
                // .Value throws and the result is empty. The room-to-number mapping otherwise
                // works as in DealWithBillOfMater2, including the ArgumentException on repeated
                // names.
                string[] roomList = rooms.Split(',');

                Dictionary<string, string> roomHash = new Dictionary<string, string>();
                int start = 1;
                foreach (var item in roomList)
                {
                    roomHash.Add(item, start.ToString());
                    start += 1;
                }

                //for循环选择的房间
                foreach (string rRoom in roomList)
                {
                    string RoomNo = "";

                    if (roomHash.ContainsKey(rRoom))
                        RoomNo = roomHash[rRoom];

                    if (RoomNo == "")
                        continue;

                    string xpathName = "ComposeGroup[@RoomNumber='" + RoomNo + "']";
                    //套组data 0
                    XmlNodeList composeList = node.SelectNodes(xpathName);
                    foreach (XmlNode composeNode in composeList)
                    {
                        // ComposeGroup Name and GoodsType are required, and the ID only fills CID.
                        // CName keeps no ID suffix and no NearWall sharing is done.
                        string CName = composeNode.Attributes.GetNamedItem("Name").Value;
                        string CGoodsType = composeNode.Attributes.GetNamedItem("GoodsType").Value;
                        string CID = "";
                        XmlNode cidNode = composeNode.Attributes.GetNamedItem("ID");
                        if (cidNode != null)
                        {
                            CID = cidNode.Value;
                        }
                        //柜体或者单体data 1
                        XmlNodeList singleList = composeNode.SelectNodes("SingleGroup");
                        string SName = "";
                        string TuoQi = "";
                        foreach (XmlNode singleNode in singleList)
                        {
                            //单体data 
                            string SGoodsType = singleNode.Attributes.GetNamedItem("GoodsType").Value;

                            // SName is the Name of the latest "柜体" SingleGroup met in this
                            // ComposeGroup. It is put on every row that follows, non-cabinet rows
                            // included, while rows from groups before the first cabinet get an
                            // empty SName.
                            if (SGoodsType == "柜体")
                            {
                                SName = singleNode.Attributes.GetNamedItem("Name").Value;
                            }
                            else if ((!SGoodsType.Contains("板")))
                            {
                                TuoQi = singleNode.Attributes.GetNamedItem("Name").Value;
                            }



                            // Only direct Object children are read, and every one of them becomes
                            // a row. No name-based filtering is applied apart from the "拉手" test.
                            XmlNodeList objList = singleNode.SelectNodes("Object");


                            foreach (XmlNode objNode in objList)
                            {

                                PanelDataModel panelData = new PanelDataModel();
                                panelData.CID = CID;
                                panelData.Room = rRoom;
                                panelData.CName = CName;
                                panelData.CGoodsType = CGoodsType;
                                panelData.SName = SName;
                                panelData.SGoodsType = SGoodsType;

                                XmlNode nNode = objNode.Attributes.GetNamedItem("Name");

                                XmlNode memoNode = objNode.Attributes.GetNamedItem("Memo");

                                XmlNode classNameNode = objNode.Attributes.GetNamedItem("class");

                                // Missing Name, Memo or class attributes become empty strings, so
                                // the exact "拉手" tests below see "" rather than null.
                                if (nNode != null)
                                {
                                    panelData.Name = nNode.Value;
                                }
                                else
                                {
                                    panelData.Name = "";
                                }
                                if (memoNode != null)
                                {
                                    panelData.Memo = memoNode.Value;
                                }
                                else
                                {
                                    panelData.Memo = "";
                                }
                                if (classNameNode != null)
                                {
                                    panelData.ClassName = classNameNode.Value;
                                }
                                else
                                {
                                    panelData.ClassName = "";
                                }
                                // Only BaseName and ColorName are read from Material here.
                                // PartsNumber and BaseMat stay at their defaults.
                                if (panelData.Name != "拉手")
                                {
                                    XmlNode matNode = objNode.SelectSingleNode("Material");
                                    if (matNode != null)
                                    {
                                        XmlNode baseNameNode = matNode.Attributes.GetNamedItem("BaseName");
                                        XmlNode colorNameNode = matNode.Attributes.GetNamedItem("ColorName");
                                        if (baseNameNode != null)
                                        {
                                            panelData.BaseName = baseNameNode.Value;
                                        }
                                        else
                                        {
                                            panelData.BaseName = "";
                                        }
                                        if (colorNameNode != null)
                                        {
                                            panelData.ColorName = colorNameNode.Value;
                                        }
                                        else
                                        {
                                            panelData.ColorName = "";
                                        }
                                    }
                                }

                                if (panelData.Name != "拉手")
                                {
                                    XmlNodeList varList = objNode.SelectNodes("Var");
                                    foreach (XmlNode varNode in varList)
                                    {
                                        string nickName = varNode.Attributes.GetNamedItem("NickName").Value;
                                        string value = varNode.Attributes.GetNamedItem("Value").Value;
                                        switch (nickName)
                                        {
                                            case "Length":
                                                panelData.LengthValue = value;
                                                break;
                                            case "Width":
                                                panelData.WidthValue = value;
                                                break;
                                            case "Thickness":
                                                panelData.DepthValue = value;
                                                break;
                                            case "EdgeSet":
                                                panelData.BandindSet = value;
                                                break;
                                            case "kLength":
                                                panelData.AutoCutLength = value;
                                                break;
                                            case "kWidth":
                                                panelData.AutoCutWidth = value;
                                                break;
                                        }
                                    }

                                }

                                // CncCode is required on every object in this method. Without it,
                                // cncNode is null, the next line throws and the parse stops with
                                // the rows so far. The codes are copied as they are, with no
                                // prefix or dash removal.
                                XmlNode cncNode = objNode.SelectSingleNode("CncCode");


                                XmlNode code1Node = cncNode.Attributes.GetNamedItem("Code1");
                                if (code1Node != null)
                                {
                                    panelData.Code1 = code1Node.Value;
                                }
                                else
                                {
                                    panelData.Code1 = "";
                                }
                                XmlNode code2Node = cncNode.Attributes.GetNamedItem("Code2");
                                if (code2Node != null)
                                {
                                    panelData.Code2 = code2Node.Value;
                                }
                                else
                                {
                                    panelData.Code2 = "";
                                }

                                panelData.DrillDataList = new List<DrillDataMode>();

                                XmlNodeList drillList = objNode.SelectNodes("DrillData/Drill");

                                // Drill children are read as in DealWithBillOfMater2: four
                                // required attributes and eight optional ones, all kept as
                                // strings.
                                foreach (XmlNode drill in drillList)
                                {
                                    DrillDataMode model = new DrillDataMode();
                                    string name = drill.Attributes.GetNamedItem("Name").Value;
                                    string diam = drill.Attributes.GetNamedItem("Diam").Value;
                                    string depth = drill.Attributes.GetNamedItem("Depth").Value;
                                    string face = drill.Attributes.GetNamedItem("Face").Value;
                                    model.Name = name;
                                    model.Diam = diam;
                                    model.Depth = depth;
                                    model.Face = face;
                                    XmlNode length = drill.Attributes.GetNamedItem("Length");
                                    if (length != null)
                                    {
                                        model.Length = length.Value;
                                    }
                                    XmlNode x = drill.Attributes.GetNamedItem("X");
                                    if (x != null)
                                    {
                                        model.X = x.Value;
                                    }
                                    XmlNode y = drill.Attributes.GetNamedItem("Y");
                                    if (y != null)
                                    {
                                        model.Y = y.Value;
                                    }
                                    XmlNode xa = drill.Attributes.GetNamedItem("XA");
                                    if (xa != null)
                                    {
                                        model.XA = xa.Value;
                                    }
                                    XmlNode ya = drill.Attributes.GetNamedItem("YA");
                                    if (ya != null)
                                    {
                                        model.YA = ya.Value;
                                    }
                                    XmlNode za = drill.Attributes.GetNamedItem("ZA");
                                    if (za != null)
                                    {
                                        model.ZA = za.Value;
                                    }
                                    XmlNode xe = drill.Attributes.GetNamedItem("XE");
                                    if (xe != null)
                                    {
                                        model.XE = xe.Value;
                                    }
                                    XmlNode ye = drill.Attributes.GetNamedItem("YE");
                                    if (ye != null)
                                    {
                                        model.YE = ye.Value;
                                    }
                                    panelData.DrillDataList.Add(model);
                                }

                                // There is no merge step, and Number is not set here, so it keeps
                                // PanelDataModel's default. Two identical objects give two rows.
                                panelDataList.Add(panelData);


                            }
                        }
                    }

                }

                // The normal exit returns from inside the try. The return after the catch serves
                // only the failure path and hands back the partial list.
                return panelDataList;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(typeof(DataHanderHelp), ex);
            }
            return panelDataList;
        }

        /// <summary>
        /// 创建AttributeNode
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static XmlAttribute CreateNodeAttribute(XmlDocument doc, string name, string value)
        {
            // CreateAttribute makes an attribute owned by doc but attached to no element, so the
            // caller must append it.
            XmlAttribute attr = doc.CreateAttribute(name);
            attr.Value = value;
            return attr;
        }

        /// <summary>
        /// 创建ElementNode
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="elementName"></param>
        /// <param name="nameValue"></param>
        /// <param name="value"></param>
        /// <param name="desc"></param>
        /// <returns></returns>
        private static XmlNode CreateNodeElement(XmlDocument doc, string elementName, string nameValue, string value, string desc)
        {
            // Builds an element named elementName and appends name, value and desc attributes in
            // that order. The element is not inserted anywhere, so the caller must place it in
            // doc. An XmlNode created by one XmlDocument can't be appended into another.
            XmlNode info = doc.CreateElement(elementName);
            info.Attributes.Append(CreateNodeAttribute(doc, "name", nameValue));
            info.Attributes.Append(CreateNodeAttribute(doc, "value", value));
            info.Attributes.Append(CreateNodeAttribute(doc, "desc", desc));
            return info;
        }
    }


}
