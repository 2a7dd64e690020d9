/*
 * Plain data holder with string id, name, memo and update time.
 */
namespace EasyCreateOrder.Models
{
    public class CommonModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Memo { get; set; }
        public string UpdateTime { get; set; }
    }
}
