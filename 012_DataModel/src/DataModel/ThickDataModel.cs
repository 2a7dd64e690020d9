/*
 * Pairs a thickness value with an integer id; no logic.
 */
namespace DataModel.DataModel
{
    public class ThickDataModel
    {
        public double Thick { get; set; }
        public int ThickId { get; set; }
    }
}
