using System;
using System.IO;
using System.Linq;
using System.Net;
using BRIRIVIK;
using BRIRIVIK.Helper;
using CloudService;
using Cynenor_Common;
using Cynenor_Common.Helper;
using LorriVo;
using Tests.BririVik;
using Xunit;

namespace Tests.Quarovia
{
    /// <summary>
    /// The main window's cloud jobs against the stand-in: the cloud design upload and the product sort. (The render upload's
    /// CloudRenderUpload holds the main window, a WPF type Mono cannot load.)
    /// </summary>
    [Collection("CloudService")]
    public class CloudJobsTests : IDisposable
    {
        private readonly CloudServer server;
        private readonly string baseUrl;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cloudjobs_" + Guid.NewGuid().ToString("N"));

        public CloudJobsTests(CloudServiceFixture fixture)
        {
            server = fixture.Server;
            baseUrl = fixture.BaseUrl;
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // The unit upload's call, as the main window makes it, answers an address that serves the zip it sent.
        [Fact]
        public void CloudDesignUpload_AnswersTheAddressOfTheStoredUnit()
        {
            string zip = Path.Combine(dir, "cloud.zip");
            File.WriteAllText(zip, "unit zip");
            byte[] bytes = File.ReadAllBytes(zip);
            string url = baseUrl + "webserver/Web3DCloudDesign.asmx";

            string page = WebHelper.AssemblyGetUrl(url, "UpLoadUnitUpdate", new object[] { bytes, "SN-CD", WPF3D.Helper.FileHelper.GetMD5HashFromFile(zip), 1, "555", "测试单元柜", "55" }).ToString();
            string wrong = WebHelper.AssemblyGetUrl(url, "UpLoadUnitUpdate", new object[] { bytes, "SN-CD", "00", 1, "", "测试组合柜", "" }).ToString();

            Assert.Contains("http://", page);
            Assert.Equal("unit zip", new WebClient().DownloadString(page + "&Token=t"));
            Assert.DoesNotContain("http://", wrong);
        }

        // 按时间 (order code 1) orders by the products' time, not by id.
        [Fact]
        public void ProductSort_ByTime_FollowsTheProductsTime()
        {
            AppSettingUser.ClientName = "SORTCO";
            WebSetting.UrlPartsBase = baseUrl;
            server.PartsBaseProducts.Add(new CloudServer.PartsBaseProduct { Client = "sortco", Id = 701, Name = "旧", Time = new DateTime(2020, 5, 1) });
            server.PartsBaseProducts.Add(new CloudServer.PartsBaseProduct { Client = "sortco", Id = 702, Name = "新", Time = new DateTime(2023, 5, 1) });
            server.PartsBaseProducts.Add(new CloudServer.PartsBaseProduct { Client = "sortco", Id = 703, Name = "中", Time = new DateTime(2021, 5, 1) });

            ModelProductList byTime = new RightMenuServices().SelectPartsBase("1", "", "", "SN-SORT", "0", "1");

            Assert.Equal(new[] { "新", "中", "旧" }, byTime.DataList.Select(p => p.Name));
        }
    }
}
