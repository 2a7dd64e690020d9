namespace MainMenuInfo.Management
{
    /// <summary>
    /// CreateOrder 对话框的用途
    /// </summary>
    public enum OpenType
    {
        /// <summary>导出生产数据</summary>
        DaoChuShengChanShuJu,
        /// <summary>生成订单</summary>
        DaoChuShengChanXiaDan,
        /// <summary>生成订单：主窗口下单时用的名字，与 DaoChuShengChanXiaDan 同一用途</summary>
        ShenChenDingDan = DaoChuShengChanXiaDan
    }
}
