using BririVik;
using GarraVia;
using quarovia.ChildForm;
using quarovia.MainMenuInfo;
using System;
using System.Windows;
using System.Windows.Controls;

namespace quarovia
{
    /// <summary>
    /// MainWindow: the owned tool windows the other pieces use and none of them creates, and the end of the cloud-render
    /// upload.
    /// </summary>
    public partial class MainWindow : Window
    {
        #region 子窗口
        /// <summary>画墙工具条（二维）</summary>
        public Win_Draw2D win_draw2d = new Win_Draw2D();
        /// <summary>功能提示</summary>
        public Win_Title win_title = new Win_Title();
        /// <summary>在线客服</summary>
        public Win_KeFuOnline win_kefuonline = new Win_KeFuOnline();
        /// <summary>载入 3D 和下载模型的进度</summary>
        public Win_Progress win_progress_Load3D = new Win_Progress();
        public Win_Progress win_progress_LoadModel = new Win_Progress();
        /// <summary>二维的选点、框选和对象工具条</summary>
        public Win_SelectPoint2D win_selectpoint2D = new Win_SelectPoint2D();
        public Win_KuangXuanToolBar win_kuangxuantoolbar = new Win_KuangXuanToolBar();
        public Win_ToolBar2D win_toolbar2d = new Win_ToolBar2D();

        /// <summary>
        /// The owned windows other pieces reach through the class (static fields declared in MainWindow.Constructor) are created once,
        /// with the class.
        /// </summary>
        static MainWindow()
        {
            windows_smallmap = new Win_SmallMap();
            win_cut2dAnd3d = new Win_Cut2DAnd3D();
            win_rightmenuRight = new ChildForm.Win_RightMenu_Right();
            win_showbackimgbar = new Win_ShowBackimgBar();
            win_insertimg = new Win_InsertImg();
            win_showsavefile = new Win_ShowSaveFile();
            win_3DObjectDetails = new Win_ShowSaveDetails();
            uc_Toolbar = new Uc_Toolbar3dwin();
            details = new Detailxaml();
            win_detail2d = new ChildForm.Win_Detail2D();
        }
        #endregion

        #region 云渲染上传
        /// <summary>
        /// The upload of a cloud render job (CloudRenderUpload.Upload) has ended: the progress shows the outcome, and a failure its reason.
        /// </summary>
        private void CloudRenderUploadEnded(IAsyncResult result)
        {
            CloudRenderUpload upload = null;
            var call = result as System.Runtime.Remoting.Messaging.AsyncResult;
            if (call != null)
            {
                var action = call.AsyncDelegate as Action<RenderServices.Job>;
                upload = action?.Target as CloudRenderUpload;
                action?.EndInvoke(result);
            }
            if (upload != null && upload.Success)
            {
                Panel_3D_OnProgressBar_Load3D_End(100, "上传成功");
                if (settingCx != null)
                {
                    settingCx.Last_Md5 = CYNENOR_Cache.SmartCache.GetMD5HashFromFile(upload.lastfilePath);
                }
            }
            else
            {
                Panel_3D_OnProgressBar_Load3D_End(100, "上传失败");
                ShowErrMessage(upload == null || upload.ErrMess == "" ? "上传失败" : upload.ErrMess);
            }
        }
        #endregion
    }

    /// <summary>
    /// One cloud render upload: the packed scene (cloud\cloud.zip) goes to the freest render server with the job
    /// (Upload runs on a worker thread; MainWindow.CloudRenderUploadEnded reads the outcome).
    /// </summary>
    public class CloudRenderUpload
    {
        /// <summary>主窗口</summary>
        public MainWindow mainWindow;
        /// <summary>上次递交的场景文件（LastFile\tempcloud.cx3d）</summary>
        public string lastfilePath = "";
        public bool Success;
        public string ErrMess = "";

        public void Upload(RenderServices.Job job)
        {
            string err = "";
            var server = RenderServices.N_GetCloudPath(ref err);
            if (server == null)
            {
                ErrMess = err == "" ? "没有可用的渲染服务器" : err;
                return;
            }
            string zip = System.IO.Path.Combine(BRIRIVIK.Helper.WebSetting.exePath, "cloud", "cloud.zip");
            Success = RenderServices.N_UpLoadFiles_2(job, zip, server.RenderServer, server.ServerName, ref err);
            ErrMess = err;
        }
    }
}
