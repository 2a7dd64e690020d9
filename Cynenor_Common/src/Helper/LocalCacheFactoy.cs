namespace Cynenor_Common.Helper
{
    /// <summary>
    /// 本地缓存对象（xml 序列化）：方法见 CreateOrder.Helper.LocalCacheFactoy
    /// </summary>
    public abstract class LocalCacheFactoy : CreateOrder.Helper.LocalCacheFactoy
    {
    }
}
