namespace CadDraw
{
    /// <summary>Sizes of a compose group already dimensioned.</summary>
    public class RepeatSize
    {
        public double Awidth { get; set; }
        public double Aheight { get; set; }
        public double Alength { get; set; }
    }
}
