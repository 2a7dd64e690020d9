/*
 * Static helpers that keep the screens consistent. The message helpers open a CXMessageBox modally
 * and turn its result into a bool. The checkbox helpers map a nullable IsChecked to and from the
 * strings "1" and "0". The remaining helpers rewrite a BOM file in place, toggle visibility while
 * skipping null controls, bind images that leave the image unchanged on a bad path, and look up a
 * key in quarovia.ini.
 */
using System.Text;
using System.Windows.Controls;
using System.Xml;
using quarovia.Popup;

namespace quarovia.MainMenuInfo
{
    /// <summary>
    /// 界面的公共做法：消息框、勾选框取值，及交给其他程序前的 BOM 文件整理
    /// </summary>
    public class StyleHelper
    {
        public static void ShowMessageBox_Error(string message)
        {
            new CXMessageBox(BoxType.Error, message).ShowDialog();
        }

        public static void ShowMessageBox_Info(string message)
        {
            new CXMessageBox(BoxType.Info, message).ShowDialog();
        }

        /// <summary>
        /// 询问，确定时返回 true
        /// </summary>
        public static bool ShowMessageBox_Ask(string message)
        {
            // ShowDialog returns bool?; only the OK button sets true, so Cancel, Esc or any other
            // close gives false.
            return new CXMessageBox(BoxType.Ask, message).ShowDialog() == true;
        }

        /// <summary>
        /// 勾选为 "1"，否则 "0"
        /// </summary>
        public static string GetCheckBox_IsChecked(CheckBox box)
        {
            // IsChecked is bool?, so both the indeterminate state (null) and false give "0".
            return box.IsChecked == true ? "1" : "0";
        }

        /// <summary>
        /// "1" 勾选，其他不勾选
        /// </summary>
        public static void SetCheckBox_IsChecked(CheckBox box, string value)
        {
            // Any other value, including null, "true" or "0", leaves the box unchecked.
            box.IsChecked = value == "1";
        }

        /// <summary>
        /// 整理磁盘上的 BOM 文件（3D 视图写出的 SceneBOM），供物料单、报价和订单程序读取：重新按 UTF-8、缩进格式写回。
        /// </summary>
        public static void XML_UpBomXMLData(string bomPath)
        {
            XmlDocument doc = new XmlDocument();
            // A missing file or malformed XML throws here and propagates, so nothing is rewritten.
            doc.Load(bomPath);
            // An existing declaration keeps its version and standalone values; only its encoding
            // is replaced.
            if (doc.FirstChild is XmlDeclaration declaration)
            {
                declaration.Encoding = "utf-8";
            }
            else
            {
                // With no declaration, a 1.0 utf-8 one is placed ahead of the root element.
                doc.InsertBefore(doc.CreateXmlDeclaration("1.0", "utf-8", null), doc.DocumentElement);
            }
            // UTF8Encoding(false) writes no byte order mark, so the file begins directly with the
            // declaration; Indent re-lays out every element.
            XmlWriterSettings settings = new XmlWriterSettings() { Indent = true, Encoding = new UTF8Encoding(false) };
            // The document is already fully in memory, so the same path can be overwritten.
            using (XmlWriter writer = XmlWriter.Create(bomPath, settings))
            {
                doc.Save(writer);
            }
        }

        // 006 quarovia's main window and product-library panel
        /// <summary>显示或隐藏控件（为空的跳过）</summary>
        public static void SetShowHidden(System.Windows.UIElement element, System.Windows.Visibility visibility)
        {
            if (element != null)
                element.Visibility = visibility;
        }

        /// <summary>
        /// Each element is checked for null on its own, so one null still lets the other change.
        /// </summary>
        public static void SetShowHidden(System.Windows.UIElement element1, System.Windows.UIElement element2, System.Windows.Visibility visibility)
        {
            SetShowHidden(element1, visibility);
            SetShowHidden(element2, visibility);
        }

        /// <summary>图片控件显示本地图片（不存在时不变）；文件不被占用</summary>
        public static void Bind_Image_URI(Image image, string path)
        {
            // The path must be absolute, because the Uri below is built as UriKind.Absolute.
            if (image == null || string.IsNullOrEmpty(path) || !System.IO.File.Exists(path))
                return;
            var bitmap = new System.Windows.Media.Imaging.BitmapImage();
            bitmap.BeginInit();
            // OnLoad decodes the whole file during EndInit and then releases it, which is why the
            // file stays free.
            bitmap.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            bitmap.UriSource = new System.Uri(path, System.UriKind.Absolute);
            bitmap.EndInit();
            image.Source = bitmap;
        }

        /// <summary>图片控件显示网络或本地图片（地址不可用时不变）</summary>
        public static void Bind_Image(Image image, string url)
        {
            System.Uri uri;
            // A null, empty or relative url fails TryCreate, and the image keeps its current
            // source.
            if (image == null || !System.Uri.TryCreate(url, System.UriKind.Absolute, out uri))
                return;
            try
            {
                // The catch covers only errors raised while the BitmapImage is being constructed.
                image.Source = new System.Windows.Media.Imaging.BitmapImage(uri);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>程序目录 quarovia.ini 中 key 的值（任一节中第一个），没有时为 ""</summary>
        public static string ReadData_QuaroviaIni(string key)
        {
            string path = System.IO.Path.Combine(BRIRIVIK.Helper.WebSetting.exePath, "quarovia.ini");
            if (!System.IO.File.Exists(path))
                return "";
            // Lines are read in the system default encoding. A section header like "[Main]" has no
            // '=' (pos -1) and a line starting with '=' has pos 0, so neither matches. Example:
            // key "Lang" against "Lang = cn" returns "cn". Key matching is case-sensitive.
            foreach (string line in System.IO.File.ReadAllLines(path, System.Text.Encoding.Default))
            {
                int pos = line.IndexOf('=');
                if (pos > 0 && line.Substring(0, pos).Trim() == key)
                    return line.Substring(pos + 1).Trim();
            }
            return "";
        }
    }
}
