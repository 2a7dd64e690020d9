/*
 * Turns one scene XML file into an AutoCAD drawing, driven by options read from a config XML whose
 * path also locates the drawing template. The scene is loaded either as a SceneBOM or as a
 * ComposeList, and an explicit ComposeList argument replaces both. For every compose group, each
 * object is wrapped in a cx* part object of its cclass and its Draw is called. Objects are sorted
 * into two direction lists that, when Tagging is set, drive aligned dimensions between
 * neighbouring panels, thickness leaders and side-panel gaps; each group height not seen before
 * also gets a cxComposeObj drawing. Afterwards the view is set, ThreeView runs, paper-space text
 * or a QR image is added, and the result may be saved as DWG and PDF. A hidden Visual Studio
 * instance is created first for its message filter, and QuitHiddenVisualStudio ends it after the
 * error messages and at the normal end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using EnvDTE80;
using CadDraw.Method;
using LocalCache;
using AutoCAD;
using System.Xml;
namespace CadDraw
{
    public partial class CadInfo : System.Windows.Forms.Form
    {
        /// <summary>
        /// Draws the scene at XMLpath into a new document of AcadApp. configpath is required
        /// despite its default: it must contain "\Config\config.xml", since LastIndexOf then gives
        /// -1 and Substring throws. savepath replaces the Epath output folder and is the DWG/PDF
        /// target in the non-outacad branch. Tagging adds dimensions, outacad takes positions from
        /// each group's own x, y, z and az and writes them back into its Transform, ComposeList
        /// overrides the file's groups, and House_type draws the walls once. Errors inside the
        /// per-object and tagging blocks are logged and skipped; errors elsewhere reach the caller.
        /// </summary>
        public static void ServerCADdraw(string XMLpath, AcadApplication AcadApp, string savepath = null, bool Tagging = false,bool outacad=false,string configpath=null, List<Model.ComposeGroup> ComposeList = null,bool House_type = false)
        {
            // The template sits in the folder above Config: for "C:\App\Config\config.xml", pos
            // points at "\Config" and the template becomes "C:\App\temple3d.dwt".
            int pos = configpath.LastIndexOf("\\Config\\config.xml");
            string AutocadTemple =Path.Combine( configpath.Substring(0, pos), "temple3d.dwt");
            //客户端需要 新建cad文档 调取
            AcadDocument doc = null;

            // XmlDoc holds the config only; the scene file is loaded separately into XMlDoc
            // further down and handed to ThreeView.
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.Load(configpath);        
            // rootNode is the shared static node that every later option lookup (TextPosition,
            // DoorShow, Guide, IfNeed, AutoSaveCad and the rest) reads from, so the config root
            // element must be named RootNode and must be loaded before any of them.
            rootNode = XmlDoc.SelectSingleNode("RootNode");

            //新建vs
            EnvDTE80.DTE2 dte2 = null;
            // o and t are the COM type and instance of Visual Studio; Mark records whether the
            // ProgID resolved, and the same flag later decides whether QuitHiddenVisualStudio does
            // anything.
            object o = null;
            Type t = null;
            bool Mark = true;
            try
            {
                // With throwOnError set to true, an unregistered ProgID throws here instead of
                // returning null, and the catch below turns that into Mark = false.
                t = Type.GetTypeFromProgID("VisualStudio.DTE.12.0", true);
              
            }
            catch (Exception e)
            {
                // The failure is only logged and drawing goes on without Visual Studio; the logged
                // text tells readers of the log that this entry can be ignored.
                LogHelper.WriteLog(typeof(CadInfo), e.Message+"。可忽略当前错误日志。");
                Mark = false;
            }
            // Mark stays true only when the type was found, so dte2 is always assigned before any
            // call that uses it; a failure of CreateInstance itself is not caught and leaves the
            // method.
            if (Mark)
            {
                o = Activator.CreateInstance(t, true);
                dte2 = (EnvDTE80.DTE2)o;

                // The message filter registered here is revoked in QuitHiddenVisualStudio, which
                // every later exit that shows a message and the normal end of the method go
                // through.
                BuiltMethod.MessageFilter.Register();
                // The instance is activated and then hidden, so the user never sees the Visual
                // Studio window while AutoCAD draws.
                dte2.MainWindow.Activate();
                dte2.MainWindow.Visible = false;
            }
            // If the template cannot be opened as a new document, the job stops after logging the
            // error, showing a message on the default desktop and shutting down the hidden Visual
            // Studio.
            try {
                // The new document is created from temple3d.dwt, so the layers searched below by
                // name (those containing "D柜门", "0" and "标注") come from that template unless
                // created here.
                doc = AcadApp.Documents.Add(AutocadTemple);
                AcadApp.Application.Visible = true;
                AcadApp.WindowState = AcWindowState.acMax;
            }
            catch (Exception e)
            {
                LogHelper.WriteLog(typeof(CadInfo), e.Message);
                MessageBox.Show("请重新导出CAD.", "温馨提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.DefaultDesktopOnly);
                QuitHiddenVisualStudio(dte2, Mark);
                return;
            }

           // The layer collection is taken once and reused by every active-layer search in the
           // loop; a layer added later through doc.Layers is still found by those searches through
           // this same collection.
           AcadLayers layers= doc.Layers;
            if (doc == null)
            {
                return;
            }


            //文本生成控制
            TextPosition = rootNode.SelectSingleNode("./TextPosition").InnerText;
            // These four values come straight from the config and are kept in shared static
            // members; each node must exist, since a missing one makes SelectSingleNode return
            // null and the InnerText access throws out of the method.
            TextSize = Convert.ToDouble(rootNode.SelectSingleNode("./TextSize").InnerText);
            FrameWidth = Convert.ToDouble(rootNode.SelectSingleNode("./FrameWidth").InnerText);
            // ColorSetNode is handed to every part object created below so that each can pick its
            // colours from the same node list.
            ColorSetNode = rootNode.SelectNodes("./Color/Value");

            //有框信息可以使用这个
           Model.SceneBOM sceneBom = (Model.SceneBOM)LocalCacheFactoy.FromFile<Model.SceneBOM>(XMLpath);
            //只有空间组合信息的使用这个 统一一个标准
            Model.ComposeList sceneList = (Model.ComposeList)LocalCacheFactoy.FromFile<Model.ComposeList>(XMLpath);
            // Both parses run on the same file; a file that matches only one of the two shapes
            // yields null for the other, which the checks below use to pick the source.
            List<Model.ComposeGroup> ComposeGroupList = new List<Model.ComposeGroup>();
            List<Model.Wall> WallList = new List<Model.Wall>();
            // When neither model type could be read there is nothing to draw, so the user is told
            // and the hidden Visual Studio is shut down before returning.
            if (sceneBom == null && sceneList == null)
            {
                MessageBox.Show("读取文件有误。请重新开启CAD程序", "温馨提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.DefaultDesktopOnly);
                QuitHiddenVisualStudio(dte2, Mark);
                return;
            }
            string OrderCode = "";
            bool koubei = false;
            // A SceneBOM wins whenever it parsed; only the ComposeList route fills WallList, and
            // only from its first WallList entry, while OrderCode comes only from a SceneBOM and
            // stays empty otherwise.
            if (sceneBom == null)
            {
                ComposeGroupList = sceneList.ComposeGroup;
                WallList = sceneList.WallList[0].Wall;
            }
            else
            {
                ComposeGroupList = sceneBom.ComposeGroup;
                OrderCode = sceneBom.OrderCode;
            }
            // An explicit ComposeList argument replaces whichever groups were read from the file
            // and sets koubei, which keeps the output in FilePath\Name instead of a time-named
            // folder.
            if (ComposeList != null)
            {
                ComposeGroupList = ComposeList;
                koubei = true;
            }

            // Name is the scene file name without extension and becomes the default output folder
            // name.
            String Name = Path.GetFileNameWithoutExtension(XMLpath);

            XmlDocument XMlDoc = new XmlDocument();
         
            // XMlDoc is the raw scene document, kept only for ThreeView at the end; the config
            // stays in XmlDoc.
            XMlDoc.Load(XMLpath);
            //文件路径
            String FilePath = rootNode.SelectSingleNode("./Epath").InnerText;
            // DoorHinge defaults to false, and a missing or non-boolean DoorHinge node is ignored
            // by the empty catch instead of stopping the job.
            Boolean DoorHinge = false;//如果门铰信息存在
            try
            {
                DoorHinge = Convert.ToBoolean(rootNode.SelectSingleNode("./DoorHinge").InnerText);
            }
            catch { }
            //保存为路径
            FilePath =  savepath != null? savepath:FilePath;
            // currentTime is a yyyyMMddHHmmss stamp, used only as the folder name when the
            // auto-save branch below applies.
            String currentTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            // Default output folder: with FilePath "D:\out" and Name "A12" the drawing goes to
            // "D:\out\A12".
            String CurrentSavePath = FilePath + "\\" + Name;
            // The unbraced if makes the next statement its whole body, so the time-named folder is
            // used only when no ComposeList was passed, savepath is set and AutoSaveCad is true.
            if(!koubei)
            if(savepath!=null&& Convert.ToBoolean( rootNode.SelectSingleNode("./AutoSaveCad").InnerText))
            {
                // The folder becomes FilePath plus the time stamp; an existing folder of that name
                // is deleted with all its contents and then created again empty.
                CurrentSavePath = FilePath + "\\" + currentTime;
                if (Directory.Exists(CurrentSavePath))
                {

                    // Deleting recursively means the follow-up Exists check always finds nothing,
                    // so the folder is always recreated here.
                    Directory.Delete(CurrentSavePath, true);
                }
                        if (!Directory.Exists(CurrentSavePath))
                            Directory.CreateDirectory(CurrentSavePath);
            }
            bool Guide = false;
            //最后的说明 
            string Colorname = "";
            // Colorname and cabinetName keep the values of the last group whose GoodsType is "柜体";
            // together with Genju and repeatstr they fill the paper-space text written in the
            // non-outacad branch.
            string cabinetName = "";
            string Assembly="";
            string Genju="";
            string JiaoXian="";
            string ChuangTai="";
            string Guolan="";
            List<Model.Object> hbarlist = new List<Model.Object>();
            // The first compose group is the reference for the whole scene, so ComposeGroupList
            // must hold at least one group or indexing it throws.
            double gradex = Convert.ToDouble( ComposeGroupList[0].Transform.x);
            double gradey = Convert.ToDouble(ComposeGroupList[0].Transform.y);
            // groupaz is the reference angle rounded to whole degrees, then moved by 180 unless it
            // is a multiple of 180: 90 becomes 270, while 0 and 180 stay as they are.
            double groupaz = Math.Round(Convert.ToDouble(ComposeGroupList[0].Transform.az));
            if (groupaz % 180 != 0)
                groupaz += 180;
            // GradeSize is the reference point (x, y of the first group, z fixed at 0) given to
            // BuiltMethod.getLocal for every group.
            double[] GradeSize= new double[3];
            GradeSize[0] = gradex;
            GradeSize[1] = gradey;
            GradeSize[2] = 0;
            // repeatstr collects "Name:Memo," plus a line break for every group that passes the
            // door-frame filter, and ends up as the last word of the paper-space text.
            string repeatstr = "";
            // RepeatSizeList remembers the sizes of groups already given a cxComposeObj drawing,
            // so later groups of the same height are not drawn again at that step.
            List<RepeatSize> RepeatSizeList = new List<RepeatSize>();
            // collotNodeJGJ is raised once when the walls are drawn and then overwritten by every
            // counting loop below: each loop stores its current index there before stepping, so
            // afterwards it holds the last index visited.
            int collotNodeJGJ = 0;
            // wallsDrawn limits the House_type wall drawing to the first object that reaches the
            // drawing block in the whole call.
            bool wallsDrawn = false;
            #region  重绘
            // Group filter: when the first group's name contains "门套" nothing is skipped;
            // otherwise, if DoorShow is false, any group whose name contains "门套" is skipped
            // before it adds to repeatstr or draws anything.
            foreach (Model.ComposeGroup composegroup in ComposeGroupList)
            {
                //控制门套是否显示
                if (ComposeGroupList[0].Name.Contains("门套"))//是门套不判断
                { }
                else if (!Convert.ToBoolean(rootNode.SelectSingleNode("./DoorShow").InnerText) && composegroup.Name.Contains("门套"))
                    continue;
                repeatstr += composegroup.Name + ":" + composegroup.Memo + ",\n";

                List<Model.ExtentMemo> extent = new List<Model.ExtentMemo>();
                double[] groupPosition = new double[3];
                // az and the three sizes are this group's own values; width, length and height
                // later decide on which side the thickness leaders go.
                double az = Convert.ToDouble(composegroup.Transform.az);
                double width = Convert.ToDouble(composegroup.Transform.width);
                double height = Convert.ToDouble(composegroup.Transform.height);
                double length = Convert.ToDouble(composegroup.Transform.length);
                double[] roleposition = new double[3];
                roleposition[0] = Convert.ToDouble(composegroup.Transform.x);
                roleposition[1] = Convert.ToDouble(composegroup.Transform.y);
                roleposition[2] = Convert.ToDouble(composegroup.Transform.z);
                BuiltMethod.getLocal(GradeSize, groupaz, roleposition, groupPosition);
                // groupangle starts as the group's az with the same +180 rule as groupaz, minus
                // groupaz; with a first group at 90 (groupaz 270) and this group at 90, the result
                // is 270 − 270 = 0.
                double groupangle = az;
                double axz = 0;
                if (groupangle % 180 != 0)
                    groupangle += 180;
                // axz is the angle later given to vbars (CgAz) and to cxComposeObj; it takes this
                // relative value unless one of the branches below replaces it.
                groupangle -= groupaz;
                axz = groupangle;
                if (Convert.ToDouble(composegroup.az) != 0 && composegroup.az != null)
                {
                    axz = Convert.ToDouble(composegroup.az);
                }
                // With outacad the group's own x, y, z and az are used as is and written back into
                // its Transform as strings, so cxComposeObj and ThreeView, which receive these
                // groups, see the same placement.
                if (outacad)
                {
                    groupPosition[0] = Convert.ToDouble(composegroup.x);
                    groupPosition[1] = Convert.ToDouble(composegroup.y);
                    groupPosition[2] = Convert.ToDouble(composegroup.z);
                    axz = Convert.ToDouble(composegroup.az);
                    composegroup.Transform.az = axz.ToString();
                    composegroup.Transform.x = groupPosition[0].ToString();
                    composegroup.Transform.y = groupPosition[1].ToString();
                    composegroup.Transform.z = groupPosition[2].ToString();
                }else if(!outacad)
                {
                    // Without outacad both the angle and the position come from the group's
                    // Transform; the angle uses the +180 rule, so an az of 90 gives 270, and
                    // groupangle here is no longer relative to groupaz.
                    groupangle = Convert.ToDouble(composegroup.Transform.az);
                    if (groupangle % 180 != 0)
                        groupangle += 180;
                    axz = groupangle;
                    groupPosition[0] = Convert.ToDouble(composegroup.Transform.x);
                    groupPosition[1] = Convert.ToDouble(composegroup.Transform.y);
                    groupPosition[2] = Convert.ToDouble(composegroup.Transform.z);
                }
                // panellist and panellist2 are the two direction lists feeding the tagging passes:
                // panellist mostly holds parts of direction 1 (4 for "榻榻米"), panellist2 those of
                // direction 2 (5 for "榻榻米" and some loftframe and vbar parts).
                List<Model.Object> panellist = new List<Model.Object>();
                List<Model.Object> panellist2 = new List<Model.Object>();
                //侧板
                List<Model.Object> listCpanel = new List<Model.Object>();
                //活层
                List<Model.Object> livinglist = new List<Model.Object>();
                //酒格架板件
                List<Model.Object> panelJGJ = new List<Model.Object>();
                //酒格架组
                List<Model.SingleGroup> JGJsingle = new List<Model.SingleGroup>();
                // outercompose mirrors the group tree: each SingleGroup becomes a cxGroup linked
                // by Parent, and the rail lookup for hbars searches the groups already added here.
                Model.cxCompose outercompose = new Model.cxCompose(composegroup);
                bool TTSmark = false;
                double TTSmaxX = 0;
                double TTSminX = 0;
                double TTSmaxY = 0;
                double TTSminY = 0;
                foreach (Model.SingleGroup singleGroup in composegroup.SingleGroup)
                {
                    // The cxGroup is added to outercompose before any filtering, so even a group
                    // skipped below for out-of-range coordinates stays in the tree.
                    Model.cxGroup innerGroup = new Model.cxGroup(singleGroup);
                    innerGroup.Parent = outercompose;
                    outercompose.Groups.Add(innerGroup);
                    // IfNeed is read for every single group; only when it equals 999 are "酒格架"
                    // groups collected into JGJsingle for cxComposeObj.
                    if (Convert.ToInt32(rootNode.SelectSingleNode("./IfNeed").InnerText) == 999)
                    {
                        if (singleGroup.GoodsType == "酒格架")
                        {
                            JGJsingle.Add(singleGroup);
                        }
                    }
                    //获取柜体的颜色
                    if (singleGroup.GoodsType == "柜体")
                    {
                        // Later "柜体" groups overwrite earlier ones, so the paper-space text names
                        // only the last cabinet body met.
                        Colorname = singleGroup.ColorName;
                        cabinetName =  singleGroup.BaseName;
                       
                    }
                    List<Acad3DSolid> TTSgrouplist3DSolid = new List<Acad3DSolid>();
                    

                    // For any group whose GoodsType contains "门", the first layer whose name
                    // contains "D柜门" becomes active, so its parts are drawn there until the layer
                    // is reset after the object loop; without such a layer the current layer
                    // stays.
                    if (singleGroup.GoodsType.Contains("门"))
                    {
                        
                        Guide = true;
                        foreach (AcadLayer Layer in layers)
                        {
                            
                            if (Layer.Name.Contains("D柜门"))
                            {
                                doc.ActiveLayer = Layer;
                                break;
                            }
                        }
                    }
                    //方便顶部贴花外露显示
                    Model.Transform transarea = singleGroup.Transform;
                    double[] transtopp = new double[3];
                    if (transarea != null)
                    {
                        transtopp[0] = Convert.ToDouble(transarea.x);
                        transtopp[1] = Convert.ToDouble(transarea.y);
                        transtopp[2] = Convert.ToDouble(transarea.z);

                    }
                    else
                    {
                        transtopp[0] = 0;
                        transtopp[1] = 0;
                        transtopp[2] = 0;
                    }
                    // A group with any offset beyond ±1,000,000 is skipped completely: none of its
                    // objects is drawn and no memo, layer reset or door label follows for it.
                    if (Math.Abs(transtopp[0]) > 1000000 || Math.Abs(transtopp[1]) > 1000000 || Math.Abs(transtopp[2]) > 1000000)
                        continue;
                    AcadAcCmColor color1;
                    // color1 is a fresh colour object set to pure blue, shared by the back-panel
                    // marks and the door labels of this group.
                    color1=AcadApp.GetInterfaceObject("AutoCAD.AcCmColor.19");
                    color1.SetRGB(0, 0, 255);
                    
                    // Each object is first classified into the dimension lists and then drawn, in
                    // two separate try blocks, so a failure in one step does not stop the other.
                    foreach (Model.Object singleobject in singleGroup.Object)
                    {
                        // Objects of cclass "group" are only containers and are neither listed nor
                        // drawn.
                        if (singleobject.cclass == "group")//若是组合 忽略
                            continue;
                        Model.Transform geotrans = singleobject.Transform;                                               
                        // These conversions sit outside both try blocks, so a malformed length,
                        // width or height ends the whole call instead of being logged.
                        double geolength = Convert.ToDouble(geotrans.length);
                        double geowidth = Convert.ToDouble(geotrans.width);
                        double geoheight = Convert.ToDouble(geotrans.height);

                        try {

                            // Objects with shapedata in "柜体" (except "脚线"), "中横板" and "中竖板" groups
                            // go into hbarlist when they also have a Shape.
                            if ((singleGroup.GoodsType == "柜体" && singleobject.Transform.shapedata != null && !(singleobject.Name.Contains("脚线")))
                                || (singleGroup.GoodsType == "中横板" && singleobject.Transform.shapedata != null)
                                || (singleGroup.GoodsType == "中竖板" && singleobject.Transform.shapedata != null))//头顶有花写这里；
                            {
                                if (singleobject.Transform.Shape != null)
                                    hbarlist.Add(singleobject);
                            }
                            // Drawer fronts enter panellist whatever their direction: objects with
                            // a DrawerFace and objects named with "抽面"; an object matching both,
                            // or also the direction test below, is listed more than once.
                            if (singleGroup.GoodsType == "抽屉" && singleobject.DrawerFace != null)
                            {
                                panellist.Add(singleobject);
                            }
                            if (singleGroup.GoodsType == "抽屉" && singleobject.Name.Contains("抽面"))
                            {
                                panellist.Add(singleobject);
                            }
                            //判断收口板
                            if (singleobject.Name.Contains("收口板"))
                            {
                                // Any "收口板" part is listed for dimensions regardless of its group
                                // type or direction.
                                panellist.Add(singleobject);
                            }

                            // Direction sorting applies to every cclass except model, loft and
                            // loftframe; loftframe parts are sorted later in their drawing branch.
                            if (singleobject.cclass != "model"
                                && singleobject.cclass != "loft" && singleobject.cclass != "loftframe")
                            {
                                // BuiltMethod.Direction turns the three sizes into a direction
                                // code; only the codes 1, 2, 4 and 5 are acted on here.
                                int dire = BuiltMethod.Direction(geowidth, geolength, geoheight);
                                // In "榻榻米" groups, direction 4 goes to panellist and direction 5
                                // to panellist2, except parts named "榻榻米封板" or "榻榻米支撑板", which are
                                // never listed.
                                if (composegroup.GoodsType == "榻榻米")
                                {
                                    if (singleobject.Name != "榻榻米封板" && singleobject.Name != "榻榻米支撑板")
                                    {
                                        if (dire == 4)//应该根据面来判定
                                            panellist.Add(singleobject);
                                        else if (dire == 5)
                                            panellist2.Add(singleobject);
                                    }
                                }
                                else
                                {
                                    // Elsewhere direction 1 enters panellist unless the group is a
                                    // drawer or a door; direction 2 enters panellist2 for any
                                    // group type, since the else pairs with the whole direction-1
                                    // test.
                                    if (dire == 1 && singleGroup.GoodsType != "抽屉" && ! singleGroup.GoodsType.Contains("门")) {

                                        // With the Guide option false, direction-1 parts named
                                        // with "下垫板面板" or "轨" are left out of the dimensions; with
                                        // it true they are listed like any other.
                                        if (Convert.ToBoolean(rootNode.SelectSingleNode("./Guide").InnerText) == false && (singleobject.Name.Contains("下垫板面板") || (singleobject.Name.Contains("轨"))))
                                        {
                                        }
                                        else
                                        panellist.Add(singleobject);
                                    }
                                    else
                                if (dire == 2)
                                        panellist2.Add(singleobject);
                                }
                            }
                            //测量的侧板存入 为了定抽屉的位置的
                            if (singleobject.Name.Contains("侧板") && !singleGroup.GoodsType.Contains("抽屉"))
                            {
                                // Side panels outside drawer groups feed the side-panel gap
                                // dimensions and are later handed to cxComposeObj as CPanleList.
                                listCpanel.Add(singleobject);
                            }
                            //提供给酒格架的单独存储
                            if (singleGroup.GoodsType == "酒格架")//不去分板件model skin loft
                            {
                                // Every object of a "酒格架" group is kept, whatever its cclass, and
                                // handed to cxComposeObj as SpecialPanelJGJ.
                                panelJGJ.Add(singleobject);
                            }
                        }
                        catch(Exception e) {
                            // A classification failure is logged with the "object" prefix and the
                            // object still goes on to the drawing block.
                            LogHelper.WriteLog(typeof(CadInfo), "object"+e.Message);
                        }
                           
                        //生成板件 panel 加入到 composegroup
                        try
                        {
                            // Panels and tile models are drawn by this separate if, so they can
                            // also reach the wall step or one of the cclass branches below.
                            if (singleobject.cclass == "panel"||singleobject.cclass== "tilemodel")
                            {
                                Method.cxPartPanel innerPanel = new cxPartPanel(singleobject,DoorHinge);
                                innerPanel.AcadDoc = doc;
                                innerPanel.Parent = innerGroup;
                                innerPanel.ColorSetNode = ColorSetNode;
                                innerPanel.GoodsType = singleGroup.GoodsType;
                                innerGroup.Objects.Add(innerPanel);
                                innerPanel.Draw();
                            }
                            // While House_type is set and the walls are not yet drawn, they are drawn
                            // and the loftframe, model, loft, vbar, hbar and dbar branches are
                            // skipped for that object.
                            if (!wallsDrawn & House_type)
                            {
                                // The walls come from WallList, which stays an empty list when the
                                // scene was read as a SceneBOM; the object that triggers this step
                                // is then not drawn by the cclass branches.
                                cxPartqiangmian innerPanel = new cxPartqiangmian();
                                innerPanel.AcadDoc = doc;
                                innerPanel.Parent = innerGroup;
                                innerPanel.WallList = WallList;
                                innerPanel.Draw();
                                collotNodeJGJ++;
                                wallsDrawn = true;
                            }
                            else if (singleobject.cclass == "loftframe")
                            {
                                // A loftframe of direction 5 that is a "中竖板", a side panel or part
                                // of a drawer is added to panellist2 for horizontal gap
                                // dimensions.
                                int dire = BuiltMethod.Direction(geowidth, geolength, geoheight);
                                if (dire == 5 && (singleobject.Name == "中竖板" || singleobject.Name.Contains("侧板")) || (dire == 5 && singleGroup.GoodsType == "抽屉"))
                                {
                                    panellist2.Add(singleobject);
                                }
                                // Unlike the other part types, a loftframe is built with the whole
                                // compose group rather than the cxGroup.
                                cxPartLoftframe innerLoftframe = new cxPartLoftframe(singleobject, composegroup, DoorHinge);
                                innerLoftframe.AcadDoc = doc;
                                innerLoftframe.Parent = innerGroup;
                                innerLoftframe.ColorSetNode = ColorSetNode;
                                innerLoftframe.GoodsType = singleGroup.GoodsType;
                                innerGroup.Objects.Add(innerLoftframe);

                                innerLoftframe.Draw();
                               
                            }
                            else if (singleobject.cclass == "model")
                            {
                                // A model gets the group's angle and position and the Terminal
                                // text from the config, so its placement follows groupangle as
                                // computed for this group.
                                cxPartModel innerModel = new cxPartModel(singleobject, singleGroup.GoodsType, singleGroup, groupangle,groupPosition,rootNode.SelectSingleNode("./Terminal").InnerText);
                                innerModel.AcadDoc = doc;
                                innerModel.Parent = innerGroup;
                                innerModel.ColorSetNode = ColorSetNode;
                                innerModel.GoodsType = singleGroup.GoodsType;
                                innerGroup.Objects.Add(innerModel);
                                innerModel.Draw();
                            }
                            else if (singleobject.cclass == "loft")
                            {
                                // Each part is added to innerGroup.Objects before Draw is called,
                                // so the group tree already holds it if drawing fails and the
                                // error is logged.
                                cxPartLoft innerloft = new cxPartLoft(singleobject, innerGroup, DoorHinge);
                                innerloft.AcadDoc = doc;
                                innerloft.Parent = innerGroup;
                                innerloft.ColorSetNode = ColorSetNode;
                                innerloft.GoodsType = singleGroup.GoodsType;
                                innerGroup.Objects.Add(innerloft);
                                innerloft.Draw();
                                

                            }
                            
                            else if (singleobject.cclass == "vbar")
                            {
                                // A vbar is sorted like a general panel: direction 1 outside
                                // drawers to panellist, direction 2 to panellist2.
                                int dire = BuiltMethod.Direction(geowidth, geolength, geoheight);
                                if (dire == 1 && singleGroup.GoodsType != "抽屉") {
                                    panellist.Add(singleobject);
                                }
                                else
                                if (dire == 2) {

                                    panellist2.Add(singleobject);
                                }

                                //放外层 分组获取柜体
                                cxPartVbar innerVbar = new cxPartVbar(singleobject, innerGroup, singleGroup.GoodsType, DoorHinge);
                                innerVbar.AcadDoc = doc;
                                innerVbar.Parent = innerGroup;
                                innerVbar.ColorSetNode = ColorSetNode;
                                innerVbar.GoodsType = singleGroup.GoodsType;
                                // Only vbars receive axz as CgAz, so they follow the az override
                                // taken from the compose group when one was set.
                                innerVbar.CgAz = axz;
                                innerGroup.Objects.Add(innerVbar);
                                innerVbar.Draw();

                                //判断外门5 有不同
                                if (singleGroup.GoodsType == "掩门")
                                {
                                    // In "掩门" groups a direction-5 "中竖板" or side panel is also
                                    // added to panellist2 after the vbar is drawn.
                                    int dire2 = BuiltMethod.Direction(geowidth, geolength, geoheight);
                                    if (dire2 == 5 && (singleobject.Name == "中竖板" || singleobject.Name.Contains("侧板")) || (dire2 == 5 && singleGroup.GoodsType == "抽屉"))
                                    {
                                        panellist2.Add(singleobject);
                                    }
                                }
                            }
                            else if (singleobject.cclass == "hbar")
                            {
                                //分析 方向 存入到list里
                                int dire = BuiltMethod.Direction(geowidth, geolength, geoheight);
                                // hbars of direction 1 go to panellist under the same Guide filter
                                // as general panels; direction 2 goes to panellist2 only outside
                                // drawer groups.
                                if (dire == 1)
                                {
                                    // With Guide false, rail and "下垫板面板" bars are kept out of the
                                    // dimension lists but are still drawn below.
                                    if (Convert.ToBoolean(rootNode.SelectSingleNode("./Guide").InnerText) == false && (singleobject.Name.Contains("下垫板面板") || (singleobject.Name.Contains("轨"))))
                                    {
                                    }
                                    else
                                    panellist.Add(singleobject);
                                }
                                else if (dire == 2 && !singleGroup.GoodsType.Contains("抽屉"))
                                {
                                    panellist2.Add(singleobject);
                                }

                                // By default the bar belongs to its own cxGroup; rails are rebuilt
                                // below against a cabinet group.
                                cxPartHbar innerHbar = new cxPartHbar(singleobject, innerGroup, singleGroup.GoodsType, DoorHinge);
                                // Upper and lower rails ("上轨", "下轨") are attached to the first
                                // "柜体" cxGroup already added to outercompose; a cabinet group
                                // listed after the rail's own group is not found yet.
                                if (singleobject.Name.Contains("上轨") || singleobject.Name.Contains("下轨"))
                                {
                                    foreach(Model.cxGroup singleGroup2 in outercompose.Groups)
                                    {
                                        if(singleGroup2.GoodsType== "柜体")
                                        {
                                            // The rail is rebuilt with the cabinet group as both
                                            // constructor group and Parent, while still taking
                                            // GoodsType from its own single group.
                                            innerHbar = new cxPartHbar(singleobject, singleGroup2, singleGroup.GoodsType, DoorHinge);
                                            innerHbar.Parent = singleGroup2;
                                            break;
                                        }
                                    }
                                } else
                                {
                                    // Bars other than rails take their own cxGroup as Parent.
                                    innerHbar.Parent = innerGroup;
                                }
                                innerHbar.AcadDoc = doc;
                                innerHbar.ColorSetNode = ColorSetNode;
                                innerHbar.GoodsType = singleGroup.GoodsType;
                                // Even a rail attached to the cabinet group is added to the
                                // Objects of the group it came from.
                                innerGroup.Objects.Add(innerHbar);
                                innerHbar.Draw();
                                
                            }
                            else if (singleobject.cclass == "dbar")
                            {
                                // dbar parts are drawn like the others but never enter the
                                // dimension lists.
                                cxPartDbar innerDbar = new cxPartDbar(singleobject, innerGroup, DoorHinge);
                                innerDbar.AcadDoc = doc;
                                innerDbar.Parent = innerGroup;
                                innerDbar.ColorSetNode = ColorSetNode;
                                innerDbar.GoodsType = singleGroup.GoodsType;
                                innerGroup.Objects.Add(innerDbar);
                                innerDbar.Draw();
                            }

                            //判断是 活层
                            if (singleobject.Name.Contains("活层"))
                            {
                                // "活层" parts are collected for the small circle markers drawn
                                // after the group when LivingLayerLabeling is on.
                                livinglist.Add(singleobject);
                            }
                            //背板需要标注
                            bool BackplaneRemark = Convert.ToBoolean(rootNode.SelectSingleNode("./BackplaneRemark").InnerText);
                            // Because && binds tighter than ||, the test reads: the group name
                            // contains "18mm背板", or the object name contains "背板" and its length
                            // string is exactly "18.0"; a length written as "18" does not match.
                            if (singleGroup.Name.Contains("18mm背板") || (singleobject.Name.Contains("背板")) && singleobject.Transform.length == "18.0")
                            {
                                // The mark point adds the object's x2, y2, z2 to the group
                                // position with Y flipped: groupPosition (1000, 500, 0) and x2,
                                // y2, z2 = 200, 100, 300 give (1200, −400, 300).
                                double[] target = new double[3] {groupPosition[0] + Convert.ToDouble(singleobject.Transform.x2), -(groupPosition[1] - Convert.ToDouble(singleobject.Transform.y2)), groupPosition[2] + Convert.ToDouble(singleobject.Transform.z2) };

                                double[] location = new double[3];

                                // The text is created at the origin and then moved, so its final
                                // place is set by the Move offsets alone.
                                AcadText acadTextportrait = doc.ModelSpace.AddText("18mm背板", location, 50);

                                acadTextportrait.TrueColor = color1;

                                // The move places the text 150 left of and 50 below the mark
                                // point, at height 50.
                                double[] newlocation = new double[3] { target[0]-150, target[1]-50, target[2] };
                                acadTextportrait.Move(location, newlocation);

                                // jq and jz span 320 along X through the mark point; rotating
                                // about that line by π/2 stands the text up from the XY plane into
                                // a vertical plane.
                                double[] jq = new double[3] { target[0] - 160, target[1], target[2] };
                                double[] jz = new double[3] { target[0] + 160, target[1], target[2] };
                                acadTextportrait.Rotate3D(jq, jz, Math.PI / 2);
                            }

                            //判断是否选中 背板需要标注
                            if (BackplaneRemark == true) { 
                                          
                                // With BackplaneRemark on, every object named with "背板" gets a
                                // blue circle of radius 160 at the same mark point and its
                                // thickness as text.
                                if (singleobject.Name.Contains("背板"))
                                {

                                    // reviseValue stays empty unless the third Var exists and has
                                    // NickName "Thickness"; in that case the circle gets empty
                                    // text.
                                    string reviseValue = "";
                                    if (singleobject.Var.Count > 2 && singleobject.Var[2].NickName == "Thickness")
                                    {
                                        reviseValue = singleobject.Var[2].Value;
                                    }

                                    // Same mark-point rule as for the 18mm label: group position
                                    // plus x2, y2, z2, with Y flipped.
                                    double[] target = new double[3] { groupPosition[0] + Convert.ToDouble(singleobject.Transform.x2), -(groupPosition[1] - Convert.ToDouble(singleobject.Transform.y2)), groupPosition[2] + Convert.ToDouble(singleobject.Transform.z2) };

                                    // The circle is turned by the same rotation as the texts so it
                                    // lies in the same vertical plane.
                                    AcadCircle acadcircle = doc.ModelSpace.AddCircle(target, 160);
                                    acadcircle.TrueColor = color1;

                                    double[] jq = new double[3] { target[0] - 160, target[1], target[2] };
                                    double[] jz = new double[3] { target[0] + 160, target[1], target[2] };
                                    acadcircle.Rotate3D(jq, jz, Math.PI / 2);

                                    double[] location = new double[3];

                                    // Removing ".0" shortens values such as "9.0" to "9"; the text
                                    // is 100 high, twice the 18mm label.
                                    AcadText acadTextportrait = doc.ModelSpace.AddText(reviseValue.Replace(".0",""), location, 100);

                                    acadTextportrait.TrueColor = color1;

                                    // The number sits 50 left of and 50 below the circle centre,
                                    // then gets the same rotation about jq–jz.
                                    double[] newlocation = new double[3] { target[0] - 50, target[1] - 50, target[2] };
                                    acadTextportrait.Move(location, newlocation);

                                    
                                    acadTextportrait.Rotate3D(jq, jz, Math.PI / 2);
                                }
                            }
                        }
                        catch(Exception e)
                        {
                            // Drawing errors are logged with the "部件" prefix and the loop moves on
                            // to the next object of the group.
                            LogHelper.WriteLog(typeof(CadInfo), "部件" + e.Message);
                        }
                    }
                    //柜体之外类别比如抽屉酒格架等需要记录备注
                    if (singleGroup.GoodsType != "柜体")
                    {
                        // AssemblyRemark is read for every group other than "柜体"; only groups with
                        // a non-blank Memo and a Transform are recorded.
                        bool AssemblyRemark = Convert.ToBoolean(rootNode.SelectSingleNode("./AssemblyRemark").InnerText);
                        if (AssemblyRemark)
                        {
                            if (singleGroup.Memo != null && singleGroup.Memo.Trim() != "" && singleGroup.Transform != null)
                            {
                                Model.ExtentMemo extentmemo = new Model.ExtentMemo();
                                extentmemo.Memo = singleGroup.Memo;
                                extentmemo.X = Convert.ToDouble(singleGroup.Transform.x);
                                extentmemo.Y = Convert.ToDouble(singleGroup.Transform.y);
                                extentmemo.Z = Convert.ToDouble(singleGroup.Transform.z);
                                extentmemo.Width = Convert.ToDouble(singleGroup.Transform.width);
                                extentmemo.Length = Convert.ToDouble(singleGroup.Transform.length);
                                extentmemo.Height = Convert.ToDouble(singleGroup.Transform.height);
                                extent.Add(extentmemo);
                            }
                        }
                    }

                    // After a group's objects, the first layer whose name contains "0" becomes
                    // active again, ending the door-layer switch made above.
                    foreach (AcadLayer Layer in layers)
                    {
                        if (Layer.Name.Contains("0"))
                        {
                            doc.ActiveLayer = Layer;
                            break;
                        }
                    }
                    //门整体标注
                    bool DoorRemark = Convert.ToBoolean(rootNode.SelectSingleNode("./DoorRemark").InnerText);
                    // Door labels need DoorRemark on, a door GoodsType and a group Transform; they
                    // are placed while the view is set to front and the view returns to top
                    // afterwards.
                    if (DoorRemark) { 
                        if (singleGroup.GoodsType.Contains("门") && transarea != null)
                        {
                            //门标注
                            doc.SendCommand("-view _front ");
                            //标注文本显示函数                      
                            double[] location = new double[3];
                            //为了计算方便取中间坐标
                            double[] target = new double[3] { groupPosition[0] + Convert.ToDouble(singleGroup.Transform.width)/2 + transtopp[0]-80, -(groupPosition[1] + transtopp[1] + Convert.ToDouble(transarea.length)), groupPosition[2] + transtopp[2] + Convert.ToDouble(singleGroup.Transform.height) / 2 };
                           // The default label point is the door's horizontal middle minus 80, its
                           // front face (Y flipped) and half its height up; for "上翻门" the height
                           // is taken downward instead.
                           if (singleGroup.GoodsType.Contains("上翻门"))
                            {

                                target = new double[3] { groupPosition[0] + Convert.ToDouble(singleGroup.Transform.width) / 2 + transtopp[0] - 80, -(groupPosition[1] + transtopp[1] + Convert.ToDouble(transarea.length)), groupPosition[2] + transtopp[2] - Convert.ToDouble(singleGroup.Transform.height) / 2 };
                            }
                            // The colour name is written at height 40 in the "标注文字" style, created
                            // at the origin and moved to the label point.
                            AcadText acadTextportrait = doc.ModelSpace.AddText(singleGroup.ColorName, location, 40);
                            acadTextportrait.StyleName = "标注文字";
                            acadTextportrait.TrueColor = color1;
                            acadTextportrait.Move(location, target);

                            // The first object whose Name or CrmName contains "拉手" names the
                            // handle; its CrmName is preferred when it is non-empty.
                            List<Model.Object> door = singleGroup.Object.Where(a => a.Name.Contains("拉手") || ( a.CrmName != null && a.CrmName.Contains("拉手"))).ToList();
                            if (door.Count > 0)
                            {   
                                //写入拉手名称
                                string tempCrmName = (door[0].CrmName != null && door[0].CrmName != "") ? door[0].CrmName : door[0].Name;
                                // The handle name goes 60 below the colour name, measured from the
                                // same base height.
                                target[2] = groupPosition[2] + transtopp[2] + Convert.ToDouble(singleGroup.Transform.height) / 2 - 60;
                                if (singleGroup.GoodsType.Contains("上翻门"))
                                {
                                    target[2] = groupPosition[2] + transtopp[2] - Convert.ToDouble(singleGroup.Transform.height) / 2 - 60;
                                }
                                // The new text reuses acadTextportrait and location, so it is
                                // moved by the same origin-to-target rule.
                                acadTextportrait = doc.ModelSpace.AddText(tempCrmName, location, 40);
                                acadTextportrait.StyleName = "标注文字";
                                acadTextportrait.TrueColor = color1;
                                acadTextportrait.Move(location, target);

                            }
                            // Returning to the top view restores the view the loop expects at the
                            // start of the next group.
                            doc.SendCommand("-view _top ");

                        }
                    }

                }
                //标注图层
                bool signoff = true;
                // The first layer whose name contains "标注" is made active; signoff stays true only
                // when none exists.
                foreach (AcadLayer Layer in layers)
                {
                    if (Layer.Name.Contains("标注"))
                    {
                        signoff = false;
                        doc.ActiveLayer = Layer;
                        break;
                    }
                }
                //添加标注图层
                if (signoff)
                {
                    // Without such a layer a red "标注" layer is added and made active, so later
                    // groups and the rest of the job find it by name.
                    AcadLayer mylayer;
                    mylayer = doc.Layers.Add("标注");
                    AcadAcCmColor co2;
                    co2=doc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                    co2.SetRGB(255, 0, 0);
                    mylayer.TrueColor = co2;
                    doc.ActiveLayer = mylayer;
                }

                //标注
                if (Tagging)
                {
                    //3d图上标注板件尺寸 包括长宽高
                    try
                    {
                        // ThicknessRemark adds thickness leaders after the gap dimensions of both
                        // lists.
                        bool thickness = Convert.ToBoolean(rootNode.SelectSingleNode("./ThicknessRemark").InnerText);

                        // For "榻榻米" groups dimensions are drawn in top view: gaps along Y between
                        // panellist parts overlapping in X, and gaps along X between panellist2
                        // parts overlapping in Y.
                        if (composegroup.GoodsType == "榻榻米")
                        {
                            doc.SendCommand("-view _top ");
                            // The lists are copied to arrays, so the nested passes below compare
                            // every ordered pair of parts in them.
                            Model.Object[] TTSobjArr = panellist.ToArray();
                            // The step stores i in collotNodeJGJ and then sets i to that value
                            // plus one, which advances i by one as usual.
                            for (int i = 0; i < TTSobjArr.Length; collotNodeJGJ = i, i = collotNodeJGJ + 1)
                            {
                                double myWidth = Convert.ToDouble(TTSobjArr[i].Transform.width);
                                double myHeight = Convert.ToDouble(TTSobjArr[i].Transform.height);
                                double myLength = Convert.ToDouble(TTSobjArr[i].Transform.length);
                                double myX = Convert.ToDouble(TTSobjArr[i].Transform.x);
                                double myY = Convert.ToDouble(TTSobjArr[i].Transform.y);
                                double myZ = Convert.ToDouble(TTSobjArr[i].Transform.z);
                                List<Model.Object> TTSListY2 = new List<Model.Object>();
                                List<Model.Object> TTSListY3 = new List<Model.Object>();
                                for (int innerI = 0; innerI < TTSobjArr.Length; collotNodeJGJ = innerI, innerI = collotNodeJGJ + 1)
                                {
                                    if (i == innerI)
                                        continue;
                                    double innerWidth = Convert.ToDouble(TTSobjArr[innerI].Transform.width);
                                    double innerHeight = Convert.ToDouble(TTSobjArr[innerI].Transform.height);
                                    double innerLength = Convert.ToDouble(TTSobjArr[innerI].Transform.length);
                                    double innerX = Convert.ToDouble(TTSobjArr[innerI].Transform.x);
                                    double innerY = Convert.ToDouble(TTSobjArr[innerI].Transform.y);
                                    double innerZ = Convert.ToDouble(TTSobjArr[innerI].Transform.z);
                                    // Two parts overlap in X when the other starts left of this
                                    // one and reaches it, or starts within this one's width;
                                    // touching edges count.
                                    if (myX > innerX && (innerX + innerWidth >= myX))
                                    {
                                        // diff is stored on the other part's Transform and is
                                        // valid only until the next outer pass rewrites it;
                                        // positive diffs go to TTSListY2, zero and negative ones
                                        // to TTSListY3.
                                        double difference = Convert.ToDouble(TTSobjArr[innerI].Transform.y) - myY;
                                        TTSobjArr[innerI].Transform.diff = difference;
                                        if (difference > 0)
                                            TTSListY2.Add(TTSobjArr[innerI]);
                                        else
                                            TTSListY3.Add(TTSobjArr[innerI]);
                                    }
                                    else if (myX + myWidth >= innerX && (innerX >= myX))
                                    {
                                        double difference = Convert.ToDouble(TTSobjArr[innerI].Transform.y) - myY;
                                        TTSobjArr[innerI].Transform.diff = difference;
                                        if (difference > 0)
                                            TTSListY2.Add(TTSobjArr[innerI]);
                                        else
                                            TTSListY3.Add(TTSobjArr[innerI]);
                                    }
                                }
                                // The ±999999 sentinels make the nearest neighbour win: minY ends
                                // with the smallest positive diff (300 and 120 give 120), maxY
                                // with the largest non-positive one, and an untouched sentinel
                                // means no neighbour on that side.
                                Model.Object minY = new Model.Object();
                                Model.Transform minTransform = new Model.Transform();
                                minTransform.diff = 999999;
                                minY.Transform = minTransform;
                                Model.Object maxY = new Model.Object();
                                Model.Transform maxTransform = new Model.Transform();
                                maxTransform.diff = -999999;
                                maxY.Transform = maxTransform;
                                foreach (Model.Object objTemp in TTSListY2)
                                {
                                    if (objTemp.Transform.diff < minY.Transform.diff)
                                        minY = objTemp;
                                }
                                foreach (Model.Object objTemp in TTSListY3)
                                {
                                    if (objTemp.Transform.diff > maxY.Transform.diff)
                                        maxY = objTemp;
                                }
                                // Only a part no wider than its neighbour gets the gap dimension,
                                // and a pair of drawer fronts ("抽面") is never dimensioned.
                                if (minY.Transform.diff != 999999)
                                {
                                    if (myWidth <= Convert.ToDouble(minY.Transform.width))
                                    {
                                        if (TTSobjArr[i].Name.Contains("抽面") && minY.Name.Contains("抽面"))
                                        { }
                                        else
                                        {
                                            // The dimension runs at the part's centre X from its
                                            // top edge (y plus length) to the neighbour's y, with
                                            // the text point halfway between the two y values.
                                            double[] MinYPosition = new double[3];
                                            MinYPosition[0] = myX + myWidth / 2;
                                            MinYPosition[1] = myY + myLength;
                                            MinYPosition[2] = myZ;
                                            double[] MinYPosition2 = new double[3];
                                            MinYPosition2[0] = myX + myWidth / 2;
                                            MinYPosition2[1] = Convert.ToDouble(minY.Transform.y);
                                            MinYPosition2[2] = myZ;
                                            double[] MinYPosition3 = new double[3];
                                            MinYPosition3[0] = myX + myWidth / 2;
                                            MinYPosition3[1] = (myY + Convert.ToDouble(minY.Transform.y)) / 2;
                                            MinYPosition3[2] = myZ;
                                            // ScaleFactor 20 enlarges the dimension's text and
                                            // arrows, and zero precision shows whole millimetres.
                                            AcadDimAligned minYdim = doc.ModelSpace.AddDimAligned(MinYPosition, MinYPosition2, MinYPosition3);
                                            minYdim.ScaleFactor = 20;
                                            minYdim.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                                            // Each dimension is handed to BuiltMethod.RotateMethod
                                            // with groupPosition and groupangle after it is drawn
                                            // in the group's local coordinates.
                                            BuiltMethod.RotateMethod(groupPosition, groupangle, minYdim);
                                        }
                                    }
                                }
                                // The lower neighbour is handled the same way, measuring from this
                                // part's y down to the neighbour's y plus its length.
                                if (maxY.Transform.diff != -999999)
                                {
                                    if (myWidth <= Convert.ToDouble(maxY.Transform.width))
                                    {
                                        if (TTSobjArr[i].Name.Contains("抽面") && maxY.Name.Contains("抽面"))
                                        { }
                                        else
                                        {
                                            double[] MinYPosition = new double[3];
                                            MinYPosition[0] = myX + myWidth / 2;
                                            MinYPosition[1] = myY;
                                            MinYPosition[2] = myZ;
                                            double[] MinYPosition2 = new double[3];
                                            MinYPosition2[0] = myX + myWidth / 2;
                                            MinYPosition2[1] = Convert.ToDouble(maxY.Transform.y) + Convert.ToDouble(maxY.Transform.length);
                                            MinYPosition2[2] = myZ;
                                            double[] MinYPosition3 = new double[3];
                                            MinYPosition3[0] = myX + myWidth / 2;
                                            MinYPosition3[1] = (myY + Convert.ToDouble(maxY.Transform.y)) / 2;
                                            MinYPosition3[2] = myZ;
                                            AcadDimAligned minYdim = doc.ModelSpace.AddDimAligned(MinYPosition, MinYPosition2, MinYPosition3);
                                            minYdim.ScaleFactor = 20;
                                            minYdim.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                                            BuiltMethod.RotateMethod(groupPosition, groupangle, minYdim);
                                        }
                                    }
                                }
                            }
                            // In this pass the roles of the axes swap: parts overlapping in Y are
                            // compared along X, positive diffs meaning the neighbour lies to the
                            // right.
                            Model.Object[] TTSobjArr2 = panellist2.ToArray();
                            // The same index step as above; collotNodeJGJ again holds the last
                            // index once the loop ends.
                            for (int i = 0; i < TTSobjArr2.Length; collotNodeJGJ = i, i = collotNodeJGJ + 1)
                            {
                                double myWidth = Convert.ToDouble(TTSobjArr2[i].Transform.width);
                                double myHeight = Convert.ToDouble(TTSobjArr2[i].Transform.height);
                                double myLength = Convert.ToDouble(TTSobjArr2[i].Transform.length);
                                double myX = Convert.ToDouble(TTSobjArr2[i].Transform.x);
                                double myY = Convert.ToDouble(TTSobjArr2[i].Transform.y);
                                double myZ = Convert.ToDouble(TTSobjArr2[i].Transform.z);
                                List<Model.Object> TTSListY2 = new List<Model.Object>();
                                List<Model.Object> TTSListY3 = new List<Model.Object>();
                                for (int innerI = 0; innerI < TTSobjArr2.Length; collotNodeJGJ = innerI, innerI = collotNodeJGJ + 1)
                                {
                                    if (i == innerI)
                                        continue;
                                    double innerWidth = Convert.ToDouble(TTSobjArr2[innerI].Transform.width);
                                    double innerHeight = Convert.ToDouble(TTSobjArr2[innerI].Transform.height);
                                    double innerLength = Convert.ToDouble(TTSobjArr2[innerI].Transform.length);
                                    double innerX = Convert.ToDouble(TTSobjArr2[innerI].Transform.x);
                                    double innerY = Convert.ToDouble(TTSobjArr2[innerI].Transform.y);
                                    double innerZ = Convert.ToDouble(TTSobjArr2[innerI].Transform.z);
                                    if (myY > innerY && (innerY + innerLength >= myY))
                                    {
                                        // Here positive diffs go to TTSListY3 (right-hand side)
                                        // and zero or negative ones to TTSListY2 (left-hand side).
                                        double difference = Convert.ToDouble(TTSobjArr2[innerI].Transform.x) - myX;
                                        TTSobjArr2[innerI].Transform.diff = difference;
                                        if (difference > 0)
                                            TTSListY3.Add(TTSobjArr2[innerI]);
                                        else
                                            TTSListY2.Add(TTSobjArr2[innerI]);
                                    }
                                    else if (myY + myLength >= innerY && (innerY >= myY))
                                    {
                                        double difference = Convert.ToDouble(TTSobjArr2[innerI].Transform.x) - myX;
                                        TTSobjArr2[innerI].Transform.diff = difference;
                                        if (difference > 0)
                                            TTSListY3.Add(TTSobjArr2[innerI]);
                                        else
                                            TTSListY2.Add(TTSobjArr2[innerI]);
                                    }
                                }
                                // The sentinels are mirrored: minY starts at −999999 to pick the
                                // largest left-hand diff, maxY at 999999 to pick the smallest
                                // right-hand one.
                                Model.Object minY = new Model.Object();
                                Model.Transform minTransform = new Model.Transform();
                                minTransform.diff = -999999;
                                minY.Transform = minTransform;
                                Model.Object maxY = new Model.Object();
                                Model.Transform maxTransform = new Model.Transform();
                                maxTransform.diff = 999999;
                                maxY.Transform = maxTransform;
                                foreach (Model.Object objTemp in TTSListY2)
                                {
                                    if (objTemp.Transform.diff > minY.Transform.diff)
                                        minY = objTemp;
                                }
                                foreach (Model.Object objTemp in TTSListY3)
                                {
                                    if (objTemp.Transform.diff < maxY.Transform.diff)
                                        maxY = objTemp;
                                }
                                // A left gap is drawn only when this part is no longer than its
                                // neighbour and the gap is at least 30.
                                if (minY.Transform.diff != -999999)
                                {
                                    if (myLength <= Convert.ToDouble(minY.Transform.length))
                                    {
                                        // Gap check: neighbour x 100 and width 18 against myX 130
                                        // gives |118 − 130| = 12, under 30, so no dimension is
                                        // drawn.
                                        if (System.Math.Abs(Convert.ToDouble(minY.Transform.x) + Convert.ToDouble(minY.Transform.width) - myX) < 30)
                                        { }
                                        else
                                        {
                                            // The dimension runs from this part's x to the
                                            // neighbour's right edge, set 130 along Y from the
                                            // part's y.
                                            double[] MinYPosition = new double[3];
                                            MinYPosition[0] = myX;
                                            MinYPosition[1] = myY + 130;
                                            MinYPosition[2] = myZ;
                                            double[] MinYPosition2 = new double[3];
                                            MinYPosition2[0] = Convert.ToDouble(minY.Transform.x) + Convert.ToDouble(minY.Transform.width);
                                            MinYPosition2[1] = myY + 130;
                                            MinYPosition2[2] = myZ;
                                            double[] MinYPosition3 = new double[3];
                                            MinYPosition3[0] = (myX + Convert.ToDouble(minY.Transform.x)) / 2;
                                            MinYPosition3[1] = myY + 130;
                                            MinYPosition3[2] = myZ;
                                            AcadDimAligned minYdim = doc.ModelSpace.AddDimAligned(MinYPosition, MinYPosition2, MinYPosition3);
                                            minYdim.ScaleFactor = 20;
                                            minYdim.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                                            BuiltMethod.RotateMethod(groupPosition, groupangle, minYdim);
                                        }
                                    }
                                }
                                // The right-hand gap is measured from this part's right edge to
                                // the neighbour's x, with the same 30 minimum and 130 offset.
                                if (maxY.Transform.diff != 999999)
                                {
                                    if (myLength <= Convert.ToDouble(maxY.Transform.length))
                                    {
                                        if (System.Math.Abs(Convert.ToDouble(maxY.Transform.x) - myX - myWidth) < 30)
                                        { }
                                        else
                                        {
                                            double[] MinYPosition = new double[3];
                                            MinYPosition[0] = myX + myWidth;
                                            MinYPosition[1] = myY + 130;
                                            MinYPosition[2] = myZ;
                                            double[] MinYPosition2 = new double[3];
                                            MinYPosition2[0] = Convert.ToDouble(maxY.Transform.x);
                                            MinYPosition2[1] = myY + 130;
                                            MinYPosition2[2] = myZ;
                                            double[] MinYPosition3 = new double[3];
                                            MinYPosition3[0] = (myX + Convert.ToDouble(maxY.Transform.x)) / 2;
                                            MinYPosition3[1] = myY + 130;
                                            MinYPosition3[2] = myZ;
                                            AcadDimAligned minYdim = doc.ModelSpace.AddDimAligned(MinYPosition, MinYPosition2, MinYPosition3);
                                            minYdim.ScaleFactor = 20;
                                            minYdim.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                                            BuiltMethod.RotateMethod(groupPosition, groupangle, minYdim);
                                        }
                                    }
                                }
                            }
                            // Thickness leaders are drawn for panellist parts whose length is not
                            // 18 and panellist2 parts whose width is not 18, with the value
                            // written as text.
                            if (thickness)
                            {
                                // These while loops advance through collotNodeJGJ as well, so it
                                // ends as the last index of the list just visited.
                                int myi = 0;
                                while (myi < TTSobjArr.Length)
                                {
                                    double myWidth = Convert.ToDouble(TTSobjArr[myi].Transform.width);
                                    double myHeight = Convert.ToDouble(TTSobjArr[myi].Transform.height);
                                    double myLength = Convert.ToDouble(TTSobjArr[myi].Transform.length);
                                    double myX = Convert.ToDouble(TTSobjArr[myi].Transform.x);
                                    double myY = Convert.ToDouble(TTSobjArr[myi].Transform.y);
                                    double myZ = Convert.ToDouble(TTSobjArr[myi].Transform.z);
                                    // Parts left of the group's centre (groupPosition X plus half
                                    // the group width, e.g. 0 + 1200 / 2 = 600) get their leader
                                    // on the left, the others on the right.
                                    if (myLength != 18)
                                    {
                                        if (myX < (groupPosition[0] + width / 2))
                                        {
                                            double[] p1 = new double[3];
                                            double[] p2 = new double[3];
                                            // The leader runs from the centre of the part's
                                            // thickness to a point 80 outside and 50 along Y,
                                            // where the text starts at height 50.
                                            Model.SetPoint.ConvertPoint(myX + myLength / 2, myY + myLength / 2, myZ, p1);
                                            Model.SetPoint.ConvertPoint(myX - 80, myY + 50, myZ, p2);
                                            AcadLine line = doc.ModelSpace.AddLine(p1, p2);
                                            BuiltMethod.RotateMethod(groupPosition, groupangle, line);
                                            AcadText text = doc.ModelSpace.AddText(myLength.ToString(), p2, 50);
                                            BuiltMethod.RotateMethod(groupPosition, groupangle, text);
                                        }
                                        else
                                        {
                                            double[] p1 = new double[3];
                                            double[] p2 = new double[3];
                                            Model.SetPoint.ConvertPoint(myX + myWidth - myLength / 2, myY + myLength / 2, myZ, p1);
                                            // On the right the text is pushed 50 further out after
                                            // the line is drawn, so it clears the leader end.
                                            Model.SetPoint.ConvertPoint(myX + myWidth + 80, myY + 50, myZ, p2);
                                            AcadLine line = doc.ModelSpace.AddLine(p1, p2);
                                            BuiltMethod.RotateMethod(groupPosition, groupangle, line);
                                            p2[0] += 50;
                                            AcadText text = doc.ModelSpace.AddText(myLength.ToString(), p2, 50);
                                            BuiltMethod.RotateMethod(groupPosition, groupangle, text);
                                        }
                                    }
                                    collotNodeJGJ = myi;
                                    myi = collotNodeJGJ + 1;
                                }
                                // panellist2 parts are labelled with their width, placed above or
                                // below by comparing their y with groupPosition[2] plus half the
                                // group length.
                                int myii = 0;
                                while (myii < TTSobjArr2.Length)
                                {
                                    double myWidth = Convert.ToDouble(TTSobjArr2[myii].Transform.width);
                                    double myHeight = Convert.ToDouble(TTSobjArr2[myii].Transform.height);
                                    double myLength = Convert.ToDouble(TTSobjArr2[myii].Transform.length);
                                    double myX = Convert.ToDouble(TTSobjArr2[myii].Transform.x);
                                    double myY = Convert.ToDouble(TTSobjArr2[myii].Transform.y);
                                    double myZ = Convert.ToDouble(TTSobjArr2[myii].Transform.z);
                                    if (myWidth != 18)
                                    {
                                        if (myY < (groupPosition[2] + length / 2))
                                        {
                                            double[] p1 = new double[3];
                                            double[] p2 = new double[3];
                                            // The lower case draws from the part's centre to a
                                            // point 80 right and 50 back, then offsets the text by
                                            // 50 in X and −50 in Z.
                                            Model.SetPoint.ConvertPoint(myX + myWidth / 2, myY + myWidth / 2, myZ, p1);
                                            Model.SetPoint.ConvertPoint(myX + myWidth / 2 + 80, myY - 50, myZ, p2);
                                            AcadLine line = doc.ModelSpace.AddLine(p1, p2);
                                            BuiltMethod.RotateMethod(groupPosition, groupangle, line);
                                            p2[0] += 50;
                                            p2[2] += -50;
                                            AcadText text = doc.ModelSpace.AddText(myWidth.ToString(), p2, 50);
                                            BuiltMethod.RotateMethod(groupPosition, groupangle, text);
                                        }
                                        else
                                        {
                                            double[] p1 = new double[3];
                                            double[] p2 = new double[3];
                                            // The other case keeps the leader level, ending 80 to
                                            // the right of the part's centre, with the text 50
                                            // further out.
                                            Model.SetPoint.ConvertPoint(myX + myWidth / 2, myY - myWidth / 2, myZ, p1);
                                            Model.SetPoint.ConvertPoint(myX + myWidth / 2 + 80, myY - myWidth / 2, myZ, p2);
                                            AcadLine line = doc.ModelSpace.AddLine(p1, p2);
                                            BuiltMethod.RotateMethod(groupPosition, groupangle, line);
                                            p2[0] += 50;
                                            AcadText text = doc.ModelSpace.AddText(myWidth.ToString(), p2, 50);
                                            BuiltMethod.RotateMethod(groupPosition, groupangle, text);
                                        }
                                    }
                                    collotNodeJGJ = myii;
                                    myii = collotNodeJGJ + 1;
                                }
                            }

                        }
                        else
                        {
                            // Other groups are dimensioned in back view: vertical gaps between
                            // panellist parts overlapping in X, and horizontal gaps between
                            // panellist2 parts overlapping in Z.
                            doc.SendCommand("-view _back ");
                            Model.Object[] objArr = panellist.ToArray();

                            for (int i = 0; i < objArr.Length; collotNodeJGJ = i, i = collotNodeJGJ + 1)
                            {
                                double myWidth = Convert.ToDouble(objArr[i].Transform.width);
                                double myHeight = Convert.ToDouble(objArr[i].Transform.height);
                                double myLength = Convert.ToDouble(objArr[i].Transform.length);
                                double myX = Convert.ToDouble(objArr[i].Transform.x);
                                double myY = Convert.ToDouble(objArr[i].Transform.y);
                                double myZ = Convert.ToDouble(objArr[i].Transform.z);
                                List<Model.Object> objArrY2 = new List<Model.Object>();
                                List<Model.Object> objArrY3 = new List<Model.Object>();
                                for (int innerI = 0; innerI < objArr.Length; collotNodeJGJ = innerI, innerI = collotNodeJGJ + 1)
                                {
                                    if (i == innerI)
                                        continue;
                                    double innerWidth = Convert.ToDouble(objArr[innerI].Transform.width);
                                    double innerHeight = Convert.ToDouble(objArr[innerI].Transform.height);
                                    double innerLength = Convert.ToDouble(objArr[innerI].Transform.length);
                                    double innerX = Convert.ToDouble(objArr[innerI].Transform.x);
                                    double innerY = Convert.ToDouble(objArr[innerI].Transform.y);
                                    double innerZ = Convert.ToDouble(objArr[innerI].Transform.z);
                                    if (myX > innerX && (innerX + innerWidth >= myX))
                                    {
                                        // diff is the other part's z minus this one's; positive
                                        // diffs mean above (objArrY2), zero and negative ones
                                        // below (objArrY3).
                                        double difference = Convert.ToDouble(objArr[innerI].Transform.z) - myZ;
                                        objArr[innerI].Transform.diff = difference;
                                        if (difference > 0)
                                            objArrY2.Add(objArr[innerI]);
                                        else
                                            objArrY3.Add(objArr[innerI]);
                                    }
                                    else if (myX + myWidth >= innerX && (innerX >= myX))
                                    {
                                        double difference = Convert.ToDouble(objArr[innerI].Transform.z) - myZ;
                                        objArr[innerI].Transform.diff = difference;
                                        if (difference > 0)
                                            objArrY2.Add(objArr[innerI]);
                                        else
                                            objArrY3.Add(objArr[innerI]);
                                    }
                                }
                                // As before, minY ends with the smallest positive diff (nearest
                                // above) and maxY with the largest non-positive one (nearest
                                // below).
                                Model.Object minY = new Model.Object();
                                Model.Transform minTransform = new Model.Transform();
                                minTransform.diff = 999999;
                                minY.Transform = minTransform;
                                Model.Object maxY = new Model.Object();
                                Model.Transform maxTransform = new Model.Transform();
                                maxTransform.diff = -999999;
                                maxY.Transform = maxTransform;
                                foreach (Model.Object objTemp in objArrY2)
                                {
                                    if (objTemp.Transform.diff < minY.Transform.diff)
                                        minY = objTemp;
                                }
                                foreach (Model.Object objTemp in objArrY3)
                                {
                                    if (objTemp.Transform.diff > maxY.Transform.diff)
                                        maxY = objTemp;
                                }
                                // An upper gap needs this part no wider than the neighbour, a
                                // clearance of at least 80 and not two drawer fronts.
                                if (minY.Transform.diff != 999999)
                                {
                                    if (myWidth <= Convert.ToDouble(minY.Transform.width))
                                    {
                                        // Clearance is the neighbour's z minus this part's top: z
                                        // 0 and height 18 against a neighbour at 60 gives 42,
                                        // under 80, so it is skipped.
                                        if (System.Math.Abs(Convert.ToDouble(minY.Transform.z) - myZ - myHeight) < 80)
                                        { }
                                        else
                                        {
                                            if (objArr[i].Name.Contains("抽面") && minY.Name.Contains("抽面"))
                                            { }
                                            else
                                            {
                                                // The dimension runs at the part's centre X from its
                                                // top (z plus height) to the neighbour's z, with the
                                                // text point 500 out along Y.
                                                double[] MinYPosition = new double[3];
                                                MinYPosition[0] = myX + myWidth / 2;
                                                MinYPosition[1] = myY;
                                                MinYPosition[2] = myZ + myHeight;
                                                double[] MinYPosition2 = new double[3];
                                                MinYPosition2[0] = myX + myWidth / 2;
                                                MinYPosition2[1] = myY;
                                                MinYPosition2[2] = Convert.ToDouble(minY.Transform.z);
                                                double[] MinYPosition3 = new double[3];
                                                MinYPosition3[0] = myX + myWidth / 2;
                                                MinYPosition3[1] = myY + 500;
                                                MinYPosition3[2] = (myZ + Convert.ToDouble(minY.Transform.z)) / 2;
                                                AcadDimAligned minYdim = doc.ModelSpace.AddDimAligned(MinYPosition, MinYPosition2, MinYPosition3);
                                                minYdim.ScaleFactor = 20;
                                                minYdim.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                                                BuiltMethod.RotateMethod(groupPosition, groupangle, minYdim);
                                            }
                                        }
                                    }
                                }
                                // The lower gap measures from this part's z down to the
                                // neighbour's top, with the same 80 minimum and drawer-front rule.
                                if (maxY.Transform.diff != -999999)
                                {
                                    if (myWidth <= Convert.ToDouble(maxY.Transform.width))
                                    {
                                        if (System.Math.Abs(Convert.ToDouble(maxY.Transform.z) + Convert.ToDouble(maxY.Transform.height) - myZ) < 80)
                                        { }
                                        else
                                        {
                                            if (objArr[i].Name.Contains("抽面") && maxY.Name.Contains("抽面"))
                                            { }
                                            else
                                            {
                                                double[] MinYPosition = new double[3];
                                                MinYPosition[0] = myX + myWidth / 2;
                                                MinYPosition[1] = myY;
                                                MinYPosition[2] = myZ;
                                                double[] MinYPosition2 = new double[3];
                                                MinYPosition2[0] = myX + myWidth / 2;
                                                MinYPosition2[1] = myY;
                                                // Unlike the upper case, this text point keeps the
                                                // part's own y, so it is not pushed 500 out.
                                                MinYPosition2[2] = Convert.ToDouble(maxY.Transform.z) + Convert.ToDouble(maxY.Transform.height);
                                                double[] MinYPosition3 = new double[3];
                                                MinYPosition3[0] = myX + myWidth / 2;
                                                MinYPosition3[1] = myY;
                                                MinYPosition3[2] = (myZ + Convert.ToDouble(maxY.Transform.z)) / 2;
                                                AcadDimAligned minYdim = doc.ModelSpace.AddDimAligned(MinYPosition, MinYPosition2, MinYPosition3);
                                                minYdim.ScaleFactor = 20;
                                                minYdim.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                                                BuiltMethod.RotateMethod(groupPosition, groupangle, minYdim);
                                            }
                                        }
                                    }
                                }
                            }
                            // For panellist2, parts overlapping in Z are compared along X;
                            // right-hand neighbours go to objArrY3, the rest to objArrY2.
                            Model.Object[] objArr2 = panellist2.ToArray();
                            for (int i = 0; i < objArr2.Length; collotNodeJGJ = i, i = collotNodeJGJ + 1)
                            {
                                double myWidth = Convert.ToDouble(objArr2[i].Transform.width);
                                double myHeight = Convert.ToDouble(objArr2[i].Transform.height);
                                double myLength = Convert.ToDouble(objArr2[i].Transform.length);
                                double myX = Convert.ToDouble(objArr2[i].Transform.x);
                                double myY = Convert.ToDouble(objArr2[i].Transform.y);
                                double myZ = Convert.ToDouble(objArr2[i].Transform.z);
                                List<Model.Object> objArrY2 = new List<Model.Object>();
                                List<Model.Object> objArrY3 = new List<Model.Object>();
                                for (int innerI = 0; innerI < objArr2.Length; collotNodeJGJ = innerI, innerI = collotNodeJGJ + 1)
                                {
                                    if (i == innerI)
                                        continue;
                                    double innerWidth = Convert.ToDouble(objArr2[innerI].Transform.width);
                                    double innerHeight = Convert.ToDouble(objArr2[innerI].Transform.height);
                                    double innerLength = Convert.ToDouble(objArr2[innerI].Transform.length);
                                    double innerX = Convert.ToDouble(objArr2[innerI].Transform.x);
                                    double innerY = Convert.ToDouble(objArr2[innerI].Transform.y);
                                    double innerZ = Convert.ToDouble(objArr2[innerI].Transform.z);
                                    // Z overlap uses the same two cases as the X test above: the
                                    // other starts below and reaches this part, or starts within
                                    // its height.
                                    if (myZ > innerZ && (innerZ + innerHeight >= myZ))
                                    {
                                        double difference = Convert.ToDouble(objArr2[innerI].Transform.x) - myX;
                                        objArr2[innerI].Transform.diff = difference;
                                        if (difference > 0)
                                            objArrY3.Add(objArr2[innerI]);
                                        else
                                            objArrY2.Add(objArr2[innerI]);
                                    }
                                    else if (myZ + myHeight >= innerZ && (innerZ >= myZ))
                                    {
                                        double difference = Convert.ToDouble(objArr2[innerI].Transform.x) - myX;
                                        objArr2[innerI].Transform.diff = difference;
                                        if (difference > 0)
                                            objArrY3.Add(objArr2[innerI]);
                                        else
                                            objArrY2.Add(objArr2[innerI]);
                                    }
                                }
                                // Mirrored sentinels again pick the nearest left neighbour
                                // (largest non-positive diff) and the nearest right one (smallest
                                // positive diff).
                                Model.Object minY = new Model.Object();
                                Model.Transform minTransform = new Model.Transform();
                                minTransform.diff = -999999;
                                minY.Transform = minTransform;
                                Model.Object maxY = new Model.Object();
                                Model.Transform maxTransform = new Model.Transform();
                                maxTransform.diff = 999999;
                                maxY.Transform = maxTransform;
                                foreach (Model.Object objTemp in objArrY2)
                                {
                                    if (objTemp.Transform.diff > minY.Transform.diff)
                                        minY = objTemp;
                                }
                                foreach (Model.Object objTemp in objArrY3)
                                {
                                    if (objTemp.Transform.diff < maxY.Transform.diff)
                                        maxY = objTemp;
                                }
                                // Pairs of side panels are left out here; their gaps are drawn by
                                // the side-panel pass below.
                                if (minY.Transform.diff != -999999)
                                {
                                    if (minY.Name.Contains("侧板") && objArr2[i].Name.Contains("侧板"))
                                    { }
                                    else if (myHeight <= Convert.ToDouble(minY.Transform.height))
                                    {
                                        // A left gap needs this part no taller than its neighbour
                                        // and at least 80 between the neighbour's right edge and
                                        // this part's x.
                                        if (System.Math.Abs(Convert.ToDouble(minY.Transform.x) + Convert.ToDouble(minY.Transform.width) - myX) < 80)
                                        { }
                                        else
                                        {
                                            // The dimension line sits 30 above this part's base,
                                            // from its x to the neighbour's right edge.
                                            double[] MinYPosition = new double[3];
                                            MinYPosition[0] = myX;
                                            MinYPosition[1] = myY;
                                            MinYPosition[2] = myZ + 30;
                                            double[] MinYPosition2 = new double[3];
                                            MinYPosition2[0] = Convert.ToDouble(minY.Transform.x) + Convert.ToDouble(minY.Transform.width);
                                            MinYPosition2[1] = myY;
                                            MinYPosition2[2] = myZ + 30;
                                            double[] MinYPosition3 = new double[3];
                                            MinYPosition3[0] = (myX + Convert.ToDouble(minY.Transform.x)) / 2;
                                            MinYPosition3[1] = myY;
                                            MinYPosition3[2] = myZ + 30;
                                            AcadDimAligned minYdim = doc.ModelSpace.AddDimAligned(MinYPosition, MinYPosition2, MinYPosition3);
                                            minYdim.ScaleFactor = 20;
                                            minYdim.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                                            BuiltMethod.RotateMethod(groupPosition, groupangle, minYdim);
                                        }
                                    }
                                }
                                // The right-hand gap has the same rules, measured from this part's
                                // right edge to the neighbour's x.
                                if (maxY.Transform.diff != 999999 )
                                {

                                    // For a side-panel pair continue ends this part's pass, which
                                    // at this point only skips the right-hand dimension.
                                    if (maxY.Name.Contains("侧板") && objArr2[i].Name.Contains("侧板"))
                                        continue;
                                    if (myHeight <= Convert.ToDouble(maxY.Transform.height))
                               {
                                        // The 80 minimum also applies on the right: neighbour x
                                        // minus this part's right edge must reach 80.
                                        if (System.Math.Abs(Convert.ToDouble(maxY.Transform.x) - myX - myWidth) < 80)
                                        { }
                                        else
                                        {
                                            double[] MinYPosition = new double[3];
                                            MinYPosition[0] = myX + myWidth;
                                            MinYPosition[1] = myY;
                                            MinYPosition[2] = myZ + 30;
                                            double[] MinYPosition2 = new double[3];
                                            MinYPosition2[0] = Convert.ToDouble(maxY.Transform.x);
                                            MinYPosition2[1] = myY;
                                            MinYPosition2[2] = myZ + 30;
                                            double[] MinYPosition3 = new double[3];
                                            MinYPosition3[0] = (myX + Convert.ToDouble(maxY.Transform.x)) / 2;
                                            MinYPosition3[1] = myY;
                                            MinYPosition3[2] = myZ + 30;
                                            AcadDimAligned minYdim = doc.ModelSpace.AddDimAligned(MinYPosition, MinYPosition2, MinYPosition3);
                                            minYdim.ScaleFactor = 20;
                                            minYdim.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                                            BuiltMethod.RotateMethod(groupPosition, groupangle, minYdim);
                                        }
                                    }
                                }
                            }                           
                            // Thickness leaders in back view use Y 0 for every point, so they lie
                            // in the plane Y = 0 rather than at the part's depth.
                            if (thickness)
                            {
                                
                                int myi = 0;
                                
                                while (myi < objArr.Length)
                                {
                                    // Drawer bottoms ("抽底") never get a thickness leader; other
                                    // panellist parts get one when their height is not 18.
                                    if (!objArr[myi].Name.Contains("抽底"))
                                    {
                                        double myWidth = Convert.ToDouble(objArr[myi].Transform.width);
                                        double myHeight = Convert.ToDouble(objArr[myi].Transform.height);
                                        double myLength = Convert.ToDouble(objArr[myi].Transform.length);
                                        double myX = Convert.ToDouble(objArr[myi].Transform.x);
                                        double myY = Convert.ToDouble(objArr[myi].Transform.y);
                                        double myZ = Convert.ToDouble(objArr[myi].Transform.z);
                                        if (myHeight != 18)
                                        {
                                            // Left or right is chosen against the group's centre
                                            // X, as in the top-view pass.
                                            if (myX < (groupPosition[0] + width / 2))
                                            {
                                                double[] p1 = new double[3];
                                                double[] p2 = new double[3];
                                                // The leader starts at the centre of the part's
                                                // thickness and ends 80 outside and 50 above its
                                                // base, where the text starts.
                                                Model.SetPoint.ConvertPoint(myX + myHeight / 2, 0, myZ + myHeight / 2, p1);
                                                Model.SetPoint.ConvertPoint(myX - 80, 0, myZ + 50, p2);
                                                AcadLine line = doc.ModelSpace.AddLine(p1, p2);
                                                BuiltMethod.RotateMethod(groupPosition, groupangle, line);
                                                AcadText text = doc.ModelSpace.AddText(myHeight.ToString(), p2, 50);
                                                BuiltMethod.RotateMethod(groupPosition, groupangle, text);
                                            }
                                            else
                                            {
                                                double[] p1 = new double[3];
                                                double[] p2 = new double[3];
                                                Model.SetPoint.ConvertPoint(myX + myWidth - myHeight / 2, 0, myZ + myHeight / 2, p1);
                                                Model.SetPoint.ConvertPoint(myX + myWidth + 80, 0, myZ + 50, p2);
                                                AcadLine line = doc.ModelSpace.AddLine(p1, p2);
                                                BuiltMethod.RotateMethod(groupPosition, groupangle, line);
                                                p2[0] += 50;
                                                AcadText text = doc.ModelSpace.AddText(myHeight.ToString(), p2, 50);
                                                BuiltMethod.RotateMethod(groupPosition, groupangle, text);
                                            }
                                        }
                                    }
                                    collotNodeJGJ = myi;
                                    myi = collotNodeJGJ + 1;
                                }
                                // panellist2 parts show their width when it is not 18, labelled
                                // below or above depending on whether their z is under the group's
                                // mid-height.
                                int myii = 0;
                                while (myii < objArr2.Length)
                                {
                                    double myWidth = Convert.ToDouble(objArr2[myii].Transform.width);
                                    double myHeight = Convert.ToDouble(objArr2[myii].Transform.height);
                                    double myLength = Convert.ToDouble(objArr2[myii].Transform.length);
                                    double myX = Convert.ToDouble(objArr2[myii].Transform.x);
                                    double myY = Convert.ToDouble(objArr2[myii].Transform.y);
                                    double myZ = Convert.ToDouble(objArr2[myii].Transform.z);
                                    if (myWidth != 18)
                                    {
                                        // The threshold is the group base plus half its height;
                                        // with height 2400 a part below 1200 above the base is
                                        // labelled downward.
                                        if (myZ < (groupPosition[2] + height / 2))
                                        {
                                            double[] p1 = new double[3];
                                            double[] p2 = new double[3];
                                            Model.SetPoint.ConvertPoint(myX + myWidth / 2, 0, myZ + myWidth / 2, p1);
                                            Model.SetPoint.ConvertPoint(myX + myWidth / 2 + 80, 0, myZ - 50, p2);
                                            AcadLine line = doc.ModelSpace.AddLine(p1, p2);
                                            BuiltMethod.RotateMethod(groupPosition, groupangle, line);
                                            p2[0] += 50;
                                            p2[2] += -50;
                                            AcadText text = doc.ModelSpace.AddText(myWidth.ToString(), p2, 50);
                                            BuiltMethod.RotateMethod(groupPosition, groupangle, text);
                                        }
                                        else
                                        {
                                            double[] p1 = new double[3];
                                            double[] p2 = new double[3];
                                            // Upper parts get a leader from just under their top
                                            // to 50 above it, with the text 50 further right.
                                            Model.SetPoint.ConvertPoint(myX + myWidth / 2, 0, myZ + myHeight - myWidth / 2, p1);
                                            Model.SetPoint.ConvertPoint(myX + myWidth / 2 + 80, 0, myZ + myHeight + 50, p2);
                                            AcadLine line = doc.ModelSpace.AddLine(p1, p2);
                                            BuiltMethod.RotateMethod(groupPosition, groupangle, line);
                                            p2[0] += 50;
                                            AcadText text = doc.ModelSpace.AddText(myWidth.ToString(), p2, 50);
                                            BuiltMethod.RotateMethod(groupPosition, groupangle, text);
                                        }
                                    }
                                    collotNodeJGJ = myii;
                                    myii = collotNodeJGJ + 1;
                                }
                            }

                            // The view is left isometric for the side-panel pass, the compose
                            // drawing and the living-layer markers that follow.
                            doc.SendCommand("-view _nwiso ");
                              
                           
                        }
                        //侧板间距标注
                        if (!(composegroup.GoodsType.Contains("榻榻米")))
                        {
                            //判断侧板间的间距
                            Model.Object[] cpanelArr = listCpanel.ToArray();
                            // Side panels from listCpanel are paired by Z overlap and dimensioned
                            // along X to their nearest left and right neighbours, only outside
                            // "榻榻米" groups.
                            for (int i = 0; i < cpanelArr.Length; collotNodeJGJ = i, i = collotNodeJGJ + 1)
                            {
                                double myWidth = Convert.ToDouble(cpanelArr[i].Transform.width);
                                double myHeight = Convert.ToDouble(cpanelArr[i].Transform.height);
                                double myLength = Convert.ToDouble(cpanelArr[i].Transform.length);
                                double myX = Convert.ToDouble(cpanelArr[i].Transform.x);
                                double myY = Convert.ToDouble(cpanelArr[i].Transform.y);
                                double myZ = Convert.ToDouble(cpanelArr[i].Transform.z);
                                List<Model.Object> objArrY2 = new List<Model.Object>();
                                List<Model.Object> objArrY3 = new List<Model.Object>();
                                for (int innerI = 0; innerI < cpanelArr.Length; collotNodeJGJ = innerI, innerI = collotNodeJGJ + 1)
                                {
                                    if (i == innerI)
                                        continue;
                                    double innerWidth = Convert.ToDouble(cpanelArr[innerI].Transform.width);
                                    double innerHeight = Convert.ToDouble(cpanelArr[innerI].Transform.height);
                                    double innerLength = Convert.ToDouble(cpanelArr[innerI].Transform.length);
                                    double innerX = Convert.ToDouble(cpanelArr[innerI].Transform.x);
                                    double innerY = Convert.ToDouble(cpanelArr[innerI].Transform.y);
                                    double innerZ = Convert.ToDouble(cpanelArr[innerI].Transform.z);
                                    // The same overlap rule and list roles as the panellist2 pass:
                                    // right-hand neighbours in objArrY3, left-hand ones in
                                    // objArrY2.
                                    if (myZ > innerZ && (innerZ + innerHeight >= myZ))
                                    {
                                        double difference = Convert.ToDouble(cpanelArr[innerI].Transform.x) - myX;
                                        cpanelArr[innerI].Transform.diff = difference;
                                        if (difference > 0)
                                            objArrY3.Add(cpanelArr[innerI]);
                                        else
                                            objArrY2.Add(cpanelArr[innerI]);
                                    }
                                    else if (myZ + myHeight >= innerZ && (innerZ >= myZ))
                                    {
                                        double difference = Convert.ToDouble(cpanelArr[innerI].Transform.x) - myX;
                                        cpanelArr[innerI].Transform.diff = difference;
                                        if (difference > 0)
                                            objArrY3.Add(cpanelArr[innerI]);
                                        else
                                            objArrY2.Add(cpanelArr[innerI]);
                                    }
                                }
                                // Sentinels: minY picks the nearest left side panel, maxY the
                                // nearest right one, and an untouched sentinel means none.
                                Model.Object minY = new Model.Object();
                                Model.Transform minTransform = new Model.Transform();
                                minTransform.diff = -999999;
                                minY.Transform = minTransform;
                                Model.Object maxY = new Model.Object();
                                Model.Transform maxTransform = new Model.Transform();
                                maxTransform.diff = 999999;
                                maxY.Transform = maxTransform;
                                foreach (Model.Object objTemp in objArrY2)
                                {
                                    if (objTemp.Transform.diff > minY.Transform.diff)
                                        minY = objTemp;
                                }
                                foreach (Model.Object objTemp in objArrY3)
                                {
                                    if (objTemp.Transform.diff < maxY.Transform.diff)
                                        maxY = objTemp;
                                }
                                // A left gap needs this panel no taller than the neighbour; a gap
                                // under 300 ends this panel's pass, so its right-hand gap is not
                                // checked either.
                                if (minY.Transform.diff != -999999)
                                {
                                    if (myHeight <= Convert.ToDouble(minY.Transform.height))
                                    {
                                        if (System.Math.Abs(Convert.ToDouble(minY.Transform.x) + Convert.ToDouble(minY.Transform.width) - myX) < 300)
                                            continue;
                                        // The dimension sits 100 below this panel's base, from its
                                        // x to the neighbour's right edge.
                                        double[] MinYPosition = new double[3];
                                        MinYPosition[0] = myX;
                                        MinYPosition[1] = myY;
                                        MinYPosition[2] = myZ - 100;
                                        double[] MinYPosition2 = new double[3];
                                        MinYPosition2[0] = Convert.ToDouble(minY.Transform.x) + Convert.ToDouble(minY.Transform.width);
                                        MinYPosition2[1] = myY;
                                        MinYPosition2[2] = myZ - 100;
                                        double[] MinYPosition3 = new double[3];
                                        MinYPosition3[0] = (myX + Convert.ToDouble(minY.Transform.x)) / 2;
                                        MinYPosition3[1] = myY;
                                        MinYPosition3[2] = myZ - 100;
                                        AcadDimAligned minYdim = doc.ModelSpace.AddDimAligned(MinYPosition, MinYPosition2, MinYPosition3);
                                        minYdim.ScaleFactor = 20;
                                        minYdim.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                                        BuiltMethod.RotateMethod(groupPosition, groupangle, minYdim);
                                        //尺寸界线
                                        double[] lineStart = new double[3];
                                        // The two extension lines join the panel base corners to
                                        // the ends of the dimension line, each handed to
                                        // RotateMethod like the dimension.
                                        Model.SetPoint.ConvertPoint(myX, myY, myZ, lineStart);
                                        AcadLine startLine = doc.ModelSpace.AddLine(lineStart, MinYPosition);
                                        BuiltMethod.RotateMethod(groupPosition, groupangle, startLine);
                                        double[] lineEnd = new double[3];
                                        Model.SetPoint.ConvertPoint(Convert.ToDouble(minY.Transform.x) + Convert.ToDouble(minY.Transform.width), myY, myZ, lineEnd);
                                        AcadLine endLine = doc.ModelSpace.AddLine(MinYPosition2, lineEnd);
                                        BuiltMethod.RotateMethod(groupPosition, groupangle, endLine);
                                    }
                                }
                                if (maxY.Transform.diff != 999999)
                                {
                                    if (myHeight <= Convert.ToDouble(maxY.Transform.height))
                                    {
                                        // A right gap under 300 likewise ends this panel's pass.
                                        if (System.Math.Abs(Convert.ToDouble(maxY.Transform.x) - myX - myWidth) < 300)
                                            continue;
                                        // The right-hand dimension runs from this panel's right
                                        // edge to the neighbour's x, 100 below the base, with
                                        // extension lines at both ends.
                                        double[] MaxYPosition = new double[3];
                                        MaxYPosition[0] = myX + myWidth;
                                        MaxYPosition[1] = myY;
                                        MaxYPosition[2] = myZ - 100;
                                        double[] MaxYPosition2 = new double[3];
                                        MaxYPosition2[0] = Convert.ToDouble(maxY.Transform.x);
                                        MaxYPosition2[1] = myY;
                                        MaxYPosition2[2] = myZ - 100;
                                        double[] MaxYPosition3 = new double[3];
                                        MaxYPosition3[0] = (myX + Convert.ToDouble(maxY.Transform.x)) / 2;
                                        MaxYPosition3[1] = myY;
                                        MaxYPosition3[2] = myZ - 100;
                                        AcadDimAligned maxYdim = doc.ModelSpace.AddDimAligned(MaxYPosition, MaxYPosition2, MaxYPosition3);
                                        maxYdim.ScaleFactor = 20;
                                        maxYdim.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                                        BuiltMethod.RotateMethod(groupPosition, groupangle, maxYdim);
                                        //尺寸界线
                                        double[] lineStart = new double[3];
                                        Model.SetPoint.ConvertPoint(myX + myWidth, myY, myZ, lineStart);
                                        AcadLine startLine = doc.ModelSpace.AddLine(lineStart, MaxYPosition);
                                        BuiltMethod.RotateMethod(groupPosition, groupangle, startLine);
                                        double[] lineEnd = new double[3];
                                        Model.SetPoint.ConvertPoint(Convert.ToDouble(maxY.Transform.x), myY, myZ, lineEnd);
                                        AcadLine endLine = doc.ModelSpace.AddLine(MaxYPosition2, lineEnd);
                                        BuiltMethod.RotateMethod(groupPosition, groupangle, endLine);
                                    }
                                }
                            }

                        }
                    }
                    catch(Exception e)
                    {
                        // Any error in tagging is logged with the "详细标注" prefix and ends all
                        // remaining tagging for this group.
                        LogHelper.WriteLog(typeof(CadInfo), "详细标注"+e.Message);
                    }
                }
                //判断是否框重复
                bool JGJTrueMark = false;
                // Only heights are compared: once a group of height 2400 has been drawn, a later
                // group of height 2400 gets no cxComposeObj drawing, whatever its width or length.
                foreach (RepeatSize repeatsize in RepeatSizeList)
                {
                    if (repeatsize.Aheight == Convert.ToDouble(composegroup.Transform.height))
                        JGJTrueMark = true;
                }
                if (!JGJTrueMark)
                {
                    

                    Method.cxComposeObj innerComposeObj;
                    // cxComposeObj receives axz and the outacad flag, so it works from the same
                    // angle that the vbars of this group received.
                    if (outacad)
                    {
                        innerComposeObj = new Method.cxComposeObj(composegroup, axz, true);
                    }
                    else
                    {
                        innerComposeObj = new Method.cxComposeObj(composegroup, axz, false);
                    }
                    innerComposeObj.AcadDoc = doc;
                    // The group's side panels, wine-rack parts and groups, the full group list,
                    // the scene path and the order code are set before Draw, which uses them.
                    innerComposeObj.CPanleList = listCpanel;
                    //将酒格架单独处理
                    innerComposeObj.SpecialPanelJGJ = panelJGJ;
                    innerComposeObj.JGJsingle = JGJsingle;
                    innerComposeObj.ComposeGroupList = ComposeGroupList;
                    innerComposeObj.XMLpath = XMLpath;
                    innerComposeObj.OrderCode = OrderCode;
                    // savepath here is the output folder after any savepath override, not the DWG
                    // file path.
                    innerComposeObj.savepath = FilePath;
                    innerComposeObj.Draw();
                    RepeatSize repeatsize = new RepeatSize();
                    // The size is recorded only after a drawing, so skipped duplicates do not add
                    // entries.
                    repeatsize.Aheight = Convert.ToDouble(composegroup.Transform.height);
                    repeatsize.Awidth = Convert.ToDouble(composegroup.Transform.width);
                    repeatsize.Alength = Convert.ToDouble(composegroup.Transform.length);
                    RepeatSizeList.Add(repeatsize);
                }
                // The annotation layer is made active again for the living-layer markers.
                foreach (AcadLayer Layer in layers)
                {
                    if (Layer.Name.Contains("标注"))
                    {
                        doc.ActiveLayer = Layer;
                        break;
                    }
                }
                //是否绘制活动层标注
                if (Convert.ToBoolean(rootNode.SelectSingleNode("./LivingLayerLabeling").InnerText))
                {
                    // Back view and then isometric view are set before the markers are drawn.
                    doc.SendCommand("-view _back ");
                    doc.SendCommand("-view _nwiso ");
                    // Each "活层" part gets a circle of radius 30 centred on its front face: x plus
                    // half the width, its y, and z plus half the height.
                    foreach (Model.Object singleliving in livinglist)
                    {
                        double[] location = new double[3];
                        location[0] = Convert.ToDouble(singleliving.Transform.x) + Convert.ToDouble(singleliving.Transform.width) / 2;
                        location[1] = Convert.ToDouble(singleliving.Transform.y);
                        location[2] = Convert.ToDouble(singleliving.Transform.z) + Convert.ToDouble(singleliving.Transform.height) / 2;
                        AcadCircle circle = doc.ModelSpace.AddCircle(location, 30);
                        BuiltMethod.RotateMethod(groupPosition, groupangle, circle);
                    }
                }
                // The first layer whose name contains "0" and the top view are restored, so the
                // next group starts in the same state.
                foreach (AcadLayer Layer in layers)
                {
                    if (Layer.Name.Contains("0"))
                    {
                        doc.ActiveLayer = Layer;
                        break;
                    }
                }
                doc.SendCommand("-view _top ");
            }
            #endregion
            // After the loop, the viewing direction (1, −1, 1) looks from the +X, −Y, +Z side onto
            // the whole model.
            double[] b = new double[3];
            b[0] = 1;
            b[1] = -1;
            b[2] = 1;
            doc.ActiveViewport.Direction = b;
            // Assigning the viewport back to ActiveViewport is what makes AutoCAD apply the
            // changed direction.
            doc.ActiveViewport = doc.ActiveViewport;
            // Zooming to extents fits every drawn group into the view before ThreeView and saving.
            AcadApp.ZoomExtents();
            // The DWG path joins the output folder with the scene name: "D:\out\A12" and "A12.xml"
            // give "D:\out\A12\A12.dwg".
            String SingleSavePath = CurrentSavePath + "\\" + Path.GetFileNameWithoutExtension(XMLpath) + ".dwg";
            //标注 在线模式 写入到paperspace
            if (outacad)
            {
                // In outacad mode ThreeView receives the DWG path and true, and the QR image and
                // optional save follow.
                ThreeView(layers, doc, ComposeGroupList, XMlDoc, SingleSavePath,true);
                //把二维码加到图面里
                XmlNode qrcode = rootNode.SelectSingleNode("QRCode");
                AcadPaperSpace pspace = doc.PaperSpace;
                if (qrcode!=null)
                {
                    double[] point = new double[3];
                    point[0] = Convert.ToDouble(qrcode.SelectSingleNode("X").InnerText);
                    point[1] = Convert.ToDouble(qrcode.SelectSingleNode("Y").InnerText);
                    point[2] = 0;
                    // The image file is looked for in a "qrcode" folder next to savepath, named
                    // "o" plus the order code plus ".jpg"; with no file there, no image is placed.
                    string QRCodeLocal = Path.GetDirectoryName(savepath) + "\\qrcode\\o" + OrderCode + ".jpg";
                    if (File.Exists(QRCodeLocal))
                    {
                        // The raster is placed at the configured point with scale 30 and no
                        // rotation.
                        AcadRasterImage r = pspace.AddRaster(QRCodeLocal, point, 30,0);
                    }
                }
                if (Convert.ToBoolean(rootNode.SelectSingleNode("./AutoSaveCad").InnerText))
                {
                    // Only this branch saves to SingleSavePath; the document stays open
                    // afterwards.
                    doc.SaveAs(SingleSavePath);
                }
            }
            else
            {
                // In the other mode ThreeView gets no path and false, and the paper-space text and
                // optional PDF and DWG output follow.
                ThreeView(layers, doc, ComposeGroupList, XMlDoc, null, false);
                //文字导入
                AcadPaperSpace pspace = doc.PaperSpace;
                try
                {
                    // The fields are joined with "&" and split again, so words[i] lines up with
                    // the i-th TextPosition entry; any "&" inside a name or memo shifts the later
                    // words.
                    string displaywords = Colorname + "&" + cabinetName + "&" + "组合" + "&" + "导轨" + "&门铰&" + Genju + "&通花&" + repeatstr;
                    string[] words = displaywords.Split('&');
                    // TextPosition is a list of "x,y" pairs separated by ";": "10,20;10,30" puts
                    // Colorname at (10, 20) and cabinetName at (10, 30).
                    string[] textposition = TextPosition.Split(';');
                    double[] dim = new double[3];
                    dim[2] = 0;
                    // Each text is a 38-wide MText at height TextSize; more positions than words,
                    // or a malformed pair, throws and the empty catch ends the text step.
                    for (int i = 0; i < textposition.Length; collotNodeJGJ = i, i = collotNodeJGJ + 1)
                    {
                        string[] temp = textposition[i].Split(',');
                        dim[0] = Convert.ToDouble(temp[0]);
                        dim[1] = Convert.ToDouble(temp[1]);
                        AcadMText mtext = pspace.AddMText(dim, 38.0, words[i]);
                        mtext.Height = TextSize;
                        mtext.Update();
                    }
                    // The savepath file name up to its first "-" is written at (56, −8):
                    // "D:\out\A12-3.dwg" gives "A12".
                    dim[0] = 56;
                    dim[1] = -8;
                    string[] path = Path.GetFileNameWithoutExtension(savepath).Split('-');
                    AcadMText currenttime = pspace.AddMText(dim, 38.0, path[0]);
                    currenttime.Height = TextSize;
                    currenttime.Update();
                }
                catch { }

                // With AutoSaveCad on, the layout is set up for plotting, a PDF is written beside
                // savepath, and the document is saved to savepath and closed.
                if (Convert.ToBoolean(rootNode.SelectSingleNode("./AutoSaveCad").InnerText))
                {

                    try
                    {
                        // Plot settings failures are swallowed, so the PDF step still runs with
                        // whatever settings applied.
                        doc.ActiveLayout.PaperUnits = AcPlotPaperUnits.acMillimeters;
                        doc.ActiveLayout.PlotWithPlotStyles = true;//一定要设置为true 才可设置颜色 否则会成黑白
                        // BACKGROUNDPLOT 0 makes plotting run in the foreground, so PlotToFile
                        // finishes before the save that follows.
                        doc.SetVariable("BACKGROUNDPLOT", 0);
                        doc.Plot.NumberOfCopies = 1;
                        doc.ActiveLayout.CenterPlot = true;
                        doc.ActiveLayout.UseStandardScale = true;
                        doc.ActiveLayout.StandardScale = AcPlotScale.acScaleToFit;
                        // Refreshing the device info before setting PlotType lets the layout pick
                        // up the device state before plotting extents.
                        doc.ActiveLayout.RefreshPlotDeviceInfo();
                        // Plotting the extents together with scale-to-fit and centring puts the
                        // whole drawing on the sheet.
                        doc.ActiveLayout.PlotType = AcPlotType.acExtents;
                        doc.Plot.QuietErrorMode = true;
                    }
                    catch { }
                    try
                    {
                        // The PDF shares savepath's folder and name: "D:\out\A12.dwg" gives
                        // "D:\out\A12.pdf".
                        string pdfPath = Path.GetDirectoryName(savepath) + "\\" + Path.GetFileNameWithoutExtension(savepath) + ".pdf";
                        // The "DWG To PDF.pc3" device writes the file; a plot failure is swallowed
                        // and the DWG save still happens.
                        doc.Plot.PlotToFile(pdfPath, "DWG To PDF.pc3");
                    }
                    catch { }
                    try
                    {
                       // This is the only save in this branch, and unlike the PDF step its error
                       // is not caught here.
                       doc.SaveAs(savepath);
                    }
                    finally
                    {
                       // Closing without saving discards only changes made after SaveAs. The
                       // document is closed even when SaveAs throws, and that error reaches the
                       // caller.
                       doc.Close(false);
                    }
                }
                
            }
            // Visual Studio is quit and the filter revoked only when the instance was created at
            // the start.
            QuitHiddenVisualStudio(dte2, Mark);
        }//方法结束

        /// <summary>
        /// Quits the hidden Visual Studio that a drawing job started for its message filter, and
        /// revokes the filter; does nothing when <paramref name="started"/> is false.
        /// </summary>
        private static void QuitHiddenVisualStudio(EnvDTE80.DTE2 dte, bool started)
        {
            // Callers pass the same Mark flag that guarded creation, so dte is non-null whenever
            // started is true.
            if (started)
            {
                // Quitting ends the hidden instance; revoking then removes the filter registered
                // when the instance was created.
                dte.Quit();
                BuiltMethod.MessageFilter.Revoke();
            }
        }
    }
}
