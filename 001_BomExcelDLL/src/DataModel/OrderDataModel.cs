/*
 * Holds one order's header data as plain strings kept in private backing fields: the order code,
 * user name, telephone, address and parts brands.
 */
namespace BomExcelDLL.DataModel
{
    public  class OrderDataModel
    {
        /// <summary>
        /// Each property only passes values to and from its field with no checks, so null or empty
        /// strings are stored and returned as given.
        /// </summary>
        private string _orderCode;
        public string OrderCode
        {
            get { return _orderCode; }
            set { _orderCode = value; }
        }

        private string _userName;
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        private string _userTel;
        public string UserTel
        {
            get { return _userTel; }
            set { _userTel = value; }
        }


        private string _userAddr;
        public string UserAddr
        {
            get { return _userAddr; }
            set { _userAddr = value; }
        }

        private string _partsBrands;
        public string PartsBrands
        {
            get { return _partsBrands; }
            set { _partsBrands = value; }
        }
 

    }
}
