/*
 * Holds the XmlSerializer-mapped records that describe a job for CNC output: an imported project
 * entry, the geometry and path settings of one machined shape, goods lines, panel faces with their
 * cut sizes and finish, name–value options, fittings with position and quantity, and a named list
 * of Parts. The types do not call each other; they are plain holders filled by whatever reads or
 * builds the XML, and each property simply stores and returns its backing field. Most values are
 * text attributes, so numbers arrive as strings and are left for callers to parse, while the int
 * and double members are converted by the serializer itself.
 */
using System.Collections.Generic;
using System.Xml.Serialization;


namespace CNCDataModel
{
    //导入文件
    public class WJ
    {
        //项目名称
        private string name;
        //序号
        private int number;

        /// <summary>
        /// 项目名称
        /// </summary>
        public string Name
        {
            // WJ carries no Xml attributes, so the serializer writes Name and Number as child
            // elements <Name> and <Number> rather than as attributes.
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// 序号
        /// </summary>
        public int Number
        {
            // Number is an int defaulting to 0, so an entry with no Number element reads back as
            // 0.
            get { return number; }
            set { number = value; }
        }
    }
    //变异
	public class Transform
	{
		//长
		private string wwidth;
		//宽
		private string wlength;
		//深
		private string wheight;
		//当图素移动时位置绕X轴移动增量
		private string wax;
		//当图素移动时位置绕Y轴移动增量
		private string way;
		//当图素移动时位置绕Z轴移动增量
		private string waz;
		//以工件长方向为参照图素左下方或左右上角X坐标
		private string wx;
		//以工件宽方向为参照图素左下方或左右上角X坐标
		private string wy;
		//以顺序面方向为参照图素左下方或左右上角X坐标
		private string wz;
		//当图素移动时，以工件长方向为参照图素右上方X坐标相对值
		private string wx1;
		//当图素移动时，以工件宽方向为参照图素右上方X坐标相对值
		private string wy1;
		//当图素移动时，以顺序面方向为参照图素右上方X坐标相对值
		private string wz1;
		//当图素移动时,以工件高方向为参照左下角水平方向的X坐标增量
		private string wx2;
		//当图素移动时,以工件侧面方向为参照左下角水平方向的Y坐标增量
		private string wy2;
		//当图素移动时,以工件高方向为参照左下角垂直方向的Z坐标增量
		private string wz2;
		//图素类型(矩形、圆弧、图片、文本、自由、顶点)
		private string wshapedata;
		//模型轨迹文件名
		private string wmodelfile;
		//镜像打印
		private int flip;
		//轨迹类型
		private string wpathdata;
		//外形轨迹类形(0:长方形 1：圆形 其它：自定义)
		private string shape;
		//截面轨迹类形
		private string wsectfile;
		//打印时线条偏移
		private int side;
		//位置类形
		private int posType;
		//是否闭合(0不闭合,1闭合)
		private int wclosed;
		//侧孔所在表面
		private int wface;
		//定义孔大小
		private double wshapewidth;
		//定义外形轨迹尺寸
		private double sectwidth;
		//偏移量
		private double wdiff;
		#region
		/// <summary>
		/// 长
		/// </summary>
		[XmlAttribute()]
		public string width
		{
			get
			{
				// Sizes and coordinates from width to z2 are text attributes; nothing here checks
				// they are numeric, so a value like "12.5" stays a string until the caller
				// converts it.
				return wwidth;
			}
			set
			{
				wwidth = value;
			}
		}
		/// <summary>
		/// 宽
		/// </summary>
		[XmlAttribute()]
		public string length
		{
			get
			{
				return wlength;
			}
			set
			{
				wlength = value;
			}
		}
		/// <summary>
		/// 深
		/// </summary>
		[XmlAttribute()]
		public string height
		{
			get
			{
				return wheight;
			}
			set
			{
				wheight = value;
			}
		}
		/// <summary>
		/// 当图素移动时位置绕X轴移动增量
		/// </summary>
		[XmlAttribute()]
		public string ax
		{
			get
			{
				// ax, ay and az hold movement increments for the shape; like the other coordinates
				// they are stored verbatim, so an absent attribute leaves null rather than 0.
				return wax;
			}
			set
			{
				wax = value;
			}
		}
		/// <summary>
		/// 当图素移动时位置绕Y轴移动增量
		/// </summary>
		[XmlAttribute()]
		public string ay
		{
			get
			{
				return way;
			}
			set
			{
				way = value;
			}
		}
		/// <summary>
		/// 当图素移动时位置绕Z轴移动增量
		/// </summary>
		[XmlAttribute()]
		public string az
		{
			get
			{
				return waz;
			}
			set
			{
				waz = value;
			}
		}
		/// <summary>
		/// 以工件长方向为参照图素左下方或左右上角X坐标
		/// </summary>
		[XmlAttribute()]
		public string x
		{
			get
			{
				// x, y and z give the reference corner of the shape, while x1 to z1 and x2 to z2
				// hold the relative and increment values used when it moves; the three sets are
				// independent and nothing here keeps them consistent.
				return wx;
			}
			set
			{
				wx = value;
			}
		}
		/// <summary>
		/// 以工件宽方向为参照图素左下方或左右上角X坐标
		/// </summary>
		[XmlAttribute()]
		public string y
		{
			get
			{
				return wy;
			}
			set
			{
				wy = value;
			}
		}
		/// <summary>
		/// 以顺序面方向为参照图素左下方或左右上角X坐标
		/// </summary>
		[XmlAttribute()]
		public string z
		{
			get
			{
				return wz;
			}
			set
			{
				wz = value;
			}
		}
		/// <summary>
		/// 当图素移动时，以工件长方向为参照图素右上方X坐标相对值
		/// </summary>
		[XmlAttribute()]
		public string x1
		{
			get
			{
				return wx1;
			}
			set
			{
				wx1 = value;
			}
		}
		/// <summary>
		/// 当图素移动时，以工件宽方向为参照图素右上方X坐标相对值
		/// </summary>
		[XmlAttribute()]
		public string y1
		{
			get
			{
				return wy1;
			}
			set
			{
				wy1 = value;
			}
		}
		/// <summary>
		/// 当图素移动时，以顺序面方向为参照图素右上方X坐标相对值
		/// </summary>
		[XmlAttribute()]
		public string z1
		{
			get
			{
				return wz1;
			}
			set
			{
				wz1 = value;
			}
		}
		/// <summary>
		/// 当图素移动时,以工件高方向为参照左下角水平方向的X坐标增量
		/// </summary>
		[XmlAttribute()]
		public string x2
		{
			get
			{
				return wx2;
			}
			set
			{
				wx2 = value;
			}
		}
		/// <summary>
		/// 当图素移动时,以工件侧面方向为参照左下角水平方向的Y坐标增量
		/// </summary>
		[XmlAttribute()]
		public string y2
		{
			get
			{
				return wy2;
			}
			set
			{
				wy2 = value;
			}
		}
		/// <summary>
		/// 当图素移动时,以工件高方向为参照左下角垂直方向的Z坐标增量
		/// </summary>
		[XmlAttribute()]
		public string z2
		{
			get
			{
				return wz2;
			}
			set
			{
				wz2 = value;
			}
		}
		/// <summary>
		/// 图素类型(矩形、圆弧、图片、文本、自由、顶点)
		/// </summary>
		[XmlAttribute()]
		public string shapedata
		{
			get
			{
				// shapedata and pathdata are free text; no check ties them to the listed kinds, so
				// any string is accepted.
				return wshapedata;
			}
			set
			{
				wshapedata = value;
			}
		}
		/// <summary>
		/// 模型轨迹文件名
		/// </summary>
		[XmlAttribute()]
		public string modelfile
		{
			get
			{
				return wmodelfile;
			}
			set
			{
				wmodelfile = value;
			}
		}
		/// <summary>
		/// 镜像打印
		/// </summary>
		[XmlAttribute()]
		public int Flip
		{
			get
			{
				// Flip, Side, PosType, closed and face are int attributes: a missing attribute
				// leaves 0, and a non-integer value such as "1.0" makes XmlSerializer throw while
				// reading.
				return flip;
			}
			set
			{
				flip = value;
			}
		}
		/// <summary>
		/// 轨迹类型
		/// </summary>
		[XmlAttribute()]
		public string pathdata
		{
			get
			{
				return wpathdata;
			}
			set
			{
				wpathdata = value;
			}
		}
		/// <summary>
		/// 外形轨迹类形
		/// </summary>
		[XmlAttribute()]
		public string Shape
		{
			get
			{
				// Shape stores its code as text rather than int, so "0" and "00" are distinct
				// strings and no range check is applied.
				return shape;
			}
			set
			{
				shape = value;
			}
		}
		/// <summary>
		/// 截面轨迹类形
		/// </summary>
		[XmlAttribute()]
		public string sectfile
		{
			get
			{
				return wsectfile;
			}
			set
			{
				wsectfile = value;
			}
		}
		/// <summary>
		/// 打印时线条偏移
		/// </summary>
		[XmlAttribute()]
		public int Side
		{
			get
			{
				return side;
			}
			set
			{
				side = value;
			}
		}
		/// <summary>
		/// 位置类形
		/// </summary>
		[XmlAttribute()]
		public int PosType
		{
			get
			{
				return posType;
			}
			set
			{
				posType = value;
			}
		}
		/// <summary>
		/// 是否闭合(0不闭合,1闭合)
		/// </summary>
		[XmlAttribute()]
		public int closed
		{
			get
			{
				// Any int is accepted; values other than 0 and 1 are not rejected here.
				return wclosed;
			}
			set
			{
				wclosed = value;
			}
		}
		/// <summary>
		/// 侧孔所在表面
		/// </summary>
		[XmlAttribute()]
		public int face
		{
			get
			{
				return wface;
			}
			set
			{
				wface = value;
			}
		}
		/// <summary>
		/// 定义孔大小
		/// </summary>
		[XmlAttribute()]
		public double shapewidth
		{
			get
			{
				// shapewidth and SectWidth are doubles read through XmlConvert, which uses
				// invariant formatting: "8.5" parses, while a comma decimal like "8,5" fails
				// deserialization.
				return wshapewidth;
			}
			set
			{
				wshapewidth = value;
			}
		}
		/// <summary>
		/// 定义外形轨迹尺寸
		/// </summary>
		[XmlAttribute()]
		public double SectWidth
		{
			get
			{
				return sectwidth;
			}
			set
			{
				sectwidth = value;
			}
		}
		/// <summary>
		/// 偏移量
		/// </summary>
		[XmlIgnore()]
		public double diff
		{
			get
			{
				// XmlIgnore keeps diff out of the XML, so it is 0 after deserialization and any
				// offset set in memory is lost on a round trip.
				return wdiff;
			}
			set
			{
				wdiff = value;
			}
		}
		#endregion
	}
    //商品数据
    public class GoodsData
    {
        //部件编号
        private string partsNumber;
        //部件名称
        private string partsName;
        //数量
        private string count;
        //规格
        private string size;
        //价格
        private string price;
        //排料方式名称
        private string psTypeName;
        /// <summary>
        /// 部件编号
        /// </summary>
        [XmlAttribute("PartsNumber")]
        public string PartsNumber
        {
            // Every GoodsData field, Count and Price included, is text, so quantities and prices
            // are never summed or checked here; "2" and "02" stay different values.
            get { return partsNumber; }
            set { partsNumber = value; }
        }
        /// <summary>
        /// 部件名称
        /// </summary>
        [XmlAttribute("PartsName")]
        public string PartsName
        {
            get { return partsName; }
            set { partsName = value; }
        }
        /// <summary>
        ///  数量
        /// </summary>
        [XmlAttribute("Count")]
        public string Count
        {
            get { return count; }
            set { count = value; }
        }
        /// <summary>
        /// 规格
        /// </summary>
        [XmlAttribute("Size")]
        public string Size
        {
            get { return size; }
            set { size = value; }
        }
        /// <summary>
        /// 价格
        /// </summary>
        [XmlAttribute("Price")]
        public string Price
        {
            get { return price; }
            set { price = value; }
        }
        /// <summary>
        /// 排料方式名称
        /// </summary>
        [XmlAttribute("PSTypeName")]
        public string PSTypeName
        {
            get { return psTypeName; }
            set { psTypeName = value; }
        }
    }
    //产品面
	public class Face
	{
		//面板名称
		private string name;
		//宽
		private string fwidth;
		//深
		private string fdepth;
		//高
		private string fheight;
		//开料宽
		private string fwwidth;
		//开料长
		private string fwdepth;
		//高
		private string fwheight;
		//底材材质
		private string baseMat;
		//底材名称
		private string baseName;
		//贴面板材料色
		private string colorName;
		//贴面板材料编号
		private string colorNumber;
		/// <summary>
		/// 面板名称
		/// </summary>
		[XmlAttribute()]
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		/// <summary>
		/// 宽
		/// </summary>
		[XmlAttribute()]
		public string width
		{
			get
			{
				// width, depth and height hold the panel size, kept apart from wwidth, wdepth and
				// wheight, the cutting size; neither set is derived from the other here.
				return fwidth;
			}
			set
			{
				fwidth = value;
			}
		}
		/// <summary>
		/// 深
		/// </summary>
		[XmlAttribute()]
		public string depth
		{
			get
			{
				return fdepth;
			}
			set
			{
				fdepth = value;
			}
		}
		/// <summary>
		/// 高
		/// </summary>
		[XmlAttribute()]
		public string height
		{
			get
			{
				return fheight;
			}
			set
			{
				fheight = value;
			}
		}
		/// <summary>
		/// 开料宽
		/// </summary>
		[XmlAttribute()]
		public string wwidth
		{
			get
			{
				return fwwidth;
			}
			set
			{
				fwwidth = value;
			}
		}
		/// <summary>
		/// 开料长
		/// </summary>
		[XmlAttribute()]
		public string wdepth
		{
			get
			{
				return fwdepth;
			}
			set
			{
				fwdepth = value;
			}
		}
		/// <summary>
		/// 高
		/// </summary>
		[XmlAttribute()]
		public string wheight
		{
			get
			{
				return fwheight;
			}
			set
			{
				fwheight = value;
			}
		}
		/// <summary>
		/// 底材材质
		/// </summary>
		[XmlAttribute()]
		public string BaseMat
		{
			get
			{
				return baseMat;
			}
			set
			{
				baseMat = value;
			}
		}
		/// <summary>
		/// 底材名称
		/// </summary>
		[XmlAttribute()]
		public string BaseName
		{
			get
			{
				return baseName;
			}
			set
			{
				baseName = value;
			}
		}
		/// <summary>
		/// 贴面板材料色
		/// </summary>
		[XmlAttribute()]
		public string ColorName
		{
			get
			{
				// ColorName and ColorNumber are stored separately with no lookup between them, so
				// either can be set without the other.
				return colorName;
			}
			set
			{
				colorName = value;
			}
		}
		/// <summary>
		/// 贴面板材料编号
		/// </summary>
		[XmlAttribute()]
		public string ColorNumber
		{
			get
			{
				return colorNumber;
			}
			set
			{
				colorNumber = value;
			}
		}
	}
    //选项
	public class Memo
	{
		//名称
		private string name;
		//值
		private string wValue;
		/// <summary>
		/// 名称
		/// </summary>
		[XmlAttribute()]
		public string Name
		{
			get
			{
				// Memo is a single name–value option; both parts are text attributes, and nothing
				// here prevents two Memo entries from sharing a Name.
				return name;
			}
			set
			{
				name = value;
			}
		}
		/// <summary>
		/// 值
		/// </summary>
		[XmlAttribute()]
		public string Value
		{
			get
			{
				return wValue;
			}
			set
			{
				wValue = value;
			}
		}
	}
    //配件
    public class Link
    {
        //名称
        private string name;
        //面板数量
        private int count = 1;
        //面板名称
        private string face;
        //文件中的面
        private string faceSide;
        //品牌
        private string brand;
        //编号
        private string number;
        //规格
        private string specs;

