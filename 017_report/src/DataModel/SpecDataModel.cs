/*
 * Holds three float sizes (width, height and depth) set through the constructor and changeable
 * afterwards through the properties.
 */
namespace report.DataModel
{
    public class SpecDataModel
    {
        private float _width;
        private float _height;
        private float _depth;

        /// <summary>
        /// Stores the arguments as given; orderSpecSize in DatabaseHelper passes the largest size
        /// as width and the smallest as depth.
        /// </summary>
        public SpecDataModel(float width, float height, float depth)
        {
            _width = width;
            _height = height;
            _depth = depth;
        }

        /// <summary>
        /// 宽
        /// </summary>
        public float Width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// 高
        /// </summary>
        public float Height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// 深
        /// </summary>
        public float Depth
        {
            get { return _depth; }
            set { _depth = value; }
        }
    }
}
