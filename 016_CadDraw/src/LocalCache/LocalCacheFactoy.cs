namespace LocalCache
{
    /// <summary>
    /// 本地缓存对象（xml 序列化）：方法见 CreateOrder.Helper.LocalCacheFactoy（015 的那份，本项目按链接编译）
    /// </summary>
    public abstract class LocalCacheFactoy : CreateOrder.Helper.LocalCacheFactoy
    {
    }
}
