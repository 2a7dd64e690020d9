/*
 * Describes one product for SmartDownFile: Pno names its cache folder, and Md5 decides whether the
 * package is fetched again.
 */
namespace CYNENOR_Cache
{
    /// <summary>
    /// 一个要缓存的产品：编号（缓存目录名）、产品包地址和它的 MD5、图片地址
    /// </summary>
    public class Cache_FileModel
    {
        public string Pno { get; set; }
        public string PackAge_Url { get; set; }
        public string Md5 { get; set; }
        public string ImgPath_Url { get; set; }
    }
}
