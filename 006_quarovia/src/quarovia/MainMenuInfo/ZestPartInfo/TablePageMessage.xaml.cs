/*
 * A window that lists and edits the rows of one of three tables in the PRODUCT.cdb database: board
 * colours (TableGuiBoard), brands (TableSales) or material types (TableMatType). The FittingType
 * passed to the constructor chooses the table, and optTP keeps that choice for later searches.
 * Each Bind_ method runs a filtered select, describes the grid columns and hands both to
 * CreateTableHelper, together with the row mouse-down handler for that table. That handler
 * highlights the row and keeps its id; on a right click it builds an add/modify/delete menu. Add
 * and modify open a FittingsManagAdd dialog whose OnAddClick builds the SQL and passes it to
 * AddOrUpOrDeleteData; a success reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
namespace quarovia.MainMenuInfo.ZestPartInfo
{
    /// <summary>
    /// TablePageMessage.xaml 的交互逻辑
    /// </summary>
    public partial class TablePageMessage : Window
    {
        /// <summary>
        /// Callback type that AddOrUpOrDeleteData runs after a successful change; every call in
        /// this class passes null.
        /// </summary>
        public delegate void OnResetData();
        /// <summary>
        /// InitializeComponent has to run first, because title, toolTitle and tool are XAML
        /// elements. Any FittingType other than these three leaves the title unchanged and the grid
        /// empty.
        /// </summary>
        public TablePageMessage(FittingType tp)
        {
            InitializeComponent();
            optTP = tp;
            if (tp == FittingType.BanCaiGuanLi)
            {
                title.Text = "材料管理";
                Bind_TableGuiBoard();
            }
            else if (tp == FittingType.PinPaiGuanLi)
            {
                title.Text = "品牌管理";
                Bind_TableSales();
            }
             else if (tp == FittingType.CaiZhiGuanLi)
             {
                 title.Text = "材质类型";
                 Bind_TableMatType();
             }
        }
        /// <summary>
        /// opt_select reads this to decide which table the search box reloads.
        /// </summary>
        public FittingType optTP { get; set; }
        /// <summary>
        /// Shared builder used by all three tables: it fills the toolTitle header and the tool
        /// rows, creates context-menu items and resets row highlights.
        /// </summary>
        public CreateTableHelper tableHelper = new CreateTableHelper();
        public string DBName = "";

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null stays null, and string.Format then inserts nothing.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public void Bind_TableMatType(string select = "")
        {
            // The "1=1" base lets the optional filter be appended with a plain "and". For example,
            // select "oak" gives " where 1=1 and [MatTypeName] like '%oak%'". Empty or whitespace
            // input lists every row.
            string fileSelect = " where 1=1 ";
            if (!string.IsNullOrWhiteSpace(select))
            {
                fileSelect += "and [MatTypeName] like '%" + SqlText(select) + "%'";
            }
            DataTable data = Cxmt_Common.Helper.AccessHelper.SelectDataTable("select * from TableMatType " + fileSelect, "\\db\\PRODUCT.cdb", "DB_PASSWORD_PLACEHOLDER");
            // Each TitleKey must match a column name in the select result, because the helper
            // looks up cell values by these keys.
            List<CXMT_WebService.CreateColumnModel> columns = new List<CXMT_WebService.CreateColumnModel>();
            columns.Add(new CXMT_WebService.CreateColumnModel() { TitleKey = "MatTypeID", TitleName = "序号", Width = 30 });
            columns.Add(new CXMT_WebService.CreateColumnModel() { TitleKey = "MatTypeName", TitleName = "名称", Width = 200 });
            columns.Add(new CXMT_WebService.CreateColumnModel() { TitleKey = "FanSheXiShu", TitleName = "反射系数", Width = 100  });
            columns.Add(new CXMT_WebService.CreateColumnModel() { TitleKey = "PingHuaDu", TitleName = "平滑度", Width = 100  });
            columns.Add(new CXMT_WebService.CreateColumnModel() { TitleKey = "AoTuDu", TitleName = "凹凸度", Width = 100  });
            columns.Add(new CXMT_WebService.CreateColumnModel() { TitleKey = "TouMingDu", TitleName = "透明度", Width = 100  });
            columns.Add(new CXMT_WebService.CreateColumnModel() { TitleKey = "MeMo", TitleName = "备注", Width = 100 });   
            // Routes the mouse-down of every created row to TableMatType_RowMousedown.
            CXMT_WebService.CreateRowModel rowMouseEvn = new CXMT_WebService.CreateRowModel();
            rowMouseEvn.RowMousedownEven = this.TableMatType_RowMousedown;
            tableHelper.CreateTable(toolTitle, tool, data, columns.ToArray(), rowMouseEvn);
        }
        /// <summary>
        /// Expects sender to be the row's StackPanel, with DataContext holding the row id. Any
        /// mouse button selects the row; only the right button also builds the menu.
        /// </summary>
        private void TableMatType_RowMousedown(object sender, MouseButtonEventArgs e)
        {
            string TableDoorLink_Id = "";
            // Resets all rows to the base grey before marking this one, so only one row looks
            // selected.
            tableHelper.ClearSelectItem(tool, new SolidColorBrush(Color.FromRgb(98, 102, 105)));
            TableDoorLink_Id = "";
            StackPanel TablePanel = sender as StackPanel;
            TablePanel.Background = new SolidColorBrush(Color.FromRgb(125, 125, 125));
            TableDoorLink_Id = TablePanel.DataContext.ToString();
            // A new menu is built and attached on every right click. Its handlers capture this
            // call's TableDoorLink_Id, so each menu acts on the row it was opened from.
            if (e.RightButton == MouseButtonState.Pressed)
            {
                ContextMenu TableContextMenu = new ContextMenu();
                TablePanel.ContextMenu = TableContextMenu;
                MenuItem AddItem = tableHelper.CreateContextMenu(TableContextMenu, "添加");
                AddItem.Click += (s, a) =>
                {
                    // Numeric-looking fields start as "0" and text fields as empty, so the dialog
                    // opens with these defaults.
                    CXMT_WebService.TableMatType_Model model = new CXMT_WebService.TableMatType_Model();
                    model.AoTuDu = "0";
                    model.FanSheXiShu = "0";
                    model.MatTypeID = "0";
                    model.MatTypeName = "";
                    model.PingHuaDu = "0";
                    model.TouMingDu = "0";
                    model.Memo = "";
                    FittingsManagAdd fittings = CreateFittingsManageAdd();
                    fittings.Bind_TableMatType_Model(model);
                    // Runs when the dialog confirms. On failure the dialog stays open so the user
                    // can correct the input; on success it closes and the grid reloads.
                    fittings.OnAddClick += () =>
                    {
                        CXMT_WebService.TableMatType_Model add_model = fittings._TableMatType_Model;
                        int cnum =Convert.ToInt32(Cxmt_Common.Helper.AccessHelper.ExecuteScalar("select  max(SalesID) from TableSales", "\\db\\PRODUCT.cdb", "DB_PASSWORD_PLACEHOLDER"))+1;
                        add_model.MatTypeID =cnum.ToString();
                        // Every value is written as a quoted text literal after SqlText escaping.
                        string sql = string.Format("insert into TableMatType([AoTuDu],[FanSheXiShu],[MatTypeName],[Memo],[PingHuaDu],[TouMingDu]) values('{0}','{1}','{2}','{3}','{4}','{5}')", SqlText(add_model.AoTuDu), SqlText(add_model.FanSheXiShu), SqlText(add_model.MatTypeName), SqlText(add_model.Memo), SqlText(add_model.PingHuaDu), SqlText(add_model.TouMingDu));
                        // The menu header becomes the message title, so the user sees "添加成功" or
                        // "添加失败".
                        if (AddOrUpOrDeleteData(sql, AddItem.Header.ToString(), null))
                        {
                            fittings.Close();
                            Bind_TableMatType();
                        }
                    };
                    fittings.ShowDialog();
                };
                MenuItem UpItem = tableHelper.CreateContextMenu(TableContextMenu, "修改");
                UpItem.Click += (a, b) =>
                {
                    if (TableDoorLink_Id != "")
                    {
                        // Serialising the DataTable gives a JSON array of row objects, and
                        // deserialising maps columns to model properties by name. If the row no
                        // longer exists, the list is empty and Models[0] throws.
                        var dataJsons = Newtonsoft.Json.JsonConvert.SerializeObject(Cxmt_Common.Helper.AccessHelper.SelectDataTable("select * from TableMatType where MatTypeID=" + TableDoorLink_Id, "\\db\\PRODUCT.cdb", "DB_PASSWORD_PLACEHOLDER"));
                        List<CXMT_WebService.TableMatType_Model> Models = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CXMT_WebService.TableMatType_Model>>(dataJsons);
                        FittingsManagAdd fittings = CreateFittingsManageAdd();
                        fittings.Bind_TableMatType_Model(Models[0]);
                        fittings.OnAddClick += () =>
                        {
                            CXMT_WebService.TableMatType_Model up_model =fittings._TableMatType_Model;
                            // The id is placed unquoted, so the key column is compared as a
                            // number.
                            string sql = string.Format("update TableMatType set [AoTuDu]='{0}',[FanSheXiShu]='{1}',[MatTypeName]='{2}',[Memo]='{3}',[PingHuaDu]='{4}',[TouMingDu]='{5}' where [MatTypeID]={6};", SqlText(up_model.AoTuDu), SqlText(up_model.FanSheXiShu), SqlText(up_model.MatTypeName), SqlText(up_model.Memo), SqlText(up_model.PingHuaDu), SqlText(up_model.TouMingDu), TableDoorLink_Id);
                            if (AddOrUpOrDeleteData(sql, UpItem.Header.ToString(), null))
                            {
                                fittings.Close();
                                Bind_TableMatType();
                            }
                        };
                        fittings.ShowDialog();
                    }
                };
                MenuItem DelItem = tableHelper.CreateContextMenu(TableContextMenu, "删除");
                DelItem.Click += (a, b) =>
                {
                    if (TableDoorLink_Id != "")
                    {
                        // The delete runs at once with no confirmation; the only feedback is the
                        // result message from AddOrUpOrDeleteData.
                        string sql = "Delete from TableMatType where MatTypeID=" + TableDoorLink_Id;
                        if (AddOrUpOrDeleteData(sql, DelItem.Header.ToString(), null))
                        {
                            Bind_TableMatType();
                        }
                    }
                };
            }
        }
        /// <summary>
        /// Same pattern as Bind_TableMatType, but it filters on ColorName and shows board colour
        /// columns.
        /// </summary>
        public void Bind_TableGuiBoard(string select = "") {
            string fileSelect = " where 1=1 ";
            if (!string.IsNullOrWhiteSpace(select))
            {
                fileSelect += "and [ColorName] like '%" + SqlText(select) + "%'";
            }
            DataTable data = Cxmt_Common.Helper.AccessHelper.SelectDataTable("select * from TableGuiBoard " + fileSelect, "\\db\\PRODUCT.cdb", "DB_PASSWORD_PLACEHOLDER");
            List<CXMT_WebService.CreateColumnModel> columns = new List<CXMT_WebService.CreateColumnModel>();
            columns.Add(new CXMT_WebService.CreateColumnModel() { TitleKey = "ID", TitleName = "序号", Width = 30  });
            columns.Add(new CXMT_WebService.CreateColumnModel() { TitleKey = "ColorName", TitleName = "花色名称", Width = 200 });
            columns.Add(new CXMT_WebService.CreateColumnModel() { TitleKey = "BaseName", TitleName = "基材", Width = 150 });
            columns.Add(new CXMT_WebService.CreateColumnModel() { TitleKey = "ThickNess", TitleName = "板厚", Width = 100 });
            columns.Add(new CXMT_WebService.CreateColumnModel() { TitleKey = "Exclude", TitleName = "是否排除", Width = 100 });
            CXMT_WebService.CreateRowModel rowMouseEvn = new CXMT_WebService.CreateRowModel();
            rowMouseEvn.RowMousedownEven = this.TableGuiBoard_RowMousedown;
            tableHelper.CreateTable(toolTitle, tool, data, columns.ToArray(), rowMouseEvn);
        }

        /// <summary>
        /// Same selection and menu flow as TableMatType_RowMousedown, keyed on TableGuiBoard.ID.
        /// </summary>
        private void TableGuiBoard_RowMousedown(object sender, MouseButtonEventArgs e)
        {
            string TableDoorLink_Id = "";
            tableHelper.ClearSelectItem(tool, new SolidColorBrush(Color.FromRgb(98, 102, 105)));
            TableDoorLink_Id = "";
            StackPanel TablePanel = sender as StackPanel;
            TablePanel.Background = new SolidColorBrush(Color.FromRgb(125, 125, 125));
            TableDoorLink_Id = TablePanel.DataContext.ToString();
            if (e.RightButton == MouseButtonState.Pressed)
            {
                ContextMenu TableContextMenu = new ContextMenu();
                TablePanel.ContextMenu = TableContextMenu;
                MenuItem AddItem = tableHelper.CreateContextMenu(TableContextMenu, "添加");
                AddItem.Click += (s, a) =>
                {
                    // New boards start with empty names and "0" for Exclude, ThickNess and
                    // BigClass.
                    CXMT_WebService.TableGuiBoard_Model model = new CXMT_WebService.TableGuiBoard_Model();
                    model.BaseName = "";
                    model.ColorName = "";
                    model.Exclude = "0";
                    model.ThickNess = "0";
                    model.BigClass = "0";
                    FittingsManagAdd fittings = CreateFittingsManageAdd();
                    fittings.Bind_TableGuiBoard_Model(model);
                    fittings.OnAddClick += () =>
                    {
                        CXMT_WebService.TableGuiBoard_Model add_model = fittings._TableGuiBoard_Model;
                        // Only ColorName, BaseName, Exclude and ThickNess appear in the statement,
                        // because the format string has placeholders {0} to {3} only.
                        string sql = string.Format("insert into TableGuiBoard(ColorName,[BaseName],Exclude,ThickNess) values('{0}','{1}','{2}','{3}')", SqlText(add_model.ColorName), SqlText(add_model.BaseName), SqlText(add_model.Exclude), SqlText(add_model.ThickNess), add_model.BigClass);
                        if (AddOrUpOrDeleteData(sql, AddItem.Header.ToString(), null))
                        {
                            // Here the grid reloads before the dialog closes, the reverse of the
                            // material-type order.
                            Bind_TableGuiBoard();
                            fittings.Close();
                        }
                    };
                    fittings.ShowDialog();
                };
                MenuItem UpItem = tableHelper.CreateContextMenu(TableContextMenu, "修改");
                UpItem.Click += (a, b) =>
                {
                    if (TableDoorLink_Id != "")
                    {
                        var dataJsons = Newtonsoft.Json.JsonConvert.SerializeObject(Cxmt_Common.Helper.AccessHelper.SelectDataTable("select * from TableGuiBoard where ID=" + TableDoorLink_Id, "\\db\\PRODUCT.cdb", "DB_PASSWORD_PLACEHOLDER"));
                        List<CXMT_WebService.TableGuiBoard_Model> Models = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CXMT_WebService.TableGuiBoard_Model>>(dataJsons);
                        FittingsManagAdd fittings = CreateFittingsManageAdd();
                        fittings.Bind_TableGuiBoard_Model(Models[0]);
                        fittings.OnAddClick += () =>
                        {
                            CXMT_WebService.TableGuiBoard_Model up_model = fittings._TableGuiBoard_Model;
                            string sql = string.Format("update TableGuiBoard set ColorName='{0}',[BaseName]='{1}',Exclude='{2}',ThickNess='{3}' where ID={4};", SqlText(up_model.ColorName), SqlText(up_model.BaseName), SqlText(up_model.Exclude), SqlText(up_model.ThickNess), TableDoorLink_Id);
                            if (AddOrUpOrDeleteData(sql, UpItem.Header.ToString(), null))
                            {
                                Bind_TableGuiBoard();
                                fittings.Close();
                            }

                        };
                        fittings.ShowDialog();
                    }
                };
                MenuItem DelItem = tableHelper.CreateContextMenu(TableContextMenu, "删除");
                DelItem.Click += (a, b) =>
                {
                    if (TableDoorLink_Id != "")
                    {
                        string sql = "Delete from TableGuiBoard where ID=" + TableDoorLink_Id;
                        if (AddOrUpOrDeleteData(sql, DelItem.Header.ToString(), null))
                        {
                            Bind_TableGuiBoard();
                        }
                    }
                };
            }
        }

        /// <summary>
        /// Same pattern as the other Bind_ methods, but it filters on SalesName and shows brand
        /// contact columns.
        /// </summary>
        public void Bind_TableSales(string select = "")
        {
            string fileSelect = " where 1=1 ";
            if (!string.IsNullOrWhiteSpace(select))
            {
                fileSelect += "and [SalesName] like '%" + SqlText(select) + "%'";
            }
            DataTable data = Cxmt_Common.Helper.AccessHelper.SelectDataTable("select * from TableSales " + fileSelect, "\\db\\PRODUCT.cdb", "DB_PASSWORD_PLACEHOLDER");
            List<CXMT_WebService.CreateColumnModel> columns = new List<CXMT_WebService.CreateColumnModel>();
            columns.Add(new CXMT_WebService.CreateColumnModel() { TitleKey = "SalesID", TitleName = "序号", Width = 30 });
            columns.Add(new CXMT_WebService.CreateColumnModel() { TitleKey = "SalesName", TitleName = "品牌名称", Width = 200  });
            columns.Add(new CXMT_WebService.CreateColumnModel() { TitleKey = "SalesTel", TitleName = "电话", Width = 200  });
            columns.Add(new CXMT_WebService.CreateColumnModel() { TitleKey = "SalesAdd", TitleName = "地址", Width = 200 });
            columns.Add(new CXMT_WebService.CreateColumnModel() { TitleKey = "SalesPerson", TitleName = "联系人", Width = 100 });
            CXMT_WebService.CreateRowModel rowMouseEvn = new CXMT_WebService.CreateRowModel();
            rowMouseEvn.RowMousedownEven = TableSales_RowMousedown;
            tableHelper.CreateTable(toolTitle, tool, data, columns.ToArray(), rowMouseEvn);
        }

        /// <summary>
        /// Same selection and menu flow as the other handlers, keyed on TableSales.SalesID.
        /// </summary>
        private void TableSales_RowMousedown(object sender, MouseButtonEventArgs e)
        {
            string TableDoorLink_Id = "";
            tableHelper.ClearSelectItem(tool, new SolidColorBrush(Color.FromRgb(98, 102, 105)));
            TableDoorLink_Id = "";
            StackPanel TablePanel = sender as StackPanel;
            TablePanel.Background = new SolidColorBrush(Color.FromRgb(125, 125, 125));
            TableDoorLink_Id = TablePanel.DataContext.ToString();
            if (e.RightButton == MouseButtonState.Pressed)
            {
                ContextMenu TableContextMenu = new ContextMenu();
                TablePanel.ContextMenu = TableContextMenu;
                MenuItem AddItem = tableHelper.CreateContextMenu(TableContextMenu, "添加");
                AddItem.Click += (s, a) =>
                 {
                     CXMT_WebService.TableSales_Model model = new CXMT_WebService.TableSales_Model();
                     model.SalesAdd = "";
                     model.SalesName = "";
                     model.SalesPerson = "";
                     model.SalesTel = "";
                     FittingsManagAdd fittings = CreateFittingsManageAdd();
                     fittings.Bind_TableSales_Model(model);
                     fittings.OnAddClick += () =>
                     {
                         CXMT_WebService.TableSales_Model add_model = fittings._TableSales_Model;
                         // The next id is one above the current maximum; for example, a maximum
                         // SalesID of 7 gives "8".
                         int cnum = Convert.ToInt32(Cxmt_Common.Helper.AccessHelper.ExecuteScalar("select  max(SalesID) from TableSales", "\\db\\PRODUCT.cdb", "DB_PASSWORD_PLACEHOLDER")) + 1;
                         add_model.SalesID = cnum.ToString();
                         // Empty fields are replaced with one space, so "" is stored as " ".
                         add_model.SalesAdd = add_model.SalesAdd == "" ? " " : add_model.SalesAdd;
                         add_model.SalesName = add_model.SalesName == "" ? " " : add_model.SalesName;
                         add_model.SalesPerson = add_model.SalesPerson == "" ? " " : add_model.SalesPerson;
                         add_model.SalesTel = add_model.SalesTel == "" ? " " : add_model.SalesTel;
                         // Unlike the other inserts, this statement writes the computed SalesID
                         // itself.
                         string sql = string.Format("insert into TableSales(SalesID,SalesAdd,[SalesName],SalesPerson,SalesTel) values('{0}','{1}','{2}','{3}','{4}')", add_model.SalesID, SqlText(add_model.SalesAdd), SqlText(add_model.SalesName), SqlText(add_model.SalesPerson), SqlText(add_model.SalesTel));
                         if (AddOrUpOrDeleteData(sql, AddItem.Header.ToString(), null))
                         {
                             Bind_TableSales();
                             fittings.Close();
                         }
                     };
                     fittings.ShowDialog();
                 };
                MenuItem UpItem = tableHelper.CreateContextMenu(TableContextMenu, "修改");
                UpItem.Click += (a,b)=> {
                    if (TableDoorLink_Id != "")
                    {
                        var dataJsons = Newtonsoft.Json.JsonConvert.SerializeObject(Cxmt_Common.Helper.AccessHelper.SelectDataTable("select * from TableSales where SalesID=" + TableDoorLink_Id, "\\db\\PRODUCT.cdb", "DB_PASSWORD_PLACEHOLDER"));
                        List<CXMT_WebService.TableSales_Model> Models = Newtonsoft.Json.JsonConvert.DeserializeObject<List<CXMT_WebService.TableSales_Model>>(dataJsons);
                        FittingsManagAdd fittings = CreateFittingsManageAdd();
                        fittings.Bind_TableSales_Model(Models[0]);
                        fittings.OnAddClick += () =>
                        {
                            CXMT_WebService.TableSales_Model up_model = fittings._TableSales_Model;
                            // The same empty-to-space substitution as the insert is applied before
                            // the update.
                            up_model.SalesAdd = up_model.SalesAdd == "" ? " " : up_model.SalesAdd;
                            up_model.SalesName = up_model.SalesName == "" ? " " : up_model.SalesName;
                            up_model.SalesPerson = up_model.SalesPerson == "" ? " " : up_model.SalesPerson;
                            up_model.SalesTel = up_model.SalesTel == "" ? " " : up_model.SalesTel;
                            string sql = string.Format("update TableSales set SalesAdd='{0}',[SalesName]='{1}',SalesPerson='{2}',SalesTel='{3}' where SalesID={4};", SqlText(up_model.SalesAdd), SqlText(up_model.SalesName), SqlText(up_model.SalesPerson), SqlText(up_model.SalesTel), TableDoorLink_Id);
                            if (AddOrUpOrDeleteData(sql, UpItem.Header.ToString(), null))
                            {
                                Bind_TableSales();
                                fittings.Close();
                            }

                        };
                        fittings.ShowDialog();
                    }
                };
                MenuItem DelItem = tableHelper.CreateContextMenu(TableContextMenu, "删除");
                DelItem.Click += (a, b) => {
                    if (TableDoorLink_Id != "")
                    {
                        string sql = "Delete from TableSales where SalesID=" + TableDoorLink_Id;
                        if (AddOrUpOrDeleteData(sql, DelItem.Header.ToString(), null))
                        {
                            Bind_TableSales();
                        }
                    }
                };
            }
        }

        /// <summary>
        /// Setting Owner keeps the dialog above this window and ties its lifetime to it.
        /// </summary>
        public FittingsManagAdd CreateFittingsManageAdd() {
          
            return new FittingsManagAdd() { Owner = this };
        }

        /// <summary>
        /// Counts as success only when exactly one row is affected; zero or more than one shows
        /// title plus "失败" and returns false. Any exception shows a generic message asking the user
        /// to check for empty or wrongly typed input. resetData runs only on success. The bool lets
        /// callers decide whether to close their dialog and reload.
        /// </summary>
        public bool AddOrUpOrDeleteData(string sql,string title, OnResetData resetData)
        {
            try
            {
                if (Cxmt_Common.Helper.AccessHelper.ExecuteNonQuery(sql, "\\db\\PRODUCT.cdb", "DB_PASSWORD_PLACEHOLDER") == 1)
                {
                    // The result box is modal, so callers reload the grid only after the user
                    // dismisses it.
                    new quarovia.Popup.CXMessageBox(quarovia.Popup.BoxType.Info, title+"成功") { Owner = this }.ShowDialog();
                    if (resetData != null)
                    {
                        resetData();
                    }
                    return true;
                }
                else
                {
                    new quarovia.Popup.CXMessageBox(quarovia.Popup.BoxType.Info, title + "失败") { Owner = this }.ShowDialog();
                    return false;
                }
            }
            catch (Exception)
            {
                new quarovia.Popup.CXMessageBox(quarovia.Popup.BoxType.Info,"请检查输入数据是否为空，或数据类型是否正确") { Owner = this }.ShowDialog();
                return false;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Lets the user move the window by dragging it; DragMove works only while the left button
        /// is down.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// Reloads whichever table optTP chose, filtered by the text in obj_name.
        /// </summary>
        private void opt_select(object sender, RoutedEventArgs e)
        {
            if (optTP == FittingType.BanCaiGuanLi)
            {
                Bind_TableGuiBoard(obj_name.Text);
            }
            else if (optTP == FittingType.PinPaiGuanLi)
            {
                Bind_TableSales(obj_name.Text);
            }
            else if (optTP == FittingType.CaiZhiGuanLi)
            {
                Bind_TableMatType(obj_name.Text);
            }
        }
    }
}
