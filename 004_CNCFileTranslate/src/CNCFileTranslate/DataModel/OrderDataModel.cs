/*
 * Plain holder for an order's code and the customer's name, phone and address, all kept as strings
 * with no validation.
 */
using System;
using System.Xml.Serialization;
using CNCFileTranslate.BelteNix;

namespace CNCFileTranslate.DataModel
{
    public class OrderDataModel
    {
        private String _orderCode;//订单号
        private String _userName;//客户名称
        private String _userTel;//客户电话
        private String _userAddr;//客户地址

        /// <summary>
        /// Each property only reads or writes its backing field, so null or empty values pass
        /// through unchanged.
        /// </summary>
        public String OrderCode
        {
            get { return _orderCode; }
            set { _orderCode = value; }
        }
        public String UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        public String UserTel
        {
            get { return _userTel; }
            set { _userTel = value; }
        }
        public String UserAddr
        {
            get { return _userAddr; }
            set { _userAddr = value; }
        }
    }
}
