/*
 * Carries one order's fields, all as strings, from OneKeyCreateOrder to
 * DAL.OrderServices.InsertOrder.
 */
namespace EasyCreateOrder.Models
{
    public class Order
    {
        public string Id { get; set; }
        public string ContractNo { get; set; }
        /// <summary>
        /// OneKeyCreateOrder fills this with an 18-digit timestamp.
        /// </summary>
        public string OrderNo { get; set; }
        public string OriginalOrderNo { get; set; }
        /// <summary>
        /// Flags here hold strings such as "0" and "1", not booleans.
        /// </summary>
        public string IsUrgent { get; set; }
        public string OrderState { get; set; }
        public string OrderType { get; set; }
        public string PicType { get; set; }
        /// <summary>
        /// OneKeyCreateOrder sets this, PrductTypeId, DealerId and DealerShopId to the four-letter
        /// text "null", not a null reference.
        /// </summary>
        public string PrductNameId { get; set; }
        public string PrductTypeId { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// Held as text in yyyy-MM-dd HH:mm:ss form.
        /// </summary>
        public string CreatedDateTime { get; set; }
        /// <summary>
        /// OneKeyCreateOrder leaves CustomId unset and fills the name, phone and address below
        /// straight from its arguments.
        /// </summary>
        public string CustomId { get; set; }
        public string CustomName { get; set; }
        public string CustomPhone { get; set; }
        public string CustomAddress { get; set; }
        public string OrderDemo { get; set; }
        public string DealerId { get; set; }
        public string DealerShopId { get; set; }
        public string Desgin { get; set; }
        public string DesginPhone { get; set; }
        public string ShipmentDatePromise { get; set; }
        public string BreakOrder { get; set; }
        public string OrderForm { get; set; }
        public string SplitBOMType { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string FileTime { get; set; }
        public string Uploader { get; set; }
        public string IsAloneShipments { get; set; }
        public string OrderTwo { get; set; }
        public string OrderOne { get; set; }
        public string IsProjectList { get; set; }
        public string ProjectListCount { get; set; }
    }
}
