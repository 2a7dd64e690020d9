namespace BomExcelDLL.DataModel.MLSetting
{
    /// <summary>
    /// The DefaultPath element of an MLSet file; nothing in the material lists reads its content.
    /// </summary>
    public class DefaultPath
    {
    }
}
