/*
 * Like ResultClass but with an int ErrorCode, and Data is default(T) until it is set.
 */
namespace LorriVo
{
    /// <summary>
    /// 在线定制产品接口的结果：错误码（0 成功，其它由主窗口解释）、消息和数据
    /// </summary>
    public class CodeResult<T>
    {
        public int ErrorCode { get; set; }
        public string Msg { get; set; }
        public T Data { get; set; }
    }
}
