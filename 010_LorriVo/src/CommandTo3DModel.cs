namespace LorriVo
{
    /// <summary>
    /// 发给 3D 视图的一条命令：命令号（CommandSetting 的值）和命令数据
    /// </summary>
    public class CommandTo3DModel
    {
        public int CommandId { get; set; }
        public string CommandInfo { get; set; }
        /// <summary>拖入 3D 的来源：4 在线定制产品（N_Data 为产品 JSON），9 插件，其它直接发给 3D</summary>
        public int TypeId { get; set; }
        public string N_Data { get; set; }
        /// <summary>拖入的是哪类对象（定制产品、素材、标准模块）；拖放数据以它识别</summary>
        public string ModelType { get; set; }
    }
}
