/*
 * Defines a priced accessory record whose descriptive, quantity and size values are all kept as
 * string XML attributes on top of the PriceInfo base, plus a one-attribute holder for a
 * component's shape text. Nothing is parsed or validated, so values round-trip exactly as written.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DataModel.DocumentStructModel
{
	public class Parts : PriceInfo
	{
		#region 多种不同的配件
		private string name;

		[XmlAttribute("Name")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		private string nodeID;

		/// <summary>
		/// With no name given, the attribute takes the property name, NodeID.
		/// </summary>
		[XmlAttribute]
		public string NodeID
		{
			get { return nodeID; }
			set { nodeID = value; }
		}

		private string goodsType;
		[XmlAttribute("GoodsType")]
		public string GoodsType
		{
			get { return goodsType; }
			set { goodsType = value; }
		}
		private string number;

		/// <summary>
		/// Unlike the ComposeGroup quantity, which is an int that is never serialized, this
		/// quantity is a string attribute.
		/// </summary>
		[XmlAttribute("Number")]
		public string Number
		{
			get { return number; }
			set { number = value; }
		}
		private string spec;

		/// <summary>
		/// The property Spec maps to the attribute Specs.
		/// </summary>
		[XmlAttribute("Specs")]
		public string Spec
		{
			get { return spec; }
			set { spec = value; }
		}
		private string brand;

		[XmlAttribute("Brand")]
		public string Brand
		{
			get { return brand; }
			set { brand = value; }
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

		private string width2;

		/// <summary>
		/// Width2, Height2 and Depth2 are written as Width, Height and Depth, so the XML names are
		/// what existing files must match.
		/// </summary>
		[XmlAttribute("Width")]
		public string Width2
		{
			get { return width2; }
			set { width2 = value; }
		}
		private string height2;

		[XmlAttribute("Height")]
		public string Height2
		{
			get { return height2; }
			set { height2 = value; }
		}
		private string depth2;

		[XmlAttribute("Depth")]
		public string Depth2
		{
			get { return depth2; }
			set { depth2 = value; }
		}

		#endregion
	}
	#region 造型数据信息
	/// <summary>
	/// 构件的造型信息
	/// </summary>
	public class CutShape
	{
		private string shape;
		[XmlAttribute("Shape")]
		public string Shape
		{
			get { return shape; }
			set { shape = value; }
		}
	}
	#endregion
}
