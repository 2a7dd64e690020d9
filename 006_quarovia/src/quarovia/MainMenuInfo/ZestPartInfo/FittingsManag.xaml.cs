/*
 * A settings window that edits three related tables in a local Access database: door types
 * (TableDoorType), hinges (TableDoorLink), and door settings (TableDoorSets), where each setting
 * refers to one type by DoorTypeID and one hinge by GoodsID. The constructor picks the database
 * file from the fitting type, then draws all three tables and fills two filter combo boxes.
 * Right-clicking a row builds a context menu whose add, edit and delete items open a
 * FittingsManagAdd dialog owned by this window. The dialog's OnAddClick handler writes through
 * AddOrUpOrDeleteData and then rebinds whatever tables and combos depend on the changed data.
 * Paging state lives in Page and AllPage, which Bind_TableDoorSets shares with the previous and
 * next page handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using LorriVo;
using quarovia.Popup;
using WPF3D.DAL;
using quarovia.MainMenuInfo.ZestPartInfo;
using System.Data;
using Cynenor_Common.Helper;
using CYNENOR_WebService;
using Newtonsoft.Json;
using System.Data.OleDb;


namespace quarovia.MainMenuInfo.ZestPartInfo
{
    /// <summary>
    /// FittingsManag.xaml 的交互逻辑
    /// </summary>
    public partial class FittingsManag : Window
    {
        /// <summary>
        /// Zero-based index of the settings page on screen; the label shows Page + 1, and
        /// Bind_TableDoorSets overwrites it with its argument.
        /// </summary>
        public int Page = 0;
        /// <summary>
        /// Database file name, joined under "\db\" for writes and passed to NewPartsBaseHelper for
        /// reads; it stays empty if the fitting type matches none of the four branches below.
        /// </summary>
        public string DBName = "";
        /// <summary>
        /// One helper draws all three tables, clears and sets row highlights, and creates every
        /// context menu item in this window.
        /// </summary>
        public CreateTableHelper tableHelper = new CreateTableHelper();
        //总页数
        public int AllPage = 1;
        /// <summary>
        /// The fitting type only chooses the database file and the title; the same three tables are
        /// read from whichever file is chosen.
        /// </summary>
        public FittingsManag(FittingType tp)
        {
            InitializeComponent();
            if (tp == FittingType.YiGuiPeiJian)
            {
                DBName = "peijian.mdb";
                title.Text = "衣柜配件管理";
            }
            else if (tp == FittingType.ChuGuiPeiJian)
            {
                DBName = "cupboard.mdb";
                title.Text = "橱柜配件管理";
            }
            else if (tp == FittingType.GongChengChuGui)
            {
                DBName = "chuguie.mdb";
                title.Text = "工程橱柜管理";
            }
            else if(tp == FittingType.GongChengWeiYu)
            {
                DBName = "bath.mdb";
                title.Text = "工程卫浴管理";
            }

            // Bind_TableDoorSets runs before the combos are filled; with nothing selected,
            // GetCombSelectValue returns "-1", so the first page is unfiltered.
            Bind_TableDoorLink(); //掩门铰链表
            Bind_TableDoorSets(0); //掩门配置表 
            Bind_TableDoorType(); //掩门类型表
            BindTableDoorTypeandTableDoorLink(); //掩门类型和铰链表，绑定下拉框
        }
        /// <summary>
        /// 查询类，选择铰链类型
        /// </summary>
        /// <param name="doorlink"></param>
        public void BindCombBox_DoorLink(List<TableDoorLink_Model> doorlink)
        {
            // Clearing first means rebinding after an add or delete rebuilds the list from scratch
            // instead of appending duplicates.
            this.obj_TableDoorSets_Model_GoodsID.Items.Clear();
            // Inserts into the caller's list, so the list gains a blank entry at index 0; its ID
            // "-1" is the value Bind_TableDoorSets reads as "no hinge filter".
            doorlink.Insert(0, new TableDoorLink_Model() { ID = "-1", Name = "" });
            foreach (TableDoorLink_Model item in doorlink)
            {
                TextBlock tb = new TextBlock();
                // The row ID rides in the TextBlock's DataContext; GetCombSelectValue reads it
                // back from there, so both sides must keep this layout.
                tb.DataContext = item.ID;
                tb.Text = item.Name;
                ComboBoxItem txtItem = new ComboBoxItem()
                {
                    Content = tb
                };

                this.obj_TableDoorSets_Model_GoodsID.Items.Add(txtItem);
            }
            // Selecting index 0 picks the blank placeholder, so every rebind resets this filter to
            // "all hinges".
            obj_TableDoorSets_Model_GoodsID.SelectedIndex = 0;
        }
        /// <summary>
        /// 查询类，选择掩门类型
        /// </summary>
        /// <param name="doortype"></param>
        public void BindCombBox_DoorType(List<TableDoorType_Model> doortype)
        {
            this.obj_TableDoorSets_Model_DoorTypeID.Items.Clear();
            // Same placeholder scheme as the hinge combo: ID "-1" at index 0 means no door-type
            // filter.
            doortype.Insert(0, new TableDoorType_Model() { ID = "-1", DoorType = "" });
            foreach (TableDoorType_Model item in doortype)
            {
                TextBlock tb = new TextBlock();
                tb.DataContext = item.ID;
                tb.Text = item.DoorType;
                ComboBoxItem txtItem = new ComboBoxItem()
                {
                    Content = tb
                };

                this.obj_TableDoorSets_Model_DoorTypeID.Items.Add(txtItem);
            }
            obj_TableDoorSets_Model_DoorTypeID.SelectedIndex = 0;
        }
      

        /// <summary>
        /// Callback run only after a successful write, used here to redraw the table that was
        /// changed.
        /// </summary>
        public delegate void OnResetData();
        /// <summary>
        /// 创建添加，修改的窗体
        /// </summary>
        /// <returns></returns>
        public FittingsManagAdd CreateFittingsManageAdd()
        {
            // Setting Owner ties the dialog to this window; every add and edit path gets its
            // dialog from here.
            FittingsManagAdd updoorset = new FittingsManagAdd();
            updoorset.Owner = this;
            return updoorset;
        }
        /// <summary>
        /// Overload without parameters, used by the delete paths, whose SQL already holds the ID as
        /// text.
        /// </summary>
        public bool AddOrUpOrDeleteData(string sql, string title,OnResetData resetData)
        {
            return AddOrUpOrDeleteData(sql, title, resetData, new OleDbParameter[0]);
        }
        private bool AddOrUpOrDeleteData(string sql, string title, OnResetData resetData, params OleDbParameter[] parameters)
        {
            try
            {
                // ExecuteNonQuery returns the number of affected rows. Only exactly one counts as
                // success, so an update whose ID matches no row (count 0) shows the failure
                // message.
                int count = AccessHelper.ExecuteNonQuery(sql, "\\db\\" + DBName, "", parameters);
                if (count == 1)
                {
                    new Popup.CXMessageBox(Popup.BoxType.Info, title + "成功") { Owner = this }.ShowDialog();
                    if (resetData != null)
                    {
                        // Runs only after the success box is closed, because ShowDialog blocks,
                        // and only when a callback was supplied; the settings paths pass null and
                        // redraw themselves.
                        resetData();
                    }
                    return true;
                }
                else
                {
                    new Popup.CXMessageBox(Popup.BoxType.Info, title + "失败") { Owner = this }.ShowDialog();
                    return false;
                }
            }
            catch (Exception e)
            {
                // Every exception, including a failed connection, ends here with the same hint
                // about empty or mistyped input, and the method returns false.
                new Popup.CXMessageBox(Popup.BoxType.Info, "请检查输入数据是否为空，或数据类型是否正确") { Owner = this }.ShowDialog();
                return false;
            }
        }
        /// <summary>
        /// 创建SQL参数
        /// </summary>
        private static OleDbParameter SqlParam(string value)
        {
            // OleDb binds "?" placeholders by position, not by name, so the shared name "@p" is
            // harmless, but the order of SqlParam arguments must match the order of "?" in each
            // statement. Null becomes an empty string.
            return new OleDbParameter("@p", value ?? "");
        }
        /// <summary>
        /// 行选中事件，掩门类型
        /// </summary>
        private void TableDoorType_RowMousedown(object sender, MouseButtonEventArgs e)
        {
            // Filled by SelectItem through ref; the menu lambdas below capture this local, so each
            // menu acts on the row that was clicked when it was built.
            string TableDoorType_Id = "";
            // Clears the highlight on every row of the type table before the clicked row is
            // marked, so only one row looks selected.
            tableHelper.ClearSelectItem(TableDoorType_Body,new SolidColorBrush(Color.FromRgb(98,102,105)));
            var sp = tableHelper.SelectItem(sender, ref TableDoorType_Id);
            // A left click only selects; a right click builds a fresh menu each time, with
            // handlers bound to this row's ID.
            if (e.RightButton == MouseButtonState.Pressed)
            {
               
                ContextMenu cm = new ContextMenu();
                sp.ContextMenu = cm;
                MenuItem AddItem = tableHelper.CreateContextMenu(cm, "添加");
                AddItem.Click += (sender2, e2) =>
                {
                    // A new type starts with an empty name; the dialog fills _TableDoorType_Model,
                    // which the add handler reads back.
                    TableDoorType_Model tbmodel = new TableDoorType_Model();
                    tbmodel.DoorType = "";
                    FittingsManagAdd fittings = CreateFittingsManageAdd();                    
                    fittings.Bind_TableDoorType_Model(tbmodel);
                    //点击添加按钮执行此事件
                    fittings.OnAddClick += () =>
                    {
                        var model = fittings._TableDoorType_Model;
                        string sql = "insert into TableDoorType(DoorType) values(?)";
                        // Bind_TableDoorType is the reset callback, so the type table redraws. The
                        // type combo is then rebuilt, which resets its filter to blank, and the
                        // settings list returns to page 0 because it shows type names.
                        bool istrue = AddOrUpOrDeleteData(sql, AddItem.Header.ToString(),this.Bind_TableDoorType,
                                    SqlParam(model.DoorType));
                        if (istrue)
                        {                           
                            this.BindTableDoorTypeandTableDoorLink("TableDoorType");
                            this.Bind_TableDoorSets(0);
                            // The dialog closes only on success; on failure it stays open so the
                            // user can correct the input and press add again.
                            fittings.Close();
                        }
                    };
                    fittings.ShowDialog(); 


                };

                MenuItem UpItem = tableHelper.CreateContextMenu(cm, "修改");
                UpItem.Click += (sender2, e2) =>
                {
                    // Editing needs a selected ID; with an empty ID the click does nothing.
                    if (TableDoorType_Id != "")
                    {

                        // Loads the single row for the dialog. TableDoorType[0] below expects this
                        // query to return at least one row.
                        string sql = "select * from  TableDoorType  where ID=" + TableDoorType_Id;
                        var data = NewPartsBaseHelper.GetCupboardData_sql(DBName, sql);
                        // Newtonsoft serialises a DataTable as an array of row objects, so this
                        // round trip turns the rows into typed models whose property names match
                        // the column names.
                        var TableDoorType = JsonConvert.DeserializeObject<List<TableDoorType_Model>>(JsonConvert.SerializeObject(data));

                        FittingsManagAdd fittings = CreateFittingsManageAdd();
                        fittings.Bind_TableDoorType_Model(TableDoorType[0]);                        
                        fittings.OnAddClick += () =>
                        {
                            var model = fittings._TableDoorType_Model;
                            string sql2 = "update TableDoorType set DoorType=? where ID=" + TableDoorType_Id + ";";
                            bool istrue = AddOrUpOrDeleteData(sql2, UpItem.Header.ToString(),this.Bind_TableDoorType,
                                        SqlParam(model.DoorType));
                            if (istrue)
                            {                                
                                this.BindTableDoorTypeandTableDoorLink("TableDoorType");
                                this.Bind_TableDoorSets(0);
                                fittings.Close();
                            }
                        };
                        fittings.ShowDialog(); 
                    }

                };

                MenuItem DelItem = tableHelper.CreateContextMenu(cm, "删除");
                DelItem.Click += (sender2, e2) =>
                {
                    // Delete guard: if any setting row joins to this type, the delete is refused,
                    // so no TableDoorSets row is left pointing at a missing type.
                    string isturesql = "select * from TableDoorSets as a inner join TableDoorType as b on a.DoorTypeID=b.ID"
                                        + " where b.ID=" + TableDoorType_Id;
                    if (NewPartsBaseHelper.GetCupboardData_sql(DBName, isturesql).Rows.Count > 0)
                    {
                        System.Windows.Forms.MessageBox.Show("关联其他数据,不能删除");
                        return;
                    }
                    string sql = "Delete from TableDoorType where ID=" + TableDoorType_Id;
                    // The result is not checked; the combo and the settings list are rebound
                    // whether or not the delete succeeded.
                    AddOrUpOrDeleteData(sql, DelItem.Header.ToString(), this.Bind_TableDoorType);
                    this.BindTableDoorTypeandTableDoorLink("TableDoorType");
                    this.Bind_TableDoorSets(0);
                };
            }
        }
        /// <summary>
        /// 行选中事件，掩门设置
        /// </summary>
        private void TableDoorSets_RowMousedown(object sender, MouseButtonEventArgs e)
        {
            string TableDoorSets_Id = "";
            // Same selection scheme as the type table, applied to the settings table body.
            tableHelper.ClearSelectItem(TableDoorSets_Body, new SolidColorBrush(Color.FromRgb(98, 102, 105)));
            var sp = tableHelper.SelectItem(sender, ref TableDoorSets_Id);
            if (e.RightButton == MouseButtonState.Pressed)
            {
                
                ContextMenu cm = new ContextMenu();
                sp.ContextMenu = cm;

                MenuItem AddItem = tableHelper.CreateContextMenu(cm, "添加");
                AddItem.Click += (sender2, e2) =>
                {
                    // The dialog needs the full type and hinge lists for its pickers. The new row
                    // defaults to the first entry of each, so [0] needs both tables to be
                    // non-empty.
                    var data = NewPartsBaseHelper.GetCupboardData(DBName, "TableDoorType");
                    var TableDoorType = JsonConvert.DeserializeObject<List<TableDoorType_Model>>(JsonConvert.SerializeObject(data));


                    var data2 = NewPartsBaseHelper.GetCupboardData(DBName, "TableDoorLink");
                    var TableDoorLink = JsonConvert.DeserializeObject<List<TableDoorLink_Model>>(JsonConvert.SerializeObject(data2));

                    TableDoorSets_Model tbmodel = new TableDoorSets_Model();
                    tbmodel.DoorThick = "";
                    tbmodel.DoorTypeID = TableDoorType[0].ID;
                    tbmodel.Offset = "";
                    tbmodel.PanelThick = "";
                    tbmodel.GoodsID = TableDoorLink[0].ID;

                    FittingsManagAdd fittings = CreateFittingsManageAdd();
                    fittings.Bind_TableDoorSets_Model(TableDoorType, TableDoorLink, tbmodel);
                    //点击添加按钮执行此事件
                    fittings.OnAddClick += () =>
                    {
                        var model = fittings._TableDoorSets_Model;
                        // Column order is DoorThick, DoorTypeID, GoodsID, Offset, PanelThick; the
                        // SqlParam arguments below follow that order.
                        string sql = "insert into TableDoorSets(DoorThick,[DoorTypeID],GoodsID,Offset,PanelThick) values(?,?,?,?,?)";
                        // No reset callback is passed because the success branch redraws the
                        // settings list itself at page 0.
                        bool istrue = AddOrUpOrDeleteData(sql, AddItem.Header.ToString(),null,
                                    SqlParam(model.DoorThick), SqlParam(model.DoorTypeID), SqlParam(model.GoodsID), SqlParam(model.Offset), SqlParam(model.PanelThick));
                        if (istrue)
                        {                           
                            this.Bind_TableDoorSets(0);
                            fittings.Close();
                        }
                    };
                    fittings.ShowDialog();


                };

                MenuItem UpItem = tableHelper.CreateContextMenu(cm, "修改");
                UpItem.Click += (sender2, e2) =>
                {
                    if (TableDoorSets_Id != "")
                    {

                        // The joins return the display fields plus the raw DoorTypeID and GoodsID
                        // that the dialog pickers need. Because the joins are inner, a setting
                        // whose type or hinge row is missing returns no row.
                        string sql = "select a.ID, b.DoorType,DoorThick,PanelThick,Name,CoverType,Offset,a.DoorTypeID,a.GoodsID,Name "
                                    + " from  (TableDoorSets as a inner join TableDoorType as b on a.DoorTypeID=b.ID) "
                                    + " inner join TableDoorLink as c on a.GoodsID=c.ID where a.ID=" + TableDoorSets_Id;
                        var data = NewPartsBaseHelper.GetCupboardData_sql(DBName, sql);
                        var TableDoorSets = JsonConvert.DeserializeObject<List<TableDoorSets_Model>>(JsonConvert.SerializeObject(data));

                        var data2 = NewPartsBaseHelper.GetCupboardData(DBName, "TableDoorType");
                        var TableDoorType = JsonConvert.DeserializeObject<List<TableDoorType_Model>>(JsonConvert.SerializeObject(data2));

                       
                        var data3 = NewPartsBaseHelper.GetCupboardData(DBName, "TableDoorLink");
                        var TableDoorLink = JsonConvert.DeserializeObject<List<TableDoorLink_Model>>(JsonConvert.SerializeObject(data3));


                        FittingsManagAdd fittings = CreateFittingsManageAdd();
                        fittings.Bind_TableDoorSets_Model(TableDoorType, TableDoorLink, TableDoorSets[0]);
                        fittings.OnAddClick += () =>
                        {
                            var model = fittings._TableDoorSets_Model;
                            // Parameter order here is DoorTypeID, PanelThick, GoodsID, Offset,
                            // DoorThick, which differs from the insert; the arguments on the next
                            // line must stay in this order.
                            string sql2 = "update TableDoorSets set DoorTypeID=?,[PanelThick]=?,GoodsID=?,Offset=?,DoorThick=? where ID=" + TableDoorSets_Id + ";";
                            bool istrue = AddOrUpOrDeleteData(sql2, UpItem.Header.ToString(), null,
                                        SqlParam(model.DoorTypeID), SqlParam(model.PanelThick), SqlParam(model.GoodsID), SqlParam(model.Offset), SqlParam(model.DoorThick));
                            if (istrue)
                            {                                
                                this.Bind_TableDoorSets(0);
                                fittings.Close();
                            }
                        };
                        fittings.ShowDialog(); 
                    }

                };

                MenuItem DelItem = tableHelper.CreateContextMenu(cm, "删除");
                DelItem.Click += (sender2, e2) =>
                {

                    if (TableDoorSets_Id != "")
                    {
                        // Settings rows are not referenced by the other two tables, so they are
                        // deleted without a guard query.
                        string sql = "Delete from TableDoorSets where ID=" + TableDoorSets_Id;
                        bool isture = AddOrUpOrDeleteData(sql, DelItem.Header.ToString(), null);
                        if (isture)
                        {
                            // Returns to page 0 after a delete, so the page count and the shown
                            // rows are recomputed.
                            this.Bind_TableDoorSets(0);
                        }
                    }
                };
                sp.ContextMenu = cm;
            }
        }
        /// <summary>
        /// 行选中事件，铰链表
        /// </summary>
        private void TableDoorLink_RowMousedown(object sender, MouseButtonEventArgs e)
        {
            string TableDoorLink_Id = "";
            // The hinge table is drawn into the "tool" panel, so that panel is cleared. Selection
            // is done inline: the row StackPanel is tinted, and its DataContext is read as the row
            // ID.
            tableHelper.ClearSelectItem(tool, new SolidColorBrush(Color.FromRgb(98, 102, 105)));
            TableDoorLink_Id = "";
            StackPanel csp = sender as StackPanel;
            csp.Background = new SolidColorBrush(Color.FromRgb(125, 125, 125));
            // ToString here requires the row panel to have a non-null DataContext.
            TableDoorLink_Id = csp.DataContext.ToString();
            if (e.RightButton == MouseButtonState.Pressed)
            {
                ContextMenu cm = new ContextMenu();
                csp.ContextMenu = cm;
                MenuItem AddItem = tableHelper.CreateContextMenu(cm, "添加");
                AddItem.Click += (sender2, e2) =>
                {
                    TableDoorLink_Model tbmodel = new TableDoorLink_Model();
                    // A new hinge is prefilled with the cover type "全盖" and the thickness type
                    // "35"; name and number start empty.
                    tbmodel.CoverType = "全盖";
                    tbmodel.ThickType = "35";
                    tbmodel.Name = ""; tbmodel.Number = "";
                    FittingsManagAdd fittings = CreateFittingsManageAdd();
                    fittings.Bind_TableDoorLink_Model(tbmodel);
                    //点击添加按钮执行此事件
                    fittings.OnAddClick += () =>
                    {
                        var model = fittings._TableDoorLink_Model;
                        // Column order is Name, Number, ThickType, CoverType, matching the four
                        // SqlParam arguments. Number is bracketed so Access reads it as a column
                        // name.
                        string sql = "insert into TableDoorLink(Name,[Number],ThickType,CoverType) values(?,?,?,?)";
                        bool istrue = AddOrUpOrDeleteData(sql, AddItem.Header.ToString(), this.Bind_TableDoorLink,
                                    SqlParam(model.Name), SqlParam(model.Number), SqlParam(model.ThickType), SqlParam(model.CoverType));
                        if (istrue)
                        {                            
                            // Adding a hinge rebuilds only the hinge combo, then the settings
                            // list, which shows hinge names.
                            this.BindTableDoorTypeandTableDoorLink("TableDoorLink");
                            this.Bind_TableDoorSets(0);
                            fittings.Hide();
                        }
                    };
                    fittings.ShowDialog(); 


                };

                MenuItem UpItem = tableHelper.CreateContextMenu(cm, "修改");
                UpItem.Click += (sender2, e2) =>
                {
                    if (TableDoorLink_Id != "")
                    {

                        // Same single-row load as the type edit; TableDoorLink[0] needs the ID to
                        // match a row.
                        string sql = "select * from  TableDoorLink  where ID=" + TableDoorLink_Id;
                        var data = NewPartsBaseHelper.GetCupboardData_sql(DBName, sql);
                        var TableDoorLink = JsonConvert.DeserializeObject<List<TableDoorLink_Model>>(JsonConvert.SerializeObject(data));

                        FittingsManagAdd fittings = CreateFittingsManageAdd();
                        fittings.Bind_TableDoorLink_Model(TableDoorLink[0]);                        
                        fittings.OnAddClick += () =>
                        {
                            var model = fittings._TableDoorLink_Model;
                            string sql2 = "update TableDoorLink set Name=?,[Number]=?,ThickType=?,CoverType=? where ID=" + TableDoorLink_Id + ";";
                            bool istrue = AddOrUpOrDeleteData(sql2, UpItem.Header.ToString(), this.Bind_TableDoorLink,
                                        SqlParam(model.Name), SqlParam(model.Number), SqlParam(model.ThickType), SqlParam(model.CoverType));
                            if (istrue)
                            {                              
                                this.BindTableDoorTypeandTableDoorLink("TableDoorLink");
                                this.Bind_TableDoorSets(0);
                                fittings.Close();
                            }
                        };
                        fittings.ShowDialog(); 
                    }

                };

                MenuItem DelItem = tableHelper.CreateContextMenu(cm, "删除");
                DelItem.Click += (sender2, e2) =>
                {

                    if (TableDoorLink_Id != "")
                    {
                        // A hinge referenced by any settings row through GoodsID cannot be
                        // deleted; the user is told and nothing is changed.
                        string isturesql = "select * from TableDoorSets as a inner join TableDoorLink as b on a.GoodsID=b.ID"
                                           + " where b.ID=" + TableDoorLink_Id;
                        if (NewPartsBaseHelper.GetCupboardData_sql(DBName, isturesql).Rows.Count > 0)
                        {
                            System.Windows.Forms.MessageBox.Show("关联其他数据,不能删除");
                            return;
                        }
                        string sql = "Delete from TableDoorLink where ID=" + TableDoorLink_Id;
                        AddOrUpOrDeleteData(sql, DelItem.Header.ToString(), this.Bind_TableDoorLink);
                        // Runs after every delete attempt, successful or not, just as in the type
                        // delete.
                        this.BindTableDoorTypeandTableDoorLink("TableDoorLink");
                        this.Bind_TableDoorSets(0);
                    }
                };
            }
        }
        /// <summary>
        /// 绑定掩门类型表
        /// </summary>
        public void Bind_TableDoorType()
        {
            // Loads the whole type table; this table is not paged.
            var data = NewPartsBaseHelper.GetCupboardData(DBName, "TableDoorType");

            List<CreateColumnModel> columnModel = new List<CreateColumnModel>();
            columnModel.Add(new CreateColumnModel() { TitleKey = "ID", TitleName = "序号", Width = 50 });
            columnModel.Add(new CreateColumnModel() { TitleKey = "DoorType", TitleName = "掩门类型", Width = 150 });
            CreateRowModel rowModel = new CreateRowModel();
            // Each drawn row routes mouse-down to TableDoorType_RowMousedown, which is how the
            // context menus reach these rows.
            rowModel.RowMousedownEven = TableDoorType_RowMousedown;
            tableHelper.CreateTable(this.TableDoorType_Title, this.TableDoorType_Body, data, columnModel.ToArray(), rowModel);

        }
        /// <summary>
        /// 绑定掩门配置数据表
        /// </summary>
        public void Bind_TableDoorSets(int page = 0)
        {
            // Callers pass the page to show; the previous and next handlers change Page first and
            // then pass it back in.
            Page = page;
            // "-1" from either combo means no filter. Real IDs are pasted into the SQL as numbers.
            string TableDoorTypeID = GetCombSelectValue(this.obj_TableDoorSets_Model_DoorTypeID);
            string GoodsID = GetCombSelectValue(this.obj_TableDoorSets_Model_GoodsID);
            // "where 1=1" lets each optional filter be appended as " and ..." without checking
            // whether a where clause already exists.
            string strtj = " where 1=1 ";
            if (TableDoorTypeID != "-1")
                strtj += " and [DoorTypeID]=" + TableDoorTypeID;
            if (GoodsID != "-1")
                strtj += " and [GoodsID]=" + GoodsID;
            //总数
            int shuliang = 100;
            string AllPagesql = "select id  from  TableDoorSets as a " + strtj;
            var data2 = NewPartsBaseHelper.GetCupboardData_sql(DBName, AllPagesql);
            // Integer division plus a remainder check rounds up. Example: 250 rows gives 2 full
            // pages with 50 left over, so AllPage = 3; 200 rows gives 2; 0 rows gives 0.
            int yeshu = (int)(data2.Rows.Count / shuliang);
            AllPage = data2.Rows.Count % shuliang == 0 ? yeshu : yeshu + 1;

            // Access SQL has no offset clause, so earlier pages are skipped by collecting their
            // IDs and excluding them.
            List<string> top3ids = new List<string>();
            //排除之前查询的
            if (Page > 0)
            {
                // Example: Page 2 selects the top 200 IDs under the same filter; the main query
                // then excludes them and takes the next top 100.
                int topCount = shuliang * Page;
                string sqlTop = "select Top " + topCount.ToString() + " ID  from  TableDoorSets as a " + strtj;
                var data3 = NewPartsBaseHelper.GetCupboardData_sql(DBName, sqlTop);
                foreach (DataRow dr in data3.Rows)
                {
                    string id = dr["ID"].ToString();
                    top3ids.Add(id);
                }
            }
            // On page 0 the list is empty, so no "not in" clause is added.
            string t3 = String.Join(",", top3ids);
            if (t3 != "")
                strtj += " and a.id not in(" + t3 + ")";

            // Main page query: joins to show the type name and hinge fields, limited to 100 rows
            // after filters and exclusions.
            string sql = "select Top " + shuliang.ToString()
                        + " a.ID, b.DoorType,DoorThick,PanelThick,Name,CoverType,Offset "
                        + " from  (TableDoorSets as a inner join TableDoorType as b on a.DoorTypeID=b.ID) "
                        + " inner join TableDoorLink as c on a.GoodsID=c.ID  " + strtj;
            var data = NewPartsBaseHelper.GetCupboardData_sql(DBName, sql);

            List<CreateColumnModel> columnModel = new List<CreateColumnModel>();
            // Each TitleKey must match a column name returned by the query above, because the
            // helper looks up cell values by that key.
            columnModel.Add(new CreateColumnModel() { TitleKey = "ID", TitleName = "序号", Width = 100 });
            columnModel.Add(new CreateColumnModel() { TitleKey = "DoorType", TitleName = "掩门类型", Width = 150 });
            columnModel.Add(new CreateColumnModel() { TitleKey = "DoorThick", TitleName = "门厚", Width = 100 });
            columnModel.Add(new CreateColumnModel() { TitleKey = "PanelThick", TitleName = "侧板厚度", Width = 100 });
            columnModel.Add(new CreateColumnModel() { TitleKey = "Name", TitleName = "门铰名称", Width = 250 });
            columnModel.Add(new CreateColumnModel() { TitleKey = "CoverType", TitleName = "盖板方式", Width = 100 });
            columnModel.Add(new CreateColumnModel() { TitleKey = "Offset", TitleName = "孔边距", Width = 100 });
            CreateRowModel rowModel = new CreateRowModel();
            rowModel.RowMousedownEven = TableDoorSets_RowMousedown;
            tableHelper.CreateTable(this.TableDoorSets_Title, this.TableDoorSets_Body, data, columnModel.ToArray(), rowModel);
            // With 0 matching rows, this reads page count 0 while showing page 1.
            YeShu.Text = "一共" + AllPage.ToString() + "页";
            DangQianYeShu.Text = "当前第" + (Page + 1).ToString() + "页";
        }
        /// <summary>
        /// 绑定掩门类型和铰链下拉框
        /// </summary>
        public void BindTableDoorTypeandTableDoorLink(string resetTP="")
        {
            //掩门类型
            if (resetTP == "" || resetTP== "TableDoorType")
            {
                var data = NewPartsBaseHelper.GetCupboardData(DBName, "TableDoorType");
                var TableDoorType = JsonConvert.DeserializeObject<List<TableDoorType_Model>>(JsonConvert.SerializeObject(data));
                BindCombBox_DoorType(TableDoorType);
            }
            //铰链类型
            if (resetTP == "" || resetTP == "TableDoorLink")
            {
                var data2 = NewPartsBaseHelper.GetCupboardData(DBName, "TableDoorLink");
                var TableDoorLink = JsonConvert.DeserializeObject<List<TableDoorLink_Model>>(JsonConvert.SerializeObject(data2));
                BindCombBox_DoorLink(TableDoorLink);
            }
        }
        /// <summary>
        /// 绑定铰链表
        /// </summary>
        public void Bind_TableDoorLink()
        {
            // Loads the whole hinge table; like the type table, it is not paged.
            var data = NewPartsBaseHelper.GetCupboardData(DBName, "TableDoorLink");
            //创建列名
            List<CreateColumnModel> columnModel = new List<CreateColumnModel>();
            columnModel.Add(new CreateColumnModel() { TitleKey = "ID", TitleName = "序号", Width = 30 });
            columnModel.Add(new CreateColumnModel() { TitleKey = "Name", TitleName = "名称", Width = 200 });
            columnModel.Add(new CreateColumnModel() { TitleKey = "Number", TitleName = "编号", Width = 150 });
            columnModel.Add(new CreateColumnModel() { TitleKey = "CoverType", TitleName = "盖板类型", Width = 50 });
            columnModel.Add(new CreateColumnModel() { TitleKey = "ThickType", TitleName = "孔径", Width = 50 });
            CreateRowModel rowModel = new CreateRowModel();
            rowModel.RowMousedownEven = TableDoorLink_RowMousedown;
            // The body panel "tool" is the panel that TableDoorLink_RowMousedown clears, so both
            // must name the same panel.
            tableHelper.CreateTable(this.toolTitle, this.tool, data, columnModel.ToArray(), rowModel);
           
        }

        /// <summary>
        /// 窗体大小改变事件
        /// </summary>
        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // When the window grows past the usable screen area, it is put back to Normal and
            // resized to exactly the work area at the top-left. The resize raises this event
            // again, but the size then fits, so the resizing stops.
            if (this.ActualHeight > SystemParameters.WorkArea.Height
                   || this.ActualWidth > SystemParameters.WorkArea.Width)
            {
                this.WindowState = WindowState.Normal;
                this.Left = 0;
                this.Top = 0;
                Rect rect = SystemParameters.WorkArea;
                this.Width = rect.Width;
                this.Height = rect.Height;

            }
        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        private void opt_close_Click(object sender, RoutedEventArgs e)
        {

            this.Close();
        }

        /// <summary>
        /// 窗体拖动事件
        /// </summary>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove moves the window while the left button is held; this handler is tied to a
            // left-button press.
            this.DragMove();
        }
        /// <summary>
        /// 取消按钮的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 查询下拉框绑定内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void opt_selectdoorset(object sender, RoutedEventArgs e)
        {
            // Any filter change re-queries from page 0, so the page count is recomputed for the
            // new filter.
            this.Bind_TableDoorSets(0);
        }

        /// <summary>
        /// 获取下拉框的值
        /// </summary>
        /// <param name="box">获取值的下拉框</param>
        /// <returns></returns>
        public string GetCombSelectValue(ComboBox box)
        {
            // Defaults to "-1", the same ID as the blank placeholder, so both "nothing selected"
            // and "blank selected" mean no filter. Despite its name, this variable serves both
            // combos.
            string GoodsID = "-1";
            if (box.SelectedItem != null)
            {
                ComboBoxItem item = box.SelectedItem as ComboBoxItem;
                if (item != null)
                {
                    // Reads the ID stored by the BindCombBox methods; an item whose Content is not
                    // a TextBlock would fail here.
                    GoodsID = (item.Content as TextBlock).DataContext.ToString();
                }
            }
            return GoodsID;
        }

        /// <summary>
        /// 上一页按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void shangyiye(object sender, RoutedEventArgs e)
        {
            // Stops at page 0; Bind_TableDoorSets is called with the already decremented Page.
            if (Page > 0)
            {
                Page--;
                this.Bind_TableDoorSets(Page);
            }
        }
        /// <summary>
        /// 下一页按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xiayiye(object sender, RoutedEventArgs e)
        {
            // The last valid index is AllPage - 1. Example: with AllPage = 3, next works from
            // pages 0 and 1 only. With AllPage = 0 the test is Page < -1, which never holds.
            if (Page < AllPage - 1)
            {
                Page++;
                this.Bind_TableDoorSets(Page);
            }
        }

    }
}
