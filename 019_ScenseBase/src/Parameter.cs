/*
 * Holds editor-wide settings and broadcasts their changes. Each notifying property stores the new
 * value and then raises its own parameterless event, so handlers read the new value back from the
 * property. The event fires on every assignment, even when the value is unchanged. N_SkbHeight,
 * N_NewBrowseType, N_AutoSave and N_AutoSaveTime are plain fields and raise nothing. Two methods
 * simply forward their arguments to subscribers of a selection-box event and a download-file-path
 * event.
 */
namespace ScenseBase
{
    /// <summary>
    /// 参数
    /// </summary>
    public class Parameter
    {
        public delegate void SetIsDrawWall();
        public event SetIsDrawWall OnIsDrawWall;
        private bool n_isdrawwall = false;
        public bool  N_IsDrawWall
        {
            get{return n_isdrawwall;}
            set
            {
                // The field is set before the event so a handler reading N_IsDrawWall sees the new
                // value; the null check turns an assignment with no subscribers into a plain
                // store.
                n_isdrawwall = value;
                if (OnIsDrawWall != null)
                {
                    OnIsDrawWall();
                }
            }
        }

        public delegate void SetHouseArea();
        public event SetHouseArea OnSetHouseArea;
        private float n_housearea = 0;
        /// <summary>
        /// The area is stored as given; nothing here computes it.
        /// </summary>
        public float N_HouseArea
        {
            get{return n_housearea;}
            set
            {
                n_housearea = value;
                if (OnSetHouseArea != null)
                {
                    OnSetHouseArea();
                }
            }
        }

        public delegate void SetCatchWall();
        public event SetCatchWall OnSetCatchWall;
        /// <summary>
        /// N_CatchWall starts true, whereas N_IsDrawWall starts false.
        /// </summary>
        private bool n_catchwall = true;
        public bool N_CatchWall
        {
            get{return n_catchwall;}
            set
            {
                n_catchwall = value;
                if (OnSetCatchWall != null)
                {
                    OnSetCatchWall();
                }
            }
        }


        public delegate void SetWallHeight();
        public event SetWallHeight OnSetWallHeight;
        /// <summary>
        /// The default 3000 matches the default N_Roomheight in New_ClickRetMessage.
        /// </summary>
        private float n_wallheight = 3000;
        public float N_WallHeight
        {
            get{return n_wallheight;}
            set
            {
                n_wallheight = value;
                if (OnSetWallHeight != null)
                {
                    OnSetWallHeight();
                }
            }
        }

        public float N_SkbHeight = 100;//踢脚板的高度

        public delegate void SetHouseName();
        public event SetHouseName OnSetHouseName;
        private string n_housename = "";
        public string N_HouseName
        {
            get{return n_housename;}
            set
            {
                n_housename = value;
                if (OnSetHouseName != null)
                {
                    OnSetHouseName();
                }
            }
        }


        public delegate void SetDrawTP();
        public event SetDrawTP OnSetDrawTP;
        private int n_drawtp = 0;
        public int N_DrawTP
        {
            get{return n_drawtp;}
            set
            {
                n_drawtp = value;
                if (OnSetDrawTP != null)
                {
                    OnSetDrawTP();
                }
            }
        }

        public delegate void SetWallThickness();
        public event SetWallThickness OnWallThickness;
        private float n_wallthickness = 240;
        public float N_WallThickness
        {
            get{return n_wallthickness;}
            set
            {
                n_wallthickness = value;
                if (OnWallThickness != null)
                {
                    OnWallThickness();
                }
            }
        }

        public delegate void SetFileName();
        public event SetFileName OnSetFileName;
        /// <summary>
        /// The default file name is a fixed non-empty string, unlike N_HouseName, which starts
        /// empty.
        /// </summary>
        private string n_filename = "新建方案";
        public string N_FileName
        {
            get{return n_filename;}
            set
            {
                n_filename = value;
                if (OnSetFileName != null)
                {
                    OnSetFileName();
                }
            }
        }

        //true表示为浏览模式
        public bool N_NewBrowseType = true;

        //是否自动保存
        public bool N_AutoSave = false;
        public int N_AutoSaveTime = 30000;

        #region 为下载零件写的代码

        #region 选项的事件
        public delegate void Dlg_KuangXuanOpt(bool show, int x, int y);
        public event Dlg_KuangXuanOpt Even_KuangXuanOpt;
        /// <summary>
        /// Raises Even_KuangXuanOpt with the show flag and x, y unchanged; with no subscribers it
        /// does nothing.
        /// </summary>
        public void Set_Even_KuangXuanOpt(bool show, int x, int y)
        {
            if (Even_KuangXuanOpt != null)
            {
                Even_KuangXuanOpt(show, x, y);
            }
        }
        #endregion

        #region 文件路径的事件
        public delegate void GetDownFilePath(string name, string imgpath, string pid3d, string filetype);
        public event GetDownFilePath OnGetDownFilePath;
        /// <summary>
        /// Forwards the four strings, in the order name, imgpath, pid3d, filetype, to
        /// OnGetDownFilePath subscribers; nothing happens if none are attached.
        /// </summary>
        public void SetDownFilePath(string name, string imgpath, string pid3d, string filetype)
        {
            if (OnGetDownFilePath != null)
            {
                OnGetDownFilePath(name, imgpath, pid3d, filetype);
            }
        }
        #endregion
        #endregion
    }
}
