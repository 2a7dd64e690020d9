/*
 * Checks that RegistryHelper.VerifyAuthorCode returns false for an entered code. Both login keys
 * in the base config are pointed at the login/verify address of the shared cloud-service fixture.
 * The config file is written before the call and deleted in finally, even when the assertion
 * fails.
 */
using Cynenor_Common.Helper;
using System;
using System.IO;
using Xunit;

namespace Tests.QuaroviaMainWindow
{
    /// <summary>The manager check (LoginVerify) with no dongle: the entered code goes to the licence service.</summary>
    [Collection("CloudService")]
    public class LoginVerifyTests
    {
        private readonly string baseUrl;

        public LoginVerifyTests(Tests.BririVik.CloudServiceFixture fixture)
        {
            baseUrl = fixture.BaseUrl;
        }

        [Fact]
        public void VerifyAuthorCode_IsRefusedByTheLicenceService()
        {
            // The file goes into a Config folder under the test base directory; CreateDirectory
            // does nothing if that folder already exists.
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Cynenor_BaseConfig.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(config));
            File.WriteAllText(config, "<configuration><appSettings><add key=\"LogIn-Cynenor\" value=\"" + baseUrl + "login/verify\"/>" +
                "<add key=\"LogIn-Sybetix\" value=\"" + baseUrl + "login/verify\"/></appSettings></configuration>");
            try
            {
                Assert.False(RegistryHelper.VerifyAuthorCode("AUTH-1"));
            }
            finally
            {
                File.Delete(config);
            }
        }
    }
}
