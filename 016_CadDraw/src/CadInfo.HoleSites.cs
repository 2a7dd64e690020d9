/*
 * Builds an AutoCAD drawing for one scene XML. It opens a new document from a template next to the
 * config folder and reads the scene as SceneBOM or ComposeList. It then walks each compose group,
 * its single groups and their objects, and hands each object to a part class chosen by cclass,
 * which draws it. On the way it sorts objects into per-group lists used for optional gap
 * dimensions, thickness labels and living-layer circles, and into a drills list kept across all
 * groups for DXF export. Finally it saves the DWG, writes one DXF per collected part when IsDxf is
 * 1 or 2, and draws door sheets by door type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.Windows;
using CadDraw.Method;
using Model;
using System.IO;
using AutoCAD;
using EnvDTE80;
using Object = Model.Object;
namespace CadDraw
{
    public partial class CadInfo:Form
    {
        /// <summary>
        /// XMLpath names the scene file, which is both deserialized and loaded as plain XML.
        /// configpath must be supplied, because its location gives the template path and its
        /// contents give every setting read below. savepath, when given, replaces the Epath setting
        /// as export root and enables the timestamped output folder. Tagging turns on the detailed
        /// gap and thickness dimensions for each compose group. IsDxf selects the DXF export: 0
        /// writes none, 1 and 2 write the drills list collected while drawing, and 2 also adds
        /// plain panels and a folder per panel number.
        /// </summary>
        public static void DrawHoleSiteNew(string XMLpath, AcadApplication AcadApp, string savepath = null, bool Tagging = false, bool outacad = false, string configpath = null, string attribute = null, int IsDxf = 0)
        {
            // The template sits one level above the Config folder. For configpath
            // C:\App\Config\config.xml, lastindex marks the start of \Config, Substring gives
            // C:\App, and the template path becomes C:\App\acadiso.dwt. The path must contain that
            // exact segment; otherwise LastIndexOf returns -1 and Substring throws before any
            // document is opened.
            int lastindex = configpath.LastIndexOf(@"\Config\config.xml");
            string path = Path.Combine(configpath.Substring(0, lastindex), "acadiso.dwt");
            AcadDocument doc = null;
            XmlDocument scenedoc = new XmlDocument();
            // The config file is parsed here and its RootNode is stored in the class-level
            // rootNode. Every later setting lookup reads through it with SelectSingleNode,
            // including TextSize, Epath, AutoSaveCad, IfNeed and Terminal. Because the method is
            // static, rootNode and the values set from it are shared by the class, so a second
            // call started before this one ends would replace them.
            scenedoc.Load(configpath);
            rootNode = scenedoc.SelectSingleNode("RootNode");
            DTE2 dte = null;
            object obj = null;
            Type type = null;
            bool burnbooka = true;
            try
            {
                // Looks up the DTE automation type by its ProgID and asks the call to throw if it
                // is not registered. A failure is only logged, with a note that the error can be
                // ignored, and it clears burnbooka. No DTE instance is then created, and drawing
                // goes on without it.
                type = Type.GetTypeFromProgID("VisualStudio.DTE.12.0", true);
            }
            catch (Exception e)
            {
                LogHelper.WriteLog(typeof(CadInfo), e.Message + "。可忽略当前错误日志。");
                burnbooka = false;
            }
            if (burnbooka)
            {
                // Once the type is found, an instance is created and cast to DTE2, and
                // BuiltMethod.MessageFilter.Register is called; only after that is the main window
                // activated and hidden. dte and burnbooka are passed to QuitHiddenVisualStudio on
                // every return below, so this one pair decides whether there is anything to shut
                // down.
                obj = Activator.CreateInstance(type, true);
                dte = (DTE2)obj;
                BuiltMethod.MessageFilter.Register();
                dte.MainWindow.Activate();
                dte.MainWindow.Visible = false;
            }

            try
            {
                // A new drawing is created from the template next to the config folder, and
                // AutoCAD is shown maximized. If any of these calls throws, a message box asks the
                // user to export again. The DTE instance is then handed to QuitHiddenVisualStudio
                // and the method returns with nothing drawn.
                doc = AcadApp.Documents.Add(path);
                AcadApp.Application.Visible = true;
                AcadApp.WindowState = AcWindowState.acMax;
            }catch(Exception e)
            {
                LogHelper.WriteLog(typeof(CadInfo), e.Message);
                System.Windows.Forms.MessageBox.Show("请重新导出CAD.", "温馨提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.DefaultDesktopOnly);
                QuitHiddenVisualStudio(dte, burnbooka);
                return;
            }
            AcadLayers layers = doc.Layers;
            if (doc == null) return;

            TextPosition = rootNode.SelectSingleNode("./TextPosition").InnerText;
            TextSize = Convert.ToDouble(rootNode.SelectSingleNode("./TextSize").InnerText);
            FrameWidth = Convert.ToDouble(rootNode.SelectSingleNode("./FrameWidth").InnerText);
            ColorSetNode = rootNode.SelectNodes("./Color/Value");
            // The same XML file is read twice, once as SceneBOM and once as ComposeList. SceneBOM
            // wins when both load. It is also the only source of OrderCode; without it OrderCode
            // stays empty and the DXF file names fall back to the XML file name.
            SceneBOM scenebom = LocalCache.LocalCacheFactoy.FromFile<SceneBOM>(XMLpath);

            //调单图章、柜标信息、以及出CAD文件夹
            ComposeList composeLists = LocalCache.LocalCacheFactoy.FromFile<ComposeList>(XMLpath);
            List<ComposeGroup> ComposeGroups = new List<ComposeGroup>();

            // The run is abandoned only when neither form loads. In that case a message box asks
            // the user to restart the CAD program and the DTE instance is released, while the new
            // document created above is left open.
            if (scenebom == null && composeLists == null)
            {
                System.Windows.Forms.MessageBox.Show("读取文件有误。请重新开启CAD程序", "温馨提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.DefaultDesktopOnly);
                QuitHiddenVisualStudio(dte, burnbooka);
                return;
            }

            string OrderCode = "";
        
            //柜标信息
            if (scenebom != null)
            {
                // ComposeGroups feeds three consumers: the main drawing loop, the ComposeGroupList
                // given to each cxComposeObj, and the door-sheet selection at the end.
                ComposeGroups = scenebom.ComposeGroup;
                OrderCode = scenebom.OrderCode;
            }
            else
            {
                ComposeGroups = composeLists.ComposeGroup;
            }

            // fileName is the XML name without its extension, for example A1 for a path ending in
            // A1.xml. It names the output folder, the DWG and the DXF folder. xmlDoc is a plain
            // XmlDocument of the same file and is passed on only to CADdrawDoors.
            string fileName = Path.GetFileNameWithoutExtension(XMLpath);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(XMLpath);
            // The export root is Epath unless savepath is given. By default outputFolder is the
            // root plus fileName, for example E:\cad\A1, and the DWG then lands in it as
            // E:\cad\A1\A1.dwg.
            string exportPath = rootNode.SelectSingleNode("./Epath").InnerText;
            exportPath = savepath != null ? savepath : exportPath;
            string timeStamp = DateTime.Now.ToString("yyyyMMddHHmmss");
            string outputFolder = exportPath + "\\" + fileName;
            // When saving from a caller-supplied path with AutoSaveCad on, output goes to a
            // folder named by the XML file name and the timestamp, so each scene has its own.
            if (savepath != null && Convert.ToBoolean(rootNode.SelectSingleNode("./AutoSaveCad").InnerText))
            {
                outputFolder = exportPath + "\\" + fileName + timeStamp;
                // The timestamp is appended with no separator, so A1 becomes A1 followed by 14
                // digits. Only this timestamped folder is created by the method; the default
                // outputFolder is not created anywhere here.
                if (!Directory.Exists(outputFolder)) Directory.CreateDirectory(outputFolder);
            }

            bool door = false;
            string FrameColor = "";
            string boardtype = "";
            // drills is filled across every compose group and is read only by the DXF export,
            // after all drawing is done. Entries come from 柜体 objects without 脚线 in their name and
            // from 中横板 or 中竖板 objects, in each case when they carry shapedata and a Shape. Shaped
            // bars are added when IsDxf is 1 or 2, and plain panels when IsDxf is 2.
            var drills = new List<Object>();
            // These three flags route drawing onto the error layer. ComposeError marks the whole
            // compose group. SingleError, once raised, stays set for the remaining single groups
            // of that compose group. Error_flag is copied into each part created afterwards. All
            // three are cleared only after the compose group finishes.
            bool Error_flag = false;
            bool ComposeError = false;
            bool SingleError = false;

            //配置圖層ComposeObj
            foreach (ComposeGroup ComposeGroup in ComposeGroups)
            {
                // When a compose group has AiCheck rule results, the first layer whose name
                // contains 审单错误 becomes active. If no name matches, that layer is created with RGB
                // 255,0,255. Every following part of this group is then drawn on it.
                if (ComposeGroup.AiCheck != null && ComposeGroup.AiCheck.RuleResult.Count > 0)
                {
                    bool IsSecondLoop = true;
                    foreach (AcadLayer layer in layers)
                    {
                        if (layer.Name.Contains("审单错误"))
                        {
                            IsSecondLoop = false;
                            doc.ActiveLayer = layer;
                            break;
                        }
                    }

                    if (IsSecondLoop)
                    {
                        var layer = doc.Layers.Add("审单错误");
                        // The colour object is created through GetInterfaceObject, given its RGB
                        // value, and assigned as the new layer's TrueColor before the layer is
                        // made active.
                        AcadAcCmColor layerColor = doc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                        layerColor.SetRGB(255, 0, 255);
                        layer.TrueColor = layerColor;
                        doc.ActiveLayer = layer;
                    }
                    Error_flag = true;
                    ComposeError = true;

                }
                // The group's position and size come from its Transform and are converted to
                // double. ComposeXYZ and CgAz are passed with every dimension, line, text and
                // circle to BuiltMethod.RotateMethod. cgwidth, cgheight and cglength decide on
                // which side the thickness labels go.
                double[] ComposeXYZ = new double[3];
                ComposeXYZ[0] = Convert.ToDouble(ComposeGroup.Transform.x);
                ComposeXYZ[1] = Convert.ToDouble(ComposeGroup.Transform.y);
                ComposeXYZ[2] = Convert.ToDouble(ComposeGroup.Transform.z);
                double azz = Convert.ToDouble(ComposeGroup.Transform.az);
                double cgwidth = Convert.ToDouble(ComposeGroup.Transform.width);
                double cgheight = Convert.ToDouble(ComposeGroup.Transform.height);
                double cglength = Convert.ToDouble(ComposeGroup.Transform.length);
                double CgAz = azz;
                // CgAz adds 180 to every angle that is not a multiple of 180. For example, az 90
                // gives 270 and az -90 gives 90, while 0 and 180 pass through unchanged. The
                // result is the group angle that the parts, the dimensions and cxComposeObj
                // receive.
                if (CgAz % 180 != 0)
                    CgAz += 180;
                
                
                // These lists are rebuilt for each compose group. backpanel and panel hold the two
                // orientations used for gap dimensions. side holds 侧板 objects outside drawers, and
                // livingLayers holds 活层 objects for circles. SpecialPanelJGJ and JGJsingle carry
                // 酒格架 data to cxComposeObj.
                var backpanel = new List<Object>();
                var panel = new List<Object>();
                var side = new List<Object>();
                var livingLayers = new List<Object>();
                var SpecialPanelJGJ = new List<Object>();
                List<SingleGroup> JGJsingle = new List<SingleGroup>();
                // composegroup is the parent of every cxGroup built below. Each single group is
                // attached to it before its objects are drawn, which lets rails later find an
                // earlier 柜体 group through composegroup.Groups.
                var composegroup = new cxCompose(ComposeGroup);

                foreach (SingleGroup singleGroup in ComposeGroup.SingleGroup)
                {
                    // A single group goes to the error layer when it has its own AiCheck results
                    // or its compose group does. Unlike the compose level, this step only reuses
                    // an existing 审单错误 layer. If none exists, the active layer is left as it was,
                    // though the flags are still raised.
                    if ((singleGroup.AiCheck != null && singleGroup.AiCheck.RuleResult.Count > 0) || ComposeError)
                    {
                        foreach (AcadLayer layer in layers)
                        {
                            if (layer.Name.Contains("审单错误"))
                            {
                                doc.ActiveLayer = layer;
                                break;
                            }
                        }
                        Error_flag = true;
                        SingleError = true;
                    }

                    // The link to composegroup is made inside the try. An exception in the setup
                    // below is therefore logged with the prefix singgroup, and the object loop
                    // still runs for this single group.
                    var group = new cxGroup(singleGroup);
                    try
                    {
                        group.Parent = composegroup;
                        composegroup.Groups.Add(group);

                        // IfNeed is read from the config for each single group. Only when it
                        // parses to 999 are 酒格架 single groups collected into JGJsingle for
                        // cxComposeObj. A non-numeric value makes Convert.ToInt32 throw; the catch
                        // logs it and processing moves on to this group's objects.
                        if (Convert.ToInt32(rootNode.SelectSingleNode("./IfNeed").InnerText) == 999)
                        {
                            if (singleGroup.GoodsType == "酒格架")
                            {
                                JGJsingle.Add(singleGroup);
                            }
                        }
                        // FrameColor and boardtype are declared outside the loops, so when a scene
                        // holds several 柜体 groups, the last one processed sets both values.
                        if (singleGroup.GoodsType == "柜体")
                        {
                            FrameColor = singleGroup.ColorName;
                            boardtype = singleGroup.BaseName;
                        }

                        // Any GoodsType containing 门 switches to the first layer whose name
                        // contains D柜门, but only while Error_flag is false, so error routing takes
                        // precedence over the door layer. No layer is created when none matches.
                        if (singleGroup.GoodsType.Contains("门") && !Error_flag)
                        {
                            door = true;
                            foreach (AcadLayer layer in layers)
                            {
                                if (layer.Name.Contains("D柜门"))
                                {
                                    doc.ActiveLayer = layer;
                                    break;
                                }
                            }
                        }
                        // A single group without a Transform is treated as placed at the origin,
                        // so the range test below always lets it through.
                        var singletransform = singleGroup.Transform;
                        double[] singleXYZ = new double[3];
                        if (singletransform != null)
                        {
                            singleXYZ[0] = Convert.ToDouble(singletransform.x);
                            singleXYZ[1] = Convert.ToDouble(singletransform.y);
                            singleXYZ[2] = Convert.ToDouble(singletransform.z);
                        }
                        else
                        {
                            singleXYZ[0] = 0;
                            singleXYZ[1] = 0;
                            singleXYZ[2] = 0;
                        }
                        // Any coordinate beyond one million in absolute value skips the whole
                        // object loop of this single group, because continue moves on to the next
                        // single group. The cxGroup has already been added to composegroup and
                        // stays in it with no parts.
                        if ((Math.Abs(singleXYZ[0]) > 1000000) || (Math.Abs(singleXYZ[1]) > 1000000) || Math.Abs(singleXYZ[2]) > 1000000)
                        {
                            continue;
                        }
                        AcadAcCmColor TrueColor = AcadApp.GetInterfaceObject("AutoCAD.AcCmColor.19");
                        TrueColor.SetRGB(0, 0, 255);
                    }
                    catch (Exception e) { LogHelper.WriteLog(typeof(CadInfo), "singgroup" + e.Message); }

                    // Objects whose cclass is group are skipped entirely: they get no part, no
                    // list entry and no DXF entry.
                    foreach (Model.Object _object in singleGroup.Object)
                    {
                        if (_object.cclass == "group")
                        {
                            continue;
                        }
                        // An object goes to the error layer when it has its own AiCheck results or
                        // when its single group or compose group was flagged. Once Error_flag is
                        // set here, it stays on for the later objects and single groups of this
                        // compose group.
                        if ((_object.AiCheck != null && _object.AiCheck.RuleResult.Count > 0) || SingleError || ComposeError)
                        {
                            foreach (AcadLayer layer in layers)
                            {
                                if (layer.Name.Contains("审单错误"))
                                {
                                    doc.ActiveLayer = layer;
                                    break;
                                }
                            }
                            Error_flag = true;
                        }
                        var ObjectTransform = _object.Transform;
                        // The local names do not match the Transform fields they read: widthCM
                        // holds length, heightCM holds width and lengthCM holds height. Each
                        // Direction call below passes them as (heightCM, widthCM, lengthCM), which
                        // is Transform width, length, height. The DXF export uses the same order
                        // with width1, length1, height1.
                        double widthCM = Convert.ToDouble(ObjectTransform.length);
                        double heightCM = Convert.ToDouble(ObjectTransform.width);
                        double lengthCM = Convert.ToDouble(ObjectTransform.height);

                        #region 选择铰拉篮
                        // && binds tighter than ||, so this condition has three alternatives. It
                        // matches a 柜体 object with shapedata whose name lacks 脚线, a 中横板 object
                        // with shapedata, or a 中竖板 object with shapedata. A match is queued for
                        // DXF only when its Shape is also set.
                        if (singleGroup.GoodsType == "柜体" && ((_object.Transform.shapedata) != null) && !_object.Name.Contains("脚线") || singleGroup.GoodsType == "中横板" && ((_object.Transform.shapedata) != null) || singleGroup.GoodsType == "中竖板" && ((_object.Transform.shapedata) != null))
                        {
                            if (_object.Transform.Shape != null)
                                drills.Add(_object);
                        }
                        // Objects in 抽屉 groups that carry a DrawerFace, or whose name contains 抽面,
                        // join backpanel and so take part in the gap dimensions drawn from that
                        // list.
                        if (singleGroup.GoodsType == "抽屉" && _object.DrawerFace != null)
                        {
                            backpanel.Add(_object);
                        }
                        if (singleGroup.GoodsType == "抽屉" && _object.Name.Contains("抽面"))
                        {
                            backpanel.Add(_object);
                        }
                        //二维的对象（板，搭边）
                        if (_object.cclass != "model" && _object.cclass != "loft" && _object.cclass != "loftframe")
                        {
                            var directtion = BuiltMethod.Direction(heightCM, widthCM, lengthCM);
                            if (ComposeGroup.GoodsType == "榻榻米")
                            {
                                if (_object.Name != "榻榻米封板" && _object.Name != "榻榻米支撑板")
                                {
                                    // For a 榻榻米, code 4 goes to backpanel and code 5 goes to
                                    // panel. Objects named exactly 榻榻米封板 or 榻榻米支撑板 are left out of
                                    // both lists.
                                    if (directtion == 4)
                                        backpanel.Add(_object);
                                    else if (directtion == 5)
                                        panel.Add(_object);
                                }
                            }
                            else
                            {
                                // In other groups, code 1 goes to backpanel unless the single
                                // group is 抽屉, and code 2 goes to panel. Any other code joins
                                // neither list.
                                if (directtion == 1 && singleGroup.GoodsType != "抽屉") //抽屉隔板是箱体XZ方向的，但还是按箱体XY方向来算
                                    backpanel.Add(_object);
                                else if (directtion == 2)
                                    panel.Add(_object);
                            }
                        }
                        // Objects whose name contains 侧板, outside groups whose type contains 抽屉,
                        // form the side list. It drives the wide gap dimensions and is handed to
                        // cxComposeObj as CPanleList.
                        if (_object.Name.Contains("侧板") && !(singleGroup.GoodsType.Contains("抽屉")))
                        {
                            side.Add(_object);
                        }
                        if (singleGroup.GoodsType == "酒格架")
                        {
                            SpecialPanelJGJ.Add(_object);
                        }
                        #endregion
        
                        // Every branch below follows the same order. It creates the part and sets
                        // AcadDoc, Parent, ColorSetNode, GoodsType and, for all classes but model,
                        // Error_flag. It then adds the part to group.Objects and only after that
                        // calls DrawDrill. Error_flag is a bool copied at this point, so later
                        // changes to the flag do not reach parts already created.
                        if (_object.cclass == "panel" || _object.cclass == "tilemodel")
                        {
                            var partpanel = new cxPartPanel(_object, false);
                            partpanel.AcadDoc = doc;
                            partpanel.Parent= group;
                            partpanel.Error_flag = Error_flag;
                            partpanel.ColorSetNode = ColorSetNode;
                            partpanel.GoodsType = singleGroup.GoodsType;
                            group.Objects.Add(partpanel);
                            partpanel.DrawDrill();
                        }
                        else if (_object.cclass == "loftframe")
                        {
                            int w = BuiltMethod.Direction(heightCM, widthCM, lengthCM);
                            // loftframe objects skipped the 2D classification above. Here those
                            // with direction 5 join panel when they are named 中竖板, when their name
                            // contains 侧板, or when they belong to a 抽屉 group.
                            if (w == 5 && _object.Name == "中竖板" || w == 5 && _object.Name.Contains("侧板") || w == 5 && singleGroup.GoodsType == "抽屉")
                            {
                                panel.Add(_object);
                            }
                            // cxPartLoftframe is the only part class that receives the
                            // ComposeGroup itself rather than the cxGroup.
                            var partLoftFrame = new cxPartLoftframe(_object, ComposeGroup, false);
                            partLoftFrame.AcadDoc = doc;
                            partLoftFrame.Parent = group;
                            partLoftFrame.Error_flag = Error_flag;
                            partLoftFrame.ColorSetNode = ColorSetNode;
                            partLoftFrame.GoodsType = singleGroup.GoodsType;
                            group.Objects.Add(partLoftFrame);
                            partLoftFrame.DrawDrill();
                        }
                        else if (_object.cclass == "model")
                        {
                            // Models receive the group angle, the group origin and the Terminal
                            // setting from the config at construction, and are not given
                            // Error_flag.
                            var partModel = new cxPartModel(_object, singleGroup.GoodsType,singleGroup,CgAz, ComposeXYZ, rootNode.SelectSingleNode("./Terminal").InnerText);
                            partModel.AcadDoc = doc;
                            partModel.Parent = group;
                            partModel.ColorSetNode = ColorSetNode;
                            partModel.GoodsType = singleGroup.GoodsType;
                            group.Objects.Add(partModel);
                            partModel.DrawDrill();
                        }
                        else if (_object.cclass == "loft")
                        {
                            var partLoft = new cxPartLoft(_object, group, false);
                            partLoft.AcadDoc = doc;
                            partLoft.Parent = group;
                            partLoft.ColorSetNode = ColorSetNode;
                            partLoft.Error_flag = Error_flag;
                            partLoft.GoodsType = singleGroup.GoodsType;
                            group.Objects.Add(partLoft);
                            partLoft.DrawDrill();
                        }
                        else if (_object.cclass == "vbar")
                        {
                            int v = BuiltMethod.Direction(heightCM, widthCM, lengthCM);
                            if (v == 1 && singleGroup.GoodsType != "抽屉") //抽屉隔板是箱体XZ方向的，但还是按箱体XY方向来算
                                backpanel.Add(_object);
                            else if (v == 2)
                                panel.Add(_object);
                            var partVBar = new cxPartVbar(_object, group, singleGroup.GoodsType, false);
                            partVBar.AcadDoc = doc;
                            partVBar.Parent = group;
                            partVBar.ColorSetNode = ColorSetNode;
                            partVBar.GoodsType = singleGroup.GoodsType;
                            partVBar.Error_flag = Error_flag;
                            // Vertical bars are the only parts given CgAz as a property; models
                            // receive it through their constructor.
                            partVBar.CgAz = CgAz;
                            group.Objects.Add(partVBar);
                            partVBar.DrawDrill();


                            //目前只有掩门拉直加20才需要铰拉蓝的检测
                            if (singleGroup.GoodsType == "掩门")
                            {
                                // In a 掩门 group, a vbar with direction 5 also joins panel when it
                                // is named 中竖板 or its name contains 侧板.
                                int i = BuiltMethod.Direction(heightCM, widthCM, lengthCM);
                                if (i == 5 && _object.Name == "中竖板" || i == 5 && _object.Name.Contains("侧板") || i == 5 && singleGroup.GoodsType == "抽屉")
                                {
                                    panel.Add(_object);
                                }

                            }
                        }
                        else if (_object.cclass == "hbar")
                        {
                            // Horizontal bars with code 1 go to backpanel even in 抽屉 groups, while
                            // code 2 goes to panel only outside them. This is the reverse of the
                            // drawer exception used for the other objects.
                            int h = BuiltMethod.Direction(heightCM, widthCM, lengthCM);
                            if (h == 1)
                            {
                                backpanel.Add(_object);
                            }
                            else if (h == 2 && !(singleGroup.GoodsType.Contains("抽屉")))
                            {
                                panel.Add(_object);
                            }
                            var partHBar = new cxPartHbar(_object, group, singleGroup.GoodsType, false);
                            // Rails whose name contains 上轨 or 下轨 are rebuilt against the first
                            // group in composegroup.Groups whose GoodsType is 柜体. Since groups are
                            // added as they are reached, that can only be the current single group
                            // or an earlier one. Either way, the part is added to the current
                            // group's Objects.
                            if (_object.Name.Contains("上轨") || _object.Name.Contains("下轨")) {
                                    foreach(var groupTmp in composegroup.Groups)
                                    {
                                          if(groupTmp.GoodsType == "柜体")
                                          {
                                             partHBar = new cxPartHbar(_object, groupTmp, singleGroup.GoodsType, false);
                                             partHBar.Parent = groupTmp;
                                             break;                                                
                                          }
                                    }
                            } else
                            {
                                partHBar.Parent = group;
                            }
                            partHBar.AcadDoc = doc;
                            partHBar.ColorSetNode = ColorSetNode;
                            partHBar.GoodsType = singleGroup.GoodsType;
                            partHBar.Error_flag = Error_flag;
                            group.Objects.Add(partHBar);
                            partHBar.DrawDrill();
                        }
                        else if (_object.cclass == "dbar")
                        {
                            var partDBar = new cxPartDbar(_object, group, false);
                            partDBar.AcadDoc = doc;
                            partDBar.Parent = group;
                            partDBar.ColorSetNode = ColorSetNode;
                            partDBar.GoodsType = singleGroup.GoodsType;
                            partDBar.Error_flag = Error_flag;
                            group.Objects.Add(partDBar);
                            partDBar.DrawDrill();
                        }


                        // Objects whose name contains 活层 are kept so that numbered circles can be
                        // drawn for them when LivingLayerLabeling is on.
                        if (_object.Name.Contains("活层"))
                        {
                            livingLayers.Add(_object);
                        }
                        // With IsDxf 1 or 2, vbar, hbar and dbar objects whose ObjType is 异形板 and
                        // that have a Shape join drills for export.
                        if (IsDxf == 1 || IsDxf == 2)
                        {
                            if (_object.cclass == "vbar" || _object.cclass == "hbar" || _object.cclass == "dbar")
                            {
                                if (_object.ObjType == "异形板")
                                {
                                   if (_object.Transform.Shape != null)
                                         drills.Add(_object);
                                }
                            }

                        }
                        // IsDxf 2 adds panels without a Sect. Panels in 掩门 groups are left out
                        // unless the group's CrmClass is 平板门.
                        if (IsDxf == 2)
                        {
                            if (_object.Sect == null && _object.cclass == "panel")
                            {
                                if ((singleGroup.GoodsType != "掩门") || (singleGroup.CrmClass == "平板门"))
                                    drills.Add(_object);
                            }
                        }
                    }
                    // Unless the whole compose group is in error, the active layer goes back after
                    // each single group to the first layer whose name contains the character 0.
                    // The next single group therefore starts from that layer.
                    if (!ComposeError)
                    {
                        foreach (AcadLayer layer in layers)
                        {
                            if (layer.Name.Contains("0"))
                            {
                                doc.ActiveLayer = layer;
                                break;
                            }
                        }
                    }
                }
                // The flags are cleared here so that one compose group's error state does not
                // carry into the next.
                SingleError = false;
                ComposeError = false;
                Error_flag = false;

                // The 标注 layer is made active before the dimensions and cxComposeObj draw; if no
                // layer name contains 标注, it is created with RGB 255,0,0. It is switched off again
                // after cxComposeObj.Draw, so later groups find it already existing but off.
                bool IsFisrtLoop = true;
                foreach (AcadLayer layer in layers)
                {
                    if (layer.Name.Contains("标注"))
                    {
                        IsFisrtLoop = false;
                        doc.ActiveLayer = layer;
                        break;
                    }
                }

                if (IsFisrtLoop)
                {
                    var layer = doc.Layers.Add("标注");
                    AcadAcCmColor layerColor = doc.Application.GetInterfaceObject("AutoCAD.AcCmColor.19");
                    layerColor.SetRGB(255, 0, 0);
                    layer.TrueColor = layerColor;
                    doc.ActiveLayer = layer;
                }

                #region 详尽标注

                // Detailed dimensioning runs only when Tagging is set. Everything is inside one
                // try, so a failure such as an unparsable size is logged with the prefix 详细标注. The
                // rest of this group's dimensions is then skipped, while cxComposeObj is still
                // drawn.
                if (Tagging)
                {
                    try
                    {
                        //实板标注
                        bool bbb = Convert.ToBoolean(rootNode.SelectSingleNode("./ThicknessRemark").InnerText);
                        // The 榻榻米 branch works in the top view and the other branch in the back
                        // view. Both use the same search: for each piece i, collect the pieces
                        // overlapping it across one axis, then pick the nearest one on each side
                        // along the other axis.
                        if (ComposeGroup.GoodsType == "榻榻米")
                        {
                            doc.SendCommand("-view _top ");
                            var variable1s = backpanel.ToArray();
                            // For each backpanel piece i, every other piece j whose X range
                            // touches i's range is sorted by the sign of its Y offset from i.
                            // Strictly positive offsets go into object_posi; zero or negative
                            // offsets go into object_nega.
                            for (int i = 0; i < variable1s.Length; i++)
                            {
                                var widthCMa = Convert.ToDouble(variable1s[i].Transform.width);
                                var heightCMa = Convert.ToDouble(variable1s[i].Transform.height);
                                var lengthCMa = Convert.ToDouble(variable1s[i].Transform.length);
                                var xa = Convert.ToDouble(variable1s[i].Transform.x);
                                var ya = Convert.ToDouble(variable1s[i].Transform.y);
                                var za = Convert.ToDouble(variable1s[i].Transform.z);
                                var object_posi = new List<Object>();
                                var object_nega = new List<Object>();
                                //找同Y的件，且y值大的，x值重叠的。
                                for (int j = 0; j < variable1s.Length; j++)
                                {
                                    if (i != j)
                                    {
                                        var widthCMb = Convert.ToDouble(variable1s[j].Transform.width);
                                        var heightCMb = Convert.ToDouble(variable1s[j].Transform.height);
                                        var lengthCMb = Convert.ToDouble(variable1s[j].Transform.length);
                                        var xb = Convert.ToDouble(variable1s[j].Transform.x);
                                        var yb = Convert.ToDouble(variable1s[j].Transform.y);
                                        var zb = Convert.ToDouble(variable1s[j].Transform.z);
                                        // Two X ranges count as overlapping when the right one
                                        // starts at or before the left one ends. With xa 100 and
                                        // width 600, a piece at xb 700 still counts because 100 +
                                        // 600 >= 700, while one at 701 does not. Pieces whose
                                        // edges just touch therefore pair up.
                                        if (xa > xb)
                                        {
                                            if ((xb + widthCMb) >= xa)
                                            {
                                                var diff = Convert.ToDouble(variable1s[j].Transform.y) - ya;
                                                // The offset is written into the other piece's
                                                // Transform.diff. It is only meaningful relative to
                                                // the current i and is overwritten when that piece
                                                // is examined against another i.
                                                variable1s[j].Transform.diff = diff;
                                                if (diff > 0)
                                                {
                                                    object_posi.Add(variable1s[j]);
                                                }
                                                else
                                                {
                                                    object_nega.Add(variable1s[j]);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if ((xa + widthCMa) >= xb)
                                            {
                                                var diff = Convert.ToDouble(variable1s[j].Transform.y) - ya;
                                                variable1s[j].Transform.diff = diff;
                                                if (diff > 0)
                                                {
                                                    object_posi.Add(variable1s[j]);
                                                }
                                                else
                                                {
                                                    object_nega.Add(variable1s[j]);
                                                }
                                            }
                                        }
                                    }
                                }
                                // b and c start as blank objects whose diff holds 999999 and
                                // -999999. Scanning object_posi for the smallest diff finds the
                                // nearest piece above. Scanning object_nega for the largest diff
                                // finds the nearest piece below or level. If a starting value
                                // survives, there was no neighbour on that side.
                                Object b = new Object();
                                b.Transform = new Transform();
                                b.Transform.diff = 999999;
                                Object c = new Object();
                                c.Transform = new Transform();
                                c.Transform.diff = -999999;
                                //找y值最大的
                                foreach (var temp in object_posi)
                                {
                                    if (temp.Transform.diff < b.Transform.diff)
                                    {
                                        b = temp;
                                    }
                                }

                                //找y值最小的
                                foreach (var temp in object_nega)
                                {
                                    if (temp.Transform.diff > c.Transform.diff)
                                    {
                                        c = temp;
                                    }
                                }
                                //如果Y+板宽度比y最大板的y大
                                if (b.Transform.diff != 999999)
                                {
                                    //如果板宽度小于y最大板的宽度
                                    if (widthCMa <= Convert.ToDouble(b.Transform.width))
                                    {
                                        // A dimension is drawn only when piece i is no wider than
                                        // its neighbour, and never between two pieces whose names
                                        // both contain 抽面.
                                        if (!(variable1s[i].Name.Contains("抽面") && b.Name.Contains("抽面")))
                                        {
                                            // The upper gap runs from i's top edge to the
                                            // neighbour's Y, at i's X centre. For xa 100, width
                                            // 600, ya 0, length 18 and b.y 400, point_a is (400,
                                            // 18) and point_b is (400, 400). The text anchor
                                            // point_c sits at Y 200, midway between ya and b.y.
                                            var point_a = new double[] { xa + widthCMa / 2, ya + lengthCMa, za };
                                            var point_b = new double[] { xa + widthCMa / 2, Convert.ToDouble(b.Transform.y), za };
                                            var point_c = new double[] { xa + widthCMa / 2, (ya + Convert.ToDouble(b.Transform.y))/2, za };
                                            var dimAligned = doc.ModelSpace.AddDimAligned(point_a, point_b, point_c);
                                            // Every gap dimension is scaled by 20 and shown with
                                            // no decimals. It is then passed with ComposeXYZ and
                                            // CgAz to BuiltMethod.RotateMethod, so it follows the
                                            // group's placement.
                                            dimAligned.ScaleFactor = 20;
                                            dimAligned.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                                            BuiltMethod.RotateMethod(ComposeXYZ, CgAz, dimAligned);
                                        }
                                    }
                                }

                                //如果Y-板宽加板的Y比y最小板的y小
                                if (c.Transform.diff != -999999)
                                {
                                    // The lower gap is drawn only under the same width condition.
                                    if (widthCMa <= Convert.ToDouble(c.Transform.width))
                                    {                   
                                        if (variable1s[i].Name.Contains("抽面") && c.Name.Contains("抽面"))
                                        {
                                            // This is the last step of iteration i, so the
                                            // continue only suppresses the lower dimension between
                                            // two 抽面 pieces.
                                            continue;
                                        }

                                        var point_a = new double[] { xa + widthCMa / 2, ya, za };
                                        // The lower gap spans from the neighbour's top edge, c.y
                                        // plus c.length, to i's own Y. The anchor is still placed
                                        // midway between ya and c.y, not between the two edges.
                                        var point_b = new double[] { xa + widthCMa / 2, Convert.ToDouble(c.Transform.y)+Convert.ToDouble(c.Transform.length), za };
                                        var point_c = new double[] { xa + widthCMa / 2, (ya + Convert.ToDouble(c.Transform.y))/2, za };
                                        var dimAligned2 = doc.ModelSpace.AddDimAligned(point_a, point_b, point_c);
                                        dimAligned2.ScaleFactor = 20;
                                        dimAligned2.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, dimAligned2);
                                    }

                                }
                            }

                            #region 底部
                            // Panels in the 榻榻米 top view are paired the other way round: pieces
                            // whose Y ranges overlap are sorted by their X offset.
                            var variable2s = panel.ToArray();
                            for (int i = 0; i < variable2s.Length; i++)
                            {
                                var widthCMa = Convert.ToDouble(variable2s[i].Transform.width);
                                var heightCMa = Convert.ToDouble(variable2s[i].Transform.height);
                                var lengthCMa = Convert.ToDouble(variable2s[i].Transform.length);
                                var xa = Convert.ToDouble(variable2s[i].Transform.x);
                                var ya = Convert.ToDouble(variable2s[i].Transform.y);
                                var za = Convert.ToDouble(variable2s[i].Transform.z);
                                var object_posi = new List<Object>();
                                var object_nega = new List<Object>();
                                //找同Y的件，且y值大的，x值重叠的。
                                for (int j = 0; j < variable2s.Length; j++)
                                {
                                    if (i != j)
                                    {
                                        var widthCMb = Convert.ToDouble(variable2s[j].Transform.width);
                                        var heightCMb = Convert.ToDouble(variable2s[j].Transform.height);
                                        var lengthCMb = Convert.ToDouble(variable2s[j].Transform.length);
                                        var xb = Convert.ToDouble(variable2s[j].Transform.x);
                                        var yb = Convert.ToDouble(variable2s[j].Transform.y);
                                        var zb = Convert.ToDouble(variable2s[j].Transform.z);
                                        // Y ranges overlap when the lower one ends at or beyond
                                        // the start of the upper one. For example, ya 300 with yb
                                        // 0 and lengthCMb 300 counts as overlapping.
                                        if (ya > yb)
                                        {
                                            if (yb + lengthCMb >= ya)
                                            {
                                                var diff = Convert.ToDouble(variable2s[j].Transform.x) - xa;
                                                variable2s[j].Transform.diff = diff;
                                                if (diff > 0)
                                                {
                                                    object_posi.Add(variable2s[j]);
                                                }
                                                else
                                                {
                                                    object_nega.Add(variable2s[j]);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (ya + lengthCMa >= yb)
                                            {
                                                var diff = Convert.ToDouble(variable2s[j].Transform.x) - xa;
                                                variable2s[j].Transform.diff = diff;
                                                if (diff > 0)
                                                {
                                                    object_posi.Add(variable2s[j]);
                                                }
                                                else
                                                {
                                                    object_nega.Add(variable2s[j]);
                                                }
                                            }
                                        }
                                    }
                                }
                                // The starting values are mirrored here. b takes the largest
                                // non-positive X offset, which is the nearest piece to the left or
                                // at the same X. c takes the smallest positive offset, which is
                                // the nearest piece to the right.
                                Object b = new Object();
                                b.Transform = new Transform();
                                b.Transform.diff = -999999;
                                Object c = new Object();
                                c.Transform = new Transform();
                                c.Transform.diff = 999999;
                                //找x值最大的
                                foreach (var temp in object_nega)
                                {
                                    if (temp.Transform.diff > b.Transform.diff)
                                    {
                                        b = temp;
                                    }
                                }

                                //找x值最小的
                                foreach (var temp in object_posi)
                                {
                                    if (temp.Transform.diff < c.Transform.diff)
                                    {
                                        c = temp;
                                    }
                                }
                                if (b.Transform.diff != -999999)
                                {
                                    // The left gap is measured from b's right edge, b.x plus
                                    // b.width, to xa. It is drawn only when i is no longer than b
                                    // and the gap is at least 30. With b.x 0, b.width 18 and xa
                                    // 400 the gap is 382 and gets a dimension; with xa 40 it is 22
                                    // and is skipped.
                                    if (lengthCMa <= Convert.ToDouble(b.Transform.length))
                                    {
                                        if (System.Math.Abs(Convert.ToDouble(b.Transform.x) + Convert.ToDouble(b.Transform.width) - xa) >= 30)
                                        {
                                            // These dimensions sit 130 above ya, and the anchor is
                                            // placed midway between xa and b.x.
                                            var point_a = new double[] { xa, ya + 130, za };
                                            var point_b = new double[] { Convert.ToDouble(b.Transform.x) + Convert.ToDouble(b.Transform.width), ya + 130, za };
                                            var point_c = new double[] { (xa + Convert.ToDouble(b.Transform.x)) / 2, ya + 130, za };
                                            var dimAligned = doc.ModelSpace.AddDimAligned(point_a, point_b, point_c);
                                            dimAligned.ScaleFactor = 20;
                                            dimAligned.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                                            BuiltMethod.RotateMethod(ComposeXYZ, CgAz, dimAligned);
                                        }
                                    }
                                }

                                if (c.Transform.diff != 999999)
                                {
                                    if (lengthCMa <= Convert.ToDouble(c.Transform.length))
                                    {
                                        // The right gap runs from i's right edge to c.x. A gap
                                        // under 30 is skipped; as the last step of the iteration,
                                        // that drops only this dimension.
                                        if (System.Math.Abs(Convert.ToDouble(c.Transform.x) - xa - widthCMa) < 30)
                                        {
                                            continue;
                                        }
                                        var point_a = new double[] { xa + widthCMa, ya + 130, za };
                                        var point_b = new double[] { Convert.ToDouble(c.Transform.x), ya + 130, za };
                                        var point_c = new double[] { (xa + Convert.ToDouble(c.Transform.x)) / 2, ya + 130, za };
                                        var dimAligned2 = doc.ModelSpace.AddDimAligned(point_a, point_b, point_c);
                                        dimAligned2.ScaleFactor = 20;
                                        dimAligned2.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, dimAligned2);
                                    }
                                }
                            }
                            // ThicknessRemark, read into bbb, adds a leader and a text showing the
                            // thickness of each listed piece, with text 50 units high. Pieces
                            // whose thickness is exactly 18 get no label.
                            if (bbb)
                            {
                                for (int i = 0; i < variable1s.Length; i++)
                                {
                                    var widthCMa = Convert.ToDouble(variable1s[i].Transform.width);
                                    var heightCMa = Convert.ToDouble(variable1s[i].Transform.height);
                                    var lengthCMa = Convert.ToDouble(variable1s[i].Transform.length);
                                    var xa = Convert.ToDouble(variable1s[i].Transform.x);
                                    var ya = Convert.ToDouble(variable1s[i].Transform.y);
                                    var za = Convert.ToDouble(variable1s[i].Transform.z);
                                    if (lengthCMa == 18) continue;
                                    // Labels point outward. Pieces starting left of the group's X
                                    // centre, ComposeXYZ[0] plus half cgwidth, get a leader ending
                                    // 80 left of xa; the others get one ending 80 right of their
                                    // right edge. With ComposeXYZ[0] 0 and cgwidth 2000, the
                                    // centre is 1000.
                                    if (xa < ComposeXYZ[0] + (cgwidth / 2))
                                    {
                                        var point_a = new double[3];
                                        var point_b = new double[3];
                                        SetPoint.ConvertPoint(xa + lengthCMa /2, ya +lengthCMa/2, za, point_a);
                                        SetPoint.ConvertPoint(xa -80, ya  + 50, za, point_b);
                                        var lineA = doc.ModelSpace.AddLine(point_a, point_b);
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, lineA);
                                        var txtA = doc.ModelSpace.AddText(lengthCMa.ToString(), point_b, 50);
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, txtA);
                                    }
                                    else
                                    {
                                        var point_a = new double[3];
                                        var point_b = new double[3];
                                        SetPoint.ConvertPoint(xa  + widthCMa - lengthCMa/2, ya + lengthCMa/2, za, point_a);
                                        SetPoint.ConvertPoint(xa  + widthCMa + 80, ya  + 50, za, point_b);
                                        var lineA = doc.ModelSpace.AddLine(point_a, point_b);
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, lineA);
                                        // The line has already been added from point_b, so
                                        // shifting point_b now moves only the text, 50 further
                                        // right.
                                        point_b[0] += 50;
                                        var txtA = doc.ModelSpace.AddText(lengthCMa.ToString(), point_b, 50);
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, txtA);
                                    }
                                }
                                // Panel thickness labels use width instead of length. They compare
                                // ya with ComposeXYZ[2] plus half cglength to choose the lower or
                                // the upper placement.
                                for (int i = 0; i < variable2s.Length; i++)
                                {
                                    var widthCMa = Convert.ToDouble(variable2s[i].Transform.width);
                                    var heightCMa = Convert.ToDouble(variable2s[i].Transform.height);
                                    var lengthCMa = Convert.ToDouble(variable2s[i].Transform.length);
                                    var xa = Convert.ToDouble(variable2s[i].Transform.x);
                                    var ya = Convert.ToDouble(variable2s[i].Transform.y);
                                    var za = Convert.ToDouble(variable2s[i].Transform.z);
                                    if (widthCMa == 18) continue;
                                    if (ya < ComposeXYZ[2] + (cglength / 2))
                                    {
                                        var point_a = new double[3];
                                        var point_b = new double[3];
                                        SetPoint.ConvertPoint(xa +  widthCMa / 2, ya + widthCMa / 2, za, point_a);
                                        SetPoint.ConvertPoint(xa + widthCMa / 2 + 80, ya - 50, za, point_b);
                                        var lineA = doc.ModelSpace.AddLine(point_a, point_b);
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, lineA);
                                        point_b[0] += 50;
                                        // Both shifts happen after AddLine, so only the text
                                        // moves, by 50 in X and 50 down in Z.
                                        point_b[2] -= 50;
                                        var txtA = doc.ModelSpace.AddText(widthCMa.ToString(), point_b, 50);
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, txtA);

                                    }
                                    else
                                    {
                                        var point_a = new double[3];
                                        var point_b = new double[3];
                                        SetPoint.ConvertPoint(xa + widthCMa / 2, ya - widthCMa / 2, za, point_a);
                                        SetPoint.ConvertPoint(xa + widthCMa / 2 + 80, ya - widthCMa / 2, za, point_b);
                                        var lineA = doc.ModelSpace.AddLine(point_a, point_b);
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, lineA);
                                        point_b[0] += 50;
                                        var txtA = doc.ModelSpace.AddText(widthCMa.ToString(), point_b, 50);
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, txtA);
                                    }

                                }
                            }
                            #endregion
                        }
                        else
                        {
                            // Outside the 榻榻米 branch, the back view is set. backpanel pieces whose
                            // X ranges overlap are paired by their Z offset, so the gaps measured
                            // here are vertical.
                            doc.SendCommand("-view _back ");
                            var variable1s = backpanel.ToArray();
                            for (int i = 0; i < variable1s.Length; i++)
                            {
                                var widthCMa = Convert.ToDouble(variable1s[i].Transform.width);
                                var heightCMa = Convert.ToDouble(variable1s[i].Transform.height);
                                var lengthCMa = Convert.ToDouble(variable1s[i].Transform.length);
                                var xa = Convert.ToDouble(variable1s[i].Transform.x);
                                var ya = Convert.ToDouble(variable1s[i].Transform.y);
                                var za = Convert.ToDouble(variable1s[i].Transform.z);
                                var object_posi = new List<Object>();
                                var object_nega = new List<Object>();
                                //找同Y的件，且y值大的，x值重叠的。
                                for (int j = 0; j < variable1s.Length; j++)
                                {
                                    if (i != j)
                                    {
                                        var widthCMb = Convert.ToDouble(variable1s[j].Transform.width);
                                        var heightCMb = Convert.ToDouble(variable1s[j].Transform.height);
                                        var lengthCMb = Convert.ToDouble(variable1s[j].Transform.length);
                                        var xb = Convert.ToDouble(variable1s[j].Transform.x);
                                        var yb = Convert.ToDouble(variable1s[j].Transform.y);
                                        var zb = Convert.ToDouble(variable1s[j].Transform.z);
                                        if (xa > xb)
                                        {
                                            if ((xb + widthCMb) >= xa)
                                            {
                                                var diff = Convert.ToDouble(variable1s[j].Transform.z) - za;
                                                variable1s[j].Transform.diff = diff;
                                                if (diff > 0)
                                                {
                                                    object_posi.Add(variable1s[j]);
                                                }
                                                else
                                                {
                                                    object_nega.Add(variable1s[j]);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if ((xa + widthCMa) >= xb)
                                            {
                                                var diff = Convert.ToDouble(variable1s[j].Transform.z) - za;
                                                variable1s[j].Transform.diff = diff;
                                                if (diff > 0)
                                                {
                                                    object_posi.Add(variable1s[j]);
                                                }
                                                else
                                                {
                                                    object_nega.Add(variable1s[j]);
                                                }
                                            }
                                        }
                                    }
                                }
                                Object b = new Object();
                                b.Transform = new Transform();
                                // As in the top view, b ends up as the smallest positive Z offset,
                                // the nearest piece above, and c as the largest non-positive
                                // offset, the nearest piece below or level.
                                b.Transform.diff = 999999;
                                Object c = new Object();
                                c.Transform = new Transform();
                                c.Transform.diff = -999999;
                                //找z值最大的
                                foreach (var temp in object_posi)
                                {
                                    if (temp.Transform.diff < b.Transform.diff)
                                    {
                                        b = temp;
                                    }
                                }

                                //找z值最小的
                                foreach (var temp in object_nega)
                                {
                                    if (temp.Transform.diff > c.Transform.diff)
                                    {
                                        c = temp;
                                    }
                                }

                                if (b.Transform.diff != 999999)
                                {
                                    //如果板y宽小于z最大板的y宽
                                    if (widthCMa <= Convert.ToDouble(b.Transform.width))
                                    {
                                        // The upper gap, measured from i's top (za plus height) to
                                        // b.z, must be at least 80, and it is again skipped
                                        // between two 抽面 pieces. Its anchor is pushed 500 along Y.
                                        if (Math.Abs(Convert.ToDouble(b.Transform.z) - za - heightCMa) >= 80
                                            && !(variable1s[i].Name.Contains("抽面") && b.Name.Contains("抽面")))
                                        {
                                            var point_a = new double[] { xa + widthCMa / 2, ya, za + heightCMa };
                                            var point_b = new double[] { xa + widthCMa / 2, ya, Convert.ToDouble(b.Transform.z) };
                                            var point_c = new double[] { xa + widthCMa / 2, ya + 500, (za + Convert.ToDouble(b.Transform.z)) / 2 };
                                            var dimAligned = doc.ModelSpace.AddDimAligned(point_a, point_b, point_c);
                                            dimAligned.ScaleFactor = 20;
                                            dimAligned.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                                            BuiltMethod.RotateMethod(ComposeXYZ, CgAz, dimAligned);
                                        }
                                    }

                                }


                                //如果z-板高比z最小板的z小
                                if (c.Transform.diff != -999999)
                                {
                                    if (widthCMa <= Convert.ToDouble(c.Transform.width))
                                    {
                                        // The lower gap runs from c's top, c.z plus c.height, to
                                        // za. A gap under 80 ends the iteration, and so does a
                                        // pair of 抽面 pieces; since this is the last step, both
                                        // cases drop only this dimension.
                                        if (Math.Abs(Convert.ToDouble(c.Transform.z) + Convert.ToDouble(c.Transform.height) - za) < 80)
                                        {
                                            continue;
                                        }
                                        if (variable1s[i].Name.Contains("抽面") && c.Name.Contains("抽面"))
                                        {
                                            continue;
                                        }
                                        var point_a = new double[] { xa + widthCMa / 2, ya, za };
                                        var point_b = new double[] { xa + widthCMa / 2, ya, Convert.ToDouble(c.Transform.z) + Convert.ToDouble(c.Transform.height) };
                                        var point_c = new double[] { xa + widthCMa / 2, ya, (za + Convert.ToDouble(c.Transform.z)) / 2 };
                                        var dimAligned = doc.ModelSpace.AddDimAligned(point_a, point_b, point_c);
                                        dimAligned.ScaleFactor = 20;
                                        dimAligned.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, dimAligned);
                                    }

                                }
                            }
                            #region 侧板
                            // In the back view, panel pieces whose Z ranges overlap are paired by
                            // X offset. b is the nearest piece to the left and c the nearest to
                            // the right, as in the 榻榻米 panel pass.
                            var variable2s = panel.ToArray();
                            for (int i = 0; i < variable2s.Length; i++)
                            {
                                var widthCMa = Convert.ToDouble(variable2s[i].Transform.width);
                                var heightCMa = Convert.ToDouble(variable2s[i].Transform.height);
                                var lengthCMa = Convert.ToDouble(variable2s[i].Transform.length);
                                var xa = Convert.ToDouble(variable2s[i].Transform.x);
                                var ya = Convert.ToDouble(variable2s[i].Transform.y);
                                var za = Convert.ToDouble(variable2s[i].Transform.z);
                                var object_posi = new List<Object>();
                                var object_nega = new List<Object>();
                                //找同Y的件，且y值大的，x值重叠的。
                                for (int j = 0; j < variable2s.Length; j++)
                                {
                                    if (i != j)
                                    {
                                        var widthCMb = Convert.ToDouble(variable2s[j].Transform.width);
                                        var heightCMb = Convert.ToDouble(variable2s[j].Transform.height);
                                        var lengthCMb = Convert.ToDouble(variable2s[j].Transform.length);
                                        var xb = Convert.ToDouble(variable2s[j].Transform.x);
                                        var yb = Convert.ToDouble(variable2s[j].Transform.y);
                                        var zb = Convert.ToDouble(variable2s[j].Transform.z);
                                        if (za > zb)
                                        {
                                            if (zb + heightCMb >= za)
                                            {
                                                var diff = Convert.ToDouble(variable2s[j].Transform.x) - xa;
                                                variable2s[j].Transform.diff = diff;
                                                if (diff > 0)
                                                {
                                                    object_posi.Add(variable2s[j]);
                                                }
                                                else
                                                {
                                                    object_nega.Add(variable2s[j]);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (za + heightCMa >= zb)
                                            {
                                                var diff = Convert.ToDouble(variable2s[j].Transform.x) - xa;
                                                variable2s[j].Transform.diff = diff;
                                                if (diff > 0)
                                                {
                                                    object_posi.Add(variable2s[j]);
                                                }
                                                else
                                                {
                                                    object_nega.Add(variable2s[j]);
                                                }
                                            }
                                        }
                                    }
                                }
                                Object b = new Object();
                                b.Transform = new Transform();
                                b.Transform.diff = -999999;
                                Object c = new Object();
                                c.Transform = new Transform();
                                c.Transform.diff = 999999;
                                //找x值最大的
                                foreach (var temp in object_nega)
                                {
                                    if (temp.Transform.diff > b.Transform.diff)
                                    {
                                        b = temp;
                                    }
                                }

                                //找x值最小的
                                foreach (var temp in object_posi)
                                {
                                    if (temp.Transform.diff < c.Transform.diff)
                                    {
                                        c = temp;
                                    }
                                }
                                if (b.Transform.diff != -999999)
                                {
                                    // Gaps between two pieces whose names both contain 侧板 are
                                    // never dimensioned in this pass; the side list has its own
                                    // pass further down.
                                    if (!(b.Name.Contains("侧板") && variable2s[i].Name.Contains("侧板")))
                                    {
                                        //如果板高度小于x最大板的高度
                                        if (heightCMa <= Convert.ToDouble(b.Transform.height))
                                        {
                                            // The left gap must be at least 80, and i must be no
                                            // taller than b. The dimension sits 30 above za.
                                            if (Math.Abs(Convert.ToDouble(b.Transform.x) + Convert.ToDouble(b.Transform.width) - xa) >= 80)
                                            {
                                                var point_a = new double[] { xa, ya, za + 30 };
                                                var point_b = new double[] { Convert.ToDouble(b.Transform.x) + Convert.ToDouble(b.Transform.width), ya, za + 30 };
                                                var point_c = new double[] { (xa + Convert.ToDouble(b.Transform.x)) / 2, ya, za + 30 };
                                                var dimAligned = doc.ModelSpace.AddDimAligned(point_a, point_b, point_c);
                                                dimAligned.ScaleFactor = 20;
                                                dimAligned.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                                                BuiltMethod.RotateMethod(ComposeXYZ, CgAz, dimAligned);
                                            }
                                        }

                                    }
                                }

                                if (c.Transform.diff != 999999)
                                {
                                    // This continue and the one for gaps under 80 both come at the
                                    // end of the iteration, so they drop only the right-hand
                                    // dimension.
                                    if (c.Name.Contains("侧板") && variable2s[i].Name.Contains("侧板"))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        //如果板高度小于x最小板的高度
                                        if (heightCMa <= Convert.ToDouble(c.Transform.height))
                                        {
                                            if (Math.Abs(Convert.ToDouble(c.Transform.x) - xa - widthCMa) < 80)
                                            {
                                                continue;
                                            }
                                            var point_a = new double[] { xa + widthCMa, ya, za + 30 };
                                            var point_b = new double[] { Convert.ToDouble(c.Transform.x), ya, za + 30 };
                                            var point_c = new double[] { (xa + Convert.ToDouble(c.Transform.x)) / 2, ya, za + 30 };
                                            var dimAligned2 = doc.ModelSpace.AddDimAligned(point_a, point_b, point_c);
                                            dimAligned2.ScaleFactor = 20;
                                            dimAligned2.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                                            BuiltMethod.RotateMethod(ComposeXYZ, CgAz, dimAligned2);
                                        }
                                    }
                                }
                            }
                            // Back-view thickness labels skip pieces whose name contains 抽底 and
                            // pieces with a height of exactly 18. The leaders are placed on Y 0.
                            if (bbb)
                            {
                                for (int i = 0; i < variable1s.Length; i++)
                                {
                                    if (variable1s[i].Name.Contains("抽底"))
                                    {
                                        continue;
                                    }
                                    var widthCMa = Convert.ToDouble(variable1s[i].Transform.width);
                                    var heightCMa = Convert.ToDouble(variable1s[i].Transform.height);
                                    var lengthCMa = Convert.ToDouble(variable1s[i].Transform.length);
                                    var xa = Convert.ToDouble(variable1s[i].Transform.x);
                                    var ya = Convert.ToDouble(variable1s[i].Transform.y);
                                    var za = Convert.ToDouble(variable1s[i].Transform.z);
                                    if (heightCMa == 18) continue;
                                    // Left or right placement again uses the group's X centre. The
                                    // leader starts half a thickness inside the piece's nearer
                                    // edge.
                                    if (xa < ComposeXYZ[0] + (cgwidth / 2))
                                    {
                                        var point_a = new double[3];
                                        var point_b = new double[3];
                                        SetPoint.ConvertPoint(xa + heightCMa / 2, 0, za +  heightCMa/2, point_a);
                                        SetPoint.ConvertPoint(xa - 80, 0, za + 50, point_b);
                                        var lineA = doc.ModelSpace.AddLine(point_a, point_b);
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, lineA);
                                        var txtA = doc.ModelSpace.AddText(heightCMa.ToString(), point_b, 50);
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, txtA);
                                    }
                                    else
                                    {
                                        var point_a = new double[3];
                                        var point_b = new double[3];
                                        SetPoint.ConvertPoint(xa + widthCMa - heightCMa / 2, 0, za + heightCMa/2, point_a);
                                        SetPoint.ConvertPoint(xa + widthCMa + 80, 0, za + 50, point_b);
                                        var lineA = doc.ModelSpace.AddLine(point_a, point_b);
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, lineA);
                                        point_b[0] += 50;
                                        var txtA = doc.ModelSpace.AddText(heightCMa.ToString(), point_b, 50);
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, txtA);
                                    }
                                }

                                for (int i = 0; i < variable2s.Length; i++)
                                {
                                    var widthCMa = Convert.ToDouble(variable2s[i].Transform.width);
                                    var heightCMa = Convert.ToDouble(variable2s[i].Transform.height);
                                    var lengthCMa = Convert.ToDouble(variable2s[i].Transform.length);
                                    var xa = Convert.ToDouble(variable2s[i].Transform.x);
                                    var ya = Convert.ToDouble(variable2s[i].Transform.y);
                                    var za = Convert.ToDouble(variable2s[i].Transform.z);
                                    // Panel labels compare za with ComposeXYZ[2] plus half
                                    // cgheight. Lower pieces get a leader going down to za minus
                                    // 50. Upper pieces get one going above their top, to za plus
                                    // height plus 50.
                                    if (widthCMa == 18) continue;
                                    if (za < ComposeXYZ[2] + (cgheight / 2))
                                    {
                                        var point_a = new double[3];
                                        var point_b = new double[3];
                                        SetPoint.ConvertPoint(xa + widthCMa / 2,  0, za + widthCMa/2, point_a);
                                        SetPoint.ConvertPoint(xa + widthCMa / 2 + 80,  0, za - 50, point_b);
                                        var lineA = doc.ModelSpace.AddLine(point_a, point_b);
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, lineA);
                                        point_b[0] += 50;
                                        point_b[2] -= 50;
                                        var txtA = doc.ModelSpace.AddText(widthCMa.ToString(), point_b, 50);
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, txtA);

                                    }
                                    else
                                    {
                                        var point_a = new double[3];
                                        var point_b = new double[3];
                                        SetPoint.ConvertPoint(xa + widthCMa / 2,  0, za + heightCMa - widthCMa / 2, point_a);
                                        SetPoint.ConvertPoint(xa + widthCMa / 2 + 80,  0, za + heightCMa + 50, point_b);
                                        var lineA = doc.ModelSpace.AddLine(point_a, point_b);
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, lineA);
                                        point_b[0] += 50;
                                        var txtA = doc.ModelSpace.AddText(widthCMa.ToString(), point_b, 50);
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, txtA);
                                    }

                                }
                            }

                            // The isometric view is set as the last step of this branch.
                            doc.SendCommand("-view _nwiso ");
                            #endregion
                        }
                        // The side pass runs only for groups that are not 榻榻米, which means right
                        // after the back-view branch. It pairs side pieces whose Z ranges overlap
                        // by their X offset.
                        if (!(ComposeGroup.GoodsType.Contains("榻榻米")))
                        {
                            var variable2s = side.ToArray();
                            for (int i = 0; i < variable2s.Length; i++)
                            {
                                var widthCMa = Convert.ToDouble(variable2s[i].Transform.width);
                                var heightCMa = Convert.ToDouble(variable2s[i].Transform.height);
                                var lengthCMa = Convert.ToDouble(variable2s[i].Transform.length);
                                var xa = Convert.ToDouble(variable2s[i].Transform.x);
                                var ya = Convert.ToDouble(variable2s[i].Transform.y);
                                var za = Convert.ToDouble(variable2s[i].Transform.z);
                                var object_posi = new List<Object>();
                                var object_nega = new List<Object>();
                                for (int j = 0; j < variable2s.Length; j++)
                                {
                                    if (i != j)
                                    {
                                        var widthCMb = Convert.ToDouble(variable2s[j].Transform.width);
                                        var heightCMb = Convert.ToDouble(variable2s[j].Transform.height);
                                        var lengthCMb = Convert.ToDouble(variable2s[j].Transform.length);
                                        var xb = Convert.ToDouble(variable2s[j].Transform.x);
                                        var yb = Convert.ToDouble(variable2s[j].Transform.y);
                                        var zb = Convert.ToDouble(variable2s[j].Transform.z);
                                        if (za > zb)
                                        {
                                            if ((zb + heightCMb) >= za)
                                            {
                                                var diff = Convert.ToDouble(variable2s[j].Transform.x) - xa;
                                                variable2s[j].Transform.diff = diff;
                                                if (diff > 0)
                                                {
                                                    object_posi.Add(variable2s[j]);
                                                }
                                                else
                                                {
                                                    object_nega.Add(variable2s[j]);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if ((za + heightCMa) >= zb)
                                            {
                                                var diff = Convert.ToDouble(variable2s[j].Transform.x) - xa;
                                                variable2s[j].Transform.diff = diff;
                                                if (diff > 0)
                                                {
                                                    object_posi.Add(variable2s[j]);
                                                }
                                                else
                                                {
                                                    object_nega.Add(variable2s[j]);
                                                }
                                            }
                                        }
                                    }
                                }
                                Object b = new Object();
                                b.Transform = new Transform();
                                b.Transform.diff = -999999;
                                Object c = new Object();
                                c.Transform = new Transform();
                                c.Transform.diff = 999999;
                                foreach (var temp in object_nega)
                                {
                                    if (temp.Transform.diff > b.Transform.diff)
                                    {
                                        b = temp;
                                    }
                                }

                                foreach (var temp in object_posi)
                                {
                                    if (temp.Transform.diff < c.Transform.diff)
                                    {
                                        c = temp;
                                    }
                                }
                                if (b.Transform.diff != -999999)
                                {

                                    if (heightCMa <= Convert.ToDouble(b.Transform.height))
                                    {

                                        // Side gaps need at least 300. A left gap under 300 ends
                                        // iteration i, so that piece's right gap is then not
                                        // dimensioned either.
                                        if (Math.Abs(Convert.ToDouble(b.Transform.x) + Convert.ToDouble(b.Transform.width) - xa) < 300)
                                        {
                                            continue;
                                        }
                                        // Side dimensions hang 100 below za. Two extra lines join
                                        // each measured edge at za down to the dimension line.
                                        var point_a = new double[] { xa, ya, za - 100 };
                                        var point_b = new double[] { Convert.ToDouble(b.Transform.x) + Convert.ToDouble(b.Transform.width), ya, za - 100 };
                                        var point_c = new double[] { (xa + Convert.ToDouble(b.Transform.x)) / 2, ya, za - 100 };
                                        var dimAligned = doc.ModelSpace.AddDimAligned(point_a, point_b, point_c);
                                        dimAligned.ScaleFactor = 20;
                                        dimAligned.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, dimAligned);

                                        var pointlefttemp3 = new double[3];
                                        SetPoint.ConvertPoint(xa, ya, za, pointlefttemp3);
                                        var lineA = doc.ModelSpace.AddLine(pointlefttemp3, point_a);
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, lineA);


                                        var pointlefttemp4 = new double[3];
                                        SetPoint.ConvertPoint(Convert.ToDouble(b.Transform.x) + Convert.ToDouble(b.Transform.width), ya, za, pointlefttemp4);
                                        var lineB = doc.ModelSpace.AddLine(point_b, pointlefttemp4);
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, lineB);
                                    }

                                }

                                if (c.Transform.diff != 999999)
                                {
                                    if (heightCMa <= Convert.ToDouble(c.Transform.height))
                                    {
                                        // The right gap also needs at least 300 and gets the same
                                        // two extension lines, from xa plus width and from c.x.
                                        if (Math.Abs(Convert.ToDouble(c.Transform.x) - xa - widthCMa) < 300)
                                        {
                                            continue;
                                        }
                                        var point_a = new double[] { xa + widthCMa, ya, za - 100 };
                                        var point_b = new double[] { Convert.ToDouble(c.Transform.x), ya, za - 100 };
                                        var point_c = new double[] { (xa + Convert.ToDouble(c.Transform.x)) / 2, ya, za - 100 };
                                        var dimAligned2 = doc.ModelSpace.AddDimAligned(point_a, point_b, point_c);
                                        dimAligned2.ScaleFactor = 20;
                                        dimAligned2.PrimaryUnitsPrecision = AcDimPrecision.acDimPrecisionZero;
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, dimAligned2);


                                        var pointlefttemp3 = new double[3];
                                        SetPoint.ConvertPoint(xa + widthCMa, ya, za, pointlefttemp3);
                                        var lineA = doc.ModelSpace.AddLine(pointlefttemp3, point_a);
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, lineA);


                                        var pointlefttemp4 = new double[3];
                                        SetPoint.ConvertPoint(Convert.ToDouble(c.Transform.x), ya, za, pointlefttemp4);
                                        var lineB = doc.ModelSpace.AddLine(point_b, pointlefttemp4);
                                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, lineB);
                                    }

                                }
                            }

                        }//非榻榻米
                    }
                    catch (Exception e)
                    { LogHelper.WriteLog(typeof(CadInfo), "详细标注" + e.Message); }
                }

               #endregion

                //整柜标注
                cxComposeObj cxComposeObj = new cxComposeObj(ComposeGroup, CgAz, false);
                // cxComposeObj draws the whole-group annotation after the per-part work. It
                // receives the side list, the 酒格架 data, all compose groups, the XML path,
                // OrderCode and the export root.
                cxComposeObj.AcadDoc = doc;
                cxComposeObj.CPanleList = side;
                cxComposeObj.SpecialPanelJGJ = SpecialPanelJGJ;
                cxComposeObj.JGJsingle = JGJsingle;
                cxComposeObj.ComposeGroupList = ComposeGroups;
                cxComposeObj.XMLpath = XMLpath;
                cxComposeObj.OrderCode = OrderCode;
                cxComposeObj.savepath = exportPath;
                cxComposeObj.Draw();

                //关闭图层
                foreach (AcadLayer layer in layers)
                {
                    // Once the group is drawn, the first layer whose name contains 标注 is made
                    // active and switched off.
                    if (layer.Name.Contains("标注"))
                    {
                        doc.ActiveLayer = layer;
                        layer.LayerOn = false;
                        break;
                    }
                }

                #region 活动层编号
                //活动层编号
                if (Convert.ToBoolean(rootNode.SelectSingleNode("./LivingLayerLabeling").InnerText))
                {
                    // With LivingLayerLabeling on, each 活层 piece gets a circle of radius 30 at its
                    // X and Z centre, on its own Y. For example, x 100, width 600, z 200 and
                    // height 18 give the centre (400, y, 209).
                    doc.SendCommand("-view _back ");
                    doc.SendCommand("-view _nwiso ");
                    foreach (Object item in livingLayers)
                    {
                        double[] point = new double[3];
                        point[0] = (Convert.ToDouble(item.Transform.x) + Convert.ToDouble(item.Transform.width) / 2);
                        point[1] = Convert.ToDouble(item.Transform.y);
                        point[2] = (Convert.ToDouble(item.Transform.z) + Convert.ToDouble(item.Transform.height) / 2);
                        var cc = doc.ModelSpace.AddCircle(point, 30.0);
                        BuiltMethod.RotateMethod(ComposeXYZ, CgAz, cc);

                    }
                }
                // After each compose group, the active layer returns to the first one whose name
                // contains 0, and the view goes back to top.
                foreach (AcadLayer layer in layers)
                {
                    if (layer.Name.Contains("0"))
                    {
                        doc.ActiveLayer = layer;
                        break;
                    }
                }
                doc.SendCommand("-view _top ");
                #endregion
            }

            // Once all groups are drawn, the viewing direction is set to (1, -1, 1), the viewport
            // is assigned back to the document, and the drawing is zoomed to its extents.
            double[] varible = new double[3];
            varible[0] = 1;
            varible[1] = -1;
            varible[2] = 1;
            doc.ActiveViewport.Direction = varible;
            doc.ActiveViewport = doc.ActiveViewport;
            AcadApp.ZoomExtents();
            // The DWG is named after the XML file and placed inside outputFolder. It is saved, and
            // the document closed, only when AutoSaveCad is true.
            string path2 = outputFolder + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + ".dwg";
            if (Convert.ToBoolean(rootNode.SelectSingleNode("./AutoSaveCad").InnerText))
            {
                doc.SaveAs(path2, Type.Missing, Type.Missing);
                doc.Close(Type.Missing, Type.Missing);
            }

            #region 导出dxf文件
            // Mode 1 writes one DXF per shaped bar into savepath\<xml name>, named by order code
            // (or XML name) plus CNC code.
            if (savepath == null) savepath = exportPath;
            // Mode 1 exports only vbar, hbar and dbar items. Entries in drills of any other cclass
            // still get a new document, which is then closed without being saved.
            if (IsDxf == 1)
            {
                if (drills.Count > 0)
                {
                    foreach (Object item in drills)
                    {
                        // Each part gets its own new document, which is closed once the part is done.
                        doc = AcadApp.Documents.Add("acadiso.dwt");
                        // The try has no catch. If parsing shapedata, getShape2 or SaveAs throws,
                        // the finally still closes the document, but the exception then leaves the
                        // method, so later items, the door sheets and QuitHiddenVisualStudio are
                        // not reached.
                        try
                        {
                        var transform = item.Transform;
                        string shapedata1 = transform.shapedata;
                        string pathdata1 = transform.pathdata;
                        int closed1 = transform.closed;
                        int postype1 = transform.PosType;
                        int side1 = transform.Side;
                        double length1 = Convert.ToDouble(transform.length);
                        double width1 = Convert.ToDouble(transform.width);
                        double height1 = Convert.ToDouble(transform.height);
                        var direction1 = BuiltMethod.Direction(width1, length1, height1);
                        if (item.cclass == "vbar")
                        {
                            double lx, ly, y1;
                            // GetVar fills three out values. The third one forms the layer name,
                            // for example PANEL18 for 18.
                            BuiltMethod.GetVar(item, out lx, out ly, out y1);
                            BuiltMethod.setLayer(doc, "PANEL" + y1.ToString());
                            // shapedata must consist of points separated by ';', each with at
                            // least three comma-separated numbers; otherwise the split or a
                            // conversion throws.
                            var data1 = shapedata1.Split(new char[] { ';' });
                            double[] vlist = new double[data1.Length * 3];
                            int tempa = 0;
                            double backset = 0;
                            for (int i = 0; i < data1.Length; i++)
                            {
                                var tempdd = data1[i].Split(new char[] { ',' });

                                var daz = new double[4];
                                daz[0] = Convert.ToDouble(tempdd[0]); daz[1] = Convert.ToDouble(tempdd[1]); daz[2] = Convert.ToDouble(tempdd[2]);
                                if (i == 0)
                                {
                                    backset = daz[2];
                                }
                                vlist[tempa++] = daz[0];
                                vlist[tempa++] = daz[1];
                                vlist[tempa++] = backset;
                            }
                            AcadLWPolyline poly = null;
                            // The polyline comes from LoftShape when it is present, otherwise from
                            // Shape. For a LoftShape, the cut length and depth passed to getShape2
                            // are zero; otherwise they come from getCutLength and getCutDepth.
                            // isVlty is true when the material's MapDir is 竖纹.
                            var shape = item.Transform.Shape;
                            if (item.Transform.LoftShape != null)
                                shape = item.Transform.LoftShape;
                            if (shape != null)
                            {
                                var pos = new List<Position>();
                                bool isVlty = item.Material.MapDir == "竖纹";
                                double mat_length = item.getCutLength();
                                double mat_depth = item.getCutDepth();
                                if (item.Transform.LoftShape != null)
                                {
                                    mat_length = 0;
                                    mat_depth = 0;
                                }
                                // When getShape2 returns false, the item is skipped. The finally
                                // still closes its document, and no file is written.
                                if (BuiltMethod.getShape2(shape, pos, isVlty, mat_length, mat_depth) == false)
                                {
                                    continue;
                                }

                                // pos is flattened into X,Y pairs, the layout
                                // AddLightWeightPolyline takes, so 4 positions give 8 numbers.
                                double[] temp = new double[pos.Count * 2];
                                int a = 0;
                                foreach (var po in pos)
                                {
                                    temp[a++] = po.X; temp[a++] = po.Y;
                                }
                                poly = doc.ModelSpace.AddLightWeightPolyline(temp);
                                poly.Closed = true;
                                // A position with a nonzero R gets a bulge of tan(R/4) on the
                                // segment that starts there. Math.Tan works in radians, so R of pi
                                // gives a bulge of 1, a half circle, and R of pi/2 gives about
                                // 0.414, a quarter circle.
                                for (int i = 0; i < pos.ToArray().Length; i++)
                                {
                                    if (pos.ToArray()[i].R != 0)
                                        poly.SetBulge(i, Math.Tan(pos.ToArray()[i].R / 4));
                                }
                                var playno = new double[] { 0, 0, 1 };

                            }
                            var randomdouble = new double[3]; randomdouble[0] = 0; randomdouble[1] = 0; randomdouble[2] = 0;
                            AcadApp.ZoomExtents();
                            // Files go into the XML-named folder under savepath, which is created
                            // if it does not exist.
                            if (!System.IO.Directory.Exists(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath)))
                            {
                                System.IO.Directory.CreateDirectory(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath));
                            }
                            // The file name joins OrderCode, or the XML name when OrderCode is
                            // null or empty, with the item's CncCode.Code, with no separator. For
                            // example, A1 and 001 give A1001.dxf. The file is saved in the 2004
                            // DXF format.
                            if (OrderCode == null || OrderCode == "")
                            {
                                doc.SaveAs(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + item.CncCode.Code + ".dxf", AcSaveAsType.ac2004_dxf, Type.Missing);
                            }
                            else
                            {
                                doc.SaveAs(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + OrderCode + item.CncCode.Code + ".dxf", AcSaveAsType.ac2004_dxf, Type.Missing);
                            }
                        }
                        else if (item.cclass == "hbar")
                        {
                            // hbar items follow the same steps as vbar: layer from GetVar,
                            // polyline from the shape, then zoom and save.
                            double lx, ly, y1;
                            BuiltMethod.GetVar(item, out lx, out ly, out y1);
                            BuiltMethod.setLayer(doc, "PANEL" + y1.ToString());
                            var data1 = shapedata1.Split(new char[] { ';' });
                            double[] vlist = new double[data1.Length * 3];
                            int tempa = 0;
                            double backset = 0;
                            for (int i = 0; i < data1.Length; i++)
                            {
                                var tempdd = data1[i].Split(new char[] { ',' });

                                var daz = new double[4];
                                daz[0] = Convert.ToDouble(tempdd[0]); daz[1] = Convert.ToDouble(tempdd[1]); daz[2] = Convert.ToDouble(tempdd[2]);
                                if (i == 0)
                                {
                                    backset = daz[0];
                                }
                                vlist[tempa++] = daz[0];
                                vlist[tempa++] = daz[1] + length1 / 2;
                                vlist[tempa++] = daz[2];
                            }
                            var playno = new double[3]; playno[0] = 0; playno[1] = 0; playno[2] = 0;
                            AcadLWPolyline poly = null;
                            // Horizontal bars use only Shape, never LoftShape, and always pass the
                            // cut length and depth.
                            if (item.Transform.Shape != null)
                            {

                                var pos = new List<Position>();
                                bool isVlty = item.Material.MapDir == "竖纹";
                                if (BuiltMethod.getShape2(item.Transform.Shape, pos, isVlty, item.getCutLength(), item.getCutDepth()) == false)
                                {
                                    continue;
                                }
                                double[] temp = new double[pos.Count * 2];
                                int a = 0;
                                foreach (var po in pos)
                                {
                                    temp[a++] = po.X; temp[a++] = po.Y;
                                }

                                poly = doc.ModelSpace.AddLightWeightPolyline(temp);
                                poly.Closed = true;
                                for (int i = 0; i < pos.ToArray().Length; i++)
                                {
                                    if (pos.ToArray()[i].R != 0)
                                        poly.SetBulge(i, Math.Tan(pos.ToArray()[i].R / 4));
                                }
                                playno = new double[] { 0, 0, 1 };
                            }
                            AcadApp.ZoomExtents();
                            if (!System.IO.Directory.Exists(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath)))
                            {
                                System.IO.Directory.CreateDirectory(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath));
                            }
                            if (OrderCode == null || OrderCode == "")
                            {
                                doc.SaveAs(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + item.CncCode.Code + ".dxf", AcSaveAsType.ac2004_dxf, Type.Missing);
                            }
                            else
                            {
                                doc.SaveAs(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + OrderCode + item.CncCode.Code + ".dxf", AcSaveAsType.ac2004_dxf, Type.Missing);
                            }
                        }
                        else if (item.cclass == "dbar")
                        {
                            // dbar items use the same layer, Shape-only polyline, folder and
                            // naming rules as hbar.
                            double lx, ly, y1;
                            BuiltMethod.GetVar(item, out lx, out ly, out y1);
                            BuiltMethod.setLayer(doc, "PANEL" + y1.ToString());
                            var data1 = shapedata1.Split(new char[] { ';' });
                            double[] vlist = new double[data1.Length * 3];
                            int tempa = 0;
                            double backset = 0;
                            for (int i = 0; i < data1.Length; i++)
                            {
                                var tempdd = data1[i].Split(new char[] { ',' });

                                var daz = new double[4];
                                daz[0] = Convert.ToDouble(tempdd[0]); daz[1] = Convert.ToDouble(tempdd[1]); daz[3] = Convert.ToDouble(tempdd[2]);
                                if (i == 0)
                                {
                                    backset = daz[1];
                                }
                                vlist[tempa++] = daz[0];
                                vlist[tempa++] = backset;
                                vlist[tempa++] = daz[3];
                            }
                            double[] playno = new double[3];
                            playno[0] = 0; playno[1] = 0; playno[2] = 0;
                            AcadLWPolyline poly = null;
                            if (item.Transform.Shape != null)
                            {

                                var pos = new List<Position>();
                                bool isVlty = item.Material.MapDir == "竖纹";
                                if (BuiltMethod.getShape2(item.Transform.Shape, pos, isVlty, item.getCutLength(), item.getCutDepth()) == false)
                                {
                                    continue;
                                }
                                double[] temp = new double[pos.Count * 2];
                                int a = 0;
                                foreach (var po in pos)
                                {
                                    temp[a++] = po.X; temp[a++] = po.Y;
                                }

                                poly = doc.ModelSpace.AddLightWeightPolyline(temp);
                                poly.Closed = true;
                                for (int i = 0; i < pos.ToArray().Length; i++)
                                {

                                    if (pos.ToArray()[i].R != 0)
                                        poly.SetBulge(i, Math.Tan(pos.ToArray()[i].R / 4));
                                }
                                playno = new double[] { 0, 0, 1 };

                            }
                            AcadApp.ZoomExtents();
                            if (!System.IO.Directory.Exists(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath)))
                            {
                                System.IO.Directory.CreateDirectory(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath));
                            }
                            if (OrderCode == null || OrderCode == "")
                            {
                                doc.SaveAs(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + item.CncCode.Code + ".dxf", AcSaveAsType.ac2004_dxf, Type.Missing);
                            }
                            else
                            {
                                doc.SaveAs(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + OrderCode + item.CncCode.Code + ".dxf", AcSaveAsType.ac2004_dxf, Type.Missing);
                            }
                        }
                        }
                        finally
                        {
                            // Each per-item document is closed without saving further changes
                            // after its SaveAs, before the next item gets a new one.
                            doc.Close(false, Type.Missing);
                        }
                    }
                }
            }
            else if (IsDxf == 2)
            {
                // Mode 2 writes each file into a panel-number subfolder under the XML-named
                // folder, using the same file naming. It also calls BuiltMethod.DrillMethod with a
                // zero origin for each item.
                if (drills.Count > 0)
                {
                    foreach (Object item in drills)
                    {
                        doc = AcadApp.Documents.Add("acadiso.dwt");
                        try
                        {
                        var transform = item.Transform;
                        string shapedata1 = transform.shapedata;
                        string pathdata1 = transform.pathdata;
                        int closed1 = transform.closed;
                        int postype1 = transform.PosType;
                        int side1 = transform.Side;
                        double length1 = Convert.ToDouble(transform.length);
                        double width1 = Convert.ToDouble(transform.width);
                        double height1 = Convert.ToDouble(transform.height);
                        var direction1 = BuiltMethod.Direction(width1, length1, height1);
                        if (item.cclass == "panel")
                        {
                            double LX, LY, PanelNo;
                            BuiltMethod.GetVar(item, out LX, out LY, out PanelNo);
                            BuiltMethod.setLayer(doc, "PANEL" + PanelNo.ToString());
                            // A plain panel is drawn as a rectangle of five vertices, the last one
                            // repeating the origin. LX 600 and LY 400 give (0,0), (600,0),
                            // (600,400), (0,400), (0,0).
                            double[] vlist = new double[10];
                            vlist[0] = 0;
                            vlist[1] = 0;
                            vlist[2] = LX;
                            vlist[3] = 0;
                            vlist[4] = LX;
                            vlist[5] = LY;
                            vlist[6] = 0;
                            vlist[7] = LY;
                            vlist[8] = 0;
                            vlist[9] = 0;
                            AcadLWPolyline poly = null;
                            poly = doc.ModelSpace.AddLightWeightPolyline(vlist);

                            var originByDouble = new double[3];
                            originByDouble[0] = 0;
                            originByDouble[1] = 0;
                            originByDouble[2] = 0;



                            // DrillMethod receives the item's direction code and the class name
                            // panel.
                            BuiltMethod.DrillMethod(doc, originByDouble, item, direction1, "panel");
                            AcadApp.ZoomExtents();

                            if (!System.IO.Directory.Exists(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + PanelNo.ToString()))
                            {
                                System.IO.Directory.CreateDirectory(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + PanelNo.ToString());
                            }
                            if (OrderCode == null || OrderCode == "")
                            {
                                doc.SaveAs(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + PanelNo.ToString() + @"\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + item.CncCode.Code + ".dxf", AcSaveAsType.ac2004_dxf, Type.Missing);
                            }
                            else
                            {
                                doc.SaveAs(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + PanelNo.ToString() + @"\" + OrderCode + item.CncCode.Code + ".dxf", AcSaveAsType.ac2004_dxf, Type.Missing);
                            }
                        }
                        else if (item.cclass == "vbar")
                        {
                            double Left = 0, Top = 0, Panelno = 0;
                            BuiltMethod.GetVar(item, out Left, out Top, out Panelno);
                            BuiltMethod.setLayer(doc, "PANEL" + Panelno.ToString());
                            var data1 = shapedata1.Split(new char[] { ';' });
                            double[] vlist = new double[data1.Length * 3];
                            int tempa = 0;
                            double backset = 0;
                            for (int i = 0; i < data1.Length; i++)
                            {
                                var tempdd = data1[i].Split(new char[] { ',' });

                                var daz = new double[4];
                                daz[0] = Convert.ToDouble(tempdd[0]); daz[1] = Convert.ToDouble(tempdd[1]); daz[2] = Convert.ToDouble(tempdd[2]);
                                if (i == 0)
                                {
                                    backset = daz[2];
                                }
                                vlist[tempa++] = daz[0];
                                vlist[tempa++] = daz[1];
                                vlist[tempa++] = backset;

                            }
                            AcadLWPolyline poly = null;
                            if (item.Transform.Shape != null)
                            {
                                var pos = new List<Position>();
                                bool isVlty = item.Material.MapDir == "竖纹";
                                if (BuiltMethod.getShape2(item.Transform.Shape, pos, isVlty, item.getCutLength(), item.getCutDepth()) == false)
                                {
                                    continue;
                                }
                                double[] temp = new double[pos.Count * 2];
                                int a = 0;
                                foreach (var po in pos)
                                {
                                    temp[a++] = po.X; temp[a++] = po.Y;
                                }

                                poly = doc.ModelSpace.AddLightWeightPolyline(temp);
                                poly.Closed = true;
                                for (int i = 0; i < pos.ToArray().Length; i++)
                                {
                                    if (pos.ToArray()[i].R != 0)
                                        poly.SetBulge(i, Math.Tan(pos.ToArray()[i].R / 4));
                                }
                                var playno = new double[] { 0, 0, 1 };
                            }
                            var randomdouble = new double[3]; randomdouble[0] = 0; randomdouble[1] = 0; randomdouble[2] = 0;
                            // Vertical bars pass their computed direction code to DrillMethod,
                            // while hbar and dbar pass a fixed 1.
                            BuiltMethod.DrillMethod(doc, randomdouble, item, direction1, "vbar");
                            AcadApp.ZoomExtents();
                            if (!System.IO.Directory.Exists(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + Panelno.ToString()))
                            {
                                System.IO.Directory.CreateDirectory(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + Panelno.ToString());
                            }
                            if (OrderCode == null || OrderCode == "")
                            {
                                doc.SaveAs(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + Panelno.ToString() + @"\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + item.CncCode.Code + ".dxf", AcSaveAsType.ac2004_dxf, Type.Missing);
                            }
                            else
                            {
                                doc.SaveAs(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + Panelno.ToString() + @"\" + OrderCode + item.CncCode.Code + ".dxf", AcSaveAsType.ac2004_dxf, Type.Missing);
                            }
                        }
                        else if (item.cclass == "hbar")
                        {
                            double Left = 0, Top = 0, Panelno = 0;
                            BuiltMethod.GetVar(item, out Left, out Top, out Panelno);
                            BuiltMethod.setLayer(doc, "PANEL" + Panelno.ToString());
                            var data1 = shapedata1.Split(new char[] { ';' });
                            double[] vlist = new double[data1.Length * 3];
                            int tempa = 0;
                            double backset = 0;
                            for (int i = 0; i < data1.Length; i++)
                            {
                                var tempdd = data1[i].Split(new char[] { ',' });

                                var daz = new double[4];
                                daz[0] = Convert.ToDouble(tempdd[0]); daz[1] = Convert.ToDouble(tempdd[1]); daz[2] = Convert.ToDouble(tempdd[2]);
                                if (i == 0)
                                {
                                    backset = daz[0];
                                }
                                vlist[tempa++] = daz[0];
                                vlist[tempa++] = daz[1] + length1 / 2;
                                vlist[tempa++] = daz[2];
                            }
                            AcadLWPolyline poly = null;
                            if (item.Transform.Shape != null)
                            {
                                var pos = new List<Position>();
                                bool isVlty = item.Material.MapDir == "竖纹";
                                if (BuiltMethod.getShape2(item.Transform.Shape, pos, isVlty, item.getCutLength(), item.getCutDepth()) == false)
                                {
                                    continue;
                                }
                                double[] temp = new double[pos.Count * 2];
                                int a = 0;
                                foreach (var po in pos)
                                {
                                    temp[a++] = po.X; temp[a++] = po.Y;
                                }

                                poly = doc.ModelSpace.AddLightWeightPolyline(temp);
                                poly.Closed = true;
                                for (int i = 0; i < pos.ToArray().Length; i++)
                                {
                                    if (pos.ToArray()[i].R != 0)
                                        poly.SetBulge(i, Math.Tan(pos.ToArray()[i].R / 4));
                                }
                                var playno = new double[] { 0, 0, 1 };
                            }
                            var randomdouble = new double[3]; randomdouble[0] = 0; randomdouble[1] = 0; randomdouble[2] = 0;
                            BuiltMethod.DrillMethod(doc, randomdouble, item, 1, "hbar");
                            AcadApp.ZoomExtents();
                            if (!System.IO.Directory.Exists(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + Panelno.ToString()))
                            {
                                System.IO.Directory.CreateDirectory(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + Panelno.ToString());
                            }
                            if (OrderCode == null || OrderCode == "")
                            {
                                doc.SaveAs(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + Panelno.ToString() + @"\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + item.CncCode.Code + ".dxf", AcSaveAsType.ac2004_dxf, Type.Missing);
                            }
                            else
                            {
                                doc.SaveAs(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + Panelno.ToString() + @"\" + OrderCode + item.CncCode.Code + ".dxf", AcSaveAsType.ac2004_dxf, Type.Missing);
                            }
                        }
                        else if (item.cclass == "dbar")
                        {
                            double Left = 0, Top = 0, Panelno = 0;
                            BuiltMethod.GetVar(item, out Left, out Top, out Panelno);
                            BuiltMethod.setLayer(doc, "PANEL" + Panelno.ToString());
                            var data1 = shapedata1.Split(new char[] { ';' });
                            double[] vlist = new double[data1.Length * 3];
                            int tempa = 0;
                            double backset = 0;
                            for (int i = 0; i < data1.Length; i++)
                            {
                                var tempdd = data1[i].Split(new char[] { ',' });

                                var daz = new double[4];
                                daz[0] = Convert.ToDouble(tempdd[0]); daz[1] = Convert.ToDouble(tempdd[1]); daz[3] = Convert.ToDouble(tempdd[2]);
                                if (i == 0)
                                {
                                    backset = daz[1];
                                }
                                vlist[tempa++] = daz[0];
                                vlist[tempa++] = backset;
                                vlist[tempa++] = daz[3];
                            }
                            AcadLWPolyline poly = null;
                            if (item.Transform.Shape != null)
                            {
                                var pos = new List<Position>();
                                bool isVlty = item.Material.MapDir == "竖纹";
                                if (BuiltMethod.getShape2(item.Transform.Shape, pos, isVlty, item.getCutLength(), item.getCutDepth()) == false)
                                {
                                    continue;
                                }
                                double[] temp = new double[pos.Count * 2];
                                int a = 0;
                                foreach (var po in pos)
                                {
                                    temp[a++] = po.X; temp[a++] = po.Y;
                                }

                                poly = doc.ModelSpace.AddLightWeightPolyline(temp);
                                poly.Closed = true;
                                for (int i = 0; i < pos.ToArray().Length; i++)
                                {
                                    if (pos.ToArray()[i].R != 0)
                                        poly.SetBulge(i, Math.Tan(pos.ToArray()[i].R / 4));
                                }
                                var playno = new double[] { 0, 0, 1 };
                            }
                            var randomdouble = new double[3]; randomdouble[0] = 0; randomdouble[1] = 0; randomdouble[2] = 0;
                            BuiltMethod.DrillMethod(doc, randomdouble, item, 1, "dbar");
                            AcadApp.ZoomExtents();
                            if (!System.IO.Directory.Exists(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + Panelno.ToString()))
                            {
                                System.IO.Directory.CreateDirectory(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + Panelno.ToString());
                            }
                            if (OrderCode == null || OrderCode == "")
                            {
                                doc.SaveAs(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + Panelno.ToString() + @"\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + item.CncCode.Code + ".dxf", AcSaveAsType.ac2004_dxf, Type.Missing);
                            }
                            else
                            {
                                doc.SaveAs(savepath + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "\\" + Panelno.ToString() + @"\" + OrderCode + item.CncCode.Code + ".dxf", AcSaveAsType.ac2004_dxf, Type.Missing);
                            }
                        }
                        }
                        finally
                        {
                            doc.Close(false, Type.Missing);
                        }
                    }
                }
            }

            #endregion

            #region 导出pdf文件

            // IsDoorPdf is looked up from the document root as RootNode/IsDoorPdf. A missing or
            // empty node counts as 0, and 0 is the only value that enables the door sheets.
            XmlNode PdfISDoor = rootNode.ParentNode.SelectSingleNode("RootNode/IsDoorPdf");
            string ISDoor = null;

            if (PdfISDoor != null && PdfISDoor.InnerText != null && PdfISDoor.InnerText != "")
            {
                ISDoor = PdfISDoor.InnerText;
            }
            else
            {
                ISDoor = "0";
            }
            // IsOpenDoorPdf defaults the same way. Only the value 0 lets groups without 移门 get a
            // sheet.
            XmlNode PdfISDoors = rootNode.ParentNode.SelectSingleNode("RootNode/IsOpenDoorPdf");
            string ISDoors = null;

            if (PdfISDoors != null && PdfISDoors.InnerText != null && PdfISDoors.InnerText != "")
            {
                ISDoors = PdfISDoors.InnerText;
            }
            else
            {
               ISDoors = "0";
            }


            if (ISDoor == "0")
            {
                List<ComposeGroup> DrawDoorGroup = new List<ComposeGroup>();
                List<ComposeGroup> DrawDoorGroupOpen = new List<ComposeGroup>();
                List<ComposeGroup> DrawDoorGroupOpenForTTM = new List<ComposeGroup>();
                bool CPfolag = false;
                foreach (ComposeGroup item in ComposeGroups)
                {
                    // A compose group qualifies when any of its single groups has a GoodsType
                    // containing 门. 榻榻米 groups go to their own list. Other groups go to
                    // DrawDoorGroup when any single group contains 移门, and otherwise to
                    // DrawDoorGroupOpen when IsOpenDoorPdf is 0.
                    List<SingleGroup> variable2 = item.SingleGroup.Where(a => a.GoodsType.Contains("门")).ToList();

                    if (variable2.Count != 0)
                    {
                        //榻榻米
                        if (item.GoodsType == "榻榻米")
                        {
                            DrawDoorGroupOpenForTTM.Add(item);
                            CPfolag = true;
                        }
                        else
                        {
                            variable2 = item.SingleGroup.Where(a => a.GoodsType.Contains("移门")).ToList();
                            if(variable2.Count>0){
                                DrawDoorGroup.Add(item);
                            }else {
                                if (ISDoors == "0") DrawDoorGroupOpen.Add(item);
                            }
                            CPfolag = true;
                        }
                    
                    }
                }
                // CPfolag only records that some group had a door at all; each list is still drawn
                // only when it is not empty.
                if (CPfolag == true)
                {
                    // Sheet numbers count only the sheets actually drawn. With no 移门 groups, the
                    // other-door sheet becomes A1-1 and a 榻榻米 sheet A1-2, both in outputFolder.
                    int I = 1;
                    
                    if (DrawDoorGroup.Count>0)
                    {
                        // Groups are ordered by Transform.x, then by Transform.z; the 榻榻米 list
                        // uses x, then y. Each call passes scenebom, which is null when the scene
                        // loaded only as a ComposeList.
                        var Pdfa = DrawDoorGroup.OrderBy(a => a.Transform.x).ThenBy(a => a.Transform.z).ToList();
                        string pdfPathScy = outputFolder + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "-" + I.ToString() + ".dwg";
                        CADdrawDoors(AcadApp, true, scenebom, TextSize, Pdfa, configpath, xmlDoc, pdfPathScy);
                       I++;
                    }
                    if (DrawDoorGroupOpen.Count>0)
                    {
                        var Pdfa = DrawDoorGroupOpen.OrderBy(a => a.Transform.x).ThenBy(a => a.Transform.z).ToList();
                        string pdfPathKai = outputFolder + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "-" + I.ToString() + ".dwg";
                        CADdrawDoors(AcadApp, true, scenebom, TextSize, Pdfa, configpath, xmlDoc, pdfPathKai);
                       I++;
                    }

                    if (DrawDoorGroupOpenForTTM.Count>0)
                    {
                        var Pdfa = DrawDoorGroupOpenForTTM.OrderBy(a => a.Transform.x).ThenBy(a => a.Transform.y).ToList();
                        string pdfPathKai = outputFolder + "\\" + System.IO.Path.GetFileNameWithoutExtension(XMLpath) + "-" + I.ToString() + ".dwg";
                        CADdrawDoors(AcadApp, true, scenebom, TextSize, Pdfa, configpath, xmlDoc, pdfPathKai);
                       I++;

                    }

                }
            }



            #endregion
            // The normal path ends by handing the DTE instance to QuitHiddenVisualStudio, as the
            // early returns do.
            QuitHiddenVisualStudio(dte, burnbooka);
        }
    }
}
