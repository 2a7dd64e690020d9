using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
	#region 孔

	public class Drill
	{
		/// <summary>
		/// Each field backs exactly one property, and the XmlAttribute string fixes the attribute
		/// spelling. XML names are case-sensitive, so changing that string, not the property name,
		/// is what stops existing files from reading back.
		/// </summary>
		private string name;

		[XmlAttribute("Name")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		private string diam;

		[XmlAttribute("Diam")]
		public string Diam
		{
			get { return diam; }
			set { diam = value; }
		}
		private string depth;

		[XmlAttribute("Depth")]
		public string Depth
		{
			get { return depth; }
			set { depth = value; }
		}
		private string face;

		[XmlAttribute("Face")]
		public string Face
		{
			get { return face; }
			set { face = value; }
		}
		private string faceSide;

		[XmlAttribute("FaceSide")]
		public string FaceSide
		{
			get { return faceSide; }
			set { faceSide = value; }
		}
		/// <summary>
		/// X/Y, XA/YA/ZA and XE/YE are independent attributes. This class neither relates them nor
		/// computes any of them from another, so each one is only the text read from or written to
		/// the XML.
		/// </summary>
		private string x;

		[XmlAttribute("X")]
		public string X
		{
			get { return x; }
			set { x = value; }
		}
		private string y;

		[XmlAttribute("Y")]
		public string Y
		{
			get { return y; }
			set { y = value; }
		}
		private string xa;

		[XmlAttribute("XA")]
		public string XA
		{
			get { return xa; }
			set { xa = value; }
		}
		private string ya;

		[XmlAttribute("YA")]
		public string YA
		{
			get { return ya; }
			set { ya = value; }
		}
		private string za;

		[XmlAttribute("ZA")]
		public string ZA
		{
			get { return za; }
			set { za = value; }
		}
		private string length;

		[XmlAttribute("Length")]
		public string Length
		{
			get { return length; }
			set { length = value; }
		}
		private string xe;

		[XmlAttribute("XE")]
		public string XE
		{
			get { return xe; }
			set { xe = value; }
		}
		private string ye;

		[XmlAttribute("YE")]
		public string YE
		{
			get { return ye; }
			set { ye = value; }
		}
		/// <summary>
		/// Serialized as a child element rather than an attribute. When the value is null,
		/// XmlSerializer writes no Transform element.
		/// </summary>
		private Transform transform;

		[XmlElement("Transform")]
		public Transform Transform
		{
			get { return transform; }
			set { transform = value; }
		}
	}

	/// <summary>
	/// Groups holes under a name. OObject.DrillData holds one of these.
	/// </summary>
	public class DrillData
	{
		private string name;

		[XmlAttribute("Name")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		private List<Drill> drillList;

		/// <summary>
		/// XmlElement on a list makes the serializer write each Drill as a repeated &lt;Drill&gt;
		/// element directly under the DrillData element, with no wrapping collection element.
		/// Reading gathers those siblings back into this list in document order.
		/// </summary>
		[XmlElement("Drill")]
		public List<Drill> DrillList
		{
			get { return drillList; }
			set { drillList = value; }
		}
	}

	#endregion

	#region 板材部件
	/// <summary>
	/// A board part with colour, substrate and size attributes. All values are kept as raw strings,
	/// so a value absent from the XML stays null and no numeric check is made.
	/// </summary>
	public class Face : PriceInfo
	{
		#region 属性
		private string colorNumber;

		[XmlAttribute("ColorNumber")]
		public string ColorNumber
		{
			get { return colorNumber; }
			set { colorNumber = value; }
		}
		private string baseMat;

		[XmlAttribute("BaseMat")]
		public string BaseMat
		{
			get { return baseMat; }
			set { baseMat = value; }
		}
		private string colorName;

		[XmlAttribute("ColorName")]
		public string ColorName
		{
			get { return colorName; }
			set { colorName = value; }
		}
		private string baseName;

		[XmlAttribute("BaseName")]
		public string BaseName
		{
			get { return baseName; }
			set { baseName = value; }
		}
		private string pGoodsType;

		[XmlAttribute("PGoodsType")]
		public string PGoodsType
		{
			get { return pGoodsType; }
			set { pGoodsType = value; }
		}
		private string name;

		[XmlAttribute("Name")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		/// <summary>
		/// Unlike Drill, the size attributes here are spelled in lowercase ("depth", "height",
		/// "width"), and the XML must use exactly that spelling.
		/// </summary>
		private string depth;

		[XmlAttribute("depth")]
		public string Depth
		{
			get { return depth; }
			set { depth = value; }
		}
		private string height;

		[XmlAttribute("height")]
		public string Height
		{
			get { return height; }
			set { height = value; }
		}
		private string width;

		[XmlAttribute("width")]
		public string Width
		{
			get { return width; }
			set { width = value; }
		}

		/// <summary>
		/// A second set of size attributes prefixed with w, stored separately from
		/// depth/height/width. Nothing here ties the two sets together or keeps them consistent.
		/// </summary>
		private string wdepth;
		[XmlAttribute("wdepth")]
		public string WDepth
		{
			get { return wdepth; }
			set { wdepth = value; }
		}

		private string wheight;
		[XmlAttribute("wheight")]
		public string WHeight
		{
			get { return wheight; }
			set { wheight = value; }
		}

		private string wwidth;
		[XmlAttribute("wwidth")]
		public string WWidth
		{
			get { return wwidth; }
			set { wwidth = value; }
		}

		private string matType;

		[XmlAttribute("MatType")]
		public string MatType
		{
			get { return matType; }
			set { matType = value; }
		}

		/// <summary>
		/// XmlIgnore keeps this back-reference out of the XML in both directions. After
		/// deserialization ParentNode is null until other code assigns it, and serializing it would
		/// pull the whole parent group into each child.
		/// </summary>
		private SingleGroup parentNode;

		/// <summary>
		/// 父节点
		/// </summary>
		[XmlIgnore]
		public SingleGroup ParentNode
		{
			get { return parentNode; }
			set { parentNode = value; }
		} 
		#endregion
	}
	#endregion

	#region 五金
	/// <summary>
	/// One hardware line item. Count, Size and Price are text copied straight from the attributes,
	/// so any arithmetic on them needs parsing by the caller.
	/// </summary>
	public class GoodsData : PriceInfo
	{
		#region 属性
		private string partsNumber;

		[XmlAttribute("PartsNumber")]
		public string PartsNumber
		{
			get { return partsNumber; }
			set { partsNumber = value; }
		}
		private string partsName;

		[XmlAttribute("PartsName")]
		public string PartsName
		{
			get { return partsName; }
			set { partsName = value; }
		}
		private string count;

		[XmlAttribute("Count")]
		public string Count
		{
			get { return count; }
			set { count = value; }
		}
		private string size;

		[XmlAttribute("Size")]
		public string Size
		{
			get { return size; }
			set { size = value; }
		}
		private string price;

		[XmlAttribute("Price")]
		public string Price
		{
			get { return price; }
			set { price = value; }
		}
		private string psTypeName;

		[XmlAttribute("PSTypeName")]
		public string PSTypeName
		{
			get { return psTypeName; }
			set { psTypeName = value; }
		}
		/// <summary>
		/// 图片路径
		/// </summary>
		private string picturePath = "";

		/// <summary>
		/// The field is initialized to an empty string, so when the attribute is absent from the
		/// XML the property reads "" instead of null. On output an empty value is still written as
		/// an empty attribute, whereas a null string attribute would be omitted.
		/// </summary>
		[XmlAttribute("PicturePath")]
		public string PicturePath
		{
			get { return picturePath; }
			set { picturePath = value; }
		}

		/// <summary>
		/// 图片信息
		/// </summary>
		private string pictureName = "";

		[XmlAttribute("PictureName")]
		public string PictureName
		{
			get { return pictureName; }
			set { pictureName = value; }
		}

		/// <summary>
		/// Uses the same empty-string default as the picture fields, so it is never null after
		/// construction unless a caller sets null.
		/// </summary>
		private string salesName = "";

		/// <summary>
		/// 推广名
		/// </summary>
		[XmlAttribute("SalesName")]
		public string SalesName
		{
			get { return salesName; }
			set { salesName = value; }
		}
		#endregion
	}

	/// <summary>
	/// Wraps a flat run of &lt;GoodsData&gt; elements. No name or other attributes are kept at this
	/// level.
	/// </summary>
	public class GoodsList
	{
		private List<GoodsData> goodList;

		[XmlElement("GoodsData")]
		public List<GoodsData> GoodList
		{
			get { return goodList; }
			set { goodList = value; }
		}
	} 
	#endregion

	#region 拉手
	/// <summary>
	/// Handle attributes with a LinkCode string. Nothing in this class resolves that code to
	/// another object.
	/// </summary>
	public class Handle : PriceInfo
	{
		#region 属性
		private string name;

		[XmlAttribute("Name")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		private string count;

		[XmlAttribute("Count")]
		public string Count
		{
			get { return count; }
			set { count = value; }
		}
		private string linkCode;

		[XmlAttribute("LinkCode")]
		public string LinkCode
		{
			get { return linkCode; }
			set { linkCode = value; }
		}

		private string pGoodsType;

		[XmlAttribute("PGoodsType")]
		public string PGoodsType
		{
			get { return pGoodsType; }
			set { pGoodsType = value; }
		}

		/// <summary>
		/// 父节点
		/// </summary>
		private SingleGroup parentNode;

		/// <summary>
		/// Ignored by the serializer for the same reason as Face.ParentNode: it is not stored in
		/// the XML and must be attached again after loading.
		/// </summary>
		[XmlIgnore]
		public SingleGroup ParentNode
		{
			get { return parentNode; }
			set { parentNode = value; }
		} 
		#endregion
	} 
	#endregion

	#region 背景部件

	/// <summary>
	/// A background part that uses the same colour and substrate attribute names as Face, with
	/// lowercase size attributes and ObjType as free text.
	/// </summary>
	public class LFObject : PriceInfo
	{
		private string name;

		[XmlAttribute("Name")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		private string linkCode;

		[XmlAttribute("LinkCode")]
		public string LinkCode
		{
			get { return linkCode; }
			set { linkCode = value; }
		}
		private string width;

		[XmlAttribute("width")]
		public string Width
		{
			get { return width; }
			set { width = value; }
		}
		private string height;

		[XmlAttribute("height")]
		public string Height
		{
			get { return height; }
			set { height = value; }
		}
		private string depth;

		[XmlAttribute("depth")]
		public string Depth
		{
			get { return depth; }
			set { depth = value; }
		}
		private string colorName;

		[XmlAttribute("ColorName")]
		public string ColorName
		{
			get { return colorName; }
			set { colorName = value; }
		}
		private string colorNumber;

		[XmlAttribute("ColorNumber")]
		public string ColorNumber
		{
			get { return colorNumber; }
			set { colorNumber = value; }
		}
		private string baseName;
		/// <summary>
		/// 底材名称
		/// </summary>
		[XmlAttribute("BaseName")]
		public string BaseName
		{
			get { return baseName; }
			set { baseName = value; }
		}
		private string baseMat;
		/// <summary>
		/// 底材材质
		/// </summary>
		[XmlAttribute("BaseMat")]
		public string BaseMat
		{
			get { return baseMat; }
			set { baseMat = value; }
		}

		private string objType;

		[XmlAttribute("ObjType")]
		public string ObjType
		{
			get { return objType; }
			set { objType = value; }
		}
	}

	/// <summary>
	/// A named container for LFObject entries. LFObjList maps to repeated &lt;LFObject&gt; elements
	/// with no wrapper, and its backing field is named lfobject.
	/// </summary>
	public class LFObjectList
	{
		private string name;

		[XmlAttribute("Name")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		private List<LFObject> lfobject;

		[XmlElement("LFObject")]
		public List<LFObject> LFObjList
		{
			get { return lfobject; }
			set { lfobject = value; }
		}
	} 
	#endregion

	#region 五金连接件
	/// <summary>
	/// Connector hardware placed by Face, FaceSide and the X/Y/Z text coordinates, with its own
	/// Count and Memo strings.
	/// </summary>
	public class Link : PriceInfo
	{
		#region 属性
		private string name;

		[XmlAttribute("Name")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		private string face;

		[XmlAttribute("Face")]
		public string Face
		{
			get { return face; }
			set { face = value; }
		}
		private string faceSide;

		[XmlAttribute("FaceSide")]
		public string FaceSide
		{
			get { return faceSide; }
			set { faceSide = value; }
		}
		private string brand;

		[XmlAttribute("Brand")]
		public string Brand
		{
			get { return brand; }
			set { brand = value; }
		}
		private string number;

		[XmlAttribute("Number")]
		public string Number
		{
			get { return number; }
			set { number = value; }
		}
		private string specs;

		[XmlAttribute("Specs")]
		public string Specs
		{
			get { return specs; }
			set { specs = value; }
		}
		private string x;

		[XmlAttribute("X")]
		public string X
		{
			get { return x; }
			set { x = value; }
		}
		private string y;

		[XmlAttribute("Y")]
		public string Y
		{
			get { return y; }
			set { y = value; }
		}
		private string z;

		[XmlAttribute("Z")]
		public string Z
		{
			get { return z; }
			set { z = value; }
		}
		private string count;

		[XmlAttribute("Count")]
		public string Count
		{
			get { return count; }
			set { count = value; }
		}
		private string memo;

		[XmlAttribute("Memo")]
		public string Memo
		{
			get { return memo; }
			set { memo = value; }
		}

		/// <summary>
		/// 父节点
		/// </summary>
		private LinkParts parentNode;

		/// <summary>
		/// LinkParts.LinkList holds Link objects, and each Link points back through this ignored
		/// property. After a load the parent must be set again, for example by walking LinkList.
		/// </summary>
		[XmlIgnore]
		public LinkParts ParentNode
		{
			get { return parentNode; }
			set { parentNode = value; }
		} 
		#endregion
	}

	/// <summary>
	/// Middle level of a three-step chain: an OObject owns one LinkParts through OObject.LinkParts,
	/// which owns Links. Both upward references (this ParentNode and Link.ParentNode) are
	/// XmlIgnore, so only the downward direction is stored and serialization does not loop back up
	/// the tree.
	/// </summary>
	public class LinkParts
	{
		private string name;

		[XmlAttribute("Name")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// 父节点
		/// </summary>
		private OObject parentNode;

		[XmlIgnore]
		public OObject ParentNode
		{
			get { return parentNode; }
			set { parentNode = value; }
		}

		private List<Link> linkList;

		[XmlElement("Link")]
		public List<Link> LinkList
		{
			get { return linkList; }
			set { linkList = value; }
		}
	}
	#endregion

	#region 材料属性
	/// <summary>
	/// Surface and substrate description of a part. All rendering values, such as reflect,
	/// shininess and the map directories, are kept as raw text with no parsing or defaults.
	/// </summary>
	public class Material
	{
		private string colorName;

		[XmlAttribute("ColorName")]
		public string ColorName
		{
			get { return colorName; }
			set { colorName = value; }
		}
		private string partsNumber;

		[XmlAttribute("PartsNumber")]
		public string PartsNumber
		{
			get { return partsNumber; }
			set { partsNumber = value; }
		}
		private string baseName;

		[XmlAttribute("BaseName")]
		public string BaseName
		{
			get { return baseName; }
			set { baseName = value; }
		}
		private string baseMat;

		[XmlAttribute("BaseMat")]
		public string BaseMat
		{
			get { return baseMat; }
			set { baseMat = value; }
		}
		private string glass;

		[XmlAttribute("Glass")]
		public string Glass
		{
			get { return glass; }
			set { glass = value; }
		}
		private string glassName;

		[XmlAttribute("GlassName")]
		public string GlassName
		{
			get { return glassName; }
			set { glassName = value; }
		}
		private string mapDir;

		/// <summary>
		/// 渲染贴图信息
		/// </summary>
		[XmlAttribute("MapDir")]
		public string MapDir
		{
			get { return mapDir; }
			set { mapDir = value; }
		}

		private string colorName1;

		[XmlAttribute("ColorName1")]
		public string ColorName1
		{
			get { return colorName1; }
			set { colorName1 = value; }
		}

		private string colorNumber1;

		[XmlAttribute("ColorNumber1")]
		public string ColorNumber1
		{
			get { return colorNumber1; }
			set { colorNumber1 = value; }
		}

		private string height;

		[XmlAttribute("height")]
		public string Height
		{
			get { return height; }
			set { height = value; }
		}

		private string reflectValue;

		/// <summary>
		/// With no name given, XmlAttribute uses the property name, so this attribute is written as
		/// lowercase "reflect". The same rule applies to shininess and WccMapDir below.
		/// </summary>
		[XmlAttribute]
		public string reflect
		{
			get { return reflectValue; }
			set { reflectValue = value; }
		}

		private string sHeight;

		[XmlAttribute("SHeight")]
		public string SHeight
		{
			get { return sHeight; }
			set { sHeight = value; }
		}

		private string shininessValue;

		[XmlAttribute]
		public string shininess
		{
			get { return shininessValue; }
			set { shininessValue = value; }
		}

		private string sWidth;

		[XmlAttribute("SWidth")]
		public string SWidth
		{
			get { return sWidth; }
			set { sWidth = value; }
		}

		private string wccMapDir;

		[XmlAttribute]
		public string WccMapDir
		{
			get { return wccMapDir; }
			set { wccMapDir = value; }
		}

		private string width;

		[XmlAttribute("width")]
		public string Width
		{
			get { return width; }
			set { width = value; }
		}

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor. Because other constructors are
		/// declared, removing this one would stop the class from being deserialized.
		/// </summary>
		public Material() { }
		/// <summary>
		/// Fills the fields for a textured material. The glass fields and all size and rendering
		/// fields stay null.
		/// </summary>
		public Material(string partsNumber, string colorName, string baseName, string baseMat, string mapDir)
		{
			this.partsNumber = partsNumber;
			this.colorName = colorName;
			this.baseMat = baseMat;
			this.baseName = baseName;
			this.mapDir = mapDir;
		}

		/// <summary>
		/// A variant for glass materials that sets Glass and GlassName instead of MapDir, which
		/// stays null. Both overloads take the first four parameters in the same order and differ
		/// only in the trailing arguments.
		/// </summary>
		public Material(string partsNumber, string colorName, string baseName, string baseMat, string glass, string glassName)
		{
			this.partsNumber = partsNumber;
			this.colorName = colorName;
			this.baseMat = baseMat;
			this.baseName = baseName;
			this.glass = glass;
			this.glassName = glassName;
		}
	} 
	#endregion

	#region 产品部件
	/// <summary>
	/// The central product-part node. Its attributes describe identity, pricing and counting, and
	/// its child elements (Transform, Material, Var list, CncCode, LinkParts, DrillData, PartsList,
	/// CutShape, Segs) hold the detailed data beneath it.
	/// </summary>
	public class OObject : PriceInfo
	{
		#region 属性
		private string oclass;

		/// <summary>
		/// The property is named Oclass but the XML attribute is "class". The id property below
		/// maps to lowercase "id".
		/// </summary>
		[XmlAttribute("class")]
		public string Oclass
		{
			get { return oclass; }
			set { oclass = value; }
		}
		private string drawerFace;

		[XmlAttribute("DrawerFace")]
		public string DrawerFace
		{
			get { return drawerFace; }
			set { drawerFace = value; }
		}
		private string _id;

		[XmlAttribute("id")]
		public string id
		{
			get { return _id; }
			set { _id = value; }
		}
		private string name;

		[XmlAttribute("Name")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		private string rType;

		[XmlAttribute("RType")]
		public string RType
		{
			get { return rType; }
			set { rType = value; }
		}
		private string doorPanel;

		[XmlAttribute("DoorPanel")]
		public string DoorPanel
		{
			get { return doorPanel; }
			set { doorPanel = value; }
		}
		private string isReport;

		[XmlAttribute("IsReport")]
		public string IsReport
		{
			get { return isReport; }
			set { isReport = value; }
		}
		private string nodeID;

		[XmlAttribute("NodeID")]
		public string NodeID
		{
			get { return nodeID; }
			set { nodeID = value; }
		}
		private string linkCode;

		[XmlAttribute("LinkCode")]
		public string LinkCode
		{
			get { return linkCode; }
			set { linkCode = value; }
		}
		private string sect;

		[XmlAttribute("Sect")]
		public string Sect
		{
			get { return sect; }
			set { sect = value; }
		}
		private string objType;

		[XmlAttribute("ObjType")]
		public string ObjType
		{
			get { return objType; }
			set { objType = value; }
		}
		private string priceType;
		/// <summary>
		/// 对应的价格类型(订货、库存品)
		/// </summary>
		[XmlAttribute("PriceType")]
		public string PriceType
		{
			get { return priceType; }
			set { priceType = value; }
		}
		private string countMode;
		/// <summary>
		/// 统计方式
		/// </summary>

		[XmlAttribute("CountMode")]
		public string CountMode
		{
			get { return countMode; }
			set { countMode = value; }
		}
		private string unit;

		[XmlAttribute("Unit")]
		public string Unit
		{
			get { return unit; }
			set { unit = value; }
		}
		private string count;

		[XmlAttribute("Count")]
		public string Count
		{
			get { return count; }
			set { count = value; }
		}
		private string memo;

		[XmlAttribute("Memo")]
		public string Memo
		{
			get { return memo; }
			set { memo = value; }
		}
		private Transform transform;

		[XmlElement("Transform")]
		public Transform Transform
		{
			get { return transform; }
			set { transform = value; }
		}
		private Material material;

		[XmlElement("Material")]
		public Material Material
		{
			get { return material; }
			set { material = value; }
		}
		/// <summary>
		/// Written as repeated &lt;Var&gt; elements directly under the OObject element, without a
		/// wrapper.
		/// </summary>
		private List<Var> varList;

		[XmlElement("Var")]
		public List<Var> VarList
		{
			get { return varList; }
			set { varList = value; }
		}
		private CncCode cncCode;

		[XmlElement("CncCode")]
		public CncCode CncCode
		{
			get { return cncCode; }
			set { cncCode = value; }
		}
		/// <summary>
		/// The downward link into LinkParts. LinkParts.ParentNode is not serialized, and nothing in
		/// this class sets it to point back here.
		/// </summary>
		private LinkParts linkParts;

		[XmlElement("LinkParts")]
		public LinkParts LinkParts
		{
			get { return linkParts; }
			set { linkParts = value; }
		}
		private DrillData drillData;
		/// <summary>
		/// 孔位信息
		/// </summary>
		[XmlElement("DrillData")]
		public DrillData DrillData
		{
			get { return drillData; }
			set { drillData = value; }
		}

		/// <summary>
		/// Stored as a string, so a check on it compares text such as "1" rather than a number.
		/// </summary>
		private string holeError;

		/// <summary>
		/// 有没有不能打的孔,1为不能打
		/// </summary>
		[XmlAttribute("HoleError")]
		public string HoleError
		{
			get { return holeError; }
			set { holeError = value; }
		}

		private string quantity;

		/// <summary>
		/// Unnamed XmlAttribute, so the attribute name is the property name "Quantity". MatLength,
		/// MatWidth and OpenDir below follow the same rule.
		/// </summary>
		[XmlAttribute]
		public string Quantity
		{
			get { return quantity; }
			set { quantity = value; }
		}

		private string matLength;

		/// <summary>
		/// 板材长度(板材HAVE特有)
		/// </summary>
		[XmlAttribute]
		public string MatLength
		{
			get { return matLength; }
			set { matLength = value; }
		}

		private string matWidth;

		/// <summary>
		/// 板材宽度(板材HAVE特有)
		/// </summary>
		[XmlAttribute]
		public string MatWidth
		{
			get { return matWidth; }
			set { matWidth = value; }
		}

		private string brand;

		/// <summary>
		/// 部件品牌信息
		/// </summary>
		[XmlAttribute("Brand")]
		public string Brand
		{
			get { return brand; }
			set { brand = value; }
		}

		private string specs;

		/// <summary>
		/// 部件规格信息
		/// </summary>
		[XmlAttribute("Specs")]
		public string Specs
		{
			get { return specs; }
			set { specs = value; }
		}


		/// <summary>
		/// Not part of the XML. Each instance starts at 1, including objects produced by
		/// deserialization, until code assigns a value.
		/// </summary>
		private int number = 1;
		/// <summary>
		/// 构件编号
		/// </summary>
		[XmlIgnore]
		public int Number
		{
			get { return number; }
			set { number = value; }
		}

		private string openDir;

		[XmlAttribute]
		public string OpenDir
		{
			get { return openDir; }
			set { openDir = value; }
		}

		private string type;

		[XmlAttribute("Type")]
		public string Type
		{
			get { return type; }
			set { type = value; }
		}


		/// <summary>
		/// Held as text under the same "PGoodsType" attribute name as Handle.PGoodsType and
		/// Face.PGoodsType.
		/// </summary>
		private string pGoodsType;

		/// <summary>
		/// 父阶的五金类型
		/// </summary>
		[XmlAttribute("PGoodsType")]
		public string PGoodsType
		{
			get { return pGoodsType; }
			set { pGoodsType = value; }
		}

		/// <summary>
		/// 父节点
		/// </summary>
		private SingleGroup parentNode;

		/// <summary>
		/// The same XmlIgnore back-reference to SingleGroup as on Face and Handle. It is null after
		/// loading.
		/// </summary>
		[XmlIgnore]
		public SingleGroup ParentNode
		{
			get { return parentNode; }
			set { parentNode = value; }
		}

		private string bomCount;

		/// <summary>
		/// bom统计数(如果配置了替代件并且数量设为0的批量信息,此值为0)
		/// </summary>
		[XmlAttribute("BomCount")]
		public string BomCount
		{
			get { return bomCount; }
			set { bomCount = value; }
		}

		#region 自由造型和板材外型信息
		private string sizeType;

		/// <summary>
		/// 所属开孔类型
		/// </summary>
		[XmlAttribute("SizeType")]
		public string SizeType
		{
			get { return sizeType; }
			set { sizeType = value; }
		}
		private string splitName;

		/// <summary>
		/// 板材板件名称
		/// </summary>
		[XmlAttribute("SplitName")]
		public string SplitName
		{
			get { return splitName; }
			set { splitName = value; }
		}

		private string standardState;

		/// <summary>
		/// 置状态
		/// </summary>
		[XmlAttribute("StandardState")]
		public string StandardState
		{
			get { return standardState; }
			set { standardState = value; }
		}

		private PartsList partsList;

		/// <summary>
		/// 板材板件信息
		/// </summary>
		[XmlElement("PartsList")]
		public PartsList PartsList
		{
			get { return partsList; }
			set { partsList = value; }
		}

		private CutShape cutShape;

		/// <summary>
		/// 构件外形信息
		/// </summary>
		[XmlElement("CutShape")]
		public CutShape CutShape
		{
			get { return cutShape; }
			set { cutShape = value; }
		}
		
		private Segs segs;
		/// <summary>
		/// 钢架
		/// </summary>
		[XmlElement("Segs")]
		public Segs Segs
		{
			get { return segs; }
			set { segs = value; }
		}
		#endregion
		#endregion
		/// <summary>
		/// Required by XmlSerializer, since otherwise the three-argument constructor below would be
		/// the only one.
		/// </summary>
		public OObject() { }
		/// <summary>
		/// Sets only name, objType and oclass. All other fields keep their defaults, so Number is 1
		/// and every reference, list and other string is null.
		/// </summary>
		public OObject(string name, string objType, string oclass)
		{
			this.name = name;
			this.objType = objType;
			this.oclass = oclass;
		}
	}
	#endregion


	#region 配件

	/// <summary>
	/// A named brand entry holding a flat run of &lt;PartsType&gt; elements.
	/// </summary>
	public class PartsBrand
	{
		private string name;

		[XmlAttribute("Name")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		private List<PartsType> partsTypeList;

		[XmlElement("PartsType")]
		public List<PartsType> PartsTypeList
		{
			get { return partsTypeList; }
			set { partsTypeList = value; }
		}
	}
	#endregion
}
