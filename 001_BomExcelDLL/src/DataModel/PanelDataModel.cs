/*
 * Holds one panel part's row data for the bill-of-materials output: its order, room, cabinet,
 * product and module, material codes, sizes, edge banding, quantity, drilling and connector lists,
 * plus cabinet and hardware columns. Every member is a plain get/set pair with no validation,
 * conversion or derived value, so what a caller stores is read back unchanged. Sizes, edges and
 * most counts are kept as text, which leaves parsing and arithmetic to the code that fills or
 * reads the model.
 */
using System.Collections.Generic;
using CNCDataModel;

namespace BomExcelDLL.DataModel
{
    /// <summary>
    /// A new instance leaves every string member and both lists null, and SID and Number at 0, so
    /// any reader must expect unset values until the caller has filled them.
    /// </summary>
    public class PanelDataModel
    {
        /// <summary>
        /// The setter keeps whatever OrderDataModel value it is given, without any check here.
        /// </summary>
        private OrderDataModel _orderData;
        private string _room;
        private string _cname;
        private string _cid;
        private string _cgoodsType;
        /// <summary>
        /// _sid and _number are the only int fields; the rest are strings, lists or the order and
        /// transform values.
        /// </summary>
        private int _sid;
        private string _sname;
        private string _sgoodsType;
        private string _className;
        private string _objType;
        private string _nodeid;
        private string _sect;
        private string _name;
        private string _shape;
        private string _code;
        private string _mapDir;
        private string _code1;
        private string _code2;
        private string _colorName;
        private string _partsNumber;
        private string _baseName;
        private string _baseMat;
        /// <summary>
        /// Length, width and depth are held as strings, so any text is kept as given; a caller
        /// doing arithmetic must parse them first, for example "600" to 600, and handle null or
        /// non-numeric text itself.
        /// </summary>
        private string _lengthValue;
        private string _widthValue;
        private string _depthValue;
        private string _holeWidth;
        private string _holeHeight;
        /// <summary>
        /// The S-prefixed sizes live in their own fields, so setting LengthValue, WidthValue or
        /// DepthValue never changes them, and the reverse.
        /// </summary>
        private string _swidth;
        private string _sheight;
        private string _sdepth;
        private string _bandingSet;
        /// <summary>
        /// The auto-cut sizes are separate strings too; nothing in this class computes them from
        /// the other sizes.
        /// </summary>
        private string _autoCutLength;
        private string _autoCutWidth;
        /// <summary>
        /// Each of the six edge values is stored on its own; nothing here links them to _bandingSet
        /// or to each other.
        /// </summary>
        private string _edge1;
        private string _edge2;
        private string _edge3;
        private string _edge4; 
        private string _edge5;
        private string _edge6;
        /// <summary>
        /// Quantity of this part; 0 by default, and negative values are not rejected.
        /// </summary>
        private int _number;
        private string _memo;
        private Transform _Transform;
        /// <summary>
        /// Neither list is created here, so DrillDataList and LinkPartsList stay null until a
        /// caller assigns one; adding items before that throws a NullReferenceException.
        /// </summary>
        private List<DrillDataMode> _drillDataList;
        private List<LinkPartsDataModel> _linkPartsList;

        /// <summary>
        /// 订单数据
        /// </summary>
        public OrderDataModel OrderData
        {
            get { return _orderData; }
            set { _orderData = value; }
        }

        /// <summary>
        /// 房间信息
        /// </summary>
        public string Room
        {
            get { return _room; }
            set { _room = value; }
        }
        /// <summary>
        /// 柜体名称
        /// </summary>
        public string CName
        {
            get { return _cname; }
            set { _cname = value; }
        }
        /// <summary>
        /// 柜体编码
        /// </summary>
        public string CID
        {
            get { return _cid; }
            set { _cid = value; }
        }
        /// <summary>
        /// 柜体的产品代码
        /// </summary>
        public string CGoodsType
        {
            get { return _cgoodsType; }
            set { _cgoodsType = value; }
        }
        /// <summary>
        /// 产品Id
        /// </summary>
        public int SID
        {
            get { return _sid; }
            set { _sid = value; }
        }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string SName
        {
            get { return _sname; }
            set { _sname = value; }
        }
        /// <summary>
        /// 产品代码
        /// </summary>
        public string SGoodsType
        {
            get { return _sgoodsType; }
            set { _sgoodsType = value; }
        }
        /// <summary>
        /// 模块名称
        /// </summary>
        public string ClassName
        {
            get { return _className; }
            set { _className = value; }
        }
        /// <summary>
        /// 模块代码
        /// </summary>
        public string ObjType
        {
            get { return _objType; }
            set { _objType = value; }
        }
        /// <summary>
        /// 组件ID
        /// </summary>
        public string NodeId
        {
            get { return _nodeid; }
            set { _nodeid = value; }
        }

        /// <summary>
        /// 选项名称
        /// </summary>
        public string Sect
        {
            get { return _sect; }
            set { _sect = value; }
        }

