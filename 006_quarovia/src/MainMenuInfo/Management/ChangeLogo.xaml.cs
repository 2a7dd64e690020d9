/*
 * Edits the product name, the main logo and the waiting image stored in row Id 1 of table
 * TablePicLogo in the local Jet database db\PRODUCT.cdb. The constructor fills the name box and
 * the two preview images from ChangeLogoServicers.SelectLogo. The two picker handlers only record
 * a file path, plus the waiting image's pixel size, in fields and update the previews. The save
 * handler then writes the name, and only the images that were picked, in one pass before closing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BririVik;
using quarovia.Popup;
using System.IO;
using WPF3D.Helper;
using System.Data;
using System.Data.OleDb;

namespace MainMenuInfo.Management
{
    /// <summary>
    /// ChangeLogo.xaml 的交互逻辑
    /// </summary>
    public partial class ChangeLogo : Window
    {
        /// <summary>
        /// An empty string means no new waiting image was picked, so saving leaves the
        /// WaittingLogo, WaittingWidth and WaittingHeight columns unchanged; the path and size are
        /// set together in Button_Click_2.
        /// </summary>
        private string strWaittingLogo = "";
        private int strWaittingWidth;
        private int strWaittingHeight;
        /// <summary>
        /// Path of a newly picked main logo, set in Button_Click_1; an empty string leaves the
        /// SoftLogo column unchanged.
        /// </summary>
        private string strSoftLogo = "";
        public ChangeLogo()
        {
            InitializeComponent();
            try
            {
                // Reads the first row of the result by position: column 1 is the name, column 2
                // the main logo bytes and column 3 the waiting image bytes. Any failure, such as
                // an empty table, is swallowed and the window opens with whatever was filled
                // before the error.
                DataTable dtlogo = ChangeLogoServicers.SelectLogo();
                this.textSoftwareName.Text = dtlogo.Rows[0][1].ToString();
                byte[] imgBlock1 = dtlogo.Rows[0][2] as byte[];
                MemoryStream stream1 = new MemoryStream(imgBlock1);
                this.wfButtonLogo.Source = FileHelper.ByteArrayToBitmapImage(imgBlock1);
                byte[] imgBlock = dtlogo.Rows[0][3] as byte[];
                MemoryStream stream = new MemoryStream(imgBlock);
                this.wfButtonWait.Source = FileHelper.ByteArrayToBitmapImage(imgBlock);
            }
            catch (Exception et)
            {
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            string strSoftName = this.textSoftwareName.Text.Trim();
            string strExcutePath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" +
                      "Data Source=" + strExcutePath + @"\db\PRODUCT.cdb;Persist Security Info=True;jet oledb:database password=YOUR_DB_PASSWORD");
            conn.Open();
            // The name is written on every save, even when only an image changed. With the Jet OLE
            // DB provider, parameters bind by position, so the single @name placeholder takes the
            // only added value.
            string strSql = "Update TablePicLogo Set SoftwareName = @name where Id = 1";
            OleDbCommand cmd = new OleDbCommand(strSql, conn);
            cmd.Parameters.AddWithValue("@name", strSoftName);
            cmd.ExecuteNonQuery();

            // The new file is read whole into memory and stored as binary. Width and height are
            // integers, so they are put into the SQL text directly while the image bytes go
            // through the @img parameter.
            if (strWaittingLogo != "")
            {
                ////打开一个文件流
                FileStream fs = new FileStream(strWaittingLogo
                    , FileMode.Open, FileAccess.Read);
                ////建立一个字节数组，与上传文件大小对等
                byte[] b = new byte[fs.Length];
                ////把上传的文件转化成byte数组流
                fs.Read(b, 0, b.Length);
                ////关闭文件数组
                fs.Close();
                OleDbCommand cmdB = new OleDbCommand("Update TablePicLogo Set WaittingLogo=@img,WaittingWidth="+strWaittingWidth.ToString() +",WaittingHeight=" +strWaittingHeight.ToString() +" where Id = 1", conn);
                cmdB.Parameters.Add("@img", OleDbType.Binary).Value = b;//img为文件内容，字节型；
                cmdB.ExecuteNonQuery();
            }
            // Stored the same way as the waiting image, but without a size.
            if (strSoftLogo != "")
            {
                FileStream fs = new FileStream(strSoftLogo
                   , FileMode.Open, FileAccess.Read);
                byte[] b = new byte[fs.Length];
                fs.Read(b, 0, b.Length);
                fs.Close();
                OleDbCommand cmdB = new OleDbCommand("Update TablePicLogo Set SoftLogo=@img where Id = 1", conn);
                cmdB.Parameters.Add("@img", OleDbType.Binary).Value = b;//img为文件内容，字节型；
                cmdB.ExecuteNonQuery();
            }
            // The message tells the user the change applies after a restart; the window closes
            // whether or not any image was picked.
            CXMessageBox cBox = new CXMessageBox(BoxType.Info, "修改成功，软件重启后生效。");
            cBox.ShowDialog();
            this.Close();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFile = new System.Windows.Forms.OpenFileDialog();
            openFile.Filter = "All Files|*.png";
            if (openFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Only the path is kept here and the database is not touched until Button_Click
                // runs, so closing with Button_Click_3 discards the pick.
                strSoftLogo = openFile.FileName;
                BitmapImage Bitmap = new BitmapImage();
                Bitmap.BeginInit();
                Bitmap.UriSource = new Uri(this.strSoftLogo);
                // Decoding at 320 pixels wide keeps the preview small; setting only the width
                // keeps the aspect ratio, so a 1600x900 file previews at 320x180.
                Bitmap.DecodePixelWidth = 320;
                Bitmap.EndInit();
                wfButtonLogo.Source = Bitmap;
            }
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFile = new System.Windows.Forms.OpenFileDialog();
            openFile.Filter = "All Files|*.jpg";
            if (openFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                strWaittingLogo = openFile.FileName;
                // The size is measured from the full file with System.Drawing rather than from the
                // preview, so a 1920x1080 image stores 1920 and 1080 even though the preview is
                // decoded at 320 pixels wide.
                System.Drawing.Bitmap image = new System.Drawing.Bitmap(strWaittingLogo);
                this.strWaittingWidth = image.Size.Width;
                this.strWaittingHeight = image.Size.Height;

                BitmapImage Bitmap = new BitmapImage();
                Bitmap.BeginInit();
                Bitmap.UriSource = new Uri(this.strWaittingLogo);
                Bitmap.DecodePixelWidth = 320;
                Bitmap.EndInit();
                wfButtonWait.Source = Bitmap;
            }
        }
        /// <summary>
        /// Writes any chosen file's bytes straight into the column named by namePic, for example
        /// SoftLogo, on row Id 1, with no preview and no confirmation.
        /// </summary>
        private void ChangePic(string namePic)
        {
            System.Windows.Forms.OpenFileDialog openFile = new System.Windows.Forms.OpenFileDialog();
            openFile.Filter = "All   Files|*.*";
            if (openFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {

                ////打开一个文件流
                FileStream fs = new FileStream(openFile.FileName.ToString()
                    , FileMode.Open, FileAccess.Read);
                ////建立一个字节数组，与上传文件大小对等
                byte[] b = new byte[fs.Length];
                ////把上传的文件转化成byte数组流
                fs.Read(b, 0, b.Length);
                ////关闭文件数组
                fs.Close();
                string strExcutePath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" +
                          "Data Source=" + strExcutePath + @"\db\PRODUCT.cdb;Persist Security Info=True;jet oledb:database password=YOUR_DB_PASSWORD");
                conn.Open();
                OleDbCommand cmd = new OleDbCommand("Update TablePicLogo Set " + namePic + "=@img where Id = 1", conn);
                cmd.Parameters.Add("@img", OleDbType.Binary).Value = b;//img为文件内容，字节型；
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Closes without saving, which drops any pending picks held in the path fields.
        /// </summary>
        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so the check lets a press anywhere
            // on the window start a drag safely.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }
    }
}
