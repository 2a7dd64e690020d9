using AutoCAD;

namespace Model
{
    /// <summary>Colours of the dimension text, dimension lines and extension lines.</summary>
    public static class AppSetting
    {
        public static ACAD_COLOR TaggingColor = ACAD_COLOR.acBlue;
        public static ACAD_COLOR DimensionLineColor = ACAD_COLOR.acBlue;
        public static ACAD_COLOR ExtensionLineColor = ACAD_COLOR.acBlue;
    }
}