        /// <summary>
        /// Backs UnitName, written as a UnitName attribute.
        /// </summary>
        private string unitName;
        //X坐标方向
        private string x;
        //Y坐标方向
        private string y;
        //固定等级
        private string fixClass;
        //名称
        [XmlAttribute("Name")]
        public string Name
        {
            // Link mixes explicitly named attributes with Count and UnitName, whose unnamed
            // XmlAttribute() falls back to the property name, so all appear as attributes of the
            // same names.
            get { return name; }
            set { name = value; }
        }
        //面
        [XmlAttribute("Face")]
        public string Face
        {
            // Face names the panel a fitting belongs to and FaceSide its side in the file; both
            // are free text and are not checked here against any Face object's Name.
            get { return face; }
            set { face = value; }
        }
        //所在面
        [XmlAttribute("FaceSide")]
        public string FaceSide
        {
            get { return faceSide; }
            set { faceSide = value; }
        }
        //品牌
        [XmlAttribute("Brand")]
        public string Brand
        {
            get { return brand; }
            set { brand = value; }
        }
        //编号
        [XmlAttribute("Number")]
        public string Number
        {
            get { return number; }
            set { number = value; }
        }
        //规格
        [XmlAttribute("Specs")]
        public string Specs
        {
            get { return specs; }
            set { specs = value; }
        }
        /// <summary>
        /// 部件单位
        /// </summary>
        [XmlAttribute()]
        public string UnitName
        {
            get
            {
                return unitName;
            }
            set
            {
                unitName = value;
            }
        }
        //数量
        [XmlAttribute()]
        public int Count
        {
            // count starts at 1, so a Link built in code or read from XML with no Count attribute
            // reports one piece, not 0; because no DefaultValue is declared, Count is always
            // written, even when it is 1.
            get
            {
                return count;
            }
            set
            {
                count = value;
            }
        }
        //X
        [XmlAttribute("X")]
        public string X
        {
            // X and Y are kept as text coordinates with no parsing or range check.
            get { return x; }
            set { x = value; }
        }
        //Y
        [XmlAttribute("Y")]
        public string Y
        {
            get { return y; }
            set { y = value; }
        }
        //固定等级
        [XmlAttribute("FixClass")]
        public string FixClass
        {
            // FixClass is text, matching the FixClass attribute on Box, though nothing here links
            // the two.
            get { return fixClass; }
            set { fixClass = value; }
        }
    }

    //Parts列表
    public class SelParts
    {
        /// <summary>
        /// Backs name, which is written as a lowercase name attribute.
        /// </summary>
        private string wName;
        /// <summary>
        /// Null until assigned; the serializer places each item as a repeated &lt;Parts&gt;
        /// element, named after the property, with no wrapper around them.
        /// </summary>
        private List<Parts> list;

        [XmlAttribute()]
        public string name
        {
            get
            {
                return wName;
            }
            set
            {
                wName = value;
            }
        }
        /// <summary>
        /// 物件
        /// </summary>
        [XmlElement()]
        public List<Parts> Parts
        {
            get
            {
                return list;
            }
            set
            {
                list = value;
            }
        }
    }
}
