/*
 * Uploads a temp .cxp file through UploadModelCynenorServices and checks the returned URL.
 * Upload's URL must serve the same bytes back, and CUpload's URL must end with the caller's
 * number.
 */
using BririVik;
using Cynenor_Common;
using Cynenor_Common.Helper;
using System;
using System.IO;
using Xunit;

namespace Tests.BririVik
{
    /// <summary>
    /// Chunked model upload through the PartsProduct web service.
    /// </summary>
    [Collection("CloudService")]
    public class UploadModelTests : IDisposable
    {
        /// <summary>
        /// The GUID gives each test its own file name. Dispose deletes it, and File.Delete does not
        /// throw if it is missing.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "model_" + Guid.NewGuid().ToString("N") + ".cxp");

        public UploadModelTests(CloudServiceFixture fixture)
        {
            AppSettingUser.ClientName = "PELNERIX";
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        [Fact]
        public void Upload_ReturnsTheUrlOfTheStoredFile()
        {
            File.WriteAllText(file, "model bytes");

            string url = UploadModelCynenorServices.Upload(file);

            Assert.EndsWith(".cxp", url);
            Assert.Equal("model bytes", WebHelper.HttpGet(url));
        }

        [Fact]
        public void CUpload_StoresUnderTheCallersNumber()
        {
            File.WriteAllText(file, "material");

            // The number N-42 becomes the stored file name; the "mess" argument is not checked
            // here.
            string url = UploadModelCynenorServices.CUpload(file, "mess", "N-42");

            Assert.EndsWith("/upload/N-42.cxp", url);
        }
    }
}
