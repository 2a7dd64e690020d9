/*
 * Window that lists two product-database tables and lets the user add, change and delete rows of
 * the first one. The constructor fills both grids through the shared CreateTableHelper. Clicking a
 * row of the first grid highlights it and records its id; a right click also attaches a context
 * menu whose items open a FittingsManagAdd dialog or delete directly. The dialog's OnAddClick
 * callback runs the SQL through AddOrUpOrDeleteData, which reports the outcome and rebinds the
 * grid, so the on-screen table follows the database after each change.
 */
using quarovia.Popup;
using CYNENOR_WebService;
using Cynenor_Common.Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using WPF3D.DAL;

namespace quarovia.MainMenuInfo.ZestPartInfo
{
    public partial class Manage_GuiBoard : Window
    {
        /// <summary>
        /// One helper instance serves both grids; the helper keeps no fields, so nothing carries
        /// over between calls.
        /// </summary>
        public CreateTableHelper tableHelper = new CreateTableHelper();

        public Manage_GuiBoard()
        {
            this.InitializeComponent();
            this.Bind_TableGuiBoard();
            this.Bind_TableGuiTrack();
        }
        public void Bind_TableGuiBoard()
        {
            // Each model's TitleKey must match a column name returned for this table, because
            // CreateTable reads cells by that name.
            DataTable data = NewPartsBaseHelper.Select_PRODUCTDB("TableGuiBoard");
            List<CreateColumnModel> models = new List<CreateColumnModel>();
            models.Add(new CreateColumnModel()
            {
                TitleKey = "ID",
                TitleName = "序号",
                Width = 30,
            });
            models.Add(new CreateColumnModel()
            {
                TitleKey = "ColorName",
                TitleName = "花色",
                Width = 150,
            });
            models.Add(new CreateColumnModel()
            {
                TitleKey = "BaseName",
                TitleName = "基材",
                Width = 150,
            });
            models.Add(new CreateColumnModel()
            {
                TitleKey = "ThickNess",
                TitleName = "板厚(0为所有)",
                Width = 50,
            });
            models.Add(new CreateColumnModel()
            {
                TitleKey = "Exclude",
                TitleName = "排除",
                Width = 50,
            });
            CreateRowModel rowModel = new CreateRowModel();
            // The handler receives the inner row StackPanel as sender, and that panel carries the
            // row id as its DataContext.
            rowModel.RowMousedownEven = TableGuiBoard_RowMousedown;
            tableHelper.CreateTable(this.toolTitle, this.tool, data, models.ToArray(), rowModel);
        }

        private void TableGuiBoard_RowMousedown(object sender, MouseButtonEventArgs e)
        {
            string TableDoorLink_Id = "";
            // Every row is reset to the base background before the clicked one is highlighted, so
            // only one row looks selected.
            tableHelper.ClearSelectItem(this.tool, new SolidColorBrush(Color.FromRgb(98, 102, 105)));
            TableDoorLink_Id = "";
            StackPanel panel = sender as StackPanel;
            panel.Background = new SolidColorBrush(Color.FromRgb(125, 125, 125));
            // The menu item closures below capture this id, so each menu acts on the row that was
            // clicked when it was built.
            TableDoorLink_Id = panel.DataContext.ToString();
            // The menu is built only on a right-button press and is assigned to the clicked row.
            if (e.RightButton == MouseButtonState.Pressed)
            {
                ContextMenu menu = new ContextMenu();
                panel.ContextMenu = menu;//右键菜单
                MenuItem add = tableHelper.CreateContextMenu(menu, "添加");
                add.Click += delegate (object s, RoutedEventArgs a)
                {
                    // A new record starts with empty names, a ThickNess of "0" and an Exclude of
                    // "1", which the dialog shows for editing.
                    TableGuiBoard_Model model = new TableGuiBoard_Model()
                    {
                        ColorName = "",
                        BaseName = "",
                        ThickNess = "0",
                        Exclude = "1"
                    };
                    FittingsManagAdd fittings = CreateFittingsManageAdd();
                    fittings.Bind_TableGuiBoard_Model(model);
                    // The dialog closes only after a one-row success, so a failed insert leaves it
                    // open for the user to correct the input.
                    fittings.OnAddClick += () =>
                    {
                        TableGuiBoard_Model add_model = fittings._TableGuiBoard_Model;
                        // OleDb binds ? placeholders by position and ignores parameter names, so
                        // the parameters must follow the column order in the statement: ColorName,
                        // BaseName, Exclude, ThickNess.
                        string sql = "insert into TableGuiBoard(ColorName,[BaseName],Exclude,ThickNess) values(?,?,?,?)";
                        // The menu item's header is passed as the title, so the success and
                        // failure messages begin with the action's name.
                        if (AddOrUpOrDeleteData(sql, add.Header.ToString(), Bind_TableGuiBoard,
                            new OleDbParameter("@p", add_model.ColorName), new OleDbParameter("@p", add_model.BaseName),
                            new OleDbParameter("@p", add_model.Exclude), new OleDbParameter("@p", add_model.ThickNess)))
                        {
                            fittings.Close();
                        }
                    };
                    fittings.ShowDialog();
                };
                MenuItem update = tableHelper.CreateContextMenu(menu, "修改");
                update.Click += delegate (object a, RoutedEventArgs b)
                {
                    if (TableDoorLink_Id != "")
                    {
                        DataTable row = AccessHelper.SelectDataTable("select * from TableGuiBoard where ID=?", "\\db\\PRODUCT.cdb", "DB_PASSWORD_PLACEHOLDER", new OleDbParameter("@p", TableDoorLink_Id));
                        // The DataTable is serialized to JSON and back to turn its rows into
                        // models; models[0] is the row with the clicked ID.
                        List<TableGuiBoard_Model> models = Newtonsoft.Json.JsonConvert.DeserializeObject<List<TableGuiBoard_Model>>(Newtonsoft.Json.JsonConvert.SerializeObject(row));
                        FittingsManagAdd fittings = CreateFittingsManageAdd();
                        fittings.Bind_TableGuiBoard_Model(models[0]);
                        fittings.OnAddClick += () =>
                        {
                            TableGuiBoard_Model up_model = fittings._TableGuiBoard_Model;
                            // The id comes fifth among the parameters to match the placeholder in
                            // the WHERE clause.
                            string sql = "update TableGuiBoard set ColorName=?,[BaseName]=?,Exclude=?,ThickNess=? where ID=?";
                            if (AddOrUpOrDeleteData(sql, update.Header.ToString(), Bind_TableGuiBoard,
                                new OleDbParameter("@p", up_model.ColorName), new OleDbParameter("@p", up_model.BaseName),
                                new OleDbParameter("@p", up_model.Exclude), new OleDbParameter("@p", up_model.ThickNess), new OleDbParameter("@p", TableDoorLink_Id)))
                            {
                                fittings.Close();
                            }
                        };
                        fittings.ShowDialog();
                    }
                };
                MenuItem delete = tableHelper.CreateContextMenu(menu, "删除");
                delete.Click += delegate (object a, RoutedEventArgs b)
                {
                    if (TableDoorLink_Id != "")
                    {
                        // Deletion runs at once without the dialog; Bind_TableGuiBoard refreshes
                        // the grid only when exactly one row was removed.
                        AddOrUpOrDeleteData("Delete from TableGuiBoard where ID=?", delete.Header.ToString(), Bind_TableGuiBoard, new OleDbParameter("@p", TableDoorLink_Id));
                    }
                };
            }
        }



