/*
 * Runs the product-library browse calls of RightMenuServices, plus UploadModelServices.GetStyle,
 * against the shared CloudServer from CloudServiceFixture. Each test seeds the server's lists and
 * asserts what the client parses back. The constructor points the server's FilesDir at a fresh
 * temp folder and aims every WebSetting address at the fixture's base URL, so package links and
 * MD5 checks use files the test itself wrote. Dispose puts FilesDir back, resets PageRows and
 * deletes the folder. Client names are set in upper case while seeded rows use lower case, so the
 * assertions rely on the server pairing them despite the case difference.
 */
using BRIRIVIK;
using BRIRIVIK.Helper;
using BririVik;
using CloudService;
using Cynenor_Common;
using Cynenor_Common.Helper;
using LorriVo;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests.BririVik
{
    /// <summary>
    /// The product-library panel's browse calls (RightMenuServices) against the stand-in: the parts-base types and goods,
    /// the colour and style filters, the favourites, and the online custom products.
    /// </summary>
    [Collection("CloudService")]
    public class ProductLibraryTests : IDisposable
    {
        private readonly CloudServer server;
        /// <summary>
        /// Kept so Dispose can restore the folder the server used before, since the same server
        /// instance serves every class in the collection.
        /// </summary>
        private readonly string oldFilesDir;
        /// <summary>
        /// xUnit builds a new instance per test, so the GUID gives each test its own folder for the
        /// server to serve files from.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lib_" + Guid.NewGuid().ToString("N"));

        public ProductLibraryTests(CloudServiceFixture fixture)
        {
            server = fixture.Server;
            oldFilesDir = server.FilesDir;
            Directory.CreateDirectory(dir);
            server.FilesDir = dir;
            // The chained assignment runs right to left, so all five addresses end up equal to the
            // fixture's base URL.
            WebSetting.DecorationWeb = WebSetting.UrlPartsBase = WebSetting.UrlPartsBaseType = WebSetting.UrlPartsBaseDownLoad = WebSetting.WebInterUrl = fixture.BaseUrl;
        }

        public void Dispose()
        {
            server.FilesDir = oldFilesDir;
            // The paging test lowers PageRows to 2 on the shared server; resetting it keeps later
            // tests from getting two-row pages.
            server.PageRows = 20;
            Directory.Delete(dir, true);
        }

        // A type's goods take in its sub-types' goods; name and style narrow them; newest first, page by page.
        [Fact]
        public void PartsBase_TypeTree_AndTheGoodsOfATypeFilteredAndPaged()
        {
            AppSettingUser.ClientName = "LIBCO";
            // Type "12" belongs to another client and must not appear. The expected order puts the
            // parent 家具 before its child 椅子 even though its Seq is higher.
            server.PartsBaseTypes.Add(new CloudServer.PartsBaseType { Client = "libco", Id = "10", Name = "家具", Seq = 2 });
            server.PartsBaseTypes.Add(new CloudServer.PartsBaseType { Client = "libco", Id = "11", Pid = "10", Name = "椅子", Seq = 1 });
            server.PartsBaseTypes.Add(new CloudServer.PartsBaseType { Client = "other", Id = "12", Name = "灯具" });
            // Product 501 sits under sub-type "11", so it should still appear when type "10" is
            // queried. Product 504 is another client's and is excluded.
            server.PartsBaseProducts.Add(new CloudServer.PartsBaseProduct { Client = "libco", Id = 501, TypeId = "11", Name = "餐椅", No = "P501", StyleId = "s1", Package = "files/P501.cxp" });
            server.PartsBaseProducts.Add(new CloudServer.PartsBaseProduct { Client = "libco", Id = 502, TypeId = "10", Name = "书椅", No = "P502", StyleId = "s2" });
            server.PartsBaseProducts.Add(new CloudServer.PartsBaseProduct { Client = "libco", Id = 503, TypeId = "10", Name = "书桌", No = "P503", StyleId = "s1" });
            server.PartsBaseProducts.Add(new CloudServer.PartsBaseProduct { Client = "other", Id = 504, TypeId = "10", Name = "椅" });
            // Three matching goods at two rows per page: page one holds Ids 503 and 502, page two
            // holds 501, and PageCount is 2.
            server.PageRows = 2;
            var rs = new RightMenuServices();

            var types = rs.SelectPartsBasePartsType(1);
            // The two page queries differ only in the first argument, the page number. The chairs
            // query adds a name filter as the third argument and a style id as the seventh.
            ModelProductList page1 = rs.SelectPartsBase("1", "10", "", "SN-LIB", "0", "2", "", "", 1);
            ModelProductList page2 = rs.SelectPartsBase("2", "10", "", "SN-LIB", "0", "2", "", "", 1);
            // Name "椅" matches 餐椅 and 书椅, and style s1 matches 餐椅 and 书桌. Only 餐椅 (P501) passes
            // both, so Single succeeds.
            ModelProductList chairs = rs.SelectPartsBase("1", "10", "椅", "SN-LIB", "0", "2", "s1", "", 1);

            Assert.Equal(new[] { "家具", "椅子" }, types.Select(t => t.tname));
            Assert.Equal("10", types[1].pid);
            // Expected Ids run from highest to lowest: 503 书桌, then 502 书椅.
            Assert.Equal(new[] { "书桌", "书椅" }, page1.DataList.Select(p => p.Product.pname));
            Assert.Equal(2, page1.PageCount);
            Assert.Equal("P501", page2.DataList.Single().Product.pno);
            // PSTypeName carries the product's own sub-type name, 椅子, not that of the queried type
            // 家具.
            Assert.Equal("椅子", page2.DataList.Single().PSTypeName);
            Assert.Equal("files/P501.cxp", chairs.DataList.Single().Product.package);
        }

        // The colour and style filter buttons show cname and sname; the model upload still reads the same styles.
        [Fact]
        public void ColoursAndStyles_FillTheFilterButtons()
        {
            AppSettingUser.ClientName = "FILTERCO";
            server.Colors.Add(new CloudServer.NamedItem { Client = "filterco", Id = "c1", Name = "暖色" });
            server.Styles.Add(new CloudServer.NamedItem { Client = "filterco", Id = "s9", Name = "简约" });

            // Single fails if rows of other clients leak through, so this also checks the client
            // filter.
            var colour = RightMenuServices.SelectPartsBaseColor(1).Single();
            var style = RightMenuServices.SelectPartsBaseStyle(1).Single();

            Assert.Equal(new[] { "c1", "暖色" }, new[] { colour.id, colour.cname });
            Assert.Equal(new[] { "s9", "简约" }, new[] { style.id, style.sname });
            // GetStyle reads the same style rows; it is read through Name, where the filter button
            // reads sname.
            Assert.Equal("简约", UploadModelServices.GetStyle().Single().Name);
        }

        // Favourites: the serial's own types; "-1" lists all, "0" the uncategorised, a type id its goods.
        [Fact]
        public void Favourites_TypesAndGoodsOfTheSerial()
        {
            AppSettingUser.SerialCode = "SN-FAV";
            // Only type 7 belongs to SN-FAV, which is the serial GetCustomPartsTypes is expected
            // to use.
            server.FavouriteTypes.Add(new CloudServer.FavouriteType { Sf = "SN-FAV", Id = 7, Name = "客厅" });
            server.FavouriteTypes.Add(new CloudServer.FavouriteType { Sf = "SN-ELSE", Id = 8, Name = "卧室" });
            // These products are reached through the favourite's ProductId; ClientName is not set
            // to favco anywhere in this test.
            server.PartsBaseProducts.Add(new CloudServer.PartsBaseProduct { Client = "favco", Id = 601, Name = "沙发", No = "P601" });
            server.PartsBaseProducts.Add(new CloudServer.PartsBaseProduct { Client = "favco", Id = 602, Name = "茶几", No = "P602" });
            server.Favourites.Add(new CloudServer.Favourite { Sf = "SN-FAV", TypeId = 7, ProductId = 601 });
            server.Favourites.Add(new CloudServer.Favourite { Sf = "SN-FAV", TypeId = 0, ProductId = 602 });
            // Another serial's favourite of 601 would make 601 appear twice if it leaked into the
            // SN-FAV lists.
            server.Favourites.Add(new CloudServer.Favourite { Sf = "SN-ELSE", TypeId = 8, ProductId = 601 });
            var rs = new RightMenuServices();

            var type = RightMenuServices.GetCustomPartsTypes().Single();
            // "-1" returns both SN-FAV favourites, 601 in type 7 and 602 with type 0, in the order
            // P601, P602.
            var all = rs.SelectPartsBaseShouCang(1, "SN-FAV", "-1");
            var room = rs.SelectPartsBaseShouCang(1, "SN-FAV", "7");
            var loose = rs.SelectPartsBaseShouCang(1, "SN-FAV", "0");

            Assert.Equal(7, type.Id);
            Assert.Equal("客厅", type.Name);
            Assert.Equal(new[] { "P601", "P602" }, all.DataList.Select(p => p.Product.pno));
            Assert.Equal("沙发", room.DataList.Single().Name);
            Assert.Equal("茶几", loose.DataList.Single().Name);
        }

        // Online custom products: the type tree of a big class, and a type's goods whose package the cache keeps by MD5.
        [Fact]
        public void OnlineCustomProducts_TypeTreeAndGoodsWithTheirPackage()
        {
            AppSettingUser.ClientName = "DZCO";
            // The server serves this file from dir, so the product's FilePath download and MD5 can
            // be checked against it.
            File.WriteAllText(Path.Combine(dir, "d1.cxp"), "package d1");
            server.DzTypes.Add(new CloudServer.DzType { Client = "dzco", Id = "1", BigClass = "0", BigClassText = "衣柜", GroupTypeText = "柜体", Title = "衣柜" });
            // Type 2 is a child of type 1 in big class "0". Type 3 is in big class "1" and should
            // be missing from the "0" tree.
            server.DzTypes.Add(new CloudServer.DzType { Client = "dzco", Id = "2", ParentId = "1", BigClass = "0", BigClassText = "衣柜", Title = "顶柜" });
            server.DzTypes.Add(new CloudServer.DzType { Client = "dzco", Id = "3", BigClass = "1", BigClassText = "橱柜", Title = "地柜" });
            server.DzProducts.Add(new CloudServer.DzProduct { Client = "dzco", Id = "d1", TypeId = "2", Name = "顶柜A", File = "d1.cxp" });
            server.DzProducts.Add(new CloudServer.DzProduct { Client = "dzco", Id = "d3", TypeId = "3", Name = "地柜A" });

            var tree = RightMenuServices.GetTreeDataList("0");
            // Querying type "1" is expected to return d1, which sits in child type "2". d3 belongs
            // to type "3" and is left out.
            var goods = RightMenuServices.GetDataList(1, "1", "0");

            Assert.Equal(0, tree.ErrorCode);
            Assert.Equal("衣柜", tree.Data.Single().BigClassText);
            Assert.Equal("顶柜", tree.Data.Single().Children.Single().Title);
            // A leaf's Children is expected to be null, not an empty list.
            Assert.Null(tree.Data.Single().Children.Single().Children);
            DZ_Products item = goods.Data.Single();
            Assert.Equal("package d1", WebHelper.HttpGet(item.FilePath));
            // The hex case of the two MD5 strings may differ, so they are compared
            // case-insensitively.
            Assert.Equal(WPF3D.Helper.FileHelper.GetMD5HashFromFile(Path.Combine(dir, "d1.cxp")), item.MD5Code, StringComparer.OrdinalIgnoreCase);
        }
    }
}
