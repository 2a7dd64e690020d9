namespace BRIRIVIK.Helper
{
    /// <summary>
    /// 在线登录返回的用户信息（WebSetting.LoginResultData）
    /// </summary>
    public class LoginResultModel
    {
        /// <summary>登录令牌，未登录时为 ""</summary>
        public string Token { get; set; } = "";
        // 006 quarovia's main window: the signed-in user and company.
        /// <summary>用户编号</summary>
        public string Id { get; set; } = "";
        /// <summary>客户标识（如 yigui）</summary>
        public string Sign { get; set; } = "";
        public string TelPhone { get; set; } = "";
        /// <summary>是否有三维设计授权</summary>
        public bool Authorize3D { get; set; }
        /// <summary>云工厂编号</summary>
        public string CloudFacId { get; set; } = "";
        /// <summary>公司名称（三维标题）和标志图片地址</summary>
        public string Compant3DName { get; set; } = "";
        public string CompanyLogo { get; set; } = "";
        /// <summary>公司类型、用户类型（数字）</summary>
        public string CompanyType { get; set; } = "0";
        public string UserType { get; set; } = "0";
    }
}
