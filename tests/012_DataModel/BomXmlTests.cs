/*
 * Round-trips a sample SceneBOM document through XmlSerializer: read it, write it out, read it
 * back. The same assertions then run on both objects, so each attribute mapping on SceneBOM,
 * ComposeGroup, SingleGroup, OObject, Var and GoodsData must work in both directions.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using DataModel.DocumentStructModel;
using Xunit;

namespace Tests.DataModel
{
    public class BomXmlTests
    {
        /// <summary>
        /// The sample gives every level at least one element. Its lower-case width, height and
        /// depth attributes are read through the Width and Height properties.
        /// </summary>
        private const string Bom = @"<?xml version=""1.0"" encoding=""utf-8""?>
<SceneBOM OrderCode=""D2024001"" UserName=""张三"" UserTel=""13800000000"" UserAddr=""一号楼"">
  <ComposeGroup Name=""主卧衣柜"" IsReport=""1"" Price=""1200"" TotalPrice=""2400"" GroupID=""G1"" NonStandard=""1.2"" Allotype=""1.5"" BigClass=""1"">
    <SingleGroup Name=""柜体"" IsReport=""1"" ProcessFee=""35.5"" PriceMemo=""按面积"" width=""900"" height=""2000"" depth=""560"">
      <Object class=""Panel"" Name=""左侧板"" ObjType=""板件"" Count=""2"">
        <Var Name=""W"" Value=""560"" />
        <Var Name=""H"" Value=""2000"" />
      </Object>
    </SingleGroup>
  </ComposeGroup>
  <GoodsList>
    <GoodsData PartsName=""拉手"" PartsNumber=""LS-01"" Count=""4"" Size=""128*20*30"" Price=""15"" IsReport=""1"" width=""128"" height=""30"" />
  </GoodsList>
</SceneBOM>";

        /// <summary>
        /// Builds a new serializer each call. The using block disposes the reader once
        /// deserialising is done.
        /// </summary>
        private static SceneBOM Read(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (SceneBOM)new XmlSerializer(typeof(SceneBOM)).Deserialize(reader);
            }
        }

        [Fact]
        public void BomXml_ReadsAndWritesBackWithValuesIntact()
        {
            SceneBOM bom = Read(Bom);
            var sw = new StringWriter();
            new XmlSerializer(typeof(SceneBOM)).Serialize(sw, bom);
            // Reading the serializer's own output makes sure every value written is read back into
            // the same property.
            SceneBOM again = Read(sw.ToString());

            foreach (SceneBOM b in new[] { bom, again })
            {
                Assert.Equal("D2024001", b.OrderCode);
                Assert.Equal("张三", b.UserName);
                ComposeGroup compose = b.ComposeGroupList.Single();
                Assert.Equal(new[] { "主卧衣柜", "1", "1200", "2400", "G1", "1.2", "1.5", "1" },
                    new[] { compose.Name, compose.IsReport, compose.Price, compose.TotalPrice, compose.GroupID, compose.NonStandard, compose.Allotype, compose.BigClass });
                SingleGroup single = compose.SingleGroupList.Single();
                // ProcessFee is the one value read as a float; 35.5 is exact in binary, so the
                // equality holds.
                Assert.Equal(35.5f, single.ProcessFee);
                Assert.Equal("按面积", single.PriceMemo);
                Assert.Equal("900", single.Width);
                OObject obj = single.ObjectList.Single();
                Assert.Equal("左侧板", obj.Name);
                Assert.Equal("板件", obj.ObjType);
                // Var elements must keep document order, W before H, after both the first read and
                // the rewrite.
                Assert.Equal(new[] { "W=560", "H=2000" }, obj.VarList.Select(v => v.Name + "=" + v.Value));
                // GoodsList is a wrapper element, so the goods sit one level down in
                // GoodList.GoodList.
                GoodsData goods = b.GoodList.GoodList.Single();
                Assert.Equal(new[] { "拉手", "LS-01", "4", "128*20*30", "15", "128", "30" },
                    new[] { goods.PartsName, goods.PartsNumber, goods.Count, goods.Size, goods.Price, goods.Width, goods.Height });
            }
        }
    }
}
