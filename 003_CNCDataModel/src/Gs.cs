/*
 * Defines XmlSerializer-mapped containers for the CNC data model: a named drill set holding Drill
 * entries, a product box described by size and base material, and a named group of Link fittings.
 * Every value is a plain text attribute apart from the two lists, which are written as repeated
 * child elements, and no member validates or converts what it stores.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CNCDataModel
{
    //钻头数据
    public class DrillData
    {
        //名称
        private string name;
        //钻头列表版
        private List<Drill> drillList;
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
        /// 钻头列表
        /// </summary>
        [XmlElement("Drill")]
        public List<Drill> DrillList
        {
            // XmlElement on a list drops the wrapping element, so each Drill appears as a sibling
            // <Drill> directly under the DrillData element; the field stays null until something
            // assigns a list.
            get { return drillList; }
            set { drillList = value; }
        }
    }
    //产品
	public class Box
	{
		//宽
		private string wwidth;
		//深
		private string wdepth;
		//高
		private string wheight;
		//底材种类
		private string boxType;
		//底材材质
		private string baseMat;
		//底材名称
		private string baseName;
		//类型
		private string wType;
		//固定等级
		private string fixClass;
		/// <summary>
		/// 宽
		/// </summary>
        [System.Xml.Serialization.XmlAttribute("width")]
	    public string width {
		    // Sizes are kept as raw text, so a value such as "600" passes through unchanged and
		    // any unit or number parsing falls to the caller.
		    get {
			    return wwidth;
		    }
		    set {
			    wwidth = value;
		    }
	    }
        /// <summary>
        /// 深
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("depth")]
        public string depth
        {
            get
            {
                return wdepth;
            }
            set
            {
                wdepth = value;
            }
        }
        /// <summary>
        /// 高
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("height")]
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
		/// 底材种类
		/// </summary>
		[XmlAttribute()]
		public string BoxType
		{
			get
			{
				return boxType;
			}
			set
			{
				boxType = value;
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
		/// 类型
		/// </summary>
		[XmlAttribute()]
		public string type
		{
			// XmlAttribute() with no name takes the property name, so this writes a lowercase type
			// attribute, just as BoxType becomes a BoxType attribute.
			get
			{
				return wType;
			}
			set
			{
				wType = value;
			}
		}
		/// <summary>
		/// 固定等级
		/// </summary>
		[XmlAttribute()]
		public string FixClass
		{
			get
			{
				return fixClass;
			}
			set
			{
				fixClass = value;
			}
		}
	}

    //连接部件
    public class LinkParts
    {
        //名称
        private string name;
        //LinkList
        private List<Link> linkList;
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        [XmlElement("Link")]
        public List<Link> LinkList
        {
            // Same layout as DrillList: each Link is written as its own <Link> element directly
            // under LinkParts, and the list is null until assigned.
            get { return linkList; }
            set { linkList = value; }
        }
    }
}
