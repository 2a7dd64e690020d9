/*
 * Five operations, where the first member, 删除, is the default value 0.
 */
namespace LorriVo._2DModel
{
    /// <summary>
    /// 二维工具条上可用的操作（二维场景选中对象时给出）
    /// </summary>
    public enum ToolBar2DOpt_Enum
    {
        删除,
        复制,
        旋转,
        镜像,
        详情
    }
}
