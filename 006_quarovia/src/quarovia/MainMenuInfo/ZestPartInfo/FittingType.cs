namespace quarovia.MainMenuInfo.ZestPartInfo
{
    /// <summary>
    /// 后台数据管理窗口管理的是哪一类数据：配件库（FittingsManag）或产品库的表（TablePageMessage）
    /// </summary>
    public enum FittingType
    {
        /// <summary>衣柜配件 peijian.mdb</summary>
        YiGuiPeiJian,
        /// <summary>橱柜配件 cupboard.mdb</summary>
        ChuGuiPeiJian,
        /// <summary>工程橱柜 chuguie.mdb</summary>
        GongChengChuGui,
        /// <summary>工程卫浴 bath.mdb</summary>
        GongChengWeiYu,
        /// <summary>板材（TableGuiBoard）</summary>
        BanCaiGuanLi,
        /// <summary>品牌（TableSales）</summary>
        PinPaiGuanLi,
        /// <summary>材质（TableMatType）</summary>
        CaiZhiGuanLi
    }
}
