/*
 * Flat row of report data: identifiers, names and types, sizes kept as strings, numeric amounts,
 * prices and rates, and references to DataModel structure objects. It has only auto-properties and
 * the default constructor. That lets ObjectMapper.Mapper create it and fill any property whose
 * name matches the source.
 */
using DataModel.DocumentStructModel;

namespace ExcelTemplateDLL.Model
{
    public class ReportDataModel
    {
        public int No { get; set; }

        public string ParentId { get; set; }

        public string GroupID { get; set; }

        public string OutPutType { get; set; }

        public string ComposeId { get; set; }

        public string SingleId { get; set; }

        public string ObjId { get; set; }

        public string DataClass { get; set; }

        public string B_PriceType { get; set; }

        public int PriceTypeSort { get; set; }

        public string OriName { get; set; }

        public string Name { get; set; }

        public string NodeType { get; set; }

        public string GoodsType { get; set; }

        public string SubType { get; set; }

        public string ObjType { get; set; }

        public string OClass { get; set; }

        public string LinkCode { get; set; }

        public string BaseName { get; set; }

        public string ColorName { get; set; }

        /// <summary>
        /// Sizes are strings, unlike the double quantities below, so any arithmetic on them needs
        /// parsing first.
        /// </summary>
        public string Length { get; set; }

        public string Width { get; set; }

        public string Thick { get; set; }

        public double TotalAmounts { get; set; }

        public string CountMode { get; set; }

        public string SplitName { get; set; }

        public string UnitName { get; set; }

        public double Count { get; set; }

        public double TotalArea { get; set; }

        public double Price { get; set; }

        public double FactoryPrice { get; set; }

        public double NoStandRate { get; set; }

        public double Discount { get; set; }

        public double TotalPrice { get; set; }

        public double ProcessFee { get; set; }

        public double AddFeeRate { get; set; }

        public double MinAmount { get; set; }

        public string PriceMemo { get; set; }



        #region 其它参数
        /// <summary>
        /// These are reference-typed, so a copy made by ObjectMapper shares these objects with its
        /// source rather than duplicating them.
        /// </summary>
        public ComposeGroup ComposeGroup { get; set; }
        public SingleGroup SingleGroup { get; set; }
        public Face Face { get; set; }
        public Box Box { get; set; }
        public OObject OObject { get; set; }

        #endregion
    }
}
