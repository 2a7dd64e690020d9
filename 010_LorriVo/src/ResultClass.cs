/*
 * A generic envelope in which Success and Msg describe the call, Data holds the typed payload, and
 * Total stays 0 unless it is set.
 */
namespace LorriVo
{
    /// <summary>
    /// 接口返回的通用结果
    /// </summary>
    public class ResultClass<T>
    {
        public bool Success { get; set; }
        public string Msg { get; set; }
        public T Data { get; set; }
        /// <summary>数据总条数（分页查询时）</summary>
        public int Total { get; set; }
    }
}
