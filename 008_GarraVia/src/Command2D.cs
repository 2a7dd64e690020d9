namespace GarraVia
{
    /// <summary>
    /// 2D 工具栏命令（按钮名）
    /// </summary>
    public enum Command2D
    {
        /// <summary>画墙</summary>
        Create_Wall,
        /// <summary>创建房间</summary>
        Create_Room,
        /// <summary>洞口、满铺吊顶</summary>
        Create_Hole,
        /// <summary>吊顶</summary>
        Create_DiaoDing,
        /// <summary>地台</summary>
        Create_DiTai,
        /// <summary>插入户型底图（由主窗口处理）</summary>
        Auto_InsertBack
    }

    /// <summary>
    /// 从菜单拖到 2D 面板上的对象（门窗梁柱阳台）
    /// </summary>
    public enum Drop_Command
    {
        Door,
        Window,
        Balcony,
        ComposeGroup
    }
}
