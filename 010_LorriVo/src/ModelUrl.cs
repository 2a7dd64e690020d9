/*
 * A plain Name and Url pair, both null until set, and nothing here checks the address.
 */
namespace LorriVo
{
    /// <summary>
    /// 网络正式部署的前端地址
    /// </summary>
    public class ModelUrl
    {
        public string Name { get; set; }
        public string Url { get; set; }
    }
}
