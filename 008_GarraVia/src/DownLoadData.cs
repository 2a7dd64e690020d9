namespace GarraVia
{
    /// <summary>
    /// 待下载的模型文件
    /// </summary>
    public class DownLoadData
    {
        public string Name;
        public string Pid3D;
        /// <summary>本地保存路径</summary>
        public string LocPath;
        /// <summary>下载地址</summary>
        public string WebPath;
        public FileType fileTP;
    }

    /// <summary>
    /// 下载文件的种类（决定解压和存放位置）
    /// </summary>
    public enum FileType
    {
        /// <summary>普通模型 webbase\files</summary>
        model_File,
        /// <summary>柜体组合 webbase\compose</summary>
        ComposeGroup_File,
        /// <summary>柜体中的在线模型 webproduct</summary>
        model_Online_File,
        /// <summary>柜体贴图 webbase\(pid3d).jpg</summary>
        ComposeGroup_TieTu_File
    }
}
