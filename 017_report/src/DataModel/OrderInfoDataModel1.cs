/*
 * Carries the header data of one order as string properties: the user and city, the order number
 * and handling status, customer contact and address, the order date, the assigned staff, and the
 * storefront details. It holds no logic or validation, and every property reads null until it is
 * set.
 */
namespace report.DataModel
{
    public class OrderInfoDataModel1
    {
        private string _userName;

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        private string _cityName;

        public string CityName
        {
            get { return _cityName; }
            set { _cityName = value; }
        }
        private string _cityNumber;

        public string CityNumber
        {
            get { return _cityNumber; }
            set { _cityNumber = value; }
        }
        /// <summary>
        /// The order number is plain text; nothing here checks its format or uniqueness.
        /// </summary>
        private string _orderNumber;

        public string OrderNumber
        {
            get { return _orderNumber; }
            set { _orderNumber = value; }
        }
        /// <summary>
        /// Handled is kept as text rather than a bool, so its meaning rests on whatever string the
        /// caller stores.
        /// </summary>
        private string _handled;

        public string Handled
        {
            get { return _handled; }
            set { _handled = value; }
        }
        private string _customerName;

        public string CustomerName
        {
            get { return _customerName; }
            set { _customerName = value; }
        }
        private string _customerPhone;

        public string CustomerPhone
        {
            get { return _customerPhone; }
            set { _customerPhone = value; }
        }
        private string _theDistrict;

        public string TheDistrict
        {
            get { return _theDistrict; }
            set { _theDistrict = value; }
        }
        private string _customerAddress;

        public string CustomerAddress
        {
            get { return _customerAddress; }
            set { _customerAddress = value; }
        }
        /// <summary>
        /// The order date stays a string, and no parsing or format check happens here.
        /// </summary>
        private string _orderDate;

        public string OrderDate
        {
            get { return _orderDate; }
            set { _orderDate = value; }
        }
        private string _designer;

        public string Designer
        {
            get { return _designer; }
            set { _designer = value; }
        }
        private string _surveyors;

        /// <summary>
        /// The backing field is spelled _surveyors but the public property is Surveryors, so code
        /// or bindings that look it up by name must use that spelling.
        /// </summary>
        public string Surveryors
        {
            get { return _surveyors; }
            set { _surveyors = value; }
        }
        private string _installationDivision;

        public string InstallationDivision
        {
            get { return _installationDivision; }
            set { _installationDivision = value; }
        }
        /// <summary>
        /// The three storefront properties are independent of the customer ones above, and nothing
        /// copies one set into the other.
        /// </summary>
        private string _storefrontName;

        public string StorefrontName
        {
            get { return _storefrontName; }
            set { _storefrontName = value; }
        }
        private string _storefrontPhone;

        public string StorefrontPhone
        {
            get { return _storefrontPhone; }
            set { _storefrontPhone = value; }
        }
        private string _storefrontAddress;

        public string StorefrontAddress
        {
            get { return _storefrontAddress; }
            set { _storefrontAddress = value; }
        }

    }
}
