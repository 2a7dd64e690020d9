/*
 * Flattens a furniture document tree into report rows: each method builds one ReportDataModel from
 * a single node (a finished good, a cabinet group, an object, a drawer face or a drawer box) and
 * appends it to the caller's list. A row is added only when that node's IsReport string is exactly
 * "1". DealWidthSingleGroupProducts drives the walk for a group: it adds the group's own row, then
 * the face and box rows for drawer groups, then one row per object, so parent rows come before
 * their children in the list. It sets each child's ParentNode to the group before handing it on.
 * All five builders share the same pricing rules: a zero customer price falls back to the sales
 * price, a zero discount becomes 1.0, and a null or empty total becomes 0.
 */
using System;
using System.Collections.Generic;

namespace ExcelTemplateDLL
{
    public partial class OutGroupExcelHelper
    {
        //处理成品  成品直接用“组件”格式 后面列显示没有
        public static void DealWidthGoodProduct(DataModel.DocumentStructModel.GoodsData goods, List<Model.ReportDataModel> modelList)
        {
            // A finished good is skipped when its name or number is null or empty, or when
            // IsReport is anything other than "1". In that case the empty branch runs and nothing
            // is added to modelList.
            if (string.IsNullOrEmpty(goods.PartsName) ||
                string.IsNullOrEmpty(goods.PartsNumber)||goods.PartsName==""||goods.PartsNumber==""
                || goods.IsReport != "1")
            {

            }
            else
            {
                // Finished goods are reported as "柜体" nodes with a fixed goods type and sub type,
                // and every id field is null. Count is the model's starting Count plus the parsed
                // goods.Count. An empty or null count counts as 1. A non-numeric count makes
                // double.Parse throw FormatException before anything is added.
                Model.ReportDataModel model = new Model.ReportDataModel();
                //空间
                model.ComposeId = null;
                //组
                model.GroupID = null;
                //柜体
                model.SingleId = null;
                //所属区域
                model.ParentId = null;
                //节点类型
                model.NodeType = "柜体";
                //商品类型
                model.GoodsType = "成品配饰";
                //子类型
                model.SubType = "成品配饰";
                //部件类型
                model.ObjType = null;
                //部件名称
                model.Name = goods.PartsName;
                //部件信息
                model.DataClass = goods.DataClass;
                //部件代码
                model.LinkCode = goods.PartsNumber;
                //数量
                model.Count = model.Count + double.Parse(goods.Count != null && goods.Count != "" ? goods.Count : "1");
                //尺寸
                if (goods.Size != null && goods.Size != "")//长 * 宽 * 厚
                {
                    // Size is split on '*' into length, width and thickness. For example,
                    // "600*400*18" gives Length "600", Width "400" and Thick "18", kept as
                    // strings.
                    string[] spc = goods.Size.Split('*');
                    // Any split that does not yield exactly three pieces, such as "600*400",
                    // leaves all three dimensions at their defaults rather than filling some of
                    // them.
                    if (spc.Length == 3)
                    {
                        model.Length = spc[0];
                        model.Width = spc[1];
                        model.Thick = spc[2];
                    }
                }
                //单位名称
                model.UnitName = goods.UnitName;

                //单价
                model.Price = goods.CustomerPrice == 0 ? goods.SealsPrice : goods.CustomerPrice;

                //厂价
                model.FactoryPrice = goods.FactoryPrice;

                //总金额
                model.TotalAmounts = Convert.ToDouble((goods.TotalAmounts != null && goods.TotalAmounts != "") ? goods.TotalAmounts : "0");
                //折扣
                model.Discount = (goods.DiscountRate == 0 ? 1.0f : goods.DiscountRate);

                //商品归类
                model.SplitName = goods.SplitName;
                //计价方式
                model.CountMode = goods.CountMode;
                //不标准品
                model.NoStandRate = 1.0;
                //加工费
                model.ProcessFee = goods.ProcessFee;
                //保底价
                model.MinAmount = goods.MinAmount;
                //加成费率
                model.AddFeeRate = goods.AddFeeRate;

                // The row goes to the end of the shared list, so the row order follows the order
                // of the calls.
                modelList.Add(model);
            }
        }


