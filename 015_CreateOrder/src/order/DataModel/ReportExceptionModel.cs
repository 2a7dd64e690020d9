/*
 * Plain data holder with string properties describing one BOM item: its class, types, name, link
 * code, colour, base and three sizes.
 */
namespace order.DataModel
{
    public class ReportExceptionModel
    {
        public string DataClass { get; set; }
        public string NodeType { get; set; }
        public string SubType { get; set; }
        public string Name { get; set; }
        public string LinkCode { get; set; }
        public string ColorName { get; set; }
        public string BaseName { get; set; }
        public string Length { get; set; }
        public string Width { get; set; }
        public string Thick { get; set; }
    }
}
