/*
 * Holds one linked board part's details (name, count, face side, brand, number and specs) as
 * read/write properties over private fields. Each getter returns its field and each setter stores
 * the value unchanged, with no validation or derived values.
 */
namespace BomExcelDLL.DataModel
{
    /// <summary>
    /// 联动板件数据模型
    /// </summary>
    public class LinkPartsDataModel
    {
        public string LinkPartsName
        {
            get
            {
                return _linkPartsName;
            }
            set
            {
                _linkPartsName = value;
            }
        }

        /// <summary>
        /// Any int is accepted, including zero or negative, since the setter does no range check.
        /// </summary>
        public int Count
        {
            get
            {
                return _count;
            }
            set
            {
                _count = value;
            }
        }

        public string FaceSide
        {
            get
            {
                return faceSide;
            }
            set
            {
                faceSide = value;
            }
        }

        public string Brand
        {
            get
            {
                return brand;
            }
            set
            {
                brand = value;
            }
        }
        public string Number
        {
            get
            {
                return number;
            }
            set
            {
                number = value;
            }
        }
        public string Specs
        {
            get
            {
                return specs;
            }
            set
            {
                specs = value;
            }
        }

        /// <summary>
        /// Until set, the string fields stay null and _count stays 0, so readers of an unfilled
        /// model get null strings and a zero count.
        /// </summary>
        private string _linkPartsName;
        private int _count;
        private string faceSide;
        private string brand;
        private string number;
        private string specs;
    }
}
