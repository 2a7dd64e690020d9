using BRIRIVIK.Helper;
using System;
using System.Configuration;
using Xunit;

namespace Tests.BririVik
{
    /// <summary>The decoration site's addresses before the main window sets any (the start's sign-in posts to them).</summary>
    public class WebSettingTests
    {
        // Other tests change the static addresses: read them as a new program would, in a domain of their own.
        [Fact]
        public void Addresses_ComeFromTheSettings()
        {
            AppDomain domain = AppDomain.CreateDomain("websetting", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(ReadAddresses);
                string setting = ConfigurationManager.AppSettings["DecorationWeb"];
                Assert.Equal(new[] { setting, setting, setting, setting, setting }, (string[])domain.GetData("addresses"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void ReadAddresses()
        {
            AppDomain.CurrentDomain.SetData("addresses", new[] { WebSetting.DecorationWeb, WebSetting.UrlPartsBase, WebSetting.UrlPartsBaseType, WebSetting.UrlPartsBaseDownLoad, WebSetting.WebInterUrl });
        }
    }
}
