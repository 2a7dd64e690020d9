using System.Collections.Generic;

namespace LorriVo
{
    /// <summary>
    /// 模型（产品）分页列表
    /// </summary>
    public class ModelProductList
    {
        public int PageIndex { get; set; }
        public int TotalCount { get; set; }
        public List<ModelProducts> DataList { get; set; }
        /// <summary>总页数</summary>
        public int PageCount { get; set; }
    }

    /// <summary>
    /// 模型（产品）
    /// </summary>
    public class ModelProducts
    {
        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>所属面：墙面、顶面、地面、柜体</summary>
        public string PlantTypeName { get; set; }
        /// <summary>模型文件地址</summary>
        public string UrlPath { get; set; }

        // 006 quarovia's product-library panel (favourites and plan goods): the product row, its place in the room and its
        // material values, and the card it is shown on.
        /// <summary>商品（tbl_products 的一行）</summary>
        public tbl_products Product { get; set; }
        /// <summary>商品类型：0 模型，2 材质</summary>
        public int Flag { get; set; }
        public string ComposeType { get; set; }
        public string GoodsType { get; set; }
        public string RoomType { get; set; }
        public string SalesName { get; set; }
        /// <summary>材质大类、小类名</summary>
        public string PMTypeName { get; set; }
        public string PSTypeName { get; set; }
        /// <summary>布置位置和旋转</summary>
        public string Xpos { get; set; }
        public string Ypos { get; set; }
        public string Zpos { get; set; }
        public string Xrot { get; set; }
        public string Yrot { get; set; }
        public string Zrot { get; set; }
        /// <summary>反射系数、平滑度、凹凸度</summary>
        public int fsxs { get; set; }
        public int phd { get; set; }
        public int atd { get; set; }
        /// <summary>显示这个商品的卡片（界面赋值）</summary>
        public object uc_HardDecorate { get; set; }
    }
}
