/*
 * Shared fixture for the "CloudService" collection. It starts one CloudServer on the port of the
 * CloudShareWebApiUrl app setting. It then writes CloudConfig.xml so that four cloud keys point at
 * the server's CloudService.asmx address. xUnit builds the fixture once for all classes in the
 * collection and disposes it after them, which stops the server and deletes the config.
 */
using CloudService;
using System;
using System.Configuration;
using System.IO;
using Xunit;

namespace Tests.BririVik
{
    /// <summary>
    /// Starts the local cloud service stand-in on the port the test config points at, and writes
    /// the cloud config xml 009 reads its render service addresses from.
    /// </summary>
    public class CloudServiceFixture : IDisposable
    {
        public CloudServer Server { get; }
        public string BaseUrl { get; }
        private readonly string configFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "CloudConfig.xml");

        public CloudServiceFixture()
        {
            // Only the port of the app-setting URL is used; the host is taken from Server.BaseUrl.
            Uri uri = new Uri(ConfigurationManager.AppSettings["CloudShareWebApiUrl"]);
            Server = new CloudServer(uri.Port);
            Server.Start();
            BaseUrl = Server.BaseUrl;

            // The four keys written below all share this one address.
            string cloud = BaseUrl + "CloudWeb/CloudService.asmx";
            Directory.CreateDirectory(Path.GetDirectoryName(configFile));
            File.WriteAllText(configFile,
                "<configuration><appSettings>" +
                "<add key=\"Cloud-GetCybeniaUsers\" value=\"" + cloud + "\"/>" +
                "<add key=\"Cloud-CreateJob\" value=\"" + cloud + "\"/>" +
                "<add key=\"Cloud-SaveJobPicture\" value=\"" + cloud + "\"/>" +
                "<add key=\"Cloud-GetCostValues\" value=\"" + cloud + "\"/>" +
                "</appSettings></configuration>");
        }

        public void Dispose()
        {
            Server.Dispose();
            File.Delete(configFile);
        }
    }

    /// <summary>
    /// Classes marked [Collection("CloudService")] receive this fixture in their constructors and
    /// share its server.
    /// </summary>
    [CollectionDefinition("CloudService")]
    public class CloudServiceCollection : ICollectionFixture<CloudServiceFixture>
    {
    }
}
