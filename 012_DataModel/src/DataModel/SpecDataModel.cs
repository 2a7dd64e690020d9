/*
 * Holds width, height and depth as floats. The only constructor takes all three, so every instance
 * starts with explicit values. The setters still allow each value to be changed later.
 */
namespace DataModel.DataModel
{
    public class SpecDataModel
    {
        /// <summary>
        /// There is no parameterless constructor, so an instance cannot be created without
        /// supplying all three dimensions.
        /// </summary>
        public SpecDataModel(float width, float height, float depth)
        {
            _width=width;
            _height = height;
            _depth = depth;
        }

        private float _width;
        /// <summary>
        /// 宽
        /// </summary>
        public float Width
        {
            get { return _width; }
            set { _width = value; }
        }

        private float _height;
        /// <summary>
        /// 高
        /// </summary>
        public float Height
        {
            get { return _height; }
            set { _height = value; }
        }
        private float _depth;
        /// <summary>
        /// 厚
        /// </summary>
        public float Depth
        {
            get { return _depth; }
            set { _depth = value; }
        }
    }
}