        //部件
        public static void DealWidthSingleGroupProducts(DataModel.DocumentStructModel.SingleGroup single, List<Model.ReportDataModel> modelList, DataModel.DocumentStructModel.ComposeGroup compose)
        {
            // Only the group's own row depends on this flag. The drawer face, the box and the
            // object rows below are still visited when the group itself is not reported.
            if (single.IsReport == "1")
            {
                // Worked pricing for a group: CustomerPrice 0 with SealsPrice 120 gives Price 120,
                // and CustomerPrice 150 gives 150. A DiscountRate of 0 becomes 1.0, while 0.85
                // stays 0.85. A TotalAmounts of "" or null becomes 0.0. Count is fixed at 1, and
                // the group's Width, Height and Depth become Length, Width and Thick.
                Model.ReportDataModel model = new Model.ReportDataModel();
                // The row keeps references to the source group and its compose group next to the
                // copied values. ParentId below ties the row to compose.ID, so compose must not be
                // null.
                model.SingleGroup = single;
                model.ComposeGroup = compose;
                //空间
                model.ComposeId = null;
                //组
                model.GroupID = null;
                //柜体
                model.SingleId = single.NodeID;
                //所属区域
                model.ParentId = compose.ID;
                //节点类型
                model.NodeType = "组件";
                //商品类型
                model.GoodsType = single.GoodsType;
                //子类型
                model.SubType = single.SubType;
                //部件类型
                model.ObjType = null;
                //数据信息
                model.DataClass = single.DataClass;
                //部件名称
                model.Name = single.Name;
                //部件代码
                model.LinkCode = single.LinkCode;
                //基材名称
                model.BaseName = single.BaseName;
                //色漆名称
                model.ColorName = single.ColorName;
                //长(mm)
                model.Length = single.Width;
                //宽(mm)
                model.Width = single.Height;
                //厚(mm)
                model.Thick = single.Depth;
                //总面积
                model.TotalArea = 0;
                //单位名称
                model.UnitName = single.UnitName;
                //数量
                model.Count = 1;
                //单价
                model.Price = single.CustomerPrice == 0 ? single.SealsPrice : single.CustomerPrice;

                //厂价
                model.FactoryPrice = single.FactoryPrice;

                //总金额
                model.TotalAmounts = Convert.ToDouble((single.TotalAmounts != null && single.TotalAmounts != "") ? single.TotalAmounts : "0");
                //折扣
                model.Discount = (single.DiscountRate == 0 ? 1.0f : single.DiscountRate);
                //不标准品
                model.NoStandRate = 1.0;
                //商品归类
                model.SplitName = single.SplitName;
                //计价方式
                model.CountMode = single.CountMode;
                //加工费
                model.ProcessFee = single.ProcessFee;
                //保底价
                model.MinAmount = single.MinAmount;
                //加成费率
                model.AddFeeRate = single.AddFeeRate;
                //总价
                model.TotalPrice = 0;


                // The group's row is appended before any of its child rows, which keeps each group
                // ahead of its face, box and objects in the list.
                modelList.Add(model);
            }
            // Only an exact match on the goods type "抽屉" leads to face and box rows. Other group
            // types go straight to their objects.
            if (single.GoodsType == "抽屉")
            {
                // A drawer without a face is skipped. The IsReport check is made here and again
                // inside DealWidthFaceProducts, so an unreported face never gets a row.
                if (single.Face != null)
                {
                    if (single.Face.IsReport == "1")
                    {
                        // The face's back-link is set to this group before the call. The face row
                        // itself takes its ComposeGroup from single.ParentNode, which this method
                        // does not assign.
                        single.Face.ParentNode = single;
                        OutGroupExcelHelper.DealWidthFaceProducts(single.Face, modelList, single);
                    }
                }
                // The box is handled the same way as the face: a null box, or one whose IsReport
                // is not "1", adds no row.
                if (single.Box != null)
                {
                    if (single.Box.IsReport == "1")
                    {
                        // The box is linked back to this group. Its row follows the face row
                        // because of the order of these two blocks.
                        single.Box.ParentNode = single;
                        OutGroupExcelHelper.DealWidthBoxProducts(single.Box, modelList, single);
                    }
                }
            }
            // Objects are visited for every group, whatever its type or IsReport flag. A null
            // ObjectList makes foreach throw NullReferenceException.
            foreach (var or in single.ObjectList)
            {
                // The back-link is set on every object before the call, including objects that
                // DealWidthObjectProducts will then skip for not being reported.
                or.ParentNode = single;
                OutGroupExcelHelper.DealWidthObjectProducts(or, modelList, single);
            }
        }