        public FittingsManagAdd CreateFittingsManageAdd()
        {
            return new FittingsManagAdd()
            {
                Owner = this
            };
        }

        /// <summary>
        /// Success means exactly one affected row; zero or several rows show the failure message
        /// and return false. resetData runs only after success. Any exception, such as from an
        /// empty or wrongly typed value, shows a general check-your-input message and returns false
        /// instead of propagating.
        /// </summary>
        public bool AddOrUpOrDeleteData(string sql, string title, FittingsManag.OnResetData resetData, params OleDbParameter[] parameters)
        {
            try
            {
                if (AccessHelper.ExecuteNonQuery(sql, "\\db\\PRODUCT.cdb", "DB_PASSWORD_PLACEHOLDER", parameters) == 1)
                {
                    new CXMessageBox(BoxType.Info, title + "成功")
                    {
                        Owner = this
                    }.ShowDialog();
                    if (resetData != null)
                    {
                        resetData();
                    }
                    return true;
                }
                else
                {
                    new CXMessageBox(BoxType.Info, title + "失败")
                    {
                        Owner = this
                    }.ShowDialog();
                    return false;
                }
            }
            catch (Exception)
            {
                new CXMessageBox(BoxType.Info, "请检查输入数据是否为空，或数据类型是否正确")
                {
                    Owner = this
                }.ShowDialog();
                return false;
            }
        }

        public void Bind_TableGuiTrack()
        {
            DataTable data = NewPartsBaseHelper.Select_PRODUCTDB("TableGuiTrack");
            List<CreateColumnModel> models = new List<CreateColumnModel>();
            models.Add(new CreateColumnModel()
            {
                TitleKey = "ID",
                TitleName = "序号",
                Width = 30,
            });
            models.Add(new CreateColumnModel()
            {
                TitleKey = "TrackType",
                TitleName = "边框类型",
                Width = 150,
            });
            models.Add(new CreateColumnModel()
            {
                TitleKey = "ColorName",
                TitleName = "花色名称",
                Width = 150,
            });
            models.Add(new CreateColumnModel()
            {
                TitleKey = "Exclude",
                TitleName = "排除",
                Width = 50,
            });
            CreateRowModel rowModel = new CreateRowModel();
            rowModel.RowMousedownEven = TableGuiTrack_RowMousedown;
            // This grid uses its own title and body panels, so rebuilding one table leaves the
            // other intact.
            tableHelper.CreateTable(this.TableDoorSets_Title, this.TableDoorSets_Body, data, models.ToArray(), rowModel);
        }

        private void TableGuiTrack_RowMousedown(object sender, MouseButtonEventArgs e)
        {

        }

        #region 事件函数
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// DragMove lets the user move the window by dragging; it needs the left button to be down,
        /// which this event guarantees.
        /// </summary>
        private void Grid_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        #endregion
    }
}
