/*
 * Maps one layer of an XML document onto classes for XmlSerializer. MessageInfo holds descriptive
 * attributes such as classification, codes, size, color, and split and report flags; PriceInfo
 * adds pricing, rate and period attributes on top of it; SingleGroup and LFObject extend PriceInfo
 * with their own attributes and child elements. SingleGroup is the richest node: it nests a
 * SubGroups block, a VarList, a Transform, Box, Face, Handle and Track elements, and repeated
 * Pulley and Object content plus a PartsList. The members here are plain get/set pairs with no
 * checks, and most values travel as text. Members marked XmlIgnore are never read from or written
 * to XML, so after loading they keep their initial values until code sets them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DataModel.DataModel;

namespace DataModel.DocumentStructModel
{
    /// <summary>
    /// Block of nested groups: the name and the two flags are attributes, and because SubGroup
    /// carries XmlElement, each entry is written as a SubGroup element directly inside this one,
    /// with no extra list wrapper.
    /// </summary>
    public class SubGroups
    {
        string name;

        /// <summary>
        /// 名称
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// No initializer, so it is null on a new object; code adding entries must create the list
        /// first.
        /// </summary>
        List<SubGroup> subGroup;

        /// <summary>
        /// 分组信息
        /// </summary>
        [XmlElement]
        public List<SubGroup> SubGroup
        {
            get { return subGroup; }
            set { subGroup = value; }
        }
        /// <summary>
        /// Both flags are strings, so whatever text the document holds round-trips unchanged; no
        /// true/false parsing happens here.
        /// </summary>
        string crmVis;

        /// <summary>
        /// 下订单可见
        /// </summary>
        [XmlAttribute]
        public string CrmVis
        {
            get { return crmVis; }
            set { crmVis = value; }
        }
        string isReport;

        /// <summary>
        /// 是否返回数据
        /// </summary>
        [XmlAttribute]
        public string IsReport
        {
            get { return isReport; }
            set { isReport = value; }
        }
    }
}

namespace DataModel.DataModel
{
    /// <summary>
    /// Base of PriceInfo and therefore of SingleGroup, LFObject and Pulley; every attribute
    /// declared here can appear on each of those elements.
    /// </summary>
    public class MessageInfo
    {
        /// <summary>
        /// String fields without an initializer start null, and a null attribute is left out when
        /// the object is written.
        /// </summary>
        string standardState;

        /// <summary>
        /// 标准状态        
        /// </summary>
        [XmlAttribute("StandardState")]
        public string StandardState
        {
            get { return standardState; }
            set { standardState = value; }
        }

        /// <summary>
        /// Classification values are free text; the class neither restricts nor validates them.
        /// </summary>
        string dataClass;

        /// <summary>
        /// 数据分类
        /// </summary>
        [XmlAttribute("DataClass")]
        public string DataClass
        {
            get { return dataClass; }
            set { dataClass = value; }
        }

        string crmVis;

        /// <summary>
        /// 下订单可见
        /// </summary>
        [XmlAttribute("CrmVis")]
        public string CrmVis
        {
            get { return crmVis; }
            set { crmVis = value; }
        }

        string crmFlow;

        /// <summary>
        /// 下订单流水
        /// </summary>
        [XmlAttribute("CrmFlow")]
        public string CrmFlow
        {
            get { return crmFlow; }
            set { crmFlow = value; }
        }

        string crmType;

        /// <summary>
        /// 下订单类别
        /// </summary>
        [XmlAttribute("CrmType")]
        public string CrmType
        {
            get { return crmType; }
            set { crmType = value; }
        }

        string crmName;

        /// <summary>
        /// 下订单名称
        /// </summary>
        [XmlAttribute("CrmName")]
        public string CrmName
        {
            get { return crmName; }
            set { crmName = value; }
        }

        string crmClass;

        /// <summary>
        /// 下订单类别
        /// </summary>
        [XmlAttribute("CrmClass")]
        public string CrmClass
        {
            get { return crmClass; }
            set { crmClass = value; }
        }

        string sizeType;

        /// <summary>
        /// 尺寸类别  
        /// </summary>
        [XmlAttribute("SizeType")]
        public string SizeType
        {
            get { return sizeType; }
            set { sizeType = value; }
        }

        /// <summary>
        /// XmlAttribute without a name takes the property name, so this maps to ErpCode; OriName,
        /// PriceType, B_PriceType, PriceTypeSort and PriceMemo follow the same rule.
        /// </summary>
        string erpCode;

        /// <summary>
        /// 工厂ERP编码
        /// </summary>
        [XmlAttribute]
        public string ErpCode
        {
            get { return erpCode; }
            set { erpCode = value; }
        }

        string subType;

        /// <summary>
        /// 2013年4月22日 新增属性   物料编码    用于标识唯一零件物料信息
        /// </summary>
        [XmlAttribute("SubType")]
        public string SubType
        {
            get { return subType; }
            set { subType = value; }
        }

        string goodsType;

        /// <summary>
        /// 货品类别
        /// </summary>
        [XmlAttribute("GoodsType")]
        public string GoodsType
        {
            get { return goodsType; }
            set { goodsType = value; }
        }

        /// <summary>
        /// Pulley and LFObject each declare their own LinkCode, which hides this one; a value set
        /// through a MessageInfo reference is then stored separately from one set through the
        /// derived type.
        /// </summary>
        string linkCode;

        /// <summary>
        /// 链接代码
        /// </summary>
        [XmlAttribute("LinkCode")]
        public string LinkCode
        {
            get { return linkCode; }
            set { linkCode = value; }
        }

        string oriName;

        /// <summary>
        /// 零件原始名称
        /// </summary>
        [XmlAttribute]
        public string OriName
        {
            get { return oriName; }
            set { oriName = value; }
        }

        string priceType;
        /// <summary>
        /// 价格类别
        /// </summary>
        [XmlAttribute]
        public string PriceType
        {
            get { return priceType; }
            set { priceType = value; }
        }

        string bPriceType;
        /// <summary>
        /// 自定义价格类别
        /// </summary>
        [XmlAttribute]
        public string B_PriceType
        {
            get { return bPriceType; }
            set { bPriceType = value; }
        }

        /// <summary>
        /// An int, so it is written even when unset, as 0, and attribute text that is not a whole
        /// number makes deserialization throw.
        /// </summary>
        int priceTypeSort;
        /// <summary>
        /// 价格类别排序ID
        /// </summary>
        [XmlAttribute]
        public int PriceTypeSort
        {
            get { return priceTypeSort; }
            set { priceTypeSort = value; }
        }

        /// <summary>
        /// Defaults to false and is always written; on reading, only the XML boolean forms true,
        /// false, 1 and 0 are accepted.
        /// </summary>
        bool isSplit = false;//是否拆分

        /// <summary>
        /// 是否拆分
        /// </summary>
        [XmlAttribute("IsSplit")]
        public bool IsSplit
        {
            get { return isSplit; }
            set { isSplit = value; }
        }

        string isReport;

        /// <summary>
        /// 是否反馈
        /// </summary>
        [XmlAttribute("IsReport")]
        public string IsReport
        {
            get { return isReport; }
            set { isReport = value; }
        }

        /// <summary>
        /// The field name differs from the property, but only the attribute name SplitName matters
        /// for XML.
        /// </summary>
        string _SplitName;

        /// <summary>
        /// 拆分后的统一名称
        /// </summary>
        [XmlAttribute("SplitName")]
        public string SplitName
        {
            get { return _SplitName; }
            set { _SplitName = value; }
        }

        string priceMemo;

        /// <summary>
        /// 报价组属性备注
        /// </summary>
        [XmlAttribute]
        public string PriceMemo
        {
            get { return priceMemo; }
            set { priceMemo = value; }
        }

        /// <summary>
        /// These three attributes are lowercase width, height and depth; XML names are
        /// case-sensitive, so a Width attribute in a document would not bind here.
        /// </summary>
        string width;

        /// <summary>
        /// width
        /// </summary>
        [XmlAttribute("width")]
        public string Width
        {
            get { return width; }
            set { width = value; }
        }

        string height;

        /// <summary>
        /// height
        /// </summary>
        [XmlAttribute("height")]
        public string Height
        {
            get { return height; }
            set { height = value; }
        }

        string depth;

        /// <summary>
        /// depth
        /// </summary>
        [XmlAttribute("depth")]
        public string Depth
        {
            get { return depth; }
            set { depth = value; }
        }

        /// <summary>
        /// LFObject redeclares ColorNumber, ColorName, BaseMat, BaseName and the three sizes,
        /// hiding these members for that type.
        /// </summary>
        string colorNumber;

        /// <summary>
        /// ColorNumber
        /// </summary>
        [XmlAttribute("ColorNumber")]
        public string ColorNumber
        {
            get { return colorNumber; }
            set { colorNumber = value; }
        }

        string colorName;

        /// <summary>
        /// ColorName
        /// </summary>
        [XmlAttribute("ColorName")]
        public string ColorName
        {
            get { return colorName; }
            set { colorName = value; }
        }

        string baseMat;

        /// <summary>
        /// BaseMat
        /// </summary>
        [XmlAttribute("BaseMat")]
        public string BaseMat
        {
            get { return baseMat; }
            set { baseMat = value; }
        }

        string baseName;

        /// <summary>
        /// BaseName
        /// </summary>
        [XmlAttribute("BaseName")]
        public string BaseName
        {
            get { return baseName; }
            set { baseName = value; }
        }
        /// <summary>
        /// The attribute takes the lowercase property name standard, which documents must match
        /// exactly.
        /// </summary>
        string standardValue;

        [XmlAttribute]
        public string standard
        {
            get { return standardValue; }
            set { standardValue = value; }
        }
    }
}

namespace DataModel.DocumentStructModel
{
    public partial class PriceInfo : MessageInfo
    {
        /// <summary>
        /// Prices here mix float and double; a float keeps about seven significant digits, so
        /// 123456.78 is stored as 123456.78125, while the double properties keep about fifteen.
        /// </summary>
        float factoryPrice;

        /// <summary>  
        ///  工厂价格
        /// </summary>
        [XmlAttribute("FactoryPrice")]
        public float FactoryPrice
        {
            get { return factoryPrice; }
            set { factoryPrice = value; }
        }

        /// <summary>
        /// 供应商批发价格
        /// </summary>
        /// 
        [XmlAttribute]
        public double WholesalePrice { get; set; }

        /// <summary>
        /// 生产成本价格
        /// </summary>
        [XmlAttribute]
        public double CostPrice { get; set; }

        /// <summary>
        /// 人工费
        /// </summary>
        [XmlAttribute]
        public double LabourCost { get; set; }

        /// <summary>
        /// 系统费
        /// </summary>
        [XmlAttribute]
        public double SystemFee { get; set; }
        /// <summary>
        /// 损耗率
        /// </summary>
        [XmlAttribute]
        public double LossRate { get; set; }

        /// <summary>
        /// Serialized as SealsPrice, the name given on the property; the field's own name plays no
        /// part in XML.
        /// </summary>
        float sealsPice;

        /// <summary>
        /// 门店售价
        /// </summary>
        [XmlAttribute("SealsPrice")]
        public float SealsPrice
        {
            get { return sealsPice; }
            set { sealsPice = value; }
        }

        float customerPrice;

        /// <summary>
        /// 客户单价  
        /// </summary>
        [XmlAttribute("CustomerPrice")]
        public float CustomerPrice
        {
            get { return customerPrice; }
            set { customerPrice = value; }
        }

        /// <summary>
        /// Price and the two totals are strings while the other amounts are numeric, so arithmetic
        /// on them needs parsing, and a null or empty value must be handled by the caller.
        /// </summary>
        string price;

        /// <summary>
        /// 原价
        /// </summary>
        [XmlAttribute("Price")]
        public string Price
        {
            get { return price; }
            set { price = value; }
        }

        string totalPrice;

        /// <summary>
        /// 总成交价
        /// </summary>
        [XmlAttribute("TotalPrice")]
        public string TotalPrice
        {
            get { return totalPrice; }
            set { totalPrice = value; }
        }

        string fTotalPrice;

        /// <summary>
        /// 总原价  
        /// </summary>
        [XmlAttribute("FTotalPrice")]
        public string FTotalPrice
        {
            get { return fTotalPrice; }
            set { fTotalPrice = value; }
        }

        /// <summary>
        /// Defaults to 0; the class does not restrict its range.
        /// </summary>
        float discountRate;

        /// <summary>
        /// 折扣率
        /// </summary>
        [XmlAttribute("DiscountRate")]
        public float DiscountRate
        {
            get { return discountRate; }
            set { discountRate = value; }
        }

        /// <summary>
        /// The explicit 0 matches the default; value-type floats like this are always written, so
        /// an unset fee appears as 0.
        /// </summary>
        float _ProcessFee = 0;

        /// <summary>
        /// 特殊加工费    
        /// </summary>
        [XmlAttribute("ProcessFee")]
        public float ProcessFee
        {
            get { return _ProcessFee; }
            set { _ProcessFee = value; }
        }      

        float _AddFeeRate = 0;

        /// <summary>
        /// 附加费是指原价在计算期内进行调价的附加值
        /// </summary>
        [XmlAttribute("AddFeeRate")]
        public float AddFeeRate
        {
            get { return _AddFeeRate; }
            set { _AddFeeRate = value; }
        }

        /// <summary>
        /// Like the fees above, it defaults to 0 and is always written as an attribute.
        /// </summary>
        float _MinAmount = 0;

        /// <summary>
        /// 用于定额件，最低金额  
        ///  按面积计价 用于面积计价   注意已到数量为准
        ///  按数量定价 用于（金额=MinAmount*(Count-min(qty)+1) ）
        /// </summary>
        [XmlAttribute("MinAmount")]
        public float MinAmount
        {
            get { return _MinAmount; }
            set { _MinAmount = value; }
        }
        /// <summary>
        /// Dates are held as int rather than a date type, so any encoding is up to callers, and
        /// non-numeric attribute text fails on load.
        /// </summary>
        int startDate;

        /// <summary>
        /// 周期起始日期
        /// </summary>
        [XmlAttribute("StartDate")]
        public int StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        /// <summary>
        /// Bound to the attribute spelled EndData, which documents must use exactly.
        /// </summary>
        int endData;

        /// <summary>
        /// 周期截止日期
        /// </summary>
        [XmlAttribute("EndData")]
        public int EndData
        {
            get { return endData; }
            set { endData = value; }
        }

        /// <summary>
        /// Free text; no set of allowed modes is enforced here.
        /// </summary>
        string countMode;

        /// <summary>
        /// 计算方式
        /// </summary>
        [XmlAttribute("CountMode")]
        public string CountMode
        {
            get { return countMode; }
            set { countMode = value; }
        }

        string expName;

        /// <summary>
        /// 扣项名称
        /// </summary>
        [XmlAttribute("ExpName")]
        public string ExpName
        {
            get { return expName; }
            set { expName = value; }
        }

        /// <summary>
        /// A string paired with ExpName; callers parse it if they need a number.
        /// </summary>
        string expValue;

        /// <summary>
        /// 扣项值
        /// </summary>
        [XmlAttribute("ExpValue")]
        public string ExpValue
        {
            get { return expValue; }
            set { expValue = value; }
        }

        string unitName;

        /// <summary>
        /// 计算单位
        /// </summary>
        [XmlAttribute("UnitName")]
        public string UnitName
        {
            get { return unitName; }
            set { unitName = value; }
        }

        /// <summary>
        /// The value is stored, not computed; the setter just assigns.
        /// </summary>
        string totalAmounts;

        /// <summary>
        /// 计算后的价格
        /// </summary>
        [XmlAttribute("TotalAmounts")]
        public string TotalAmounts
        {
            get { return totalAmounts; }
            set { totalAmounts = value; }
        }

        /// <summary>
        /// Starts at 1, not 0, so a new object, or one read from XML without a Status attribute,
        /// reports 1.
        /// </summary>
        float status = 1;

        /// <summary>
        /// 组件状态
        /// </summary>
        [XmlAttribute("Status")]
        public float Status
        {
            get { return status; }
            set { status = value; }
        }

        string filterFactor;

        /// <summary>
        /// 过滤等级排序
        /// </summary>
        [XmlAttribute("FilterFactor")]
        public string FilterFactor
        {
            get { return filterFactor; }
            set { filterFactor = value; }
        }

        /// <summary>
        /// Free text as well, with no allowed values enforced.
        /// </summary>
        string dataType;

        /// <summary>
        /// 数据类型
        /// </summary>
        [XmlAttribute("DataType")]
        public string DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }
    }

    /// <summary>
    /// Group node built on PriceInfo: adds naming, virtual and opening sizes, notes, cut sizes and
    /// edge settings as attributes, and owns child elements for sub-groups, variables, transform,
    /// pulleys, parts and components. ParentNode and Number exist only at runtime.
    /// </summary>
    public class SingleGroup : PriceInfo
    {
        /// <summary>
        /// Has no summary and is plain text; XmlAttribute without a name maps it to OnlySelect.
        /// </summary>
        string onlySelect;

        [XmlAttribute]
        public string OnlySelect
        {
            get { return onlySelect; }
            set { onlySelect = value; }
        }

        string name;

        /// <summary>
        /// 名称
        /// </summary>
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The virtual sizes are strings like the real sizes in MessageInfo and are written as
        /// separate attributes alongside them.
        /// </summary>
        string v_width;

        /// <summary>
        /// 虚拟宽
        /// </summary>
        [XmlAttribute]
        public string V_Width
        {
            get { return v_width; }
            set { v_width = value; }
        }

        string v_height;

        /// <summary>
        /// 虚拟高
        /// </summary>
        [XmlAttribute]
        public string V_Height
        {
            get { return v_height; }
            set { v_height = value; }
        }

        string v_depth;

        /// <summary>
        /// 虚拟深
        /// </summary>
        [XmlAttribute]
        public string V_Depth
        {
            get { return v_depth; }
            set { v_depth = value; }
        }

        /// <summary>
        /// Nothing here enforces that node ids are unique across the tree.
        /// </summary>
        string nodeID;

        /// <summary>
        /// 节点ID
        /// </summary>
        [XmlAttribute("NodeID")]
        public string NodeID
        {
            get { return nodeID; }
            set { nodeID = value; }
        }

        string linkMemo;

        /// <summary>
        /// 链接五金备注
        /// </summary>
        [XmlAttribute]
        public string LinkMemo
        {
            get { return linkMemo; }
            set { linkMemo = value; }
        }

        string handMemo;

        /// <summary>
        /// 拉手五金备注
        /// </summary>
        [XmlAttribute]
        public string HandMemo
        {
            get { return handMemo; }
            set { handMemo = value; }
        }

        /// <summary>
        /// Free text, like the other descriptive attributes of this group.
        /// </summary>
        string frameType;

        /// <summary>
        /// 敦类型
        /// </summary>
        [XmlAttribute]
        public string FrameType
        {
            get { return frameType; }
            set { frameType = value; }
        }

        string openDir;

        /// <summary>
        /// 裹体开门效果图
        /// </summary>
        [XmlAttribute]
        public string OpenDir
        {
            get { return openDir; }
            set { openDir = value; }
        }

        /// <summary>
        /// 成长产品的立柱长度
        /// </summary>
        string standLength;
        /// <summary>
        /// The summary above sits on the field; this attribute maps the property, which appears in
        /// XML as StandLength.
        /// </summary>
        [XmlAttribute]
        public string StandLength { get { return standLength; } set { standLength = value; } }



        /// <summary>
        /// 缓冲器
        /// </summary>
        string impactDamper;
        /// <summary>
        /// Has no Xml attribute, so XmlSerializer maps this public property to a child element
        /// named ImpactDamper by default, written only when not null.
        /// </summary>
        public string ImpactDamper { get { return impactDamper; } set { impactDamper = value; } }

        string mapDir;

        /// <summary>
        /// 裹体覆盖位效果图
        /// </summary>
        [XmlAttribute]
        public string MapDir
        {
            get { return mapDir; }
            set { mapDir = value; }
        }

        /// <summary>
        /// The property is the lowercase hasLink, and that is the attribute name documents must
        /// use.
        /// </summary>
        string hasLinkValue;

        /// <summary>
        /// 平开是否有接片
        /// </summary>
        [XmlAttribute]
        public string hasLink
        {
            get { return hasLinkValue; }
            set { hasLinkValue = value; }
        }

        string pdfFile;

        /// <summary>
        /// PDF路径
        /// </summary>
        [XmlAttribute]
        public string PdfFile
        {
            get { return pdfFile; }
            set { pdfFile = value; }
        }

        string panelType;

        /// <summary>
        /// 板件类别
        /// </summary>
        [XmlAttribute("PanelType")]
        public string PanelType
        {
            get { return panelType; }
            set { panelType = value; }
        }

        /// <summary>
        /// The attribute names holewidth and holeheight are lowercase and matched case-sensitively.
        /// </summary>
        string holewidth;

        /// <summary>
        /// 门框宽度
        /// </summary>
        [XmlAttribute("holewidth")]
        public string Holewidth
        {
            get { return holewidth; }
            set { holewidth = value; }
        }

        string holeheight;

        /// <summary>
        /// 门框高度
        /// </summary>
        [XmlAttribute("holeheight")]
        public string Holeheight
        {
            get { return holeheight; }
            set { holeheight = value; }
        }

        string qiCheng;

        /// <summary>
        /// 旗成
        /// </summary>
        [XmlAttribute("QiCheng")]
        public string QiCheng
        {
            get { return qiCheng; }
            set { qiCheng = value; }
        }

        string memo;

        /// <summary>
        /// Declared next to the memo field but unrelated to it; only Result reads and writes it.
        /// </summary>
        string result;

        /// <summary>
        /// 成本价格(真实成本价，成本核算结果)
        /// </summary>
        [XmlAttribute("Result")]
        public string Result
        {
            get { return result; }
            set { result = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [XmlAttribute("Memo")]
        public string Memo
        {
            get { return memo; }
            set { memo = value; }
        }

        /// <summary>
        /// Shares the name Memo with the attribute above; attributes and elements are separate in
        /// XML, so a Memo attribute and a Memo child element can coexist and map to Memo and SMemo
        /// respectively.
        /// </summary>
        string sMemo;
        
        /// <summary>
        /// 备注
        /// </summary>
        [XmlElement("Memo")]
        public string SMemo
        {
            get { return sMemo; }
            set { sMemo = value; }
        }

        string unit;

        /// <summary>
        /// 单位
        /// </summary>
        [XmlAttribute("Unit")]
        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        /// <summary>
        /// 数量
        /// </summary>
        string count;
        /// <summary>
        /// Count is text taken from the document, while Number below is an int that is never
        /// serialized; nothing here keeps the two in step.
        /// </summary>
        [XmlAttribute("Count")]
        public string Count
        {
            get { return count; }
            set { count = value; }
        }

        string edgeSet;

        /// <summary>
        /// 封边配置
        /// </summary>
        [XmlAttribute("EdgeSet")]
        public string EdgeSet
        {
            get { return edgeSet; }
            set { edgeSet = value; }
        }

        /// <summary>
        /// Cut length and width are strings; callers convert them before use.
        /// </summary>
        string kLength;

        /// <summary>
        /// 开料长度
        /// </summary>
        [XmlAttribute("KLength")]
        public string KLength
        {
            get { return kLength; }
            set { kLength = value; }
        }

        string kWidth;

        /// <summary>
        /// 开料宽度
        /// </summary>
        [XmlAttribute("KWidth")]
        public string KWidth
        {
            get { return kWidth; }
            set { kWidth = value; }
        }

        /// <summary>
        /// A single optional child element; null means no SubGroups element is written.
        /// </summary>
        SubGroups subGroups;

        /// <summary>
        /// Subgroups
        /// </summary>
        [XmlElement]
        public SubGroups SubGroups
        {
            get { return subGroups; }
            set { subGroups = value; }
        }

        /// <summary>
        /// The element name is given explicitly and matches the property name.
        /// </summary>
        VarList varList;

        /// <summary>
        /// VarList
        /// </summary>
        [XmlElement("VarList")]
        public VarList VarList
        {
            get { return varList; }
            set { varList = value; }
        }

        Transform transform;

        /// <summary>
        /// 矩阵
        /// </summary>
        [XmlElement]
        public Transform Transform
        {
            get { return transform; }
            set { transform = value; }
        }

        /// <summary>
        /// XmlIgnore means it is never read from XML, so a deserialized group has Number 1 from
        /// this initializer regardless of the Count attribute.
        /// </summary>
        int number = 1;

        /// <summary>
        /// 数量
        /// </summary>
        [XmlIgnore]
        public int Number
        {
            get { return number; }
            set { number = value; }
        }

        string frameId;
        /// <summary>
        /// FrameID and InFrame carry no Xml attribute, so they become child elements named FrameID
        /// and InFrame when not null.
        /// </summary>
        public string FrameID { get { return frameId; } set { frameId = value; } }
        string inFrame;
        public string InFrame { get { return inFrame; } set { inFrame = value; } }
        /// <summary>
        /// Each Pulley is written as a Pulley element directly inside this group; the serializer
        /// does not set the pulleys' ParentNode back to this group.
        /// </summary>
        List<Pulley> pulleyList;

        /// <summary>
        /// PulleyList
        /// </summary>
        [XmlElement("Pulley")]
        public List<Pulley> PulleyList
        {
            get { return pulleyList; }
            set { pulleyList = value; }
        }

        /// <summary>
        /// 盒
        /// </summary>
        Box box;
        /// <summary>
        /// Box, Face, Handle and Track are single optional child elements; when one is null, it is
        /// simply left out.
        /// </summary>
        [XmlElement("Box")]
        public Box Box
        {
            get { return box; }
            set { box = value; }
        }
        /// <summary>
        /// 面
        /// </summary>
        Face face;
        [XmlElement("Face")]
        public Face Face
        {
            get { return face; }
            set { face = value; }
        }
        /// <summary>
        /// 五金靠边槽链接
        /// </summary>
        Handle handle;
        [XmlElement("Handle")]
        public Handle Handle
        {
            get { return handle; }
            set { handle = value; }
        }
        /// <summary>
        /// 天地盘
        /// </summary>
        Track track;
        [XmlElement("Track")]
        public Track Track
        {
            get { return track; }
            set { track = value; }
        }
        /// <summary>
        /// Items of type OObject appear in XML as Object elements, one per item, with no wrapper.
        /// </summary>
        List<OObject> objectList;

        /// <summary>
        /// 三代组件
        /// </summary>
        [XmlElement("Object")]
        public List<OObject> ObjectList
        {
            get { return objectList; }
            set { objectList = value; }
        }

        /// <summary>
        /// Unlike the lists above, PartsList is a single child element whose own type holds the
        /// parts.
        /// </summary>
        PartsList partsList;
        /// <summary>
        /// 零件列表
        /// </summary>
        [XmlElement("PartsList")]
        public PartsList PartsList
        {
            get { return partsList; }
            set { partsList = value; }
        }

        string dataClassIndex;

        /// <summary>
        /// 数据分类序列       
        /// </summary>
        [XmlAttribute("DataClassIndex")]
        public string DataClassIndex
        {
            get { return dataClassIndex; }
            set { dataClassIndex = value; }
        }

        /// <summary>
        /// Declared here only for SingleGroup; Pulley declares its own PGoodsType, so the two are
        /// unrelated members.
        /// </summary>
        string pGoodsType;

        /// <summary>
        /// 父货品类别
        /// </summary>
        [XmlAttribute("PGoodsType")]
        public string PGoodsType
        {
            get { return pGoodsType; }
            set { pGoodsType = value; }
        }

        /// <summary>
        /// XmlIgnore keeps this link out of XML, so it is null after deserialization until the code
        /// that builds the tree assigns it.
        /// </summary>
        ComposeGroup parentNode;//父节点

        /// <summary>
        /// 父节点
        /// </summary>
        [XmlIgnore]
        public ComposeGroup ParentNode
        {
            get { return parentNode; }
            set { parentNode = value; }
        }
    }

    /// <summary>
    /// Item node on PriceInfo with name, link code, size, color, material and type attributes.
    /// </summary>
    public class LFObject : PriceInfo
    {

        /// <summary>
        /// Name is new to this type; MessageInfo declares no Name.
        /// </summary>
        string name;

        /// <summary>
        /// 名称
        /// </summary>
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// LinkCode, the three sizes and the color and material members below reuse names declared
        /// in MessageInfo and, declared without new, hide them; a value set through a MessageInfo
        /// or PriceInfo reference is stored in a different field from one set through LFObject.
        /// </summary>
        string linkCode;

        /// <summary>
        /// 数据链接代码
        /// </summary>
        [XmlAttribute("LinkCode")]
        public string LinkCode
        {
            get { return linkCode; }
            set { linkCode = value; }
        }

        string width;

        /// <summary>
        /// width
        /// </summary>
        [XmlAttribute("width")]
        public string Width
        {
            get { return width; }
            set { width = value; }
        }

        string height;

        /// <summary>
        /// height
        /// </summary>
        [XmlAttribute("height")]
        public string Height
        {
            get { return height; }
            set { height = value; }
        }

        string depth;

        /// <summary>
        /// depth
        /// </summary>
        [XmlAttribute("depth")]
        public string Depth
        {
            get { return depth; }
            set { depth = value; }
        }

        string colorName;

        /// <summary>
        /// ColorName
        /// </summary>
        [XmlAttribute("ColorName")]
        public string ColorName
        {
            get { return colorName; }
            set { colorName = value; }
        }

        string colorNumber;

        /// <summary>
        /// ColorNumber
        /// </summary>
        [XmlAttribute("ColorNumber")]
        public string ColorNumber
        {
            get { return colorNumber; }
            set { colorNumber = value; }
        }

        string baseName;

        /// <summary>
        /// BaseName
        /// </summary>
        [XmlAttribute("BaseName")]
        public string BaseName
        {
            get { return baseName; }
            set { baseName = value; }
        }

        string baseMat;

        /// <summary>
        /// BaseMat
        /// </summary>
        [XmlAttribute("BaseMat")]
        public string BaseMat
        {
            get { return baseMat; }
            set { baseMat = value; }
        }
        /// <summary>
        /// Plain text with no allowed values enforced; the expanded accessors still only read and
        /// assign the field.
        /// </summary>
        string objType;


        /// <summary>
        /// ObjType
        /// </summary>
        [XmlAttribute("ObjType")]
        public string ObjType
        {
            get
            {
                return objType;
            }
            set
            {
                objType = value;
            }
        }

        
    }
}
