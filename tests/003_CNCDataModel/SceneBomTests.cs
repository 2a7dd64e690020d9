/*
 * Deserializes a small SceneBOM string with XmlSerializer and checks that its attributes and its
 * nested ComposeGroup, SingleGroup, Object, Var and CncCode elements land on the CNCDataModel
 * properties the test names.
 */
using System.IO;
using System.Xml.Serialization;
using CNCDataModel;
using Xunit;

namespace Tests.CNCDataModelTests
{
    public class SceneBomTests
    {
        [Fact]
        public void BomXmlIsReadDownToObjectVars()
        {
            const string xml =
                "<SceneBOM count=\"1\" OrderCode=\"D001\">" +
                "<ComposeGroup Name=\"柜\" NodeID=\"G1\" Count=\"2\">" +
                "<SingleGroup Name=\"底柜\" NodeID=\"S1\" width=\"800\">" +
                "<Object class=\"panel\" Name=\"左侧板\" NodeID=\"O1\" ObjType=\"板\">" +
                "<Var Name=\"L\" NickName=\"Length\" Value=\"720\"/>" +
                "<Var Name=\"W\" NickName=\"Width\" Value=\"560\"/>" +
                "<CncCode Code=\"C1\"/>" +
                "</Object>" +
                "<Object Name=\"背板\" NodeID=\"O2\"/>" +
                "</SingleGroup></ComposeGroup></SceneBOM>";

            var bom = (SceneBOM)new XmlSerializer(typeof(SceneBOM)).Deserialize(new StringReader(xml));

            Assert.Equal("D001", bom.OrderCode);
            ComposeGroup group = Assert.Single(bom.ComposeGroupList);
            // The Count attribute "2" is expected back as a number, while the lowercase width
            // attribute on SingleGroup is expected as the string "800".
            Assert.Equal(2, group.Count);
            SingleGroup single = Assert.Single(group.SingleGroupList);
            Assert.Equal("800", single.Width);
            // The second Object, 背板, has no Vars or CncCode, yet it must still be listed, so the
            // count is 2.
            Assert.Equal(2, single.ObjectList.Count);
            OObject panel = single.ObjectList[0];
            Assert.Equal("panel", panel.Oclass);
            // The Vars are expected in document order, L before W; NickName and Value are paired
            // so that both attributes are checked at once.
            Assert.Equal(new[] { "Length=720", "Width=560" },
                panel.VarList.ConvertAll(v => v.NickName + "=" + v.Value));
            Assert.Equal("L", panel.VarList[0].Name);
            Assert.Equal("C1", panel.CncCode.Code);
        }
    }
}
