namespace LorriVo
{
    /// <summary>
    /// 收藏商品的分类（tbl_type 表的一行）
    /// </summary>
    public class tbl_type
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
