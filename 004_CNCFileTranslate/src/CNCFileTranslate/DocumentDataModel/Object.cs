/*
 * Models one part read from XML by XmlSerializer. Attributes hold its identifiers, and child
 * elements hold its variables, drill data, CNC code, material, link parts, transform, and cut and
 * hole shapes. The three lookups scan Var by NickName, so Var must be non-null before any of them
 * is called, because foreach over a null list throws.
 */
using CNCFileTranslate.DataModel;
using CNCFileTranslate.DocumentDataModel;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows;
using ModelX;
using Var = CNCDataModel.Var;
using HoleShape = CNCDataModel.HoleShape;

namespace CNCFileTranslate.DocumentDataModel
{
    public class Object : ProductInfo
    {
        public SingleGroup ParentSingle = null;

        [XmlAttribute("class")]
        public string cclass { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string LinkCode { get; set; }

        [XmlAttribute]
        public string Memo { get; set; }

        [XmlElement]
        public List<Var> Var { get; set; } = null;

        [XmlElement]
        public List<DrillData> DrillData { get; set; } = null;

        [XmlElement]
        public CncCode CncCode { get; set; }

        [XmlIgnore]
        public string CncPath { get; set; }

        [XmlElement]
        public Material Material { get; set; }

        [XmlElement]
        public LinkParts LinkParts { get; set; } = null;

        [XmlElement]
        public Transform Transform { get; set; } = null;

        [XmlAttribute]
        public string ObjType { get; set; }

        [XmlAttribute]
        public string NodeID { get; set; }

        [XmlAttribute]
        public string UnitName { get; set; }

        /// <summary>
        /// The serializer ignores count, area and thickness, which start at zero and are filled
        /// only by code after loading.
        /// </summary>
        [XmlIgnore]
        public int count { get; set; } = 0;

        [XmlIgnore]
        public double area { get; set; } = 0;

        [XmlIgnore]
        public double thickness { get; set; } = 0;

        [XmlAttribute]
        public string DrawerFace { get; set; }

        /// <summary>
        /// Sect, SingleName and ComposeName carry no Xml attribute, so XmlSerializer maps them to
        /// child elements of the same name.
        /// </summary>
        public string Sect { get; set; }

        public string SingleName { get; set; }

        public string ComposeName { get; set; }

        public double getVarValue(string name)
        {
            double value = 0;
            foreach (var var in Var)
            {
                if (var.NickName == name)
                    value = Convert.ToDouble(var.Value);
            }

            return value;
        }

        /// <summary>
        /// Runs the same scan without parsing and returns the last matching Value, or null if
        /// nothing matches.
        /// </summary>
        public string getVarString(string name)
        {
            string value = null;
            foreach (var var in Var)
            {
                if (var.NickName == name)
                    value = var.Value;
            }
            return value;
        }

        /// <summary>
        /// Returns the last matching Var object itself, or null.
        /// </summary>
        public Var getVar(string name)
        {
            Var value = null;
            foreach (var var in Var)
            {
                if (var.NickName == name)
                    value = var;
            }
            return value;
        }

        [XmlElement("CutShape")]
        public CutShape CutShape { get; set; } = null;

        [XmlElement("HoleShape")]
        public HoleShape HoleShape { get; set; } = null;
    }
}
