// Stand-in for the 3D view program's scene file server (Server_Base: opening and saving schemes as .cfd, .cx3d, .cxp and
// .3vj files), not rebuilt here. It joins onto GarraVia's Scence_Set, which opens and saves the scene, and keeps the
// files it saves under the program folder's backup folder.
using GarraVia;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CYNENOR_BaseService
{
    public class Server_Base
    {
        private Scence_Set scence_Set;

        /// <summary>自动备份的文件夹（程序目录\backup）</summary>
        public string BackPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "backup");

        public void Initialize(Scence_Set scence)
        {
            scence_Set = scence;
        }

        /// <summary>云端接口的签名（当前没有云端登录时为空）</summary>
        public static string Get_Sign_CloudWeb()
        {
            return "";
        }

        /// <summary>打开 cfd 方案文件：1 成功，0 失败</summary>
        public int OpenCFD_From_File(string path)
        {
            if (scence_Set == null || !File.Exists(path))
                return 0;
            return scence_Set.New_OpenFile(path, true) ? 1 : 0;
        }

        /// <summary>打开方案内容（cfd 文本）：写到同名文件后打开，1 成功，0 失败</summary>
        public int OpenCFDF_From_String(string content, string path)
        {
            if (string.IsNullOrEmpty(path))
                return 0;
            File.WriteAllText(path, content);
            return OpenCFD_From_File(path);
        }

        public void OpenCx3d_From_File(string path)
        {
            OpenCFD_From_File(path);
        }

        public void Open_3VJ_File(string path)
        {
            OpenCFD_From_File(path);
        }

        /// <summary>备份文件，最新的在前</summary>
        public IEnumerable<string> GetBackFileName()
        {
            if (!Directory.Exists(BackPath))
                return new List<string>();
            return new DirectoryInfo(BackPath).GetFiles().OrderByDescending(m => m.LastWriteTime).Select(m => m.FullName).ToList();
        }

        /// <summary>把当前方案存为 cxp（程序目录\cxp\时间.cxp）</summary>
        public void SaveCxpFile(string exePath)
        {
            string dir = Path.Combine(exePath, "cxp");
            Directory.CreateDirectory(dir);
            scence_Set?.SaveFile(Path.Combine(dir, DateTime.Now.ToString("yyyyMMddHHmmss") + ".cxp"));
        }

        /// <summary>最新的 cxp 文件（没有时为空）</summary>
        public string LoadCxpFile(string exePath)
        {
            string dir = Path.Combine(exePath, "cxp");
            if (!Directory.Exists(dir))
                return "";
            var file = new DirectoryInfo(dir).GetFiles("*.cxp").OrderByDescending(m => m.LastWriteTime).FirstOrDefault();
            return file == null ? "" : file.FullName;
        }

        /// <summary>下单前检查方案版本：这个版本没有版本限制</summary>
        public bool Check_XiaDanVersion(out string message)
        {
            message = "";
            return true;
        }
    }
}
