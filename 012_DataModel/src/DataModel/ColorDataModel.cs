/*
 * Carries the number, name and identifier of one colour as three separate nullable strings, with
 * plain get/set access and nothing that keeps them consistent with each other.
 */
namespace DataModel.DataModel
{
    public class ColorDataModel
    {
        #region
        private string _colorNumber;
        /// <summary>
        /// 颜色号
        /// </summary>
        public string ColorNumber
        {
            get { return _colorNumber; }
            set { _colorNumber = value; }
        }

        private string _colorName;
        /// <summary>
        /// 颜色名称
        /// </summary>
        public string ColorName
        {
            get { return _colorName; }
            set { _colorName = value; }
        }

        /// <summary>
        /// The identifier is stored apart from the colour number above. A change to one is not
        /// reflected in the other.
        /// </summary>
        private string _colorId;
        /// <summary>
        /// 颜色ID
        /// </summary>
        public string ColorId
        {
            get { return _colorId; }
            set { _colorId = value; }
        }
        #endregion
    }
}
