/*
 * Two string fields, Name and Code, with no defaults.
 */
namespace LorriVo
{
    /// <summary>
    /// 在线用户的一项功能权限：名称和功能码（有这一项即可用）
    /// </summary>
    public class Online_UserPermission
    {
        public string Name { get; set; }
        public string Code { get; set; }
    }
}
