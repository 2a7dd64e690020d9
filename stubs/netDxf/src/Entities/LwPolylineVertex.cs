// Stand-in for netDxf's LwPolylineVertex: a 2D vertex with the bulge of the segment that starts at it.
namespace netDxf.Entities
{
    public class LwPolylineVertex
    {
        public LwPolylineVertex(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }
        public double Y { get; }

        /// <summary>tan(sweep/4) of the arc to the next vertex; 0 is a straight segment, positive turns counter-clockwise.</summary>
        public double Bulge { get; set; }
    }
}
