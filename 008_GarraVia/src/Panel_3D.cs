/*
 * Drives a separate 3D viewer process whose window is embedded in a WinForms panel. FirstOpen3D
 * starts the viewer once, passing the panel handle and App_Style, and stores its main window
 * handle in the static HCxD3dWND; while that handle is zero, every send does nothing. Commands go
 * out as "CommandId=..&CommandData=.." strings in WM_COPYDATA, and bulky data goes through files
 * in the program's temp directory. The host window passes each incoming WM_COPYDATA string to
 * Receive3DMessage, which raises the event for that type or stores the text as the reply.
 * SendMessage waits for the viewer to handle the message, so a reply sent back meanwhile is stored
 * by the time Send3DCommandWithParms returns.
 */
using Cynenor_Common.EnumClass;
using ScenseBase;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GarraVia
{
    /// <summary>
    /// 3D 面板：3D 视图是单独的程序，窗口嵌在 3D 面板里；这里用 WM_COPYDATA 给它的窗口发
    /// "CommandId=(int)命令&amp;CommandData=数据" 字符串
    /// </summary>
    public class Panel_3D
    {
        /// <summary>3D 视图窗口句柄（没有打开时为 0）</summary>
        public static IntPtr HCxD3dWND = IntPtr.Zero;
        /// <summary>界面风格（0 深色 1 浅色），启动 3D 视图时传给它</summary>
        public static int App_Style = 0;

        public Scence_Set scence_Set;
        /// <summary>3D 场景已载入当前户型</summary>
        public bool IsOpen3D = false;
        /// <summary>3D 视图可以操作（没有在载入数据）</summary>
        public bool IsCanOption = true;

        private Panel m_panel;
        private Scene m_scene;
        /// <summary>
        /// Viewer process; set only by FirstOpen3D.
        /// </summary>
        private Process m_process;

        public delegate void ProgressBar_Load3D(int count, string BiaoTi);
        public event ProgressBar_Load3D OnProgressBar_Load3D_First;
        public event ProgressBar_Load3D OnProgressBar_Load3D_Next;
        public event ProgressBar_Load3D OnProgressBar_Load3D_End;

        public void Initialize3D(Panel panel3D, Scene scene)
        {
            m_panel = panel3D;
            m_scene = scene;
        }

        /// <summary>
        /// 3D 视图程序（app.config Cx3dViewExe，默认 程序目录\cx3d\Cx3d.exe）启动时收到面板句柄，把自己的窗口嵌进去
        /// </summary>
        public void FirstOpen3D()
        {
            // The handle is static, so the viewer starts at most once across all Panel_3D
            // instances.
            if (HCxD3dWND != IntPtr.Zero)
            {
                return;
            }
            string exe = ConfigurationManager.AppSettings["Cx3dViewExe"];
            if (string.IsNullOrEmpty(exe))
            {
                exe = Path.Combine(m_scene.getAppPath(), "cx3d", "Cx3d.exe");
            }
            // A missing executable returns quietly, without progress events, and leaves the handle
            // at zero.
            if (!File.Exists(exe))
            {
                return;
            }
            if (OnProgressBar_Load3D_First != null)
            {
                OnProgressBar_Load3D_First(1, "");
            }
            // Command line: the panel handle as a decimal integer, a space, then App_Style.
            m_process = Process.Start(exe, m_panel.Handle.ToInt64().ToString() + " " + App_Style);
            // Waits up to 60 seconds. If the viewer has no main window by then, the handle stays
            // zero and later sends do nothing.
            m_process.WaitForInputIdle(60000);
            HCxD3dWND = m_process.MainWindowHandle;
            // Raised even when no viewer window was found.
            if (OnProgressBar_Load3D_End != null)
            {
                OnProgressBar_Load3D_End(1, "");
            }
        }

        /// <summary>3D 视图打开户型数据（写到临时文件交给它）</summary>
        public void Open3D(string xmlstring)
        {
            // The same temp file name is reused, so each call overwrites the last one's data.
            string path = TempFile("open3d.cxf");
            File.WriteAllText(path, xmlstring);
            SendCommand_Str(CommandSetting.Three_OpenFile, path);
            // Set to true even when no viewer is running, because the send then returns silently.
            IsOpen3D = true;
        }

        /// <summary>3D 视图打开户型文件</summary>
        public void SetCxfPath(string path)
        {
            if (path == "")
            {
                return;
            }
            SendCommand_Str(CommandSetting.Three_OpenFile, path);
            IsOpen3D = true;
        }

        public void ClearScene(string data)
        {
            SendCommand_Str(CommandSetting.清空场景, data);
            IsOpen3D = false;
        }

        /// <summary>3D 视图把当前户型数据存到临时文件，读回；3D 视图不在时为 ""</summary>
        public string GetCxfData()
        {
            string path = TempFile("get3d.cxf");
            // Deleting first keeps a file left by an earlier call from being read as this call's
            // answer.
            File.Delete(path);
            SendCommand_Str(CommandSetting.保存2D数据到文件, path);
            // Read straight after the send returns; if the viewer is absent or writes nothing, the
            // result is "".
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        public void SaveFile(string path)
        {
            SendCommand_Str(CommandSetting.保存文件, path);
        }

        public void ReLoadData()
        {
            SendCommand_Str(CommandSetting.重新载入数据, "");
        }

        public void SetIsCanOption(bool canOption)
        {
            IsCanOption = canOption;
        }

        private string TempFile(string name)
        {
            string dir = Path.Combine(m_scene.getAppPath(), "temp");
            // CreateDirectory does nothing when the directory exists, so every call can make sure
            // of it.
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        #region 发送命令
        /// <summary>小地图选中地面：发给 3D 视图定位到该地面</summary>
        public static void Send_FloorId(string floorData, string optType)
        {
            // OptType is appended as one more key, for example "FloorID=12&OptType=1".
            SendCommand_Str(CommandSetting.LittleMapShow, floorData + "&OptType=" + optType);
        }

        public static void SendCommand_Str(CommandSetting command, string data)
        {
            SendCopydata((int)command, data);
        }

        public static void SendCopydata(int commandId, string data)
        {
            if (HCxD3dWND == IntPtr.Zero)
            {
                return;
            }
            // The data is inserted as it stands, so any "&" inside it passes through unchanged.
            SendCopyData(HCxD3dWND.ToInt64().ToString(), "CommandId=" + commandId + "&CommandData=" + data);
        }

        /// <summary>
        /// 给句柄为 winHandle（十进制）的窗口发 WM_COPYDATA 字符串（Unicode）
        /// </summary>
        public static void SendCopyData(string winHandle, string message)
        {
            long handle;
            // The handle arrives as a decimal string and is parsed back; unparseable text or zero
            // is ignored.
            if (!long.TryParse(winHandle, out handle) || handle == 0)
            {
                return;
            }
            // Unmanaged UTF-16 copy. cbData counts the terminating null: "abc" gives (3+1)*2 = 8
            // bytes.
            IntPtr text = Marshal.StringToHGlobalUni(message);
            try
            {
                COPYDATASTRUCT cds = new COPYDATASTRUCT { dwData = IntPtr.Zero, cbData = (message.Length + 1) * 2, lpData = text };
                // SendMessage returns only after the target has handled the message, so the buffer
                // is still valid until the finally block frees it.
                SendMessage(new IntPtr(handle), WM_COPYDATA, IntPtr.Zero, ref cds);
            }
            finally
            {
                Marshal.FreeHGlobal(text);
            }
        }

        /// <summary>
        /// 静默检查加密狗（productId 为产品号）：加密狗 Cx3dKey 报告插有该产品的钥匙时为 true，否则为 false
        /// </summary>
        public static bool CheckCx3dKeySilent(int productId)
        {
            // Only a device result of 1 counts as present.
            return Cx3dKey.KeyDevice.Check(productId) == 1;
        }

        private const int WM_COPYDATA = 0x004A;

        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        #endregion

        #region 3D 视图的回复和事件（006 quarovia 主窗口使用）
        public delegate void Panel3dClick();
        public delegate void Panel3dString(string data);
        /// <summary>3D 视图里松开鼠标（strMouseReturnInfo 为选中对象的信息）</summary>
        public event Panel3dClick Onpanel3d_ClickPan3DMouseUp;
        /// <summary>3D 视图要显示的文字</summary>
        public event Panel3dString Onpanel3d_ClickShowString;
        /// <summary>3D 视图里移动鼠标</summary>
        public event Panel3dString Onpanel3d_ClickMouseMove;
        /// <summary>3D 视图里按键</summary>
        public event Panel3dClick Onpanel3d_ClickPan3DKeyDown;
        /// <summary>拖入 3D 视图的网址</summary>
        public event Panel3dString Onpanel3d_ClickPan3DDragDrop;

        /// <summary>最后一次鼠标操作时 3D 视图返回的信息（"nodetype=..&amp;zrot=.."）</summary>
        public string strMouseReturnInfo = "";
        /// <summary>3D 视图对最后一条命令的回复</summary>
        private string lastReply = "";

        /// <summary>3D 视图所在的面板（拖放等事件挂在它上面）</summary>
        public Panel optPanel
        {
            get { return m_panel; }
        }

        /// <summary>发命令并取 3D 视图的回复（3D 视图在处理 WM_COPYDATA 时回发，见 Receive3DMessage）</summary>
        public string Send3DCommand(CommandSetting command)
        {
            return Send3DCommandWithParms(command, "");
        }

        public string Send3DCommandWithParms(CommandSetting command, string data)
        {
            // Makes this panel the one SendCommand_Ref routes through.
            Current = this;
            // Cleared so that a command with no reply returns "" instead of an earlier reply.
            lastReply = "";
            SendCommand_Str(command, data);
            return lastReply;
        }

        /// <summary>发命令，3D 视图的回复写进 reply（没有 3D 视图时为空）</summary>
        public static void SendCommand_Ref(CommandSetting command, System.Text.StringBuilder reply)
        {
            // Cleared first; without a Current panel the command is still sent, but reply stays
            // empty.
            reply.Clear();
            if (Current != null)
            {
                reply.Append(Current.Send3DCommand(command));
            }
            else
            {
                SendCommand_Str(command, "");
            }
        }

        /// <summary>最后使用的 3D 面板</summary>
        public static Panel_3D Current;

        /// <summary>
        /// 3D 视图发回的消息（"Event=类型&amp;Data=数据"，主窗口收到 WM_COPYDATA 时交给这里）：命令的回复，或鼠标、按键、
        /// 文字和拖放事件
        /// </summary>
        public void Receive3DMessage(string message)
        {
            Current = this;
            // Splits at the first "&Data=": "Event=MouseUp&Data=nodetype=1&zrot=90" gives type
            // "MouseUp" and data "nodetype=1&zrot=90"; 6 is the length of "&Data=".
            int pos = message.IndexOf("&Data=");
            // Without "&Data=", the type is "" and the whole message becomes data, which the
            // default case stores as the reply.
            string type = pos < 0 ? "" : message.Substring(0, pos).Replace("Event=", "");
            string data = pos < 0 ? message : message.Substring(pos + 6);
            switch (type)
            {
                case "MouseUp":
                    // Stored before the event fires, so handlers can read it.
                    strMouseReturnInfo = data;
                    Onpanel3d_ClickPan3DMouseUp?.Invoke();
                    break;
                case "MouseMove":
                    Onpanel3d_ClickMouseMove?.Invoke(data);
                    break;
                case "ShowString":
                    Onpanel3d_ClickShowString?.Invoke(data);
                    break;
                case "KeyDown":
                    Onpanel3d_ClickPan3DKeyDown?.Invoke();
                    break;
                case "DragDrop":
                    Onpanel3d_ClickPan3DDragDrop?.Invoke(data);
                    break;
                // Every other type is treated as a command reply.
                default:
                    lastReply = data;
                    break;
            }
        }
        #endregion
    }
}
