namespace BomExcelDLL.DataModel
{
    /// <summary>
    /// 规格: the three sizes of a cabinet, given longest first by orderSpecSize.
    /// </summary>
    public class SpecDataModel
    {
        public SpecDataModel(float width, float height, float depth)
        {
            Width = width;
            Height = height;
            Depth = depth;
        }

        public float Width { get; set; }
        public float Height { get; set; }
        public float Depth { get; set; }
    }
}
