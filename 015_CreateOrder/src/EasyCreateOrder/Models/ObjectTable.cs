namespace EasyCreateOrder.Models
{
    /// <summary>
    /// Row model for one part of an order. Sizes are float, so a length like 2400.1 is held to
    /// about seven significant digits; compare with a tolerance rather than ==.
    /// </summary>
    public class ObjectTable
    {
        public int Id { get; set; }
        /// <summary>
        /// 订单ID
        /// </summary>
        public int Orderld { get; set; }
        public int SId { get; set; }
        public string Name { get; set; }
        public string Class { get; set; }
        public string PartType { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        public string Brand { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string Speacs { get; set; }
        /// <summary>
        /// 色号 XCT600300
        /// </summary>
        public string ColorNumber { get; set; }
        /// <summary>
        /// 颜色名 CT600300暖白声玛
        /// </summary>
        public string ColorName { get; set; }
        /// <summary>
        /// 材质
        /// </summary>
        public string BaseMat { get; set; }
        /// <summary>
        /// 基材名
        /// </summary>
        public string BaseName { get; set; }
        /// <summary>
        /// 长
        /// </summary>
        public float Length { get; set; }
        /// <summary>
        /// 宽
        /// </summary>
        public float Width { get; set; }
        /// <summary>
        /// 厚
        /// </summary>
        public float Thickness { get; set; }
        /// <summary>
        /// 账皮
        /// </summary>
        public string Memo { get; set; }
        public string MapDir { get; set; }
        /// <summary>
        /// 成品的单位名称，如果是“PCS”就是标准品，如果是“M”就是定制品或非标品
        /// </summary>
        public string UnitName { get; set; }
        public string EdgeSet { get; set; }
        public float KLength { get; set; }
        public float KWidth { get; set; }
        /// <summary>
        /// CNC需要的征的面号+AABBCCDD组合
        /// </summary>
        public string Code { get; set; }
        public string CncCode1 { get; set; }
        public string CncCode2 { get; set; }
        public string UpdateTime { get; set; }
        public string CrmType { get; set; }
        /// <summary>
        /// 成品打包后的PackageId
        /// </summary>
        public string PackageId { get; set; }
        /// <summary>
        /// 标编辑标记：用于表示此成品是否在CRM中修改过
        /// </summary>
        public string IsStatus { get; set; }
        public string MaterialTypeId { get; set; }
        /// <summary>
        /// Count is an int, so an unset value is 0, not null, unlike the string fields around it.
        /// </summary>
        public int Count { get; set; }
        public string CodeForCloud { get; set; }
        public string ObjectTableId { get; set; }
        public string ProductionFlowId { get; set; }
        public string ObjectStateId { get; set; }
        /// <summary>
        /// CreateDateTime and UpdateTime are held as text, so sorting or parsing them depends on
        /// the format the source writes.
        /// </summary>
        public string CreateDateTime { get; set; }
        /// <summary>
        /// CRM是否是异形
        /// </summary>
        public string IsReport { get; set; }
        public string CrmVis { get; set; }
        /// <summary>
        /// 孔错
        /// </summary>
        public string HoleError { get; set; }
    }
}
