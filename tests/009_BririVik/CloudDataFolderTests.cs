/*
 * Runs CloudService.exe as a child process with a port found free just before and a temp copy of
 * the sample cloud.json as its data folder. It points CloudConfig.xml at that port and checks that
 * RenderServices reads the render client id and a cost from it. The constructor keeps the
 * fixture's config text, and Dispose writes it back and deletes the data folder. The child is
 * stopped by a line sent to its standard input.
 */
using BririVik;
using Cynenor_Common;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Tests.BririVik
{
    /// <summary>
    /// The stand-in run as a program on its shipped sample data folder: the render client's user and cost come from it.
    /// In the stand-in's collection, as it points the cloud config at the program for a while.
    /// </summary>
    [Collection("CloudService")]
    public class CloudDataFolderTests : IDisposable
    {
        private readonly string configFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "CloudConfig.xml");
        private readonly string fixtureConfig;
        private readonly string fixtureUrl;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "clouddata_" + Guid.NewGuid().ToString("N"));

        public CloudDataFolderTests(CloudServiceFixture fixture)
        {
            // Read at construction, while the file still holds the fixture's addresses.
            fixtureConfig = File.ReadAllText(configFile);
            fixtureUrl = fixture.BaseUrl;
        }

        public void Dispose()
        {
            File.WriteAllText(configFile, fixtureConfig);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void RenderUserAndCost_ComeFromTheDataFolder()
        {
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "cloud.json"), Path.Combine(dir, "cloud.json"));
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // Only the fixture base URL is replaced, so every cloud key in the config now points
            // at the child process.
            File.WriteAllText(configFile, fixtureConfig.Replace(fixtureUrl, "http://127.0.0.1:" + port + "/"));
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CloudService.exe"), port + " \"" + dir + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            using (Process program = Process.Start(start))
            {
                // Requests are sent only after the child's first output line says it is listening,
                // so they cannot race its start-up.
                Assert.Contains("listening", program.StandardOutput.ReadLine());
                AppSettingUser.ProductLibrary = 1;
                AppSettingUser.ClientName = "PELNERIX";
                AppSettingUser.SerialCode = "SN-0001";
                AppSettingUser.CloudServer_ClientId = "";

                // The client id starts empty, so the "101" asserted below can only come from this
                // call.
                bool ok = RenderServices.GetUserCloudServer_ClientId(out string err);
                float cost = RenderServices.GetCostValue(2, 1);
                // An empty line on standard input ends the program; it is given ten seconds to
                // exit.
                program.StandardInput.WriteLine();
                program.WaitForExit(10000);

                Assert.True(ok, err);
                Assert.Equal("101", AppSettingUser.CloudServer_ClientId);
                // Rate 2 and count 1 give 3.5 from the sample data folder.
                Assert.Equal(3.5f, cost);
            }
        }
    }
}
