/*
 * Carries the material, name and identifier of one base material as three separate strings, each
 * with plain get/set access and no validation.
 */
namespace DataModel.DataModel
{
    public class BaseMaterialDataModel
    {
        private string _baseMat;
        /// <summary>
        /// 基材材质
        /// </summary>
        public string BaseMat
        {
            get { return _baseMat; }
            set { _baseMat = value; }
        }

        private string _baseName;
        /// <summary>
        /// 基材名称
        /// </summary>
        public string BaseName
        {
            get { return _baseName; }
            set { _baseName = value; }
        }

        /// <summary>
        /// The identifier is held as text, not a number. It starts as null until it is set.
        /// </summary>
        private string _baseId;
        /// <summary>
        /// 基材ID
        /// </summary>
        public string BaseId
        {
            get { return _baseId; }
            set { _baseId = value; }
        }


    }
}
