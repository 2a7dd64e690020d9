namespace CYNENOR_WebService
{
    // Rows of the product and fittings databases, edited in the data-management dialogs. Every value is text, as the
    // dialogs bind it (control "obj_<class>_<property>") and write it back into SQL.

    /// <summary>掩门类型（TableDoorType）</summary>
    public class TableDoorType_Model
    {
        /// <summary>
        /// The class and property names form the bound control name
        /// obj_&lt;class&gt;_&lt;property&gt;, so renaming either one breaks that binding.
        /// </summary>
        public string ID { get; set; }
        public string DoorType { get; set; }
    }

    /// <summary>门铰（TableDoorLink）</summary>
    public class TableDoorLink_Model
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public string ThickType { get; set; }
        public string CoverType { get; set; }
    }

    /// <summary>掩门配置（TableDoorSets）</summary>
    public class TableDoorSets_Model
    {
        public string ID { get; set; }
        public string DoorTypeID { get; set; }
        public string GoodsID { get; set; }
        /// <summary>
        /// Thicknesses and offset are text, so no number format or range is enforced here.
        /// </summary>
        public string DoorThick { get; set; }
        public string PanelThick { get; set; }
        public string Offset { get; set; }
    }

    /// <summary>材质类型（TableMatType）</summary>
    public class TableMatType_Model
    {
        public string MatTypeID { get; set; }
        public string MatTypeName { get; set; }
        /// <summary>
        /// These four values are kept as text like the rest; nothing here checks that they are
        /// numbers.
        /// </summary>
        public string AoTuDu { get; set; }
        public string FanSheXiShu { get; set; }
        public string PingHuaDu { get; set; }
        public string TouMingDu { get; set; }
        public string Memo { get; set; }
    }

    /// <summary>板材（TableGuiBoard）</summary>
    public class TableGuiBoard_Model
    {
        public string ID { get; set; }
        public string ColorName { get; set; }
        public string BaseName { get; set; }
        public string ThickNess { get; set; }
        /// <summary>
        /// Text as well, not a bool; any value the dialog writes is kept.
        /// </summary>
        public string Exclude { get; set; }
        public string BigClass { get; set; }
    }

    /// <summary>品牌/经销商（TableSales）</summary>
    public class TableSales_Model
    {
        public string SalesID { get; set; }
        public string SalesName { get; set; }
        public string SalesPerson { get; set; }
        public string SalesTel { get; set; }
        public string SalesAdd { get; set; }
    }
}
