/*
 * Runs three checks on the XML helpers: typed attribute reads that fall back to a caller's
 * default, collection of distinct attribute values from the elements below the root, and indented
 * string output of a document.
 */
using System.Collections.Generic;
using System.Xml;
using CXML_XMLHelper;
using Xunit;

namespace Tests.CXMLXMLHelperTests
{
    public class XmlHelperTests
    {
        [Fact]
        public void TypedAttributeReadKeepsDefaultWhenMissingOrBlank()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<Wall Width=\"240\" Height=\" \" Type=\"2\" Len=\"x\"/>");
            XmlElement wall = doc.DocumentElement;

            int width = 5, height = 7, depth = 9;
            Assert.Equal(240, XMLHelper.New_GetXmlAttract(wall, "Width", ref width));
            // Height holds a single space, and the test expects it to be treated as missing, so
            // the ref default 7 comes back.
            Assert.Equal(7, XMLHelper.New_GetXmlAttract(wall, "Height", ref height));
            // Depth is absent, so the default 9 is kept.
            Assert.Equal(9, XMLHelper.New_GetXmlAttract(wall, "Depth", ref depth));
            // A successful read is expected to write the parsed 240 into the ref variable as well
            // as return it.
            Assert.Equal(240, width);

            Assert.Equal("2", Common_XMLHelper.Select_XMLNode_Value_ByAttribute(wall, "Type", "1"));
            // A missing attribute gives the supplied default "1".
            Assert.Equal("1", Common_XMLHelper.Select_XMLNode_Value_ByAttribute(wall, "Kind", "1"));

            var helper = new Common_XMLHelper();
            float f;
            Assert.True(helper.Select_XMLNode_Value_ByAttribute_ToFloat(wall, "Width", out f));
            Assert.Equal(240f, f);
            // "x" does not parse as a float, so the call is expected to return false and set f to
            // 0.
            Assert.False(helper.Select_XMLNode_Value_ByAttribute_ToFloat(wall, "Len", out f));
            Assert.Equal(0f, f);
        }

        [Fact]
        public void DistinctValuesAreCollectedDepthFirstBelowTheRoot()
        {
            var helper = new Common_XMLHelper();
            helper.LoadXMLStr(
                "<House Room=\"root\"><Floor Room=\"A\"><Wall Room=\"B\"/><!-- c --><Wall Room=\"A\"/></Floor>" +
                "<Floor><Wall><Door Room=\"C\"/></Wall></Floor><Floor Room=\"B\"/></House>");
            // Walking depth-first from Floor A gives A, then B from the first Wall, then A again,
            // then C from the Door, then B; the comment node and the Room-less Floor and Wall add
            // nothing. The root's "root" is excluded and repeats are dropped, which leaves A, B,
            // C.
            Assert.Equal(new List<string> { "A", "B", "C" }, helper.Select_All_DT_ByAttribute("Room"));
        }

        [Fact]
        public void PrettyPrintIndentsAndKeepsContent()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<a x=\"1\"><b>木</b><c/></a>");
            string text = Common_XMLHelper.XMLConvertToString(doc);

            // Carriage returns are removed so the check holds for either line ending; it expects
            // two-space indentation, "<c />" for the empty element, and a declaration with no
            // encoding.
            Assert.Equal(new[] { "<?xml version=\"1.0\"?>", "<a x=\"1\">", "  <b>木</b>", "  <c />", "</a>" },
                text.Replace("\r", "").Split('\n'));
        }
    }
}