        /// <summary>
        /// 部件名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// 形状（部件类别）
        /// </summary>
        public string Shape
        {
            get { return _shape; }
            set { _shape = value; }
        }
        /// <summary>
        /// 编码
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        /// <summary>
        /// 贴图方向  
        /// </summary>
        public string MapDir
        {
            get { return _mapDir; }
            set { _mapDir = value; }
        }
        /// <summary>
        /// 板材代码
        /// </summary>
        public string Code1
        {
            get { return _code1; }
            set { _code1 = value; }
        }
        /// <summary>
        /// 板材代码
        /// </summary>
        public string Code2
        {
            // Code1 and Code2 share the same summary but are separate fields, so each must be set
            // on its own.
            get { return _code2; }
            set { _code2 = value; }
        }
        /// <summary>
        /// 拉槽颜色
        /// </summary>
        public string ColorName
        {
            get { return _colorName; }
            set { _colorName = value; }
        }
        /// <summary>
        /// 零件编号
        /// </summary>
        public string PartsNumber
        {
            get { return _partsNumber; }
            set { _partsNumber = value; }
        }
        /// <summary>
        /// 基材名称
        /// </summary>
        public string BaseName
        {
            get { return _baseName; }
            set { _baseName = value; }
        }
        /// <summary>
        /// 基材材料
        /// </summary>
        public string BaseMat
        {
            get { return _baseMat; }
            set { _baseMat = value; }
        }
        /// <summary>
        /// 长度值
        /// </summary>
        public string LengthValue
        {
            get { return _lengthValue; }
            set { _lengthValue = value; }
        }
        /// <summary>
        /// 宽度值
        /// </summary>
        public string WidthValue
        {
            get { return _widthValue; }
            set { _widthValue = value; }
        }
        /// <summary>
        /// 厚度值
        /// </summary>
        public string DepthValue
        {
            get { return _depthValue; }
            set { _depthValue = value; }
        }
        /// <summary>
        /// 净尺寸槽宽
        /// </summary>
        public string HoleWidth
        {
            get { return _holeWidth; }
            set { _holeWidth = value; }
        }
        /// <summary>
        /// 净尺寸槽深
        /// </summary>
        public string HoleHeight
        {
            get { return _holeHeight; }
            set { _holeHeight = value; }
        }
        /// <summary>
        /// 展开宽度
        /// </summary>
        public string SWidth
        {
            get { return _swidth; }
            set { _swidth = value; }
        }
        /// <summary>
        /// 展开高度
        /// </summary>
        public string SHeight
        {
            get { return _sheight; }
            set { _sheight = value; }
        }
        /// <summary>
        /// 展开厚度
        /// </summary>
        public string SDepth
        {
            get { return _sdepth; }
            set { _sdepth = value; }
        }
        /// <summary>
        /// 封边组
        /// </summary>
        public string BandindSet
        {
            // Reads and writes _bandingSet; other code reaches the banding group only through the
            // name BandindSet.
            get { return _bandingSet; }
            set { _bandingSet = value; }
        }
        /// <summary>
        /// 自动优化切割长度
        /// </summary>
        public string AutoCutLength
        {
            get { return _autoCutLength; }
            set { _autoCutLength = value; }
        }
        /// <summary>
        /// 自动优化切割宽度
        /// </summary>
        public string AutoCutWidth
        {
            get { return _autoCutWidth; }
            set { _autoCutWidth = value; }
        }
        /// <summary>
        /// 封边1
        /// </summary>
        public string Edge1
        {
            get { return _edge1; }
            set { _edge1 = value; }
        }
        /// <summary>
        /// 封边2
        /// </summary>
        public string Edge2
        {
            get { return _edge2; }
            set { _edge2 = value; }
        }
        /// <summary>
        /// 封边3
        /// </summary>
        public string Edge3
        {
            get { return _edge3; }
            set { _edge3 = value; }
        }
        /// <summary>
        /// 封边4
        /// </summary>
        public string Edge4
        {
            get { return _edge4; }
            set { _edge4 = value; }
        }
        /// <summary>
        /// 封边5
        /// </summary>
        public string Edge5
        {
            get { return _edge5; }
            set { _edge5 = value; }
        }
        /// <summary>
        /// 封边6
        /// </summary>
        public string Edge6
        {
            get { return _edge6; }
            set { _edge6 = value; }
        }
        /// <summary>
        /// 数量
        /// </summary>
        public int Number
        {
            // Returns the stored int as is; nothing ties it to the string counts further down.
            get { return _number; }
            set { _number = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        /// <summary>
        /// The property has the same name as its type; the value is kept in _Transform as given.
        /// </summary>
        public Transform Transform
        {
            get { return _Transform; }
            set { _Transform = value; }
        }
        /// <summary>
        /// 钻孔数据列表
        /// </summary>
        public List<DrillDataMode> DrillDataList
        {
            // The getter hands out the stored list itself, so items added or removed through it
            // change this panel's drilling data directly, and a list assigned by a caller stays
            // shared with that caller.
            get { return _drillDataList; }
            set { _drillDataList = value; }
        }
        /// <summary>
        /// 连接件数据列表
        /// </summary>
        public List<LinkPartsDataModel> LinkPartsList
        {
            // Same sharing as DrillDataList: changes made through the returned list are changes to
            // this panel's connector data.
            get { return _linkPartsList; }
            set { _linkPartsList = value; }
        }  


        // 柜体/五金 columns of the material lists
        public string CrmName { get; set; }
        /// <summary>
        /// The Ct sizes are strings kept apart from the panel's LengthValue, WidthValue and
        /// DepthValue, so the cabinet size and the part size can differ freely.
        /// </summary>
        public string Ctwidth { get; set; }
        public string Ctheight { get; set; }
        public string Ctdepth { get; set; }
        public string LinkCode { get; set; }
        public string NearWall { get; set; }
        public string OpenDir { get; set; }
        public string Smemo { get; set; }
        /// <summary>
        /// XNumber and Xcount are strings, unlike the int Number, so any text is accepted and no
        /// value here is checked against Number.
        /// </summary>
        public string XNumber { get; set; }
        public string Xbrand { get; set; }
        public string Xcount { get; set; }
        public string XgoodsType { get; set; }
        public string Xspecs { get; set; }
        /// <summary>
        /// All these auto-properties start null like the other strings; nothing fills them in this
        /// class.
        /// </summary>
        public string Xunit { get; set; }
    }
}
