/*
 * Three string fields that are null until set, and success is read from ErrMessage rather than
 * from a flag.
 */
namespace LorriVo._3DModel
{
    /// <summary>
    /// 云渲染用户信息（GetCybeniaUsers 返回）
    /// </summary>
    public class Cloud_UserModel
    {
        public string UserID { get; set; }
        public string UserName { get; set; }
        /// <summary>错误信息，为空表示成功</summary>
        public string ErrMessage { get; set; }
    }
}
