/*
 * Tests what the main window relies on: zip packing and unpacking, line-variable parsing,
 * config.xml settings, product-library data, the favourites web call and the start-up licence
 * check. Several facts change statics such as ConfigXML.ConfigPath, WebSetting.UrlPartsBase and
 * AppSettingUser fields. For that reason all three classes share one non-parallel collection, and
 * the paths and addresses are restored in finally blocks. The favourites test answers one request
 * with an HttpListener on a background thread. It then checks both what was posted and how the
 * reply was parsed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BRIRIVIK;
using BRIRIVIK.Helper;
using Cynenor_Common;
using Cynenor_Common.Helper;
using LorriVo;
using Xunit;

namespace Tests.QuaroviaMainWindow
{
    // The tests set static settings (WebSetting addresses, ConfigXML path, AppSettingUser): run them one at a time.
    [CollectionDefinition("quarovia main window statics", DisableParallelization = true)]
    public class MainWindowStaticsCollection { }

    /// <summary>The helpers the main window packs, unpacks and reads its settings with.</summary>
    [Collection("quarovia main window statics")]
    public class MainWindowHelperTests : IDisposable
    {
        /// <summary>
        /// A per-instance temp folder that Dispose deletes with its contents.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "mw_" + Guid.NewGuid().ToString("N"));

        public MainWindowHelperTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // The render upload and the order export pack a folder; the order import unpacks it again.
        [Fact]
        public void ZipFiles_ThenUnZipFile_GivesTheFolderBack()
        {
            string src = Path.Combine(dir, "tempcloud");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "render.set"), "ImageWidth=800&ImageHeight=600");
            File.WriteAllText(Path.Combine(src, "sub", "bom.xml"), "<SceneBOM/>");
            string zip = Path.Combine(dir, "cloud.zip");

            ZipHelper.ZipFiles(src, zip, 8);
            string back = Path.Combine(dir, "back");

            // The target folder "back" does not exist yet, so UnZipFile has to create it and its
            // sub folder; the true result is asserted as well as the file contents.
            Assert.True(UnZipFloClass.UnZipFile(zip, back, ""));
            Assert.Equal("ImageWidth=800&ImageHeight=600", File.ReadAllText(Path.Combine(back, "render.set")));
            Assert.Equal("<SceneBOM/>", File.ReadAllText(Path.Combine(back, "sub", "bom.xml")));
        }

        [Fact]
        public void UnZipFile_OfABrokenArchive_IsFalse()
        {
            string zip = Path.Combine(dir, "order.zip");
            // A text file with a .zip name, which UnZipFile must report as false instead of
            // throwing.
            File.WriteAllText(zip, "not a zip");

            Assert.False(UnZipFloClass.UnZipFile(zip, Path.Combine(dir, "out"), ""));
        }

        // The render camera values are read from the 3D view's answer as integers.
        [Fact]
        public void GetLineVar_ReadsIntegersAndStrings()
        {
            int value;
            // The input is "&"-joined key=value pairs. "CamZpos" gives 1200 and true. "CamFov"
            // holds "wide", which is not an integer, so the int overload returns false while the
            // string extension returns the text.
            Assert.True(GetLineHelper.GetLineVar("CamZpos=1200&CamFov=wide", "CamZpos", out value));
            Assert.Equal(1200, value);
            Assert.False(GetLineHelper.GetLineVar("CamZpos=1200&CamFov=wide", "CamFov", out value));
            Assert.Equal("wide", "CamZpos=1200&CamFov=wide".GetLineVar("CamFov"));
        }

        // The main window's toggles write their switch into config.xml, which the settings dialog reads back.
        [Fact]
        public void WriteConfigXMLData_AddsAndChangesKeys()
        {
            // ConfigPath is a static setting, so it is redirected to a temp path whose Config
            // folder does not exist yet and put back in finally.
            string old = ConfigXML.ConfigPath;
            ConfigXML.ConfigPath = Path.Combine(dir, "Config", "config.xml");
            try
            {
                ConfigXML.WriteConfigXMLData("FuncID_WireState", "1");
                ConfigXML.WriteConfigXMLData("FuncID_MemoState", "1");
                // The same key is written a second time, and the later read of "0" shows the value
                // was changed rather than left at the first write.
                ConfigXML.WriteConfigXMLData("FuncID_WireState", "0");

                Assert.Equal("0", ConfigXML.ReadConfigXMLData("FuncID_WireState"));
                Assert.Equal("1", ConfigXML.ReadConfigXMLData("FuncID_MemoState"));
            }
            finally
            {
                ConfigXML.ConfigPath = old;
            }
        }
    }

    /// <summary>The product-library panel's data: the local product system file, the standard-module tree, the web calls.</summary>
    [Collection("quarovia main window statics")]
    public class ProductLibraryTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pl_" + Guid.NewGuid().ToString("N"));

        public ProductLibraryTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // The panel builds its custom-product buttons from 定制产品\产品体系.xml.
        [Fact]
        public void ProductSystemXml_ReadsTypesAndChildren()
        {
            string file = Path.Combine(dir, "产品体系.xml");
            File.WriteAllText(file,
                "<GuiTypeList>" +
                "<MainType name=\"衣柜\" path=\"\\定制产品\\衣柜\" Split=\"1\">" +
                "<MainType name=\"掩门\" path=\"\\定制产品\\衣柜\\掩门\"/>" +
                "</MainType>" +
                "<MainType name=\"隐藏\" path=\"\" visible=\"0\"/>" +
                "</GuiTypeList>", Encoding.UTF8);

            // Nested MainType elements end up in children, and the Split and visible attributes
            // are kept as strings.
            GuiTypeList list = LocalCacheFactoy.FromFile<GuiTypeList>(file);

            // Top-level types come back in file order, and the nested "掩门" type is not among them.
            Assert.Equal(new[] { "衣柜", "隐藏" }, list.MainType.Select(m => m.name));
            Assert.Equal("1", list.MainType[0].Split);
            Assert.Equal("0", list.MainType[1].visible);
            Assert.Equal("\\定制产品\\衣柜\\掩门", list.MainType[0].children.Single().path);
        }

        // The standard-module tree: roots have ParentID "0"; a node whose parent is missing is left out.
        [Fact]
        public void ViewModelTableType_BuildsTheTreeByParentID()
        {
            // Nodes 1, 2 and 3 form a three-level chain. Node 4 names parent "9", which is absent,
            // so it is expected to be left out of the tree.
            var nodes = new List<TableType>
            {
                new TableType { ID = "1", ParentID = "0", Name = "柜体" },
                new TableType { ID = "2", ParentID = "1", Name = "衣柜" },
                new TableType { ID = "3", ParentID = "2", Name = "掩门柜" },
                new TableType { ID = "4", ParentID = "9", Name = "孤立" },
            };

            var tree = new ViewModelTableType(nodes).TreeNodes;

            Assert.Equal("柜体", tree.Single().Name);
            Assert.Equal("掩门柜", tree[0].ChildList.Single().ChildList.Single().Name);
        }

        /// <summary>
        /// Binding port 0 lets the system pick a free port. The listener is stopped right away so
        /// the test can use the number for its own server.
        /// </summary>
        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // The favourites list: the panel posts its page, serial and type, and reads the page of products.
        [Fact]
        public void SelectPartsBaseShouCang_PostsTheQueryAndReadsThePage()
        {
            int port = FreePort();
            string posted = null;
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // Serves exactly one request. It records the path and the body joined by "?", writes a
            // fixed JSON page and closes the response.
            var server = new Thread(() =>
            {
                var ctx = listener.GetContext();
                using (var reader = new StreamReader(ctx.Request.InputStream))
                    posted = ctx.Request.Url.AbsolutePath + "?" + reader.ReadToEnd();
                byte[] body = Encoding.UTF8.GetBytes("{\"PageIndex\":2,\"PageCount\":3,\"DataList\":[{\"Id\":\"7\",\"Name\":\"椅子\",\"PlantTypeName\":\"地面\",\"Product\":{\"id\":7,\"pno\":\"P7\",\"pname\":\"椅子\"}}]}");
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            });
            server.Start();
            string old = WebSetting.UrlPartsBase;
            WebSetting.UrlPartsBase = "http://127.0.0.1:" + port + "/";
            try
            {
                // Page 2, serial "SN001" and type "-1" are expected in the posted body as
                // pageindex, sf and typeid.
                ModelProductList list = new RightMenuServices().SelectPartsBaseShouCang(2, "SN001", "-1");

                // Waits up to five seconds for the server thread, so posted is set before it is
                // compared.
                server.Join(5000);
                Assert.Equal(2, list.PageIndex);
                Assert.Equal("P7", list.DataList.Single().Product.pno);
                // The path shows the call appends api/partsbase/collect to UrlPartsBase and sends
                // its query fields in the body.
                Assert.Equal("/api/partsbase/collect?pageindex=2&sf=SN001&typeid=-1", posted);
            }
            finally
            {
                WebSetting.UrlPartsBase = old;
                // Stopped in finally, so the port is released even when an assertion fails.
                listener.Stop();
            }
        }

        [Fact]
        public void SelectPartsBaseShouCang_WithoutAServer_IsNull()
        {
            string old = WebSetting.UrlPartsBase;
            // Nothing listens on this free port, so the request fails and the call is expected to
            // return null rather than throw.
            WebSetting.UrlPartsBase = "http://127.0.0.1:" + FreePort() + "/";
            try
            {
                Assert.Null(new RightMenuServices().SelectPartsBaseShouCang(1, "SN001", "-1"));
            }
            finally
            {
                WebSetting.UrlPartsBase = old;
            }
        }
    }

    /// <summary>The start-up licence check stays in force.</summary>
    [Collection("quarovia main window statics")]
    public class LicenceTests
    {
        // With no verification server to answer, the check does not pass (RetCode is not "0") and grants no rights.
        [Fact]
        public void VerifyTheUser_WithoutAnAnswer_DoesNotPass()
        {
            // Passing values are set first, so the asserts show that the check itself moves
            // RetCode off "0" and PowerType to 0.
            AppSettingUser.RetCode = "0";
            AppSettingUser.PowerType = 2;

            RegistryHelper.VerifyTheUser();

            Assert.NotEqual("0", AppSettingUser.RetCode);
            Assert.Equal(0, AppSettingUser.PowerType);
        }
    }
}
