namespace BririVik
{
    public class GetServerData_Config
    {
        public static string CYNENOR_UpModel_Url = "http://203.0.113.41:94/Remote/PartsProduct.asmx";
    }
}
