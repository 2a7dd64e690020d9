/*
 * A plain record of five strings with no defaults or logic, where FilePath and MD5Code travel
 * together.
 */
namespace LorriVo
{
    /// <summary>
    /// 在线定制产品：编号、名称、图片和产品包（.cxp，按 MD5 缓存）
    /// </summary>
    public class DZ_Products
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ImgPath { get; set; }
        public string FilePath { get; set; }
        public string MD5Code { get; set; }
    }
}
