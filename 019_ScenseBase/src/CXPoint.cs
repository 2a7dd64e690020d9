/*
 * Holds a mutable pair of float X and Y coordinates, copied by value.
 */
using System.Windows.Forms;


namespace ScenseBase
{
    public struct CXPoint
    {
        public float X, Y;

        public CXPoint(float x, float y)
        {
            X = x;
            Y = y;
        }
    } //end struct
} //end namespace
