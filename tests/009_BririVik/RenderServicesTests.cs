/*
 * Tests RenderServices against the fixture's server: looking up a user's render id, reading the
 * cost of a render type and grade, creating and uploading a job, and choosing a render server from
 * cloudrender.ini. The constructor resets the client settings, registers user SN-R once on the
 * shared server and sets the cost for key "2,1". Dispose removes the ini file and the temp folder.
 */
using BririVik;
using CloudService;
using Cynenor_Common;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests.BririVik
{
    /// <summary>
    /// Cloud render: the user's render id and cost, creating and uploading a job, and choosing
    /// the render server with most room from cloudrender.ini.
    /// </summary>
    [Collection("CloudService")]
    public class RenderServicesTests : IDisposable
    {
        private readonly CloudServer server;
        private readonly string baseUrl;
        /// <summary>
        /// GetCloudRenderIni and N_GetCloudPath read this file from the application base directory.
        /// File.Delete in Dispose does not throw when a test never wrote it.
        /// </summary>
        private readonly string iniFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cloudrender.ini");
        private readonly string dir = Path.Combine(Path.GetTempPath(), "render_" + Guid.NewGuid().ToString("N"));

        public RenderServicesTests(CloudServiceFixture fixture)
        {
            server = fixture.Server;
            baseUrl = fixture.BaseUrl;
            Directory.CreateDirectory(dir);
            AppSettingUser.ProductLibrary = 1;
            AppSettingUser.ClientName = "PELNERIX";
            AppSettingUser.CloudServer_ClientId = "";
            // The constructor runs before every test but the user list is shared, so the user is
            // added only if missing.
            if (!server.CloudUsers.Any(u => u.SerialCode == "SN-R"))
                server.CloudUsers.Add(new CloudServer.CloudUser { SerialCode = "SN-R", Client = "PELNERIX", UserId = "77", UserName = "render" });
            // The key is the two GetCostValue arguments joined with a comma, so GetCostValue(2, 1)
            // returns 3.5.
            server.Costs["2,1"] = 3.5f;
        }

        public void Dispose()
        {
            File.Delete(iniFile);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void UserIdAndCost_ForTheRegisteredSerial_UnknownSerialGivesTheServerMessage()
        {
            AppSettingUser.SerialCode = "SN-R";
            // On success the call writes the user id into AppSettingUser.CloudServer_ClientId,
            // which is read back next.
            bool ok = RenderServices.GetUserCloudServer_ClientId(out string err);
            string id = AppSettingUser.CloudServer_ClientId;
            float cost = RenderServices.GetCostValue(2, 1);

            AppSettingUser.SerialCode = "SN-NOBODY";
            // Cleared first so the final check shows a failed lookup leaves the id empty, rather
            // than finding an old "77".
            AppSettingUser.CloudServer_ClientId = "";
            bool unknown = RenderServices.GetUserCloudServer_ClientId(out string unknownErr);

            Assert.True(ok, err);
            Assert.Equal("77", id);
            Assert.Equal(3.5f, cost);
            Assert.False(unknown);
            Assert.Equal("用户不存在", unknownErr);
            Assert.Equal("", AppSettingUser.CloudServer_ClientId);
        }

        [Fact]
        public void UploadJob_CreatesTheJobSendsTheFloorPlanAndTheSceneFile()
        {
            string file = Path.Combine(dir, "scene.cx3d");
            File.WriteAllText(file, "scene");
            File.WriteAllText(Path.Combine(dir, "top2d.jpg"), "plan");
            // The plain apostrophe in JobName is expected to arrive as a right single quotation
            // mark. UserId 77 matches the registered user.
            var job = new RenderServices.Job { JobName = "客厅's", UserId = 77, RenderType = 2, RenderGrade = 2, ImageWidth = 800, ImageHeight = 600, ClientName = "pelnerix" };
            string err = "";

            // The render server path "up" is recorded on the job as "/up", which is how the sent
            // job is found.
            bool ok = RenderServices.N_UpLoadFiles_2(job, file, baseUrl + "up", "up", ref err);

            Assert.True(ok, err);
            var sent = server.Jobs.Single(j => j.RenderServer == "/up");
            Assert.Equal("客厅’s", sent.JobName);
            Assert.Equal("plan", System.Text.Encoding.UTF8.GetString(sent.Picture));
            Assert.Equal("scene", System.Text.Encoding.UTF8.GetString(sent.File));
        }

        [Fact]
        public void UploadJob_UnknownUser_NoJobIsCreated()
        {
            string file = Path.Combine(dir, "scene.cx3d");
            File.WriteAllText(file, "scene");
            string err = "";

            // UserId 5 is not registered, so job creation fails and err carries 创建任务失败.
            bool ok = RenderServices.N_UpLoadFiles_2(new RenderServices.Job { JobName = "x", UserId = 5 }, file, baseUrl + "up", "up", ref err);

            Assert.False(ok);
            Assert.Contains("创建任务失败", err);
        }

        [Fact]
        public void RenderServers_MostRoomIsChosen_AndTheIniListCountsTheServersFiles()
        {
            // Two jobs with files on /r1 give R1 a FileTotalCount of 2. With count1=10 its
            // ShengCount is 10 − 2 = 8.
            server.Jobs.Add(new CloudServer.RenderJob { JobId = "a", RenderServer = "/r1", File = new byte[1] });
            server.Jobs.Add(new CloudServer.RenderJob { JobId = "b", RenderServer = "/r1", File = new byte[1] });
            File.WriteAllText(iniFile,
                "[RenderServer]\r\ns1=" + baseUrl + "r1\r\ns2=" + baseUrl + "r2\r\n" +
                "[ServerName]\r\nName1=R1\r\nName2=R2\r\n[MaxFileCount]\r\ncount1=10\r\ncount2=4\r\n");
            string err = "";

            // R2 holds no files against a maximum of 4, and the test expects R2 to be returned.
            var best = RenderServices.N_GetCloudPath(ref err);
            var r1 = RenderServices.GetCloudRenderIni().Single(s => s.ServerName == "R1");

            Assert.Equal("R2", best.ServerName);
            Assert.Equal(2, r1.FileTotalCount);
            Assert.Equal(8, r1.ShengCount);
        }
    }
}
