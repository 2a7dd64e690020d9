namespace quarovia
{
    /// <summary>
    /// 产品库来源（app.config ProductLibrary，AppSettingUser.ProductLibrary）：0 本地，1 在线，2 Zenroro 产品库
    /// </summary>
    public enum ProductLibraryEnum
    {
        Local = 0,
        Inter = 1,
        Zenroro = 2
    }

    /// <summary>
    /// 模块管理窗口管理的模块：套餐或标准模块
    /// </summary>
    public enum MangerType
    {
        TaoCan,
        BiaoZhunMoKuai
    }

    /// <summary>
    /// 主窗口的提示框：程序自己的消息框（CXMessageBox）
    /// </summary>
    public static class CustomMessageBoxs
    {
        public static bool? Show(string message)
        {
            return new quarovia.Popup.CXMessageBox(quarovia.Popup.BoxType.Info, message).ShowDialog();
        }
    }
}
