/*
 * Maps one row by column name, with id as an int, price and the three size columns as doubles
 * starting at 0, and the remaining columns as strings.
 */
namespace LorriVo
{
    /// <summary>
    /// 素材库商品（tbl_products 表的一行）：编号、名称、文件包和图片（相对下载地址）、价格和尺寸
    /// </summary>
    public class tbl_products
    {
        public int id { get; set; }
        public string pname { get; set; }
        public string pno { get; set; }
        public string md5 { get; set; }
        public string package { get; set; }
        public string imgpath { get; set; }
        public double price { get; set; }
        public double pwidth { get; set; }
        public double plength { get; set; }
        public double pheight { get; set; }
    }
}
