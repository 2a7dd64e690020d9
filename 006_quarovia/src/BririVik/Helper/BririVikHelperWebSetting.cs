namespace BririVik.Helper
{
    /// <summary>
    /// The web settings under the other spelling of the namespace (files that import BririVik.Helper): the same static
    /// settings as BRIRIVIK.Helper.WebSetting, reached through this name.
    /// </summary>
    public class WebSetting : BRIRIVIK.Helper.WebSetting
    {
    }
}
