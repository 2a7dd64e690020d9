// Stand-in for the 3D view program's object toolbar (Uc_Toolbar3dwin, not rebuilt here): a small window shown beside
// the selected 3D object with one button per toolbar event the main window hooks; the buttons that act on a node type
// pass the type of the selected object (ButtonStatus).
using System;
using System.Windows;
using System.Windows.Controls;

namespace GarraVia
{
    public class Uc_Toolbar3dwin : Window
    {
        public delegate void ClickHandler();
        public delegate void ClickNodeHandler(int nodetype);
        public delegate void ClickDataHandler(string data);

        public event ClickHandler onClickDelete;
        public event ClickHandler onClickInfo;
        public event ClickHandler onclickCopy;
        public event ClickHandler onclickHide;
        public event ClickHandler onclickRevolve;
        public event ClickNodeHandler onclickAddAccessories;
        public event ClickHandler onclickClearAccessories;
        public event ClickHandler onclickBeamColumn;
        public event ClickHandler onClickMaterial;
        public event ClickHandler onClickOpenCloseDoor;
        public event ClickHandler onClickeditPanel;
        public event ClickHandler onClickswitchLamp;
        public event ClickHandler onClicklighting;
        public event ClickHandler onClickjingxiang;
        public event ClickHandler onClickzhinengsheji;
        public event ClickHandler onClicktihuan;
        public event ClickHandler onClicksuspended;
        public event ClickHandler onClickbrickLaying;
        public event ClickHandler onClickeditPart;
        public event ClickHandler onClickShareCab;
        public event ClickHandler onClickShareHouse;
        public event ClickNodeHandler onClickAutoCreate;
        public event ClickDataHandler onClickUpdateUpLoad;
        public event ClickHandler onClickGroupGui;
        public event ClickHandler onClickGetHideList;

        /// <summary>选中对象的类型和 3D 视图返回的信息</summary>
        private int nodeType;
        private string mouseInfo = "";

        public Uc_Toolbar3dwin()
        {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            SizeToContent = SizeToContent.WidthAndHeight;
            WrapPanel panel = new WrapPanel() { MaxWidth = 400 };
            Add(panel, "删除", () => onClickDelete?.Invoke());
            Add(panel, "详情", () => onClickInfo?.Invoke());
            Add(panel, "复制", () => onclickCopy?.Invoke());
            Add(panel, "隐藏", () => onclickHide?.Invoke());
            Add(panel, "旋转", () => onclickRevolve?.Invoke());
            Add(panel, "添加配件", () => onclickAddAccessories?.Invoke(nodeType));
            Add(panel, "清除配件", () => onclickClearAccessories?.Invoke());
            Add(panel, "梁线", () => onclickBeamColumn?.Invoke());
            Add(panel, "材质", () => onClickMaterial?.Invoke());
            Add(panel, "开关门", () => onClickOpenCloseDoor?.Invoke());
            Add(panel, "编辑板件", () => onClickeditPanel?.Invoke());
            Add(panel, "开关灯", () => onClickswitchLamp?.Invoke());
            Add(panel, "灯光", () => onClicklighting?.Invoke());
            Add(panel, "镜像", () => onClickjingxiang?.Invoke());
            Add(panel, "智能设计", () => onClickzhinengsheji?.Invoke());
            Add(panel, "替换", () => onClicktihuan?.Invoke());
            Add(panel, "吊顶", () => onClicksuspended?.Invoke());
            Add(panel, "铺砖", () => onClickbrickLaying?.Invoke());
            Add(panel, "编辑部件", () => onClickeditPart?.Invoke());
            Add(panel, "分享柜子", () => onClickShareCab?.Invoke());
            Add(panel, "分享户型", () => onClickShareHouse?.Invoke());
            Add(panel, "自动生成", () => onClickAutoCreate?.Invoke(nodeType));
            Add(panel, "上传", () => onClickUpdateUpLoad?.Invoke(mouseInfo));
            Add(panel, "组合柜", () => onClickGroupGui?.Invoke());
            Add(panel, "隐藏列表", () => onClickGetHideList?.Invoke());
            Content = panel;
        }

        private static void Add(Panel panel, string text, Action click)
        {
            Button button = new Button() { Content = text, Margin = new Thickness(2) };
            button.Click += (s, e) => click();
            panel.Children.Add(button);
        }

        /// <summary>选中对象变化：记下类型（nodetype 为数字）和信息</summary>
        public void ButtonStatus(string nodetype, string info)
        {
            int.TryParse(nodetype, out nodeType);
            mouseInfo = info ?? "";
        }

        /// <summary>显示在屏幕位置 (x, y)，按主窗口的缩放比例换算</summary>
        public void ShowWin(double x, double y, double xTransform, double yTransform)
        {
            Left = x / (xTransform == 0 ? 1 : xTransform);
            Top = y / (yTransform == 0 ? 1 : yTransform);
            Show();
        }

        /// <summary>一键更新柜子：把上传按钮当前的信息再交一次</summary>
        public void OneClickUpdateGui()
        {
            onClickUpdateUpLoad?.Invoke(mouseInfo);
        }
    }
}
