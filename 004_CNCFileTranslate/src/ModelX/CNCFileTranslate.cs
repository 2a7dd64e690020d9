/*
 * Reads a scene bill-of-materials XML file from the work folder's Xml subfolder and turns it into
 * nested lists: ComposeGroup, then SingleGroup, then panel Object, and under each Object its Var
 * values, CncCode and drill operations. Each panel is also given a path under the CNC subfolder.
 * Helper's methods share only the static BiesseCNCFolder setting, and AllXmlData resolves its file
 * name through Fpath before loading. The other helpers write text to a .bpp file or return child
 * nodes from any XML file. Shape is a two-attribute type for XmlSerializer.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using System.Configuration;

using System.Windows.Forms;
using System.Xml.Serialization;
using CNCFileTranslate.DocumentDataModel;
using Object = CNCFileTranslate.DocumentDataModel.Object;
using Var = CNCDataModel.Var;
using System.Security.Principal;
using System.ComponentModel.Design;

namespace ModelX
{
    /// <summary>
    /// Stateless static helpers whose file locations all build on BiesseCNCFolder. None of them
    /// catches exceptions, so I/O and XML errors reach the caller.
    /// </summary>
    public class Helper
    {
        /// <summary>
        /// BiesseCNC 工作目录 (holds Xml\ and CNC\): appSettings key "BiesseCNCFolder", by default
        /// E:\BiesseCNC\BiesseCNC.
        /// </summary>
        public static string BiesseCNCFolder = ConfigurationManager.AppSettings["BiesseCNCFolder"] ?? "E:\\BiesseCNC\\BiesseCNC";

        /// <summary>
        /// 设置xml文件的根节点
        /// </summary>
        /// <param name="xmlpath">路径</param>
        /// <param name="rootNode">层级1</param>
        /// <param name="kidsNode">层级2</param>
        /// <returns></returns>
        public static XmlNodeList ToConfig(string xmlpath, string rootNode, string kidsNode)
            {
                // The root element must be named rootNode. Otherwise SelectSingleNode returns null
                // and the SelectNodes call on it throws NullReferenceException.
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(xmlpath);
                XmlNode node = xDoc.SelectSingleNode("/" + rootNode);
                // The "./" prefix matches only direct children of the root, not deeper
                // descendants. For example, ToConfig(p, "Config", "Item") returns each Config/Item
                // element.
                XmlNodeList xn = node.SelectNodes("./" + kidsNode);

                return xn;
            }

        /// <summary>
        /// 生成cnc文件
        /// </summary>
        /// <param name="strCncCode">cnc名字</param>
        /// <param name="strCNC">cnc内容</param>
        public static void BiesseCNCByte(string strCncCode, StringBuilder strCNC)
            {
                string strContent = strCNC.ToString();

                // Encoding.UTF8.GetBytes returns only the encoded characters with no byte-order
                // mark, so the file starts with the first character of the content.
                byte[] buffer = System.Text.Encoding.UTF8.GetBytes(strContent);
                // The name is used as given. A bare name therefore lands in the process's current
                // directory, not under BiesseCNCFolder. For example, "A01" becomes "A01.bpp".
                string path = strCncCode + ".bpp";
                // FileMode.Create truncates an existing file of the same name, so every call fully
                // replaces the earlier content.
                FileStream stream = new FileStream(path, FileMode.Create);

                stream.Write(buffer, 0, buffer.Length);
                stream.Close();
            }

        /// <summary>
        /// 判断文件是否存在
        /// </summary>
        /// <param name="path">文件名</param>
        /// <returns>0未传入路径 2文件存在</returns>
        public static int Ffile(string path)
            {
                string pathact = BiesseCNCFolder + "\\Xml\\";
                pathact += path;
                if (pathact == "" || pathact == null)
                {
                    return 0;
                }
                else
                {
                    return 2;
                }
            }

        /// <summary>
        /// 文件存储
        /// </summary>
        /// <param name="path">文件名</param>
        /// <returns>存储路径</returns>
        public static string Fpath(string path)
            {
                // The folder value must not end with a backslash, because "\\Xml\\" is appended
                // directly. For example, "scene.xml" with the default folder gives
                // E:\BiesseCNC\BiesseCNC\Xml\scene.xml.
                string pathact = BiesseCNCFolder + "\\Xml\\";
                pathact += path;
                return pathact;
            }

        /// <summary>
        /// xml文件遍历
        /// </summary>
        /// <param name="path">xml文件名</param>
        /// <returns>SceneBOM[ComposeGroup[SingleGroup[Object[Var[]...]...]...]</returns>
        public static List<ComposeGroup> AllXmlData(string path)
            {
                // The document's root must be SceneBOM, and every attribute read below must be
                // present. Attributes["..."] yields null for a missing attribute, and .InnerText
                // on it throws NullReferenceException, which aborts the whole load.
                XmlDocument xDoc = new XmlDocument();
                string patt = Fpath(path);
                xDoc.Load(patt);
                XmlNode node = xDoc.SelectSingleNode("/SceneBOM");
                XmlNodeList xn = node.SelectNodes("./ComposeGroup");
                List<ComposeGroup> composegroup = new List<ComposeGroup>();

                foreach (XmlNode node1 in xn)
                {
                    ComposeGroup composegroup1 = new ComposeGroup();
                    // SelectSingleNode(".") returns node1 itself, so these lines read attributes
                    // of the current ComposeGroup element.
                    string cgName = node1.SelectSingleNode(".").Attributes["Name"].InnerText;
                    string cgGoodsType = node1.SelectSingleNode(".").Attributes["GoodsType"].InnerText;
                    string cgRoomNum = node1.SelectSingleNode(".").Attributes["RoomNumber"].InnerText;
                    string cgId = node1.SelectSingleNode(".").Attributes["ID"].InnerText;

                    XmlNodeList SingleGroup = node1.SelectNodes("./SingleGroup");
                    List<SingleGroup> singlegroup = new List<SingleGroup>();

                    foreach (XmlNode node2 in SingleGroup)
                    {
                        SingleGroup singlegroup1 = new SingleGroup();
                        string sgName = node2.SelectSingleNode(".").Attributes["Name"].InnerText;
                        string sgGoodsType = node2.SelectSingleNode(".").Attributes["GoodsType"].InnerText;

                        XmlNodeList Object = node2.SelectNodes("./Object");
                        List<Object> obj = new List<Object>();
                        foreach (XmlNode node3 in Object)
                        {
                            Object obj1 = new Object();
                            // The class attribute is compared case-sensitively. An Object with
                            // class "Panel" is therefore skipped just like any other non-panel
                            // Object.
                            string cclass = node3.SelectSingleNode(".").Attributes["class"].InnerText;
                            if (cclass != "panel")
                            {
                                // An Object whose class attribute is not "panel" is skipped, and
                                // the scan goes on with the next Object of this SingleGroup.
                                continue;
                            }
                            string ccName = node3.SelectSingleNode(".").Attributes["Name"].InnerText;

                            // Vars are kept in document order as plain strings. No conversion or
                            // validation happens here, so numeric Values stay text.
                            XmlNodeList Var = node3.SelectNodes("./Var");
                            List<Var> vari = new List<Var>();
                            foreach (XmlNode node4 in Var)
                            {
                                Var vari1 = new Var();
                                string varName = node4.SelectSingleNode(".").Attributes["Name"].InnerText;
                                string varNickName = node4.SelectSingleNode(".").Attributes["NickName"].InnerText;
                                string varVal = node4.SelectSingleNode(".").Attributes["Value"].InnerText;

                                vari1.Name = varName;
                                vari1.NickName = varNickName;
                                vari1.Value = varVal;
                                vari.Add(vari1);
                            }

                            // Every panel Object must have a CncCode child. Code1 and Code2 are
                            // optional: GetNamedItem returns null when one is absent, and the
                            // property then stays at its default.
                            XmlNode ndCode1 = node3.SelectSingleNode("./CncCode").Attributes.GetNamedItem("Code1");
                            XmlNode ndCode2 = node3.SelectSingleNode("./CncCode").Attributes.GetNamedItem("Code2");
                            CncCode cncCode = new CncCode();
                            if (ndCode1 != null)
                            {
                                cncCode.Code1 = node3.SelectSingleNode("./CncCode").Attributes["Code1"].InnerText;
                            }
                            if (ndCode2 != null)
                            {
                                cncCode.Code2 = node3.SelectSingleNode("./CncCode").Attributes["Code2"].InnerText;
                            }

                            XmlNodeList DrillData = node3.SelectNodes("./DrillData");
                            List<DrillData> drillData = new List<DrillData>();
                            // This loop variable reuses the name node4 from the Var loop, but its
                            // scope is separate: it walks DrillData children, each holding Drill
                            // elements.
                            foreach (XmlNode node4 in DrillData)
                            {
                                DrillData drillData1 = new DrillData();
                                string ddName = node4.SelectSingleNode(".").Attributes["Name"].InnerText;

                                XmlNodeList SpecialDrill = node4.SelectNodes("./Drill");
                                List<SpecialDrill> specialDrill = new List<SpecialDrill>();
                                foreach (XmlNode node5 in SpecialDrill)
                                {
                                    SpecialDrill specialDrill1 = new SpecialDrill();
                                    // All eight of these attributes are required on every Drill,
                                    // whatever its kind.
                                    string sdName = node5.SelectSingleNode(".").Attributes["Name"].InnerText;
                                    string sdDiam = node5.SelectSingleNode(".").Attributes["Diam"].InnerText;
                                    string sdDepth = node5.SelectSingleNode(".").Attributes["Depth"].InnerText;
                                    string sdFace = node5.SelectSingleNode(".").Attributes["Face"].InnerText;
                                    string sdX = node5.SelectSingleNode(".").Attributes["X"].InnerText;
                                    string sdY = node5.SelectSingleNode(".").Attributes["Y"].InnerText;
                                    string sdXA = node5.SelectSingleNode(".").Attributes["XA"].InnerText;
                                    string sdYA = node5.SelectSingleNode(".").Attributes["YA"].InnerText;

                                    specialDrill1.Depth = sdDepth;
                                    specialDrill1.Diam = sdDiam;
                                    specialDrill1.Face = sdFace;
                                    specialDrill1.Name = sdName;
                                    specialDrill1.X = sdX;
                                    specialDrill1.Y = sdY;
                                    specialDrill1.XA = sdXA;
                                    specialDrill1.YA = sdYA;
                                    //开槽有数据
                                    if (sdName == "开槽")
                                    {
                                        string sdLeng = node5.SelectSingleNode(".").Attributes["Length"].InnerText;
                                        string sdXE = node5.SelectSingleNode(".").Attributes["XE"].InnerText;
                                        string sdYE = node5.SelectSingleNode(".").Attributes["YE"].InnerText;

                                        specialDrill1.Length = sdLeng;
                                        specialDrill1.XE = sdXE;
                                        specialDrill1.YE = sdYE;

                                        specialDrill.Add(specialDrill1);
                                    }
                                    else
                                    {
                                        string sdZA = node5.SelectSingleNode(".").Attributes["ZA"].InnerText;
                                        specialDrill1.ZA = sdZA;

                                        specialDrill.Add(specialDrill1);
                                    }
                                }
                                drillData1.Name = ddName;
                                drillData1.SpecialDrill = specialDrill;

                                drillData.Add(drillData1);
                            }

                            string cncPath;
                            // Code1 wins over Code2 when both are present. For example, Code1
                            // "A01" gives E:\BiesseCNC\BiesseCNC\CNC\A01. If neither attribute
                            // exists, the null concatenates as empty, and the path ends at the CNC
                            // folder itself.
                            if (cncCode.Code1 != null)
                            {
                                string code1 = cncCode.Code1;
                                cncPath = BiesseCNCFolder + "\\CNC\\" + code1;
                            }
                            else
                            {
                                string code1 = cncCode.Code2;
                                cncPath = BiesseCNCFolder + "\\CNC\\" + code1;
                            }



                            // cclass is stored even though it can only be "panel" at this point,
                            // because other classes were skipped above.
                            obj1.CncPath = cncPath;
                            obj1.cclass = cclass;
                            obj1.CncCode = cncCode;
                            obj1.DrillData = drillData;
                            obj1.Name = ccName;
                            obj1.Var = vari;
                            obj.Add(obj1);
                        }
                        // A SingleGroup is still added when all of its Objects were skipped, and
                        // it then carries an empty Object list. Likewise, a ComposeGroup is kept
                        // with an empty SingleGroup list.
                        singlegroup1.GoodsType = sgGoodsType;
                        singlegroup1.Name = sgName;
                        singlegroup1.Object = obj;
                        singlegroup.Add(singlegroup1);
                    }
                    composegroup1.GoodsType = cgGoodsType;
                    composegroup1.ID = cgId;
                    composegroup1.Name = cgName;
                    composegroup1.RoomNumber = cgRoomNum;
                    composegroup1.SingleGroup = singlegroup;
                    composegroup.Add(composegroup1);
                }
                // The result is one ComposeGroup per ComposeGroup element, in document order. It
                // is an empty list when SceneBOM has no ComposeGroup children.
                return composegroup;
            }
    }
}
namespace CNCFileTranslate.DocumentDataModel
{
    /// <summary>
    /// Two strings that XmlSerializer writes and reads as the XML attributes data and type on a
    /// Shape element, not as child elements. When a property is null, its attribute is left out on
    /// writing.
    /// </summary>
    public class Shape
    {
        string strdata;
        string strType;
        [XmlAttribute]
        public string data { get => strdata; set => strdata = value; }
        [XmlAttribute]
        public string type { get => strType; set => strType = value; }
    }
}
