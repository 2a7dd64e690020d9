namespace CNCFileTranslate.DocumentDataModel
{
    /// <summary>
    /// Common base of the bom's product elements (ComposeGroup, Object, Link); it adds no members.
    /// </summary>
    public class ProductInfo
    {
    }
}
