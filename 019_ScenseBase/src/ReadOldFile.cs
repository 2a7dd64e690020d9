/*
 * Reads legacy house-layout data from three sources into an OldObject of walls, doors, windows,
 * balconies, ceiling polygons and extra XML blocks: a plain-text record format, an XML format read
 * through Common_XMLHelper, and a string returned by the native HouseData export. Every parser
 * ends by passing its OldObject to DisPoseData, which stores it on the scene as YYF_OldObjData,
 * runs the scene's "ReadOldFile" command once under each operate mode whose list has items,
 * assigns floor polygons to rooms, then finishes and redraws. The scene in m_sence must be set
 * before any parse runs, because the parsers and DisPoseData dereference it; within this class
 * only Read_AutoHouse assigns it. XML coordinates have their Y negated, while plain-text lengths
 * and positions are multiplied by a global scale read from the first record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CXML_XMLHelper;
using System.Xml;
using System.Drawing;
using CXMTWall;
using System.Runtime.InteropServices;
using System.IO;

namespace ScenseBase
{
    /// <summary>
    /// 读取旧版数据
    /// </summary>
    public class ReadOldFile
    {
        /// <summary>
        /// Scene that receives the parsed objects. ReadOld_TxtContent, Comp_3WJ_DoowWin,
        /// Dis_AutoHouse and DisPoseData all dereference it, so ReadFile needs it assigned by the
        /// caller first.
        /// </summary>
        public Scene m_sence { get; set; }
        /// <summary>
        /// Holds the whole plain-text file with its line breaks removed. ReadFile resets it for each
        /// file.
        /// </summary>
        private string Context = "";
        /// <summary>
        /// Native export that takes a file path and a scale and writes its result as text into
        /// retVal. Read_AutoHouse parses that text as '!'-separated records of ';'-separated
        /// fields.
        /// </summary>
        [DllImport(@"housedll.dll", EntryPoint = "HouseData")]
        public static extern bool HouseData(string path, float scal,StringBuilder retVal);

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="tp"></param>
        public void ReadFile(string Path, Old_DataSours_TP tp)
        {
            // OldSH files are read as plain text with the system default encoding. OldSvj files
            // are parsed as XML. Any other source type does nothing.
            if (tp == Old_DataSours_TP.OldSH)
            {   StreamReader sr = new StreamReader(Path, System.Text.Encoding.Default);
                Context = "";
                string line; 
                // Lines are appended with no separator, so a record split across two lines is
                // joined directly.
                while ((line = sr.ReadLine()) != null)
                {
                    Context +=line;
                } 
                // Splitting with StringSplitOptions.None always yields at least one element. Index
                // 0 is therefore the text before the first "|||", or the whole text when there is
                // none.
                var s = Context.Split(new string[] {"|||"}, StringSplitOptions.None)[0];
                ReadOld_TxtContent(s);
            }
            else if (tp == Old_DataSours_TP.OldSvj)
            {
                Read3WJ_TxtContext(Path);
            }
        }
        /// <summary>
        /// 读取数据
        /// </summary>
        public void Read_AutoHouse(Scene scene, string filePath, float scale)
        {
            // The scene is assigned before the native call because Dis_AutoHouse reads its wall
            // height and DisPoseData drives it.
            m_sence = scene;
            // The StringBuilder is marshalled as an output buffer, and its capacity limits how
            // much text the native call can return.
            System.Text.StringBuilder sb = new StringBuilder(1000000);
            sb.Clear();
            // Parsing is skipped only when the buffer comes back empty. The bool result of the
            // call is not consulted.
            HouseData(filePath, scale, sb);
            string buildContext = sb.ToString();
            if (buildContext != "")
            {
                Dis_AutoHouse(buildContext);
            }
        }
        /// <summary>
        /// 解析自动建模文件
        /// </summary>
        /// <param name="data"></param>
        public void Dis_AutoHouse(string data)
        {
            // Each '!'-separated record holds width;start "x,y";end "x,y";kind. For example,
            // "240;0,0;3000,0;0" becomes a 240-wide wall from (0,0) to (3000,0). Kind codes other
            // than 0 to 3 produce nothing.
            OldObject obj = new OldObject(Old_DataSours_TP.CADFile);
            string[] str = data.Split('!');
            foreach (string mm in str)
            {
                string[] itemData = mm.Split(';');
                // Records with fewer than four fields are skipped, such as the empty piece after a
                // trailing '!'. A malformed width or coordinate throws out of the whole method,
                // because nothing here catches it.
                if (itemData.Length > 3)
                {
                    //变量定义						
                    float item_w = GetFloat(itemData[0]);
                    // A point without a comma comes back as (0,0).
                    PointF sp = GetPointF(itemData[1]), ep = GetPointF(itemData[2]);

                    ///墙位置;门位置; 窗位置; 阳台位置;0:普通墙，1: 门洞，2: 窗洞 3:推拉门

                    //墙
                    if (itemData[3] == "0")
                    {
                        OldWallDT wall = new OldWallDT();
                        // The record carries no height, so every wall takes the scene's current
                        // wall height.
                        wall.WallHeight = m_sence.N_Paramets.N_WallHeight;
                        wall.WallWidth = item_w;
                        wall.StartPT = sp;
                        wall.EndtPT = ep;
                        obj.Walls.Add(wall);
                    }
                    //门
                    if (itemData[3] == "1")
                    {
                        //计算长度
                        double dis = CalTool.GetLineLength(sp, ep);
                        // A door spans its segment, and both Width and Length take the segment
                        // length. For example, (0,0)-(900,0) gives 900 with its centre at (450,0).
                        // Angle is always 0 whatever the segment's direction.
                        PointF center = CalTool.Get2PointCenter(sp, ep);

                        OldDoorDT door = new OldDoorDT();
                        door.DoorName = "平开门";
                        door.Width = Convert.ToSingle(dis);
                        door.Length = Convert.ToSingle(dis);
                        door.CenterPT = center;
                        door.Angle = 0;
                        door.ClassName = "";
                        obj.Doors.Add(door);
                    }
                    //窗
                    if (itemData[3] == "2")
                    {
                        //计算长度
                        double dis = CalTool.GetLineLength(sp, ep);
                        // For windows the segment length becomes Width, while Length takes the
                        // record's first field, the same field that walls use as thickness.
                        PointF center = CalTool.Get2PointCenter(sp, ep);
                        OldWindowDT win = new OldWindowDT();
                        win.WindowName = "平开窗";
                        win.Width = Convert.ToSingle(dis);
                        win.Length = item_w;
                        win.CenterPT = center;
                        win.Angle = 0;
                        win.ClassName = "";
                        obj.Windows.Add(win);
                    }
                    //推拉门
                    if (itemData[3] == "3")
                    {
                        //计算长度
                        double dis = CalTool.GetLineLength(sp, ep);
                        // Sliding doors follow the window pattern: Width is the segment length and
                        // Length is the record's width field.
                        PointF center = CalTool.Get2PointCenter(sp, ep);
                        OldDoorDT door = new OldDoorDT();
                        door.DoorName = "推拉门";
                        door.Width = Convert.ToSingle(dis);
                        door.Length = item_w;
                        door.CenterPT = center;
                        door.Angle = 0;
                        door.ClassName = "";
                        obj.Doors.Add(door);
                    }
                }
            }
            // Called even when no record matched. DisPoseData then skips every empty category but
            // still finishes and redraws the scene.
            DisPoseData(obj);
        }


        /// <summary>
        /// Parses "x,y" with float.Parse in the current culture. If there are fewer than two comma
        /// parts it returns (0,0), and a non-numeric part throws FormatException.
        /// </summary>
        public PointF GetPointF(string calPT)
        {
            PointF point = new PointF();
            string[] strDT = calPT.Split(new char[] { ',' });
            if (strDT.Length > 1)
            {
                point.X = float.Parse(strDT[0]);
                point.Y = float.Parse(strDT[1]);
            }
            return point;
        }

        /// <summary>
        /// Throws on malformed or empty text. In Dis_AutoHouse nothing catches it, so a single bad
        /// width stops the whole parse before DisPoseData runs.
        /// </summary>
        public float GetFloat(string calDT)
        {
            return float.Parse(calDT);
        }
        /// <summary>
        /// 读取旧版数据
        /// </summary>
        /// <param name="Path"></param>
        public void Read3WJ_TxtContext(string Path)
        {
            // Walls are read first, then InWallData openings, then CabinetLayout groups. Each step
            // adds to and returns the same object. The last step needs m_sence, because it takes
            // new ids from the scene.
            OldObject oldobjectdata = new OldObject(Old_DataSours_TP.OldSvj);
            Common_XMLHelper xml = new Common_XMLHelper(Path);
            //解析墙
            oldobjectdata = Dis_3WJ_Wall(xml, oldobjectdata);
            //解析门窗阳台----默认
            oldobjectdata = Dis_3WJ_DoorWinBal(xml, oldobjectdata);
            //解析组合 --默认替换
            oldobjectdata = Dis_3WJ_Compose(xml, oldobjectdata);
            DisPoseData(oldobjectdata);
        }

        /// <summary>
        /// 解析门窗阳台
        /// </summary>
        /// <param name="_xml"></param>
        /// <param name="oldobjectdata"></param>
        /// <returns></returns>
        public OldObject Dis_3WJ_DoorWinBal(Common_XMLHelper _xml, OldObject oldobjectdata)
        {
            // Type is compared exactly and case-sensitively. "DOOR" gives a door and "Window"
            // gives a window. Any other value, including a missing attribute, gives a balcony.
            XmlNodeList listData = _xml.Select_All_XmlNode_ByName("InWallData");
            foreach (XmlNode item in listData)
            {
                string type = Common_XMLHelper.Select_XMLNode_Value_ByAttribute(item, "Type");
                // Each value starts at 0 and is passed by ref to the helper, which fills it from
                // the named attribute.
                float PX = 0;
                _xml.Select_XMLNode_Value_ByAttribute_ToFloat(item, "PosX", ref PX);
                float PY = 0;
                _xml.Select_XMLNode_Value_ByAttribute_ToFloat(item, "PosY", ref PY);
                float L = 0;
                _xml.Select_XMLNode_Value_ByAttribute_ToFloat(item, "Length", ref L);
                float W = 0;
                _xml.Select_XMLNode_Value_ByAttribute_ToFloat(item, "Width", ref W);
                float H = 0;
                _xml.Select_XMLNode_Value_ByAttribute_ToFloat(item, "Height", ref H);
                float RZ = 0;
                _xml.Select_XMLNode_Value_ByAttribute_ToFloat(item, "RotateZ", ref RZ);
                if (type== "DOOR")
                {
                    // The door keeps the file's own Length, Width, Height and rotation. This
                    // differs from the grouped parts in Comp_3WJ_DoowWin, which get angle 0.
                    OldDoorDT door=new OldDoorDT();
                    door.DoorName = "平开门";
                    door.Width= W;
                    door.Height = H;
                    door.Length = L;
                    // Y is negated as for walls, for doors, windows and balconies alike.
                    door.CenterPT = new PointF(PX, -PY);
                    door.Angle = Convert.ToSingle( RZ);
                    door.ClassName = "";
                    oldobjectdata.Doors.Add(door);
                }
                else if (type == "Window")
                {
                    OldWindowDT win=new OldWindowDT();
                    win.WindowName = "平开窗";
                    win.Width = W;
                    win.Height = H;
                    win.Length = L;
                    win.CenterPT = new PointF(PX, -PY);
                    win.Angle = Convert.ToSingle(RZ);
                    win.ClassName = "";
                    oldobjectdata.Windows.Add(win);
                }
                else 
                {
                    OldBalconyDT bal=new OldBalconyDT();
                    bal.BalconyName = "阳台";
                    bal.Width = W;
                    bal.Height = H;
                    bal.Length = L;
                    bal.CenterPT = new PointF(PX, -PY);
                    bal.Angle = Convert.ToSingle(RZ);
                    bal.ClassName = "";
                    oldobjectdata.Balconys.Add(bal);
                }
                
            }


            return oldobjectdata;
        }


        /// <summary>
        /// 解析墙数据
        /// </summary>
        /// <param name="_xml"></param>
        /// <param name="oldobjectdata"></param>
        /// <returns></returns>
        public OldObject Dis_3WJ_Wall(Common_XMLHelper _xml, OldObject oldobjectdata)
        {
            // Walls is cleared first, so the list holds only the WallData elements of this
            // document.
            XmlNodeList listData = _xml.Select_All_XmlNode_ByName("WallData");
            oldobjectdata.Walls.Clear();
            foreach (XmlNode item in listData)
            {
                float sPX = 0;
                _xml.Select_XMLNode_Value_ByAttribute_ToFloat(item, "StartX", ref sPX);
                float sPY = 0;
                _xml.Select_XMLNode_Value_ByAttribute_ToFloat(item, "StartY", ref sPY);
                float ePX = 0;
                _xml.Select_XMLNode_Value_ByAttribute_ToFloat(item, "EndX", ref ePX);
                float ePY = 0;
                _xml.Select_XMLNode_Value_ByAttribute_ToFloat(item, "EndY", ref ePY);
                float T = 0;
                _xml.Select_XMLNode_Value_ByAttribute_ToFloat(item, "Thickness", ref T);
                float H = 0;
                _xml.Select_XMLNode_Value_ByAttribute_ToFloat(item, "Height", ref H); 
                OldWallDT wall = new OldWallDT();
                wall.WallHeight = H;
                wall.WallWidth = T;
                // Both endpoints have Y negated. For example, StartY 500 becomes -500, the same
                // flip that is applied to the centres of openings.
                wall.StartPT = new PointF(sPX, -sPY);
                wall.EndtPT = new PointF(ePX, -ePY);
                oldobjectdata.Walls.Add(wall);
            }
            return oldobjectdata;
        }
        /// <summary>
        /// 解析门窗组合
        /// </summary>
        public OldObject Dis_3WJ_Compose(Common_XMLHelper _xml, OldObject oldobjectdata)
        {
            // Every CabinetLayout is kept as an OtherClass "svjCabData" holding its full OuterXml.
            // Only those with type "doorWindow" are also turned into openings.
            XmlNodeList listData = _xml.Select_All_XmlNode_ByName("CabinetLayout");

            foreach (XmlNode item in listData)
            {
                string type = Common_XMLHelper.Select_XMLNode_Value_ByAttribute(item, "type");
                if (type == "doorWindow")
                {
                    // OuterXml is read after this call returns, and this call sets id attributes
                    // on the Part nodes it handles.
                    oldobjectdata = Comp_3WJ_DoowWin(_xml, item, oldobjectdata);
                }
                OtherClass other = new OtherClass();
                other.ClassName = "svjCabData";
                other.InnetXML = item.OuterXml;
                oldobjectdata.OtherClassType.Add(other);

            }
            return oldobjectdata;
        }

        /// <summary>
        /// 解析组合门窗组(替换)
        /// </summary>
        public OldObject Comp_3WJ_DoowWin(Common_XMLHelper _xml, XmlNode item, OldObject oldobjectdata)
        {
            // Each Part's type chooses the result. The four door kinds become an opening that gets
            // a scene id, "BayWindow" becomes a window and "Balcony" becomes a balcony. Other
            // types are passed over. The sizes come from the Part's Values child.
            List<XmlNode> listWinDoor = Common_XMLHelper.Select_Element_ChildXmlNode_ByName(item, "Part");
            foreach (XmlNode item2 in listWinDoor)
            {
                string type = Common_XMLHelper.Select_XMLNode_Value_ByAttribute(item2, "type");
                string uid = Common_XMLHelper.Select_XMLNode_Value_ByAttribute(item2, "uid");
                XmlNode xml_Values = Common_XMLHelper.Select_Sign_Element_XmlNode_ByName(item2, "Values");
                float PX = 0;
                _xml.Select_XMLNode_Value_ByAttribute_ToFloat(xml_Values, "PX", ref PX);
                float PY = 0;
                _xml.Select_XMLNode_Value_ByAttribute_ToFloat(xml_Values, "PY", ref PY);
                float PZ = 0;
                _xml.Select_XMLNode_Value_ByAttribute_ToFloat(xml_Values, "PZ", ref PZ);
                float D = 0;
                _xml.Select_XMLNode_Value_ByAttribute_ToFloat(xml_Values, "D", ref D);
                float W = 0;
                _xml.Select_XMLNode_Value_ByAttribute_ToFloat(xml_Values, "W", ref W);
                float H = 0;
                _xml.Select_XMLNode_Value_ByAttribute_ToFloat(xml_Values, "H", ref H);
                float RZ = 0;
                _xml.Select_XMLNode_Value_ByAttribute_ToFloat(xml_Values, "RZ", ref RZ);
                if (type == "DoubleDoor" || type == "SingleDoor" || type == "DoorHole" || type == "SafetyDoor")
                {
                    OldDoorDT door=new OldDoorDT();
                    door.DoorName = "开口";
                    door.Width = W;
                    door.Height = H;
                    // Door depth comes from D, while width and height come from W and H. Angle is
                    // always 0 here.
                    door.Length = D;
                    door.CenterPT = new PointF(PX, -PY);
                    door.Angle = Convert.ToSingle(0);
                    door.Frame_Has = 0;
                    // The same new id is written to the door and to the Part element's "id"
                    // attribute, which ties the stored layout XML to the created door.
                    door.wdoorid = this.m_sence.getNewID();
                    XmlElement xe = (XmlElement)item2;
                    xe.SetAttribute("id", door.wdoorid.ToString());
                    door.ClassName = "";
                    oldobjectdata.Doors.Add(door);
                }
                else if (type == "BayWindow")
                {
                    OldWindowDT win=new OldWindowDT();
                    win.WindowName = "飘窗";
                    win.Width = W;
                    win.Height = H;
                    // Bay windows use W for both Width and Length, and D is not applied to them.
                    win.Length = W;
                    win.CenterPT = new PointF(PX, -PY);
                    win.Angle = Convert.ToSingle(0);
                    win.ClassName = "";
                    oldobjectdata.Windows.Add(win);
                }
                else if (type == "Balcony")
                {
                    OldBalconyDT bal=new OldBalconyDT();
                    bal.BalconyName = "阳台";
                    bal.Width = W;
                    bal.Height = H;
                    bal.Length = D;
                    bal.CenterPT = new PointF(PX, -PY);
                    bal.Angle = Convert.ToSingle(0);
                    oldobjectdata.Balconys.Add(bal);
                }
            }
            return oldobjectdata;
        }
        /// <summary>
        /// 读取模型文件
        /// </summary>
        public bool ReadOld_TxtContent(string data2D)
        {
            // The scene's YYF_OldWalls is cleared even when the input is blank and the method
            // returns false.
            this.m_sence.YYF_OldWalls.Clear();
            if (!string.IsNullOrWhiteSpace(data2D))
            {//处理数据                
                // Records are separated by '!' and fields within a record by '&', each field being
                // key=value.
                string[] oldData = data2D.Split('!');
                // The value after '=' in the first field of the first record is the global scale.
                // For example, a record starting "x=10&..." gives AllScale 10. If that field has
                // no '=', IndexOutOfRangeException escapes, because this line sits outside the
                // per-record try.
                string strdata = oldData[0].Split('&')[0].Split('=')[1];
                //全局缩放比例
                float AllScale = Convert.ToSingle(strdata);
                OldObject obj = new OldObject(Old_DataSours_TP.OldSH);
                List<OldWallDT> walls = new List<OldWallDT>();
                List<OldDoorDT> doors = new List<OldDoorDT>();
                List<OldWindowDT> windows = new List<OldWindowDT>();
                List<OldBalconyDT> balconys = new List<OldBalconyDT>();
                List<OldModelDT> models = new List<OldModelDT>();
                List<OldComposeGroupDT> composens = new List<OldComposeGroupDT>();
                List<OldSuspendedCeilingDT> suspendedCeilings = new List<OldSuspendedCeilingDT>();
                // The local lists are the object's lists, so adding to walls, doors and the others
                // fills obj directly. ComposeGroups stays empty for this source.
                obj.Walls = walls;
                obj.Doors = doors;
                obj.Windows = windows;
                obj.Balconys = balconys;
                obj.Models = models;
                obj.ComposeGroups = composens;
                obj.SuspendedCeiling = suspendedCeilings;
                // The scale record is scanned like every other record. Each record has its own
                // try/catch, so a record that throws is dropped and the loop moves on.
                foreach (var item in oldData)
                {
                    try
                    {
                        string ObjectName = "";//对象名称
                        string className = "";
                        string ItemName = "";//对象类别名称
                        string PSName = "";
                        float width = 0;//属性中的宽度
                        float width2 = 0;
                        float angle = 0;//角度
                        float xPos = 0;
                        float yPos = 0;
                        float zPos = 0;
                        // If a record has no zheight field, its height stays 3000.
                        float msgLen = 3000;//高度
                        int flip = 0;
                        PointH _centerPT = new PointH();//中心点位置
                        string[] strItem = item.Split('&');
                        // Records with five or fewer '&' fields are ignored.
                        if (strItem.Length > 5)
                        {   // name=2300移动开启窗#2300移动开启窗         
                            // SplicString takes the first field whose text contains the key
                            // anywhere, so the order of fields decides which one matches.
                            SplicString(strItem, "name", '=', ref ObjectName);
                            // ItemName is the part before '#' with trailing underscores removed.
                            // For example, "A_#B" gives "A". ObjectName keeps the full text.
                            var name = ObjectName.Split('#')[0];
                            ItemName = name.TrimEnd('_');
                            SplicString(strItem, "xpos", '=', ref xPos);
                            SplicString(strItem, "ypos", '=', ref yPos);
                            SplicString(strItem, "zpos", '=', ref zPos);
                            SplicString(strItem, "rot", '=', ref angle);
                            SplicString(strItem, "length", '=', ref width);
                            SplicString(strItem, "width", '=', ref width2);
                            SplicString(strItem, "zheight", '=', ref msgLen);

                            SplicString(strItem, "flip", '=', ref flip);

                            //名称#_info=PSTypeName=豪华单扇;Image3D=29-1003-7-001-000 29-1003;PSGroup=开启窗;

                            className = strItem.Where(x => x.Contains("info")).FirstOrDefault();
                            if (!string.IsNullOrWhiteSpace(className))
                            {
                                // The info value after its key lists ';'-separated key=value pairs.
                                var psdata = className.Substring(className.IndexOf('=') + 1).Split(';');
                                // The info field has its own ';'-separated pairs. For example,
                                // "a_info=PSTypeName=X;G=Y" leaves "PSTypeName=X;G=Y" after the
                                // first '=', and PSName becomes "X".
                                SplicString(psdata, "PSTypeName", '=', ref PSName);
                            }
                            //换算成现在的数据-单位为毫米
                            width = AllScale * width;
                            width2 = AllScale * width2;
                            _centerPT.X = AllScale * xPos;
                            _centerPT.Y = AllScale * yPos;
                            // Objects are classified by substring of ObjectName in a fixed order:
                            // free wall, door or opening, window, balcony, polyline or floor,
                            // round ceiling. A name that matches an earlier test never reaches a
                            // later one.
                            if (ObjectName.Contains("自由墙"))
                            {

                                // For walls, "width" is the wall's length and "length" is its
                                // thickness. The two ends lie width2/2 from the centre, at angle
                                // and at angle−180, so on opposite sides.
                                PointH AllStartPT = CalTool.Cal_PointByAngAndLenth(_centerPT, width2 / 2, angle);
                                PointH AllEndPT = CalTool.Cal_PointByAngAndLenth(_centerPT, width2 / 2, angle - 180);
                                AllStartPT = new PointH(AllStartPT.X, AllStartPT.Y);
                                AllEndPT = new PointH(AllEndPT.X, AllEndPT.Y);
                                //----------水平垂直墙体需要处理
                                float agl = Convert.ToSingle(Math.Round(angle));
                                if (agl == 90 || agl == -90)
                                {
                                    AllEndPT.X = AllStartPT.X;
                                }
                                if (agl == 0 || agl == 180)
                                {
                                    AllEndPT.Y = AllStartPT.Y;
                                }
                                walls.Add(new OldWallDT()
                                {
                                    StartPT = AllStartPT,
                                    EndtPT = AllEndPT,
                                    WallWidth = width,
                                    WallHeight = msgLen,
                                    ClassName = ObjectName
                                });
                            }
                            else if (ObjectName.Contains("门") || ObjectName.Contains("开口"))
                            {
                                //过滤异常数据
                                if (width == 0)
                                {
                                    // A door with zero scaled length is dropped. The continue
                                    // moves to the next record.
                                    continue;
                                }
                                doors.Add(new OldDoorDT()
                                {
                                    DoorName = ItemName,
                                    CenterPT = _centerPT,
                                    Length = width,
                                    Width = width2,
                                    Height = msgLen,
                                    Angle = angle,
                                    ClassName = ObjectName
                                });
                            }
                            else if (ObjectName.Contains("窗") || ObjectName.Contains("窗") || PSName == "窗" || PSName == "平开窗")
                            {
                                OldWindowDT window = new OldWindowDT()
                                {
                                    WindowName = ItemName,
                                    CenterPT = _centerPT,
                                    CenterZ = zPos,
                                    Length = width,
                                    Width = width2,
                                    Height = msgLen,
                                    Angle = angle,
                                    ClassName = ObjectName,
                                };
                                // A PSName of "窗" or "平开窗" makes the window's name "平开窗" whatever
                                // ObjectName said.
                                if (PSName == "平开窗" || PSName == "窗")
                                {
                                    window.WindowName = "平开窗";
                                }
                                windows.Add(window);
                            }
                            else if (ObjectName.Contains("阳台"))
                            {
                                balconys.Add(new OldBalconyDT()
                                {
                                    BalconyName = ItemName,
                                    CenterPT = _centerPT,
                                    CenterZ = zPos,
                                    Length = width,
                                    Width = width2,
                                    Height = msgLen,
                                    Angle = angle,
                                    ClassName = ObjectName
                                });
                            }
                            else if (ObjectName.Contains("多义线") || ObjectName.Contains("地面"))
                            {
                                List<PointF> pt_area = new List<PointF>();
                                string arrayDT = "";
                                // The array field holds ';'-separated entries. The first entry
                                // containing "L" or "A" marks a position, and the entry just
                                // before it is the absolute start point.
                                SplicString(strItem, "array", '=', ref arrayDT);
                                if (!string.IsNullOrWhiteSpace(arrayDT))
                                {
                                    try
                                    {
                                        //将字符转为列表
                                        List<string> arrPT = arrayDT.Split(';').ToList();
                                        //得到L的索引
                                        int indexL = arrPT.FindIndex(x => x.Contains("L") || x.Contains("A"));
                                        //得到起始位置
                                        PointF ptLoc = Splic_GetPointLoc(arrPT[indexL - 1]);
                                        //从列表中移出去
                                        arrPT.RemoveRange(indexL - 1, 2);
                                        // For example, with AllScale 10 the list
                                        // "0,0;L;10,0;10,10" gives start (0,0) and offsets (100,0)
                                        // and (100,100). Every later point is an offset from the
                                        // start, not from the previous point. Math.Floor rounds
                                        // toward negative infinity, so -0.5 becomes -1.
                                        ptLoc.X = Convert.ToSingle(Math.Floor(ptLoc.X * AllScale));
                                        ptLoc.Y = Convert.ToSingle(Math.Floor(ptLoc.Y * AllScale));
                                        List<PointF> list_pts = new List<PointF>();
                                        //包含位置点
                                        list_pts.Add(ptLoc);
                                        //循环定位位置添加           
                                        foreach (string pt in arrPT)
                                        {
                                            PointF pt_XY = Splic_GetPointLoc(pt);
                                            float pt_X = Convert.ToSingle(Math.Floor(AllScale * pt_XY.X));//坐标点格式处理                                                           
                                            float pt_Y = Convert.ToSingle(Math.Floor(AllScale * pt_XY.Y));//坐标点格式处理
                                            list_pts.Add(new System.Drawing.PointF(ptLoc.X + pt_X, ptLoc.Y + pt_Y));

                                        }
                                        // A polygon is kept only when it has at least three
                                        // points.
                                        if (list_pts.Count > 2)
                                        {
                                            //补齐数据
                                            string sect = "";
                                            float sectw = 0;
                                            float secth = 0;
                                            SplicString(strItem, "sectfile", '=', ref sect);
                                            SplicString(strItem, "sectw", '=', ref sectw);
                                            SplicString(strItem, "secth", '=', ref secth);

                                            OldSuspendedCeilingDT ceiling = new OldSuspendedCeilingDT()
                                            {
                                                CenterZ = zPos,
                                                Height = msgLen,
                                                PointArrea = list_pts,
                                                Sect = sect,
                                                SectWidth = sectw,
                                                SectHeight = secth,
                                                ClassName = ObjectName
                                            };
                                            //实多义线
                                            if (ItemName == "实多义线")
                                            {
                                                int type = 0;
                                                SplicString(strItem, "type", '=', ref type);
                                                ceiling.Type = type;
                                            }
                                            //空多义线
                                            else if (ItemName == "多义线")
                                            {
                                                // IsClose, Type and R are passed by ref, so they
                                                // must stay fields of OldSuspendedCeilingDT and not
                                                // become properties.
                                                SplicString(strItem, "closed", '=', ref ceiling.IsClose);
                                                ceiling.Type = -1;
                                            }
                                            else if (ItemName == "地面")
                                            {
                                                ceiling.Type = 4;
                                            }

                                            suspendedCeilings.Add(ceiling);
                                        }
                                    }
                                    catch (System.Exception)
                                    {
                                    }
                                }

                            }
                            //圆形吊顶
                            else if (ObjectName.Contains("圆形吊顶"))
                            {
                                //名称#Image3Ds=XP-XT-101-5-300/400.3dsXP-XT-101-5-300/400;Image2D=;height=ohtyn;
                                //sectfile=TZ-DD-315-2350/3.3;secth=151.5000;sectw=151.5000;radius=575.0000;type=1;
                                string sect = "";
                                float sectw = 0;
                                float secth = 0;
                                SplicString(strItem, "sectfile", '=', ref sect);
                                SplicString(strItem, "sectw", '=', ref sectw);
                                SplicString(strItem, "secth", '=', ref secth);
                                OldSuspendedCeilingDT ceiling = new OldSuspendedCeilingDT()
                                {
                                    CenterZ = zPos,
                                    Height = msgLen,
                                    Sect = sect,
                                    SectWidth = sectw,
                                    SectHeight = secth,
                                    ClassName = ObjectName,
                                    IsArc = true
                                };
                                SplicString(strItem, "type", '=', ref ceiling.R); //有的类型为4------
                                // A round ceiling is stored as its already-scaled centre as the
                                // single point, with IsArc set and the radius kept in R.
                                ceiling.PointArrea = new List<PointF>() { _centerPT };
                                SplicString(strItem, "radius", '=', ref ceiling.R);
                                SplicString(strItem, "type", '=', ref ceiling.Type);
                                // Scaling the radius puts it in the same units as the centre. For
                                // example, radius 575 with AllScale 2 gives 1150.
                                ceiling.R = ceiling.R * AllScale;
                                suspendedCeilings.Add(ceiling);

                            }
                        }

                    }
                    catch (Exception)
                    {
                    }
                }
                // Called even when no record was recognised. The method then returns true for any
                // non-blank input.
                DisPoseData(obj);
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 处理数据
        /// </summary>
        public void DisPoseData(OldObject obj)
        {
            // The object is stored on the scene before any command runs. Each non-empty category
            // then gets one setcuroperate and ActCommand("ReadOldFile") pair, in the order walls,
            // doors, windows, balconies, ceilings, groups.
            this.m_sence.YYF_OldObjData = obj;

            if (obj.Walls != null && obj.Walls.Count > 0)
            {
                this.m_sence.setcuroperate("WallOperate");
                this.m_sence.ActCommand("ReadOldFile", null);
                // After the walls are loaded, the scene's default thickness and height are taken
                // from the first wall and then applied with Set_Parameters.
                m_sence.N_Paramets.N_WallThickness = obj.Walls[0].WallWidth;
                m_sence.N_Paramets.N_WallHeight = obj.Walls[0].WallHeight;
                m_sence.Set_Parameters(false, false);
            }
            if (obj.Doors != null && obj.Doors.Count > 0)
            {
                this.m_sence.setcuroperate("DoorOperate");
                this.m_sence.ActCommand("ReadOldFile", null);
            }
            if (obj.Windows != null && obj.Windows.Count > 0)
            {
                // Operate mode names are passed exactly as written, including their spelling and
                // casing.
                this.m_sence.setcuroperate("windowoperate");
                this.m_sence.ActCommand("ReadOldFile", null);
            }
            if (obj.Balconys != null && obj.Balconys.Count > 0)
            {
                this.m_sence.setcuroperate("BalconyOpreate");
                this.m_sence.ActCommand("ReadOldFile", null);
            }
            //造型线
            if (obj.SuspendedCeiling != null && obj.SuspendedCeiling.Count > 0)
            {
                // One ceiling list drives four operate modes in turn: decorative rib, suspended
                // ceiling, ceiling hole and platform. Only after these does SetGround run for Type
                // 4 polygons.
                this.m_sence.setcuroperate("DecorativeRibOperate");
                this.m_sence.ActCommand("ReadOldFile", null);
                this.m_sence.setcuroperate("SuspendedCeilingOperate");
                this.m_sence.ActCommand("ReadOldFile", null);
                this.m_sence.setcuroperate("CeilingHoleOperate");
                this.m_sence.ActCommand("ReadOldFile", null);
                this.m_sence.setcuroperate("PlatformOperate");
                this.m_sence.ActCommand("ReadOldFile", null);

                //如果存在地面，则加载一下
                List<OldSuspendedCeilingDT> oldRooms = obj.SuspendedCeiling.FindAll(x => x.Type == 4);
                if (oldRooms.Count > 0)
                {
                    SetGround(oldRooms);
                }
            }
            //如果组合存在的话
            if (obj.ComposeGroups != null && obj.ComposeGroups.Count > 0)
            {
                this.m_sence.setcuroperate("ComposeGroupOperate");
                this.m_sence.ActCommand("ReadOldFile", null);
            }
            // This runs whenever the list is non-null, even when it is empty. In that case
            // SetHouseOtherData receives an empty string.
            if (obj.OtherClassType != null)
            {
                XmlDocument xmls = new XmlDocument();
                // Each entry is wrapped as <object class="..."> under a <baseobj> root. Only the
                // root's inner XML, the object elements, is passed on. Setting InnerXml throws if
                // an entry's stored XML is malformed.
                XmlElement xe = xmls.CreateElement("baseobj", "");
                xmls.AppendChild(xe);
                foreach (var item in obj.OtherClassType)
                {
                    XmlElement basexe = xmls.CreateElement("object", "");
                    basexe.SetAttribute("class", item.ClassName);
                    basexe.InnerXml = item.InnetXML;
                    xe.AppendChild(basexe);
                }
                m_sence.SetHouseOtherData(xe.InnerXml);
            }
            //完成加载

            m_sence.XLine = 0;
            m_sence.YLine = 0;
            m_sence.finshEnd();
            //-------刷新
            m_sence.draw();
        }
        /// <summary>
        /// 设置地面点选加载成功
        /// </summary>
        private void SetGround(List<OldSuspendedCeilingDT> oldRooms)
        {
            //存在地面吊顶，需要找到房间位置进行赋予

            foreach (OldSuspendedCeilingDT item in oldRooms)
            {
                // The sorted distinct X and Y values of the polygon form a grid. The midpoints of
                // adjacent grid cells are tried in order until one lies inside the polygon.
                List<float> arrx, arry;
                if (true)
                {  //地面点选位置
                    List<float> X = new List<float>();
                    List<float> Y = new List<float>();
                    item.PointArrea.ForEach(x => { X.Add(x.X); Y.Add(x.Y); });
                    arrx = X.Distinct().ToList(); //获取区域范围
                    arrx.Sort();
                    arry = Y.Distinct().ToList();//获取区域范围
                    arry.Sort();
                }
                // The region built from the polygon's points is what each candidate midpoint is
                // tested against.
                PointsRegion ponsregion = CalTool.GetPointsRegion(CalTool.PointFToPointH(item.PointArrea));
                //赋值房间位置
                PointF roomYLPT = new PointF();
                bool isOKPT = false;
                for (int i = 0; i < arrx.Count - 1; i++)
                {
                    for (int j = 0; j < arry.Count - 1; j++)
                    {
                        // For example, the square (0,0),(100,0),(100,100),(0,100) gives arrx
                        // [0,100] and arry [0,100], so (50,50) is tested and found inside. For an
                        // L-shape some cell centres fall outside and are passed over. With fewer
                        // than two distinct X or Y values there is no candidate, and the polygon
                        // is skipped.
                        roomYLPT.X = (arrx[i] + arrx[i + 1]) / 2;
                        roomYLPT.Y = (arry[j] + arry[j + 1]) / 2;
                        if (ponsregion.IsVisible(roomYLPT))
                        {
                            isOKPT = true;
                            break;
                        }
                    }
                    if (isOKPT)
                    {
                        break;
                    }
                }
                //如果存在房间位置
                if (isOKPT)
                {//开始赋值地面
                    // The room found at the interior point gets its floor height set to the room's
                    // height and its 2D name set to the polygon's ClassName. Nothing is set if
                    // there is no room or the room has no ground.
                    DrawObject _djObj = this.m_sence.getcurhouse().YYF_CalIsRoomIn(new PointH(roomYLPT.X, roomYLPT.Y));
                    if (_djObj != null)
                    {
                        Room room = (Room)_djObj;
                        if (room.RoomGround != null)
                        {
                            if (room.RoomGround != null)
                            {
                                room.RoomGround.N_Floorheight = room.GetRoomHeight();
                            }
                            room.RoomGround.N_Cx2dName = item.ClassName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like GetPointF but parses with Convert.ToSingle. With fewer than two comma parts
        /// it returns (0,0), and non-numeric text throws, which the callers in ReadOld_TxtContent
        /// catch.
        /// </summary>
        public PointF Splic_GetPointLoc(string ptString)
        {
            PointF point = new PointF();
            string[] strDT = ptString.Split(new char[] { ',' });
            if (strDT.Length > 1)
            {
                point.X = Convert.ToSingle(strDT[0]);
                point.Y = Convert.ToSingle(strDT[1]);
            }
            return point;
        }

        /// <summary>
        /// 解析字符串
        /// </summary>
        /// <param name="all">字符串数组</param>
        /// <param name="name">名称</param>
        /// <param name="spc">=</param>
        /// <param name="data">数值</param>
        /// <returns></returns>
        string SplicString<T>(string[] all, string name, char spc, ref T data)
        {
            // The method takes the first field containing name and returns its raw text between
            // the first and second spc. If conversion to T succeeds, data is set. If the key is
            // missing, data keeps its value and "" is returned. No caller here uses the returned
            // text.
            string str = "";
            var strarr = all.Where(x => x.Contains(name)).FirstOrDefault();
            if (strarr != null)
            {
                // A matching field without spc throws IndexOutOfRangeException here, outside the
                // try, so the caller's catch receives it.
                str = strarr.Split(spc)[1];
                if (!string.IsNullOrWhiteSpace(str))
                {
                    try
                    {
                        // For example, "xpos=12.5" with T float sets data to 12.5. "flip=1.5" with
                        // T int makes ChangeType throw, so data keeps its earlier value and "1.5"
                        // is returned.
                        data = (T)Convert.ChangeType(str, typeof(T));
                    }
                    catch (System.Exception)
                    {
                        return str;
                    }
                }
            }
            return str;
        }
    }
}
