using System.Data;
using Cynenor_Common.Helper;

namespace BririVik
{
    /// <summary>
    /// 软件名称与图标（产品库 PRODUCT.cdb 的 TablePicLogo 表）
    /// </summary>
    public class ChangeLogoServicers
    {
        /// <summary>
        /// Id = 1 的一行：列依次为 Id, SoftwareName, SoftLogo（图标字节）, WaittingLogo（等待图字节）, WaittingWidth, WaittingHeight
        /// </summary>
        public static DataTable SelectLogo()
        {
            return AccessHelper.SelectDataTable("select Id, SoftwareName, SoftLogo, WaittingLogo, WaittingWidth, WaittingHeight from TablePicLogo where Id = 1",
                "\\db\\PRODUCT.cdb", "DB_PASSWORD_PLACEHOLDER");
        }
    }
}
