namespace quarovia
{
    /// <summary>
    /// What kind of file the open scheme came from; decides how it is saved and whether 2D data is rebuilt.
    /// </summary>
    public enum OpenFileType
    {
        Project3D,
        Is普通,
        IS方案订单,
        IS缺少二维数据的方案,
        Cxf_File,
        CXO订单,
        CX3D,
        CXFD,
        CXO_HuXing,
        CXO_3DWithHuXing,
        CXP_CFD,
        open2DFile,
        open3DFile,
        open3DFolder
    }
}
