/*
 * Maps one <Object> element of the scene XML, and its cutting outline, onto classes that
 * XmlSerializer can read and write. OObject keeps almost every value as a string attribute, so
 * nothing is parsed or checked at load time and callers convert values such as Price or Count
 * themselves. Nested parts (material, variables, shapes, CNC code, drilling, transform, segments)
 * are child elements. CutShape is the type behind OObject.CutShape and likewise holds only string
 * attributes. Both classes rely on the implicit public parameterless constructor that
 * XmlSerializer needs.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CNCDataModel
{
    /// <summary>
    /// The property declarations fix the XML names: where an attribute gives an explicit name, that
    /// name is used, otherwise the property name itself is written, so renaming a property that has
    /// no explicit name changes the file format.
    /// </summary>
    public class OObject
    {
        private string oclass;
        private string holeError;
        private string linkCode;
        private string name;
        private string crmName;
        private string nodeID;
        private string unitName;
        private string objType;
        private string price;
        private string countMode;
        private string unit;
        private string count;
        private string drawerFace;
        private string memo;
        private string sect;
        private Material material;
        private List<Var> varList;
        private CutShape cutShape;
        private FinishShape finishShape;
        private HoleShape holeShape;
        private CncCode cncCode;
        private PartsList partsList;
        private LinkParts linkParts;
        private DrillData drillData;
        private Transform transform;
        private string singleName;
        private string composeName;
        private Segs segs;
        /// <summary>
        /// This public field has no XmlIgnore, so XmlSerializer handles it like a member element
        /// named ParentSingle. Nothing in this class assigns it, so after loading it stays null
        /// unless the input carries such an element.
        /// </summary>
        public SingleGroup ParentSingle;
        private string number;
        private string proClass;
        private string crmVis;
        private string brand;
        private string specs;
        private string otherProp;


        /// <summary>
        /// The XML attribute is named class, which is a C# keyword, so the property has a different
        /// name and carries an explicit attribute name.
        /// </summary>
        [XmlAttribute("class")]
        public string Oclass
        {
            get { return this.oclass; }
            set { this.oclass = value; }
        }
        [XmlAttribute("HoleError")]
        public string HoleError
        {
            get { return this.holeError; }
            set { this.holeError = value; }
        }
        [XmlAttribute]
        public string LinkCode
        {
            get { return this.linkCode; }
            set { this.linkCode = value; }
        }
        [XmlAttribute("Name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        [XmlAttribute]
        public string CrmName
        {
            get { return this.crmName; }
            set { this.crmName = value; }
        }
        [XmlAttribute("NodeID")]
        public string NodeID
        {
            get { return this.nodeID; }
            set { this.nodeID = value; }
        }
        [XmlAttribute]
        public string UnitName
        {
            get { return this.unitName; }
            set { this.unitName = value; }
        }
        [XmlAttribute("ObjType")]
        public string ObjType
        {
            get { return this.objType; }
            set { this.objType = value; }
        }
        [XmlAttribute("Price")]
        public string Price
        {
            get { return this.price; }
            set { this.price = value; }
        }
        [XmlAttribute("CountMode")]
        public string CountMode
        {
            get { return this.countMode; }
            set { this.countMode = value; }
        }
        [XmlAttribute("Unit")]
        public string Unit
        {
            get { return this.unit; }
            set { this.unit = value; }
        }
        /// <summary>
        /// The value is kept as text: Count="2" is stored as "2", and a non-numeric value loads
        /// without error, so any arithmetic must parse it first.
        /// </summary>
        [XmlAttribute("Count")]
        public string Count
        {
            get { return this.count; }
            set { this.count = value; }
        }
        [XmlAttribute]
        public string DrawerFace
        {
            get { return this.drawerFace; }
            set { this.drawerFace = value; }
        }
        [XmlAttribute("Memo")]
        public string Memo
        {
            get { return this.memo; }
            set { this.memo = value; }
        }
        [XmlAttribute]
        public string Sect
        {
            get { return this.sect; }
            set { this.sect = value; }
        }
        [XmlElement("Material")]
        public Material Material
        {
            get { return this.material; }
            set { this.material = value; }
        }
        /// <summary>
        /// There is no wrapper element: each Var child becomes one list entry in document order,
        /// and a null list writes no Var elements.
        /// </summary>
        [XmlElement("Var")]
        public List<Var> VarList
        {
            get { return this.varList; }
            set { this.varList = value; }
        }
        [XmlElement("CutShape")]
        public CutShape CutShape
        {
            get { return this.cutShape; }
            set { this.cutShape = value; }
        }
        [XmlElement("FinishShape")]
        public FinishShape FinishShape
        {
            get { return this.finishShape; }
            set { this.finishShape = value; }
        }
        [XmlElement("HoleShape")]
        public HoleShape HoleShape
        {
            get { return this.holeShape; }
            set { this.holeShape = value; }
        }
        [XmlElement("CncCode")]
        public CncCode CncCode
        {
            get { return this.cncCode; }
            set { this.cncCode = value; }
        }
        [XmlElement("PartsList")]
        public PartsList PartsList
        {
            get { return this.partsList; }
            set { this.partsList = value; }
        }
        [XmlElement("LinkParts")]
        public LinkParts LinkParts
        {
            get { return this.linkParts; }
            set { this.linkParts = value; }
        }
        [XmlElement("DrillData")]
        public DrillData DrillData
        {
            get { return this.drillData; }
            set { this.drillData = value; }
        }
        /// <summary>
        /// With no name given, the element is named Transform after the property.
        /// </summary>
        [XmlElement]
        public Transform Transform
        {
            get { return this.transform; }
            set { this.transform = value; }
        }
        /// <summary>
        /// This member has no XML attribute, so it is read and written as a child element
        /// &lt;SingleName&gt; rather than as an attribute, unlike its neighbouring string members;
        /// the same holds for ComposeName, Brand and Specs.
        /// </summary>
        public string SingleName
        {
            get { return this.singleName; }
            set { this.singleName = value; }
        }

        public string ComposeName
        {
            get { return this.composeName; }
            set { this.composeName = value; }
        }
        /// <summary>
        /// Null string attributes are left out when writing, so an unset Number simply does not
        /// appear in the output.
        /// </summary>
        [XmlAttribute("Number")]
        public string Number
        {
            get { return this.number; }
            set { this.number = value; }
        }
        [XmlAttribute("ProClass")]
        public string ProClass
        {
            get { return this.proClass; }
            set { this.proClass = value; }
        }
        [XmlAttribute("CrmVis")]
        public string CrmVis
        {
            get { return this.crmVis; }
            set { this.crmVis = value; }
        }
        [XmlAttribute("OtherProp")]
        public string OtherProp
        {
            get { return this.otherProp; }
            set { this.otherProp = value; }
        }

        /// <summary>
        /// Segs is a single optional child element; when the property is null, no &lt;Segs&gt;
        /// element is written.
        /// </summary>
        [XmlElement("Segs")]
        public Segs Segs
        {
            get { return this.segs; }
            set { this.segs = value; }
        }

        public string Brand
        {
            get { return brand; }
            set { brand = value; }
        }

        public string Specs
        {
            get { return specs; }
            set { specs = value; }
        }
    }



    /// <summary>
    /// Every value here is raw attribute text, so a Closed value of "1" or "true" is kept exactly
    /// as written and left to callers to interpret.
    /// </summary>
    public class CutShape
    {
        private string newData;
        private string shape;
        private string knifeZpos;
        private string knifeNumber;
        private string closed;

        /// <summary>
        /// No name is given, so the attribute is written as NewData.
        /// </summary>
        [XmlAttribute]
        public string NewData
        {
            get { return this.newData; }
            set { this.newData = value; }
        }

        [XmlAttribute("Shape")]
        public string Shape
        {
            get { return this.shape; }
            set { this.shape = value; }
        }
        [XmlAttribute("KnifeZpos")]
        public string KnifeZpos
        {
            get { return this.knifeZpos; }
            set { this.knifeZpos = value; }
        }
        [XmlAttribute("KnifeNumber")]
        public string KnifeNumber
        {
            get { return this.knifeNumber; }
            set { this.knifeNumber = value; }
        }
        [XmlAttribute("Closed")]
        public string Closed
        {
            get { return this.closed; }
            set { this.closed = value; }
        }

    }
}
