/*
 * Each constructor fills the package fields (web address, MD5, local cache path) for its kind of
 * product, calls Build to assemble the card and wire its mouse and button handlers, then sets
 * dropCommand. A drag serializes dropCommand to JSON as the drag data. 替换 sends the same
 * information with a Replace prefix. DownLoadModel fetches an online package into packageLocal
 * unless a copy with the same MD5 is already there, then refreshes the 已下载 label through
 * OnlineProduct_ChangeState.
 */
using Cynenor_Common.EnumClass;
using GarraVia;
using LorriVo;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace quarovia.UC_Control
{
    /// <summary>
    /// Uc_HardDecorate as a card of the product-library panel: a local custom product (its design .xml), a standard
    /// module (local or online), an online custom product or a parts-base product. Dragging the card onto the 3D view
    /// hands it the product (the main window's drop handler reads the JSON of a CommandTo3DModel); 替换 replaces the
    /// selected object with it; hovering shows its big picture (OnShowBigImage) and the usage hint (OnSetTitle).
    /// </summary>
    public partial class Uc_HardDecorate
    {
        public delegate void SetTitle(string showTitle);
        public delegate void showBigImage(string imagePath);
        /// <summary>
        /// Both events are raised only from the hover handlers in Build; leaving the card sends ""
        /// to clear the big picture.
        /// </summary>
        public event SetTitle OnSetTitle;
        public event showBigImage OnShowBigImage;

        /// <summary>产品文件或图片不可用</summary>
        public bool HaveErr = false;
        /// <summary>替换选中对象</summary>
        public Button btnReplaceOne = new Button() { Content = "替换", Visibility = Visibility.Collapsed, HorizontalAlignment = HorizontalAlignment.Right, VerticalAlignment = VerticalAlignment.Top };
        /// <summary>收藏批量布置时的勾选</summary>
        public CheckBox checkCollect = new CheckBox() { Visibility = Visibility.Collapsed, HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = VerticalAlignment.Top };

        private Window mainWindow;
        /// <summary>
        /// While dropCommand is null, dragging and 替换 do nothing.
        /// </summary>
        private CommandTo3DModel dropCommand;
        private string imagePath = "";
        private string titleName = "";
        private string packageUrl = "";
        private string packageMd5 = "";
        /// <summary>
        /// Stays "" for the local constructors; DownLoadModel treats "" as nothing to download.
        /// </summary>
        private string packageLocal = "";
        private readonly Image picture = new Image() { Stretch = System.Windows.Media.Stretch.Uniform };
        private readonly TextBlock stateText = new TextBlock() { FontSize = 10 };
        private Point dragStart;

        /// <summary>本地定制产品：设计文件 xmlFile（同名 .jpg 为图片），属于 mainType 类型、bigClass 大类</summary>
        public Uc_HardDecorate(string name, string xmlFile, MainType mainType, string bigClass)
        {
            // An empty name falls back to the file name, for example "D:\m\柜子.xml" gives "柜子".
            string title = name != "" ? name : Path.GetFileNameWithoutExtension(xmlFile);
            // The picture must sit beside the design file: "a.xml" looks for "a.jpg". Without it
            // Build shows no picture, and HaveErr is not set.
            string jpg = Path.ChangeExtension(xmlFile, ".jpg");
            // HaveErr blocks dragging this card.
            HaveErr = !File.Exists(xmlFile);
            // For example, bigClass "衣柜" with type name "门" gives "定制产品_衣柜_门"; a null mainType
            // leaves the last part empty.
            titleName = "定制产品_" + bigClass + "_" + (mainType == null ? "" : mainType.name);
            Build(title, File.Exists(jpg) ? jpg : "", Window.GetWindow(this));
            dropCommand = new CommandTo3DModel() { ModelType = "DingZhi", CommandId = (int)CommandSetting.LoadModelByCode, CommandInfo = "XmlFile=" + xmlFile + "&BigClass=" + bigClass };
        }

        /// <summary>本地标准模块：编号 number，图片 jpgPath，模块文件 xmlPath</summary>
        public Uc_HardDecorate(string name, string number, string jpgPath, string xmlPath, TableType type)
        {
            HaveErr = !File.Exists(xmlPath);
            titleName = "标准模块";
            Build(name, File.Exists(jpgPath) ? jpgPath : "", null);
            dropCommand = new CommandTo3DModel() { ModelType = "BiaoZhun", CommandId = (int)CommandSetting.LoadModelByCode, CommandInfo = "XmlFile=" + xmlPath + "&Number=" + number };
        }

        /// <summary>在线标准模块：图片和模块文件在网上（按 MD5 缓存到程序目录 standard\cache）</summary>
        public Uc_HardDecorate(Window main, string name, string imgPath, string filePath, string md5, TableCompose compose)
        {
            titleName = "标准模块";
            packageUrl = filePath;
            packageMd5 = md5;
            // The cache file is named after compose.Number (or the name when compose is null) plus
            // the package's extension. For example, ".../m.zip" with Number "A01" gives
            // standard\cache\A01.zip.
            packageLocal = Path.Combine(BRIRIVIK.Helper.WebSetting.exePath, "standard", "cache", (compose == null ? name : compose.Number) + Path.GetExtension(filePath ?? ""));
            Build(name, imgPath, main);
            // XmlFile points at the cache path, which exists only after DownLoadModel has run.
            dropCommand = new CommandTo3DModel() { ModelType = "BiaoZhun", CommandId = (int)CommandSetting.LoadModelByCode, CommandInfo = "XmlFile=" + packageLocal + "&Number=" + (compose == null ? "" : compose.Number) };
        }

        /// <summary>在线定制产品：拖入 3D 时主窗口在后台下载（TypeId 4）</summary>
        public Uc_HardDecorate(DZ_Products product, Window main)
        {
            titleName = "定制产品";
            packageUrl = product.FilePath;
            packageMd5 = product.MD5Code;
            // The package is cached in a folder named after the file: "x/abc.zip" gives
            // CachePath\abc\abc.zip.
            packageLocal = Path.Combine(CYNENOR_Cache.SmartDownFile.CachePath, Path.GetFileNameWithoutExtension(product.FilePath ?? ""), Path.GetFileName(product.FilePath ?? ""));
            Build(product.Name, product.ImgPath, main);
            // The whole product travels as JSON in N_Data with no CommandInfo, so 替换 sends N_Data
            // for this card.
            dropCommand = new CommandTo3DModel() { ModelType = "DZ_Online", TypeId = 4, N_Data = JsonConvert.SerializeObject(product) };
            // The label reads 已下载 from the start when the package is already cached.
            OnlineProduct_ChangeState();
        }

        /// <summary>素材库商品（模型或材质）</summary>
        public Uc_HardDecorate(ModelProducts product, Window main)
        {
            // Without a product record, a minimal one is built from the name and id only.
            tbl_products prod = product.Product ?? new tbl_products() { pname = product.Name, pno = product.Id };
            titleName = product.PlantTypeName ?? "";
            packageUrl = BRIRIVIK.Helper.WebSetting.UrlPartsBaseDownLoad + prod.package;
            packageMd5 = prod.md5;
            packageLocal = Path.Combine(CYNENOR_Cache.SmartDownFile.CachePath, prod.pno ?? "", Path.GetFileName(prod.package ?? ""));
            // Uses the record's image under the parts-base download address, else the product's
            // UrlPath.
            Build(prod.pname, string.IsNullOrEmpty(prod.imgpath) ? product.UrlPath : BRIRIVIK.Helper.WebSetting.UrlPartsBaseDownLoad + prod.imgpath, main);
            dropCommand = new CommandTo3DModel()
            {
                ModelType = "PartsBase",
                CommandId = (int)CommandSetting.LoadModelByCode,
                CommandInfo = "PartsNumber=" + prod.pno + "&PartsID=" + prod.id + "&Name=" + prod.pname + "&SubType=" + product.Flag + "&UrlPath=" + packageUrl + "&FilePath=" + packageLocal
            };
        }

        /// <summary>
        /// Build runs before each constructor sets dropCommand; the handlers read dropCommand only
        /// when they fire, so they see the final value.
        /// </summary>
        private void Build(string name, string image, Window main)
        {
            mainWindow = main;
            imagePath = image ?? "";
            Width = 100;
            Grid pictureGrid = new Grid() { Height = 90 };
            Uri uri;
            // Only absolute addresses load (a local absolute path becomes a file URI); a relative
            // path leaves the picture empty without setting HaveErr.
            if (imagePath != "" && Uri.TryCreate(imagePath, UriKind.Absolute, out uri))
            {
                try
                {
                    picture.Source = new BitmapImage(uri);
                }
                catch (Exception)
                {
                    HaveErr = true;
                }
            }
            pictureGrid.Children.Add(picture);
            // Grid children added later draw on top, so the status mark, the collect box and 替换
            // overlay the picture.
            pictureGrid.Children.Add(checkStatus);
            pictureGrid.Children.Add(checkCollect);
            pictureGrid.Children.Add(btnReplaceOne);
            StackPanel panel = new StackPanel();
            panel.Children.Add(pictureGrid);
            panel.Children.Add(new TextBlock() { Text = name, TextTrimming = TextTrimming.CharacterEllipsis, ToolTip = name });
            panel.Children.Add(stateText);
            Content = panel;
            MouseEnter += (s, e) => { OnShowBigImage?.Invoke(imagePath); if (titleName != "") OnSetTitle?.Invoke(titleName); };
            MouseLeave += (s, e) => OnShowBigImage?.Invoke("");
            // The press point is recorded so that a movement can be compared with the drag
            // threshold.
            PreviewMouseLeftButtonDown += (s, e) => dragStart = e.GetPosition(this);
            PreviewMouseMove += Card_PreviewMouseMove;
            btnReplaceOne.Click += (s, e) =>
            {
                if (dropCommand != null)
                    Panel_3D.SendCommand_Str(CommandSetting.ActionChange, "Replace=1&" + (dropCommand.CommandInfo ?? dropCommand.N_Data));
            };
        }

        /// <summary>A drag from the card carries the product to the 3D view.</summary>
        private void Card_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed || dropCommand == null || HaveErr)
                return;
            Vector moved = e.GetPosition(this) - dragStart;
            // Movement below the system minimum on both axes is treated as a click; passing either
            // minimum starts the drag.
            if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
                return;
            // DoDragDrop blocks until the drop ends; the 3D side receives the command as a JSON
            // string.
            DragDrop.DoDragDrop(this, new DataObject(DataFormats.StringFormat, JsonConvert.SerializeObject(dropCommand)), DragDropEffects.Copy);
        }

        /// <summary>在线产品是否已缓存到本地（卡片下方显示）</summary>
        public void OnlineProduct_ChangeState()
        {
            // Only the file's presence is checked here, not its MD5.
            stateText.Text = packageLocal != "" && File.Exists(packageLocal) ? "已下载" : "";
        }

        /// <summary>
        /// Downloads the card's package to its local place unless a copy with the same MD5 is there; true when the
        /// local copy is ready.
        /// </summary>
        public bool DownLoadModel()
        {
            // Local cards have nothing to fetch and count as ready unless HaveErr is set.
            if (packageLocal == "")
                return !HaveErr;
            try
            {
                // With no MD5 known, any existing copy is accepted; hashes are compared ignoring
                // case.
                if (File.Exists(packageLocal) && (string.IsNullOrEmpty(packageMd5) || string.Equals(WPF3D.Helper.FileHelper.GetMD5HashFromFile(packageLocal), packageMd5, StringComparison.OrdinalIgnoreCase)))
                    return true;
                Directory.CreateDirectory(Path.GetDirectoryName(packageLocal));
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(packageUrl, packageLocal);
                }
                // BeginInvoke queues the label refresh on the UI thread, so DownLoadModel can also
                // be called from a worker thread.
                Dispatcher.BeginInvoke(new Action(OnlineProduct_ChangeState));
                return true;
            }
            catch (Exception)
            {
                // Any failure, whether network, disk or a null address, returns false without a
                // message.
                return false;
            }
        }
    }
}
