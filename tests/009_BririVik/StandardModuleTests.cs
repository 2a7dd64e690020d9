/*
 * Checks what the online edition fetches from the fixture's server: compose types and their
 * modules, door sets, colour and material thickness rows, and the technology file list. The
 * constructor points the server's FilesDir at a fresh temp folder and WebInterUrl at the fixture,
 * so file links and MD5 values come from files the test wrote. Dispose restores FilesDir and
 * deletes the folder. Unlike the product-library tests, PageRows is left unchanged.
 */
using BRIRIVIK;
using BRIRIVIK.Helper;
using CloudService;
using Cynenor_Common;
using Cynenor_Common.Helper;
using LorriVo.Enums;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests.BririVik
{
    /// <summary>
    /// What the online edition fetches for its client: the standard modules, the door sets, the compatible colours and
    /// the technology files downloaded at start-up.
    /// </summary>
    [Collection("CloudService")]
    public class StandardModuleTests : IDisposable
    {
        private readonly CloudServer server;
        private readonly string oldFilesDir;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "std_" + Guid.NewGuid().ToString("N"));

        public StandardModuleTests(CloudServiceFixture fixture)
        {
            server = fixture.Server;
            oldFilesDir = server.FilesDir;
            Directory.CreateDirectory(dir);
            server.FilesDir = dir;
            WebSetting.WebInterUrl = fixture.BaseUrl;
        }

        public void Dispose()
        {
            server.FilesDir = oldFilesDir;
            Directory.Delete(dir, true);
        }

        // The module tree is marked as the online standard library, so selecting a node fetches its modules from the web.
        [Fact]
        public void StandardModules_TypesAreOnline_AndATypesModulesCarryTheirFile()
        {
            AppSettingUser.ClientName = "STDCO";
            File.WriteAllText(Path.Combine(dir, "m1.cxp"), "module m1");
            // Type "2" is a child of type "1", and both belong to stdco, the lower-case form of
            // the ClientName set above.
            server.ComposeTypes.Add(new CloudServer.ComposeType { Client = "stdco", ID = "1", Name = "柜体" });
            server.ComposeTypes.Add(new CloudServer.ComposeType { Client = "stdco", ID = "2", ParentID = "1", Name = "衣柜" });
            server.Composes.Add(new CloudServer.Compose { Client = "stdco", ID = "c1", TypeID = "2", Name = "两门柜", Number = "N1", File = "m1.cxp" });
            // c2 sits in type "1", so querying type "2" is expected to return only c1.
            server.Composes.Add(new CloudServer.Compose { Client = "stdco", ID = "c2", TypeID = "1", Name = "其它" });

            var types = RightMenuServices.Get_DZ_ComposeType();
            var module = RightMenuServices.Get_DZ_Compose("2").Single();

            Assert.Equal(new[] { "柜体", "衣柜" }, types.Select(t => t.Name));
            // Assert.All checks softtype on every returned type, not only the first.
            Assert.All(types, t => Assert.Equal(E_SoftWareType.BiaoZhunWoWo, t.softtype));
            Assert.Equal("N1", module.Number);
            Assert.Equal("module m1", WebHelper.HttpGet(module.FilePath));
            // The MD5 from the server must match the file written to dir, compared without regard
            // to hex case.
            Assert.Equal(WPF3D.Helper.FileHelper.GetMD5HashFromFile(Path.Combine(dir, "m1.cxp")), module.MD5Code, StringComparer.OrdinalIgnoreCase);
        }

        [Fact]
        public void DoorSetsColoursAndTechnologyFiles_OfTheClient()
        {
            AppSettingUser.ClientName = "TECHCO";
            File.WriteAllText(Path.Combine(dir, "line.xml"), "<LineRule/>");
            server.DoorSets.Add(new CloudServer.DoorSet { Client = "techco", DoorLinkName = "铰链", DoorType = "平开", DoorThick = "18" });
            // A door set of another client would make Single throw if the client filter failed.
            server.DoorSets.Add(new CloudServer.DoorSet { Client = "elsewhere", DoorLinkName = "滑轨" });
            server.ColorMatThicks.Add(new CloudServer.ColorMatThick { Client = "techco", ColorText = "白", BaseMatText = "颗粒板", Thick = "18", InClude = "1" });
            server.TechFiles.Add(new CloudServer.TechFile { Client = "techco", Name = "线条", TypeText = "线性文件", File = "line.xml" });
            // One technology file points at a file served from dir, while BomSet carries its XML
            // inline in DomContent. The list is expected to hold both, found by TypeText.
            server.TechFiles.Add(new CloudServer.TechFile { Client = "techco", Name = "BomSet", TypeText = "BomSet", DomContent = "<Bom/>" });

            var door = RightMenuServices.GetDoorSet_Online().Single();
            var colour = RightMenuServices.DZ_ColorMatThcik().Single();
            var files = RightMenuServices.GetDownDataList();

            Assert.Equal(new[] { "铰链", "平开", "18" }, new[] { door.DoorLinkName, door.DoorType, door.DoorThick });
            Assert.Equal(new[] { "白", "颗粒板", "18", "1" }, new[] { colour.ColorText, colour.BaseMatText, colour.Thick, colour.InClude });
            Assert.Equal("<Bom/>", files.Single(f => f.TypeText == "BomSet").DomContent);
            var line = files.Single(f => f.TypeText == "线性文件");
            Assert.Equal("<LineRule/>", WebHelper.HttpGet(line.FilePath));
            // The line file's MD5 is checked like the module's, against the copy in dir and
            // without regard to case.
            Assert.Equal(WPF3D.Helper.FileHelper.GetMD5HashFromFile(Path.Combine(dir, "line.xml")), line.MD5Code, StringComparer.OrdinalIgnoreCase);
        }
    }
}
