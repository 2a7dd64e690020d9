/*
 * Holds one enum; its two members take the values 0 and 1 in order.
 */
namespace CYNENOR_Page
{
    /// <summary>
    /// 产品库面板里打开的网页：智能配饰页面、饰品方案页面
    /// </summary>
    public enum Enum_Page
    {
        智能配饰页面,
        饰品方案页面
    }
}
