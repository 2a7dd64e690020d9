/*
 * Checks DecorationServices against the shared CloudServer: the plans of a serial and the goods of
 * one plan. The constructor points WebSetting.DecorationWeb at the fixture's base URL. The fact
 * fills the server's Plans, PartsBaseProducts and PlanGoods lists before it calls the service.
 */
using BRIRIVIK;
using BRIRIVIK.Helper;
using CloudService;
using System.Linq;
using Xunit;

namespace Tests.BririVik
{
    /// <summary>
    /// The smart-decoration plans of a serial and the goods of one plan (DecorationServices).
    /// </summary>
    [Collection("CloudService")]
    public class DecorationPlanTests
    {
        private readonly CloudServer server;

        public DecorationPlanTests(CloudServiceFixture fixture)
        {
            server = fixture.Server;
            WebSetting.DecorationWeb = fixture.BaseUrl;
        }

        // A plan's goods come with their surface and product row; another serial's plan gives this serial nothing.
        [Fact]
        public void Plans_OfTheSerial_AndTheGoodsOfAPlan()
        {
            // Two plans on different serials. pl2 belongs to SN-OTHER, so asking for its goods
            // under SN-PLAN is expected to give an empty list.
            server.Plans.Add(new CloudServer.Plan { Sf = "SN-PLAN", Id = "pl1", Name = "北欧客厅", ImgPath = "files/pl1.jpg" });
            server.Plans.Add(new CloudServer.Plan { Sf = "SN-OTHER", Id = "pl2", Name = "中式书房" });
            server.PartsBaseProducts.Add(new CloudServer.PartsBaseProduct { Client = "planco", Id = 701, Name = "墙纸", No = "P701", PlantTypeName = "墙面", Flag = 2 });
            server.PartsBaseProducts.Add(new CloudServer.PartsBaseProduct { Client = "planco", Id = 702, Name = "沙发", No = "P702", PlantTypeName = "地面" });
            // Goods link plans to product ids. pl1 lists 701 and then 702, and the asserted order
            // "墙面", "地面" follows that order.
            server.PlanGoods.Add(new CloudServer.PlanGood { PlanId = "pl1", ProductId = 701 });
            server.PlanGoods.Add(new CloudServer.PlanGood { PlanId = "pl1", ProductId = 702 });
            server.PlanGoods.Add(new CloudServer.PlanGood { PlanId = "pl2", ProductId = 702 });

            // Single asserts exactly one plan for this serial, so the plan of SN-OTHER must not be
            // returned.
            var plan = DecorationServices.GetPlan("SN-PLAN").Single();
            var goods = DecorationServices.GetPlanList("SN-PLAN", "pl1");
            var foreign = DecorationServices.GetPlanList("SN-PLAN", "pl2");

            Assert.Equal(new[] { "pl1", "北欧客厅", "files/pl1.jpg" }, new[] { plan.Id, plan.Name, plan.ImgPath });
            Assert.Equal(new[] { "墙面", "地面" }, goods.DataList.Select(g => g.PlantTypeName));
            Assert.Equal(2, goods.DataList[0].Flag);
            // The second good's product row comes from the matching PartsBaseProduct, whose No
            // "P702" becomes pno.
            Assert.Equal("P702", goods.DataList[1].Product.pno);
            Assert.Empty(foreign.DataList);
        }
    }
}
