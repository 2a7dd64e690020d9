namespace LorriVo.Enums
{
    /// <summary>
    /// 标准模块来自的标准库：Standard 本地标准库（standard.mdb），BiaoZhunWoWo 在线标准模块
    /// </summary>
    public enum E_SoftWareType
    {
        Standard,
        BiaoZhunWoWo
    }
}