        //部件
        public static void DealWidthObjectProducts(DataModel.DocumentStructModel.OObject obj, List<Model.ReportDataModel> modelList, DataModel.DocumentStructModel.SingleGroup single)
        {
            // Objects whose IsReport is anything other than "1" produce no row and leave modelList
            // unchanged.
            if (obj.IsReport == "1")
            {
                // Unlike group, face and box rows, which fix Count at 1, an object's Count is
                // parsed from obj.Count and defaults to 1 when empty. Only object rows carry
                // ObjId, ObjType, OClass, LinkCode and PriceMemo.
                Model.ReportDataModel model = new Model.ReportDataModel();
                // The compose group comes from the group's ParentNode, while ParentId below holds
                // the group's NodeID. This is how an object row is tied to both levels.
                model.ComposeGroup = single.ParentNode;
                model.SingleGroup = single;
                model.OObject = obj;
                //空间
                model.ComposeId = null;
                //组
                model.GroupID = null;
                //柜体
                model.SingleId = null;
                //部件ID
                model.ObjId = obj.id;
                //所属区域
                model.ParentId = single.NodeID;
                //节点类型
                model.NodeType = "部件";
                //商品类型
                model.GoodsType = null;
                //子类型
                model.SubType = null;
                //部件类型
                model.ObjType = obj.ObjType;

                //数据信息
                model.DataClass = obj.DataClass;
                //部件名称
                model.Name = obj.Name;
                // OClass is filled only for objects. Face and box rows set it to null.
                model.OClass = obj.Oclass;
                //部件代码
                model.LinkCode = obj.LinkCode;
                //基材名称
                model.BaseName = obj.Material != null?obj.Material.BaseName:"";
                //色漆名称
                model.ColorName = obj.Material != null ? obj.Material.ColorName : "";
                // Dimensions come from the first three VarList entries, read in order as length,
                // width and thickness. A null or empty VarList leaves them unset. Material names
                // fall back to "" when Material is null.
                if (obj.VarList != null && obj.VarList.Count > 0)
                {
                    //长(mm)
                    model.Length = obj.VarList[0].Value;
                    //宽(mm)
                    model.Width = obj.VarList[1].Value;
                    //厚(mm)
                    model.Thick = obj.VarList[2].Value;
                }
                //总面积
                model.TotalArea = 0;
                //单位名称
                model.UnitName = obj.UnitName;
                //数量
                model.Count = double.Parse(obj.Count != null && obj.Count != "" ? obj.Count : "1");
                //单价
                model.Price = obj.CustomerPrice == 0 ? obj.SealsPrice : obj.CustomerPrice;

                //厂价
                model.FactoryPrice = obj.FactoryPrice;

                //总金额
                model.TotalAmounts = Convert.ToDouble((obj.TotalAmounts != null && obj.TotalAmounts != "") ? obj.TotalAmounts : "0");
                //折扣
                model.Discount = (obj.DiscountRate == 0 ? 1.0f : obj.DiscountRate);
                //不标准品
                model.NoStandRate = 1.0;

                //商品归类
                model.SplitName = obj.SplitName;
                //计价方式
                model.CountMode = obj.CountMode;
                //加工费
                model.ProcessFee = obj.ProcessFee;
                //保底价
                model.MinAmount = obj.MinAmount;
                //加成费率
                model.AddFeeRate = obj.AddFeeRate;
                //偏差说明
                model.PriceMemo = obj.PriceMemo;
                //总价
                model.TotalPrice = 0;


                // The object row is appended right after whatever rows its group and the group's
                // earlier objects have already added.
                modelList.Add(model);
            }
        }

        //正面
        public static void DealWidthFaceProducts(DataModel.DocumentStructModel.Face face, List<Model.ReportDataModel> modelList, DataModel.DocumentStructModel.SingleGroup single)
        {
            // The face is checked for IsReport again here, so this method can be called directly
            // without first checking the flag.
            if (face.IsReport == "1")
            {
                // A face row is a "部件" node with no ObjId, ObjType, OClass or LinkCode. Its size
                // maps Width, Height and Depth to Length, Width and Thick, the same way group and
                // box rows do.
                Model.ReportDataModel model = new Model.ReportDataModel();
                // ComposeGroup is read from single.ParentNode, so single must not be null. The
                // face's own ParentNode is not used here.
                model.ComposeGroup = single.ParentNode;
                model.SingleGroup = single;
                model.Face = face;
                //空间
                model.ComposeId = null;
                //组
                model.GroupID = null;
                //柜体
                model.SingleId = null;
                //部件ID
                model.ObjId = null;
                //所属区域
                model.ParentId = single.NodeID;
                //节点类型
                model.NodeType = "部件";
                //商品类型
                model.GoodsType = null;
                //子类型
                model.SubType = null;
                //部件类型
                model.ObjType = null;
                //数据信息
                model.DataClass = face.DataClass;
                //部件名称
                model.Name = face.Name;
                // Faces carry no class or link code, so both OClass and LinkCode stay null. Base
                // and color names are copied directly from the face, not from a material object.
                model.OClass = null;
                //部件代码
                model.LinkCode = null;
                //基材名称
                model.BaseName = face.BaseName;
                //色漆名称
                model.ColorName = face.ColorName;

                //长(mm)
                model.Length = face.Width;
                //宽(mm)
                model.Width = face.Height;
                //厚(mm)
                model.Thick = face.Depth;

                //总面积
                model.TotalArea = 0;
                //单位名称
                model.UnitName = face.UnitName;
                //数量
                model.Count = 1;
                //单价
                model.Price = face.CustomerPrice == 0 ? face.SealsPrice : face.CustomerPrice;

                //厂价
                model.FactoryPrice = face.FactoryPrice;

                //总金额
                model.TotalAmounts = Convert.ToDouble((face.TotalAmounts != null && face.TotalAmounts != "") ? face.TotalAmounts : "0");
                //折扣
                model.Discount = (face.DiscountRate == 0 ? 1.0f : face.DiscountRate);
                //不标准品
                model.NoStandRate = 1.0;

                //商品归类
                model.SplitName = face.SplitName;
                //计价方式
                model.CountMode = face.CountMode;
                //加工费
                model.ProcessFee = face.ProcessFee;
                //保底价
                model.MinAmount = face.MinAmount;
                //加成费率
                model.AddFeeRate = face.AddFeeRate;
                //总价
                model.TotalPrice = 0;


                // The face row lands after the group row and before the box row whenever it is
                // reached through DealWidthSingleGroupProducts.
                modelList.Add(model);
            }
        }



