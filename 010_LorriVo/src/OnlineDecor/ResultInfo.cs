/*
 * Holds one reply as three settable values: a result string, a message text and a numeric ID.
 */
namespace LorriVo.OnlineDecor
{
    /// <summary>
    /// 云分享注册结果
    /// </summary>
    public class ResultInfo
    {
        /// <summary>"true"/"false"</summary>
        public string Result { get; set; }
        public string Msg { get; set; }
        /// <summary>分享用户ID，0 表示失败</summary>
        public int ID { get; set; }
    }
}
