// Stand-in for the 3D view program's 2D scene server (Server_2D: the plan view's commands, parameters, selection and
// hidden objects), not rebuilt here. It joins onto GarraVia's Scence_Set for commands and scene parameters and keeps the
// rest as plain state, so the main window's code can run.
using GarraVia;
using LorriVo._2DModel;
using System;
using System.Collections.Generic;

namespace CYNENOR_BaseService
{
    public class Server_2D
    {
        private Scence_Set scence_Set;
        private ParametersModel parameters = new ParametersModel() { N_WallHeight = 2800, N_WallThickness = 240, N_HouseName = "", N_AutoSaveTime = 5 };
        private DetailsModel details = new DetailsModel();
        private readonly HashSet<Class_Map_2D> hidden = new HashSet<Class_Map_2D>();
        private readonly string houseGuid = Guid.NewGuid().ToString();

        public delegate void ShowUpPoint(bool show, PointDetails_Model model);
        public delegate void ShowToolBarOpt(bool show, int x, int y);
        public delegate void Show2DToolBarOpt(bool show, int x, int y, List<ToolBar2DOpt_Enum> opts, string optName);
        public event ShowUpPoint OnShowUpPoint;
        public event ShowToolBarOpt OnShowKuangXuanOpt;
        public event Show2DToolBarOpt OnShow2DToolBarOpt;

        /// <summary>框选状态</summary>
        public bool KuangXuan { get; private set; }

        public void Initialize(Scence_Set scence)
        {
            scence_Set = scence;
        }

        public string GetHouseGUID()
        {
            return houseGuid;
        }

        public int GetPointType()
        {
            return 0;
        }

        public void Send_2D_Command(Command2D command2D)
        {
            scence_Set?.Send_2D_Command(command2D);
        }

        public ParametersModel Get_Parameters()
        {
            return scence_Set != null ? scence_Set.Get_Parameters() : parameters;
        }

        public void Set_Parameters(ParametersModel model)
        {
            parameters = model;
            scence_Set?.Set_Parameters(model);
        }

        public void Set_Parameters_WallHeightAndWallHou(float wallHeight, float wallHou)
        {
            var model = Get_Parameters();
            model.N_WallHeight = wallHeight;
            model.N_WallThickness = wallHou;
            Set_Parameters(model);
        }

        public float Get_Draw2d_Wall_Thickness()
        {
            return Get_Parameters().N_WallThickness;
        }

        /// <summary>创建房间：房间类型和边长交给二维场景（按中轴点和墙厚画墙）</summary>
        public void CreateRoom(CreateRoomModel model)
        {
            LastRoom = model;
            scence_Set?.Send_2D_Command(Command2D.Create_Room);
        }

        /// <summary>最后创建的房间</summary>
        public CreateRoomModel LastRoom;

        public DetailsModel GetDetailsData()
        {
            return details;
        }

        public void UpDetailsData(DetailsModel model)
        {
            details = model;
        }

        public void Set_KuangXuan(bool kuangXuan)
        {
            KuangXuan = kuangXuan;
            OnShowKuangXuanOpt?.Invoke(false, 0, 0);
        }

        public void Show_HiddenObject(Class_Map_2D type, bool show)
        {
            if (show) hidden.Remove(type); else hidden.Add(type);
        }

        public void Show_HiddenAllObject()
        {
            hidden.Clear();
        }

        /// <summary>当前隐藏的对象类型</summary>
        public bool IsHidden(Class_Map_2D type)
        {
            return hidden.Contains(type);
        }
    }
}
