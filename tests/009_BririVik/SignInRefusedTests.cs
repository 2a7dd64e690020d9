/*
 * Calls each sign-in and licence route of the client against the fixture's server and expects
 * every one to fail with no data. It also expects RegistryHelper.VerifyTheUser to leave RetCode
 * "1" and PowerType 0. A temporary Config/Cynenor_BaseConfig.xml is written first so its
 * LogIn-Cynenor setting points at the fixture, and it is deleted in finally.
 */
using BRIRIVIK;
using BRIRIVIK.Helper;
using CloudService;
using Cynenor_Common;
using Cynenor_Common.Helper;
using LorriVo;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Tests.BririVik
{
    /// <summary>
    /// Licence checks stay in force: the stand-in refuses every sign-in, MAC, permission, trial and verification call.
    /// </summary>
    [Collection("CloudService")]
    public class SignInRefusedTests
    {
        private readonly string baseUrl;

        public SignInRefusedTests(CloudServiceFixture fixture)
        {
            baseUrl = fixture.BaseUrl;
            WebSetting.DecorationWeb = WebSetting.WebInterUrl = baseUrl;
        }

        [Fact]
        public void SignInAndLicenceCalls_AreAllRefused()
        {
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Cynenor_BaseConfig.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(config));
            // The LogIn-Cynenor value is the fixture's login/verify path, so a login URL read from
            // this key resolves to the test server.
            File.WriteAllText(config, "<configuration><appSettings><add key=\"LogIn-Cynenor\" value=\"" + baseUrl + "login/verify\"/></appSettings></configuration>");
            AppSettingUser.ClientName = "PELNERIX";
            // RetCode "0" and PowerType 2 differ from the final expected values, so the last
            // assertions show that the verification overwrote them.
            AppSettingUser.RetCode = "0";
            AppSettingUser.PowerType = 2;
            WebSetting.LoginResultData = new LoginResultModel { Id = "1", Token = "t" };
            try
            {
                var auto = RightMenuServices.AuToLogIn("sign", "SN-1", "AUTH-1");
                var submit = RightMenuServices.SubmitCLogin("1", "00-11-22-33-44-55");
                var mac = RightMenuServices.CheckMacAddr("1", "00-11-22-33-44-55");
                var permissions = RightMenuServices.GetUserPermission();
                var login = JsonConvert.DeserializeObject<ResultClass<LoginResultModel>>(WebHelper.HttpPost(baseUrl + "api/user/login",
                    new Dictionary<string, string> { { "account", "13800000000" }, { "password", "x" }, { "type", "0" }, { "client", "PELNERIX" } }));
                var trial = JsonConvert.DeserializeObject<ResultClass<object>>(WebHelper.HttpPost(baseUrl + "api/user/freetrial",
                    new Dictionary<string, string> { { "phone", "13800000000" }, { "name", "x" }, { "client", "PELNERIX" } }));
                RegistryHelper.VerifyTheUser();

                // Each of these four results must report failure and carry null Data.
                foreach (var r in new[] { auto, submit, mac, trial })
                {
                    Assert.False(r.Success);
                    Assert.Null(r.Data);
                }
                Assert.False(login.Success);
                Assert.Null(login.Data);
                // The permission call returns a collection, so refusal shows as an empty list.
                Assert.Empty(permissions);
                Assert.Equal("1", AppSettingUser.RetCode);
                Assert.Equal(0, AppSettingUser.PowerType);
            }
            finally
            {
                // Runs even when an assertion fails, so the config file does not stay in the base
                // directory for later tests.
                File.Delete(config);
            }
        }
    }
}
