namespace Cynenor_Common
{
    /// <summary>
    /// 配置文件种类：每种对应 Config 目录下的一个 xml 文件
    /// </summary>
    public enum ConfigType
    {
        /// <summary>Config\CloudConfig.xml：云渲染接口地址</summary>
        CloudConfigXml,
        /// <summary>Config\Cynenor_BaseConfig.xml：基础接口地址</summary>
        Cynenor_BaseConfig
    }
}
