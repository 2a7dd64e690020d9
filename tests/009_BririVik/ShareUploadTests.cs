using BRIRIVIK.Helper;
using BririVik;
using CloudService;
using Cynenor_Common.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xunit;

namespace Tests.BririVik
{
    /// <summary>
    /// Sharing a plan: the share window's form goes to api/share/upload under the share account the software registered.
    /// </summary>
    [Collection("CloudService")]
    public class ShareUploadTests
    {
        private readonly CloudServer server;

        public ShareUploadTests(CloudServiceFixture fixture)
        {
            server = fixture.Server;
            WebSetting.DecorationWeb = fixture.BaseUrl;
        }

        private static Dictionary<string, string> Form(int userId)
        {
            // the fields the share window posts
            return new Dictionary<string, string>
            {
                { "userid", userId.ToString() }, { "title", "我的方案" }, { "style", "田园" }, { "type", "三室" }, { "filetype", "3" },
                { "sf", "SN-SH9" }, { "client", "SHARECO" }, { "file", Convert.ToBase64String(Encoding.UTF8.GetBytes("plan file")) }
            };
        }

        // A registered user's plan is kept and its style and type join the company's house filters; an unknown user's is refused.
        [Fact]
        public void Upload_ByTheRegisteredShareUser_IsKeptAndListed_AnUnknownUserIsRefused()
        {
            var user = ShareServices.GetShareUser("user=3&sn=SN-SH9&company=SHARECO");

            string answer = WebHelper.HttpPost(WebSetting.DecorationWeb + "api/share/upload", Form(user.ID));
            string refused = WebHelper.HttpPost(WebSetting.DecorationWeb + "api/share/upload", Form(-5));
            var houses = ShareServices.Gethouse("SHARECO");

            Assert.Contains("true", answer);
            Assert.DoesNotContain("true", refused);
            Assert.Equal("plan file", Encoding.UTF8.GetString(server.ShareUploads.Single(u => u.Client == "SHARECO").File));
            Assert.Equal(new[] { "田园" }, houses.Styles);
            Assert.Equal(new[] { "三室" }, houses.Types);
        }
    }
}
