/*
 * Runs UpdateInfoServices, ShareServices and UploadModelServices against the fixture's server at
 * DecorationWeb. Each test seeds the server's lists and asserts on the parsed results. The server
 * is shared, so each test uses its own sign, company or serial to keep rows left by other tests
 * out of its results.
 */
using BRIRIVIK.Helper;
using BririVik;
using CloudService;
using Cynenor_Common;
using System.Linq;
using Xunit;

namespace Tests.BririVik
{
    /// <summary>
    /// The REST clients (update news, cloud share, the user's model library) against the stand-in.
    /// </summary>
    [Collection("CloudService")]
    public class WebApiTests
    {
        private readonly CloudServer server;

        public WebApiTests(CloudServiceFixture fixture)
        {
            server = fixture.Server;
            WebSetting.DecorationWeb = fixture.BaseUrl;
        }

        [Fact]
        public void UpdateNews_ListIsNewestVersionFirst_AndTitleCarriesAdvertsAndNews()
        {
            // Versions "1.2" and "1.10" are expected in the order 1.10, then 1.2. That is a
            // numeric order; a plain string sort would put "1.2" first. The OTHER sign must not
            // appear.
            server.UpdateNotes.Add(new CloudServer.UpdateNote { Sign = "NEWS", Id = "1", Name = "v1.2 notes", Version = "1.2" });
            server.UpdateNotes.Add(new CloudServer.UpdateNote { Sign = "NEWS", Id = "2", Name = "v1.10 notes", Version = "1.10" });
            server.UpdateNotes.Add(new CloudServer.UpdateNote { Sign = "OTHER", Id = "3", Name = "other", Version = "9.0" });
            var title = new CloudServer.TitleInfo { Title = "公告" };
            // An advert is an image address followed by a target address. A news item is a title,
            // an address and a date.
            title.Adverts.Add(new[] { "http://img/1.png", "http://target/1" });
            title.News.Add(new[] { "新闻", "http://news/1.html", "2026-12-01" });
            server.Titles["NEWS"] = title;

            var list = UpdateInfoServices.GetSignDataList("1", "NEWS");
            var pic = UpdateInfoServices.GetTitleSignDataList("NEWS");

            Assert.Equal(new[] { "v1.10 notes", "v1.2 notes" }, list.Data.Select(x => x.Name));
            Assert.Equal("公告", pic.titleModel.Name);
            // TargetUrl is expected to hold the second element of the advert pair.
            Assert.Equal("http://target/1", pic.AdvertisementList.Single().TargetUrl);
            Assert.Equal("http://news/1.html", pic.NewsStartedList.Single().Url);
        }

        [Fact]
        public void ShareUser_FirstCallRegisters_SecondFindsTheSameId()
        {
            // The same query twice: the first registers the user, and the second must return the
            // same ID with 已经注册过 in Msg.
            var first = ShareServices.GetShareUser("user=u1&sn=SN-SHARE&company=ACME");
            var again = ShareServices.GetShareUser("user=u1&sn=SN-SHARE&company=ACME");

            Assert.True(first.ID > 0);
            Assert.Equal(first.ID, again.ID);
            Assert.Contains("已经注册过", again.Msg);
        }

        [Fact]
        public void ShareFilters_HousesAndCabinetsOfTheCompany()
        {
            // Only ACME's house row should supply house styles and only its non-house row should
            // supply cabinet types. OTHER's row should feed neither.
            server.SharedItems.Add(new CloudServer.SharedItem { Company = "ACME", IsHouse = true, Style = "现代", Type = "两室" });
            server.SharedItems.Add(new CloudServer.SharedItem { Company = "ACME", IsHouse = false, Style = "欧式", Type = "衣柜" });
            server.SharedItems.Add(new CloudServer.SharedItem { Company = "OTHER", IsHouse = true, Style = "中式", Type = "三室" });

            var house = ShareServices.Gethouse("ACME");
            var cabinet = ShareServices.GetCabinet("ACME");

            Assert.Equal(new[] { "现代" }, house.Styles);
            Assert.Equal(new[] { "衣柜" }, cabinet.Types);
        }

        [Fact]
        public void ModelLibrary_ListsTheUsersModels_AndDeletesOne()
        {
            server.Products.Add(new CloudServer.Product { Id = "p1", Sf = "SN-LIB", Name = "椅子", PlantTypeName = "地面" });
            server.Products.Add(new CloudServer.Product { Id = "p2", Sf = "SN-LIB", Name = "灯", PlantTypeName = "顶面" });
            server.Products.Add(new CloudServer.Product { Id = "p3", Sf = "SN-OTHER", Name = "门" });

            // p3 belongs to another serial and is excluded, leaving 椅子 and 灯 in seeded order.
            var before = UploadModelServices.GetDataList(1, "SN-LIB", "0", 0);
            var deleted = UploadModelServices.Delete("SN-LIB", "p1");
            // The second delete of p1 must fail, since the first one removed it.
            var missing = UploadModelServices.Delete("SN-LIB", "p1");
            var after = UploadModelServices.GetDataList(1, "SN-LIB", "0", 0);

            Assert.Equal(new[] { "椅子", "灯" }, before.DataList.Select(x => x.Name));
            Assert.True(deleted.Success);
            Assert.False(missing.Success);
            Assert.Equal(new[] { "灯" }, after.DataList.Select(x => x.Name));
        }

        [Fact]
        public void ModelLibraryTypes_AddChildRenameAndDeleteWithChildren()
        {
            AppSettingUser.SerialCode = "SN-TYPES";
            // Arguments, as these calls use them: id "0" with action "0" adds, and action "1"
            // renames the given id. The parent is "-1" for a root or a type id. Data returns the
            // new id as a string.
            string root = UploadModelServices.EditUserPartsType("0", "-1", "0", "柜子").Data;
            string child = UploadModelServices.EditUserPartsType("0", root, "0", "吊柜").Data;
            UploadModelServices.EditUserPartsType(child, root, "1", "上柜");

            var types = UploadModelServices.GetUserPartsType();
            // Deleting the root also removes its child, so the later list for SN-TYPES is empty.
            var del = UploadModelServices.DelUserPartsType(root);

            Assert.Equal("上柜", types.Single(t => t.Id.ToString() == child).Name);
            // ParentId is an int, so the string id from Data is parsed before comparing.
            Assert.Equal(int.Parse(root), types.Single(t => t.Id.ToString() == child).ParentId);
            Assert.True(del.Success);
            Assert.Empty(UploadModelServices.GetUserPartsType());
        }

        [Fact]
        public void MaterialsStylesAndFrontEnds_OfTheClient()
        {
            // Materials and styles are seeded with the lower-case client and model URLs with the
            // upper-case one. All are expected to match ClientName PELNERIX.
            AppSettingUser.ClientName = "PELNERIX";
            server.Materials.Add(new CloudServer.NamedItem { Client = "pelnerix", Id = "m1", Name = "橡木" });
            server.Styles.Add(new CloudServer.NamedItem { Client = "pelnerix", Id = "s1", Name = "北欧" });
            server.Styles.Add(new CloudServer.NamedItem { Client = "other", Id = "s2", Name = "中式" });
            server.ModelUrls.Add(new CloudServer.NamedItem { Client = "PELNERIX", Name = "web", Url = "http://front/" });

            Assert.Equal("橡木", UploadModelServices.GetMat().Single().Name);
            Assert.Equal("北欧", UploadModelServices.GetStyle().Single().Name);
            Assert.Equal("http://front/", UploadModelServices.GetModelUrl().Single().Url);
        }
    }
}
