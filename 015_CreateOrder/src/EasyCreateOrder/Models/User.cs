/*
 * Dealer user filled by DealerServices: DealerId from the dealer row, Id from the user row, MId
 * from ManuFacturerId.
 */
namespace EasyCreateOrder.Models
{
    public class User
    {
        public string DealerId { get; set; }
        public string LoginName { get; set; }
        public string Password { get; set; }
        public string UserName { get; set; }
        public string MId { get; set; }
        public string Phone { get; set; }
        public string Id { get; set; }
    }
}