        //箱体
        public static void DealWidthBoxProducts(DataModel.DocumentStructModel.Box box, List<Model.ReportDataModel> modelList, DataModel.DocumentStructModel.SingleGroup single)
        {
            // A box whose IsReport is not "1" adds nothing, even when the group above it is
            // reported.
            if (box.IsReport == "1")
            {
                // Box rows have the same shape as face rows: a "部件" node with null ids, a Count of
                // 1, and dimensions taken from Width, Height and Depth.
                Model.ReportDataModel model = new Model.ReportDataModel();
                model.ComposeGroup = single.ParentNode;
                model.SingleGroup = single;
                model.Box = box;
                //空间
                model.ComposeId = null;
                //组
                model.GroupID = null;
                //柜体
                model.SingleId = null;
                //部件ID
                model.ObjId = null;
                //所属区域
                model.ParentId = single.NodeID;
                //节点类型
                model.NodeType = "部件";
                //商品类型
                model.GoodsType = null;
                //子类型
                model.SubType = null;
                //部件类型
                model.ObjType = null;

                //数据信息
                model.DataClass = box.DataClass;
                //部件名称
                model.Name = box.Name;
                // Like faces, boxes have no OClass or LinkCode, and their material names come
                // directly from the box's own fields.
                model.OClass = null;
                //部件代码
                model.LinkCode = null;
                //基材名称
                model.BaseName = box.BaseName;
                //色漆名称
                model.ColorName = box.ColorName;

                //长(mm)
                model.Length = box.Width;
                //宽(mm)
                model.Width = box.Height;
                //厚(mm)
                model.Thick = box.Depth;

                //总面积
                model.TotalArea = 0;
                //单位名称
                model.UnitName = box.UnitName;
                //数量
                model.Count = 1;
                //单价
                model.Price = box.CustomerPrice == 0 ? box.SealsPrice : box.CustomerPrice;

                //厂价
                model.FactoryPrice = box.FactoryPrice;

                //总金额
                model.TotalAmounts = Convert.ToDouble((box.TotalAmounts != null && box.TotalAmounts != "") ? box.TotalAmounts : "0");
                //折扣
                model.Discount = (box.DiscountRate == 0 ? 1.0f : box.DiscountRate);
                //不标准品
                model.NoStandRate = 1.0;

                //商品归类
                model.SplitName = box.SplitName;
                //计价方式
                model.CountMode = box.CountMode;

                //加工费
                model.ProcessFee = box.ProcessFee;
                //保底价
                model.MinAmount = box.MinAmount;
                //加成费率
                model.AddFeeRate = box.AddFeeRate;
                //总价
                model.TotalPrice = 0;


                // The box row is appended ahead of every object row for the same group.
                modelList.Add(model);
            }
        }

        #region 属性

        #region 对外部分
        /// <summary>
        /// Five fixed RGB fill colors, numbered one to five: three blue shades that get lighter at
        /// each level, then a light gray and a pale yellow. These are instance fields, so only
        /// instance members can read them.
        /// </summary>
        private System.Drawing.Color LevelOneColor = System.Drawing.Color.FromArgb(143, 176, 229);
        private System.Drawing.Color LevelTwoColor = System.Drawing.Color.FromArgb(201, 217, 243);
        private System.Drawing.Color LevelThreeColor = System.Drawing.Color.FromArgb(231, 238, 248);
        private System.Drawing.Color LevelFourColor = System.Drawing.Color.FromArgb(232, 230, 231);
        private System.Drawing.Color LevelFiveColor = System.Drawing.Color.FromArgb(250, 252, 213);
        #endregion

        #endregion



    }

}
