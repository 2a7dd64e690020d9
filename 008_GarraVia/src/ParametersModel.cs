/*
 * Plain holder for wall size, draw type, house name and auto-save settings, with no defaults
 * beyond zero values and no validation.
 */
namespace GarraVia
{
    /// <summary>
    /// 场景参数（与 ScenseBase.Parameter 对应）
    /// </summary>
    public class ParametersModel
    {
        public float N_WallThickness;
        public float N_WallHeight;
        public int N_DrawTP;
        public string N_HouseName;
        public bool N_AutoSave;
        /// <summary>自动保存间隔（分钟）</summary>
        public int N_AutoSaveTime;
        public float N_SkbHeight;
    }
}
