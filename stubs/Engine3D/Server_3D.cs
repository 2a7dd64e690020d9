// Stand-in for the 3D view program's 3D scene server (Server_3D: saving the 3D file, foot height and the function
// windows it docks by window handle), not rebuilt here. Commands go to the 3D view through GarraVia's Panel_3D.
using Cynenor_Common.EnumClass;
using GarraVia;

namespace CYNENOR_BaseService
{
    public class Server_3D
    {
        private Scence_Set scence_Set;

        public void Initialize(Scence_Set scence)
        {
            scence_Set = scence;
        }

        public void Save3DFile()
        {
            Panel_3D.SendCommand_Str(CommandSetting.保存文件, "");
        }

        /// <summary>踢脚板高度</summary>
        public void SetFootHeight(float height)
        {
            Panel_3D.SendCommand_Str(CommandSetting.刷新上面板, "SkbHeight=" + height);
        }

        /// <summary>全局设置、板件参数、组件编辑面板：3D 视图把面板嵌进句柄为 hwnd 的窗口</summary>
        public void FuncID_GlobalSet(string hwnd)
        {
            Panel_3D.SendCommand_Str(CommandSetting.EditAttr, "FuncID=GlobalSet&Hwnd=" + hwnd);
        }

        public void FuncID_PanelParam(string hwnd)
        {
            Panel_3D.SendCommand_Str(CommandSetting.EditAttr, "FuncID=PanelParam&Hwnd=" + hwnd);
        }

        public void FuncID_GroupEdit(string hwnd)
        {
            Panel_3D.SendCommand_Str(CommandSetting.EditAttr, "FuncID=GroupEdit&Hwnd=" + hwnd);
        }
    }
}
