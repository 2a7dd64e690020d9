/*
 * A dialog for adding or editing fittings records. The caller fills one model instance through a
 * Bind_ method, which shows that model's StackPanel and copies each property into the control
 * named "obj_" + model class name + "_" + property name. Later edits in those controls are written
 * back into the same model object as strings. The Determine button raises OnAddClick so the caller
 * can read the edited _X_Model property, and the other button only closes the window.
 */
using CYNENOR_WebService;

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace quarovia.MainMenuInfo.ZestPartInfo
{
    /// <summary>
    /// FittingsManagAdd.xaml 的交互逻辑
    /// </summary>
    public partial class FittingsManagAdd : Window
    {
        /// <summary>
        /// Parameterless callback for OnAddClick; subscribers receive no data and read the bound
        /// model properties of this window instead.
        /// </summary>
        public delegate void AddClick();//定义委托 被模块类用委托实例化 

        /// <summary>
        /// 点击确定按钮后相应整个类的事件
        /// </summary>
        public event AddClick OnAddClick;  //被用到的委托类型声明的事件


        public FittingsManagAdd()
        {
            InitializeComponent();
        }

        #region 今拉绑定

        public TableDoorSets_Model _TableDoorSets_Model { get; set; }

        /// <summary>
        /// The door type and door link combo boxes are filled before BindData runs, because
        /// BindData preselects an item by searching the combo's existing items; filled afterwards,
        /// nothing would be selected.
        /// </summary>
        public void Bind_TableDoorSets_Model(List<TableDoorType_Model> doortype, List<TableDoorLink_Model> doorlink, TableDoorSets_Model _Model)
        {
            obj_TableDoorSets.Visibility = System.Windows.Visibility.Visible;
            _TableDoorSets_Model = _Model;
            BindCombBox_DoorType(doortype);
            BindCombBox_DoorLink(doorlink);
            this.BindData(_TableDoorSets_Model, obj_TableDoorSets);
        }

        /// <summary>
        /// Each entry is a TextBlock whose Text is the display name and whose DataContext holds the
        /// ID; BindData and both selection handlers expect this shape.
        /// </summary>
        public void BindCombBox_DoorLink(List<TableDoorLink_Model> doorlink)
        {
            foreach (var item in doorlink)
            {
                TextBlock tx = new TextBlock();
                tx.DataContext = item.ID;
                tx.Text = item.Name;
                ComboBoxItem comitem = new ComboBoxItem();


                comitem.Content = tx;
                obj_TableDoorSets_Model_GoodsID.Items.Add(comitem);
            }
            // Choosing a door link copies that link's CoverType into the ConverType text box. This
            // handler is attached before BindData, so the preselection made there also fires it.
            obj_TableDoorSets_Model_GoodsID.SelectionChanged += delegate (object s, SelectionChangedEventArgs e)
            {
                ComboBox temp = s as ComboBox;
                TextBlock selected = (temp.SelectedItem as ComboBoxItem).Content as TextBlock;
                string combtxt = selected.DataContext.ToString();
                TableDoorLink_Model result = doorlink.Find(x => x.ID == combtxt);
                if (result != null)
                {
                    obj_TableDoorSets_Model_ConverType.Text = result.CoverType;
                }
            };

        }

        public void BindCombBox_DoorType(List<TableDoorType_Model> doortype)
        {
            foreach (var item in doortype)
            {
                TextBlock tx = new TextBlock();
                tx.DataContext = item.ID;
                tx.Text = item.DoorType;
                ComboBoxItem comitem = new ComboBoxItem();


                comitem.Content = tx;
                obj_TableDoorSets_Model_DoorTypeID.Items.Add(comitem);
            }
        }
        public TableDoorLink_Model _TableDoorLink_Model { get; set; }

        public void Bind_TableDoorLink_Model(TableDoorLink_Model _Model)
        {

            _TableDoorLink_Model = _Model;
            this.BindData(_TableDoorLink_Model, obj_TableDoorLink);
        }


        public TableDoorType_Model _TableDoorType_Model { get; set; }

        public void Bind_TableDoorType_Model(TableDoorType_Model _Model)
        {

            _TableDoorType_Model = _Model;
            this.BindData(_TableDoorType_Model, obj_TableDoorType);
        }


        public TableGuiBoard_Model _TableGuiBoard_Model { get; set; }

        public void Bind_TableGuiBoard_Model(TableGuiBoard_Model _Model)
        {

            _TableGuiBoard_Model = _Model;
            this.BindData(_TableGuiBoard_Model, obj_TableGuiBoard);
        }

        public TableSales_Model _TableSales_Model { get; set; }
        internal void Bind_TableSales_Model(TableSales_Model model)
        {

            _TableSales_Model = model;
            this.BindData(_TableSales_Model, obj_TableSales_Model);
        }

        public TableMatType_Model _TableMatType_Model { get; set; }

        internal void Bind_TableMatType_Model(TableMatType_Model model)
        {

            _TableMatType_Model = model;
            this.BindData(_TableMatType_Model, obj_TableMatType_Model);
        }

        /// <summary>
        /// Controls are found by name inside the given panel, so a property with no matching
        /// control is skipped. For TableDoorSets_Model, property GoodsID maps to
        /// obj_TableDoorSets_Model_GoodsID. Only controls whose runtime type name is exactly
        /// TextBox or ComboBox are bound.
        /// </summary>
        public void BindData<T>(T model, StackPanel stack)
        {
            stack.Visibility = Visibility.Visible;
            Type mod = model.GetType();
            string classname = mod.Name;
            foreach (System.Reflection.PropertyInfo item in mod.GetProperties())
            {
                string name = "obj_" + classname + "_" + item.Name;
                var temp = LogicalTreeHelper.FindLogicalNode(stack, name);
                if (temp != null)
                {
                    Type tempmodel = temp.GetType();
                    // A null value is replaced with an empty string on the model itself, so
                    // ToString below has a value and the model no longer holds null.
                    if (item.GetValue(model) == null)
                    {
                        item.SetValue(model, "");
                    }

                    string result = item.GetValue(model).ToString();
                    if (tempmodel.Name == "TextBox")
                    {
                        (temp as TextBox).Text = result;
                        (temp as TextBox).TextChanged += delegate (object s, TextChangedEventArgs e)
                         {
                             TextBox temp2 = s as TextBox;
                             // The property name is taken from the fourth '_'-separated part of
                             // the control name: "obj_TableDoorSets_Model_GoodsID" splits into
                             // obj, TableDoorSets, Model, GoodsID. This works only when the model
                             // class name contains exactly one underscore.
                             string tempname = temp2.Name.Split('_')[3];
                             System.Reflection.PropertyInfo info = model.GetType().GetProperty(tempname);
                             if (info != null)
                             {
                                 info.SetValue(model, temp2.Text);
                             }
                         };

                    }
                    else if (tempmodel.Name == "ComboBox")
                    {
                        ComboBox temp2 = temp as ComboBox;
                        foreach (var obj in temp2.Items)
                        {
                            TextBlock textbl = (obj as ComboBoxItem).Content as TextBlock;
                            // The stored value may be either the display text or the ID, so both
                            // are compared, and the first item that matches is selected.
                            if (textbl.Text == result || textbl.DataContext.ToString() == result)
                            {
                                temp2.SelectedItem = obj;
                                break;
                            }
                        }
                        temp2.SelectionChanged += delegate (object s, SelectionChangedEventArgs e)
                        {
                            ComboBox combo = s as ComboBox;
                            TextBlock subCom = (combo.SelectedItem as ComboBoxItem).Content as TextBlock;
                            // The ID kept in DataContext is written back, not the display text, so
                            // after any change the property holds an ID even if it first held a
                            // name.
                            string temptext = subCom.DataContext.ToString();
                            string tempname = combo.Name.Split('_')[3];
                            System.Reflection.PropertyInfo info = model.GetType().GetProperty(tempname);
                            if (info != null)
                            {
                                info.SetValue(model, temptext);
                            }

                        };

                    }

                }
            }

        }

        #endregion

        private void Button_click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }



        /// <summary>
        /// Raises the event but leaves the window open; if there are no subscribers, nothing
        /// happens.
        /// </summary>
        private void Button_Determine(object sender, RoutedEventArgs e)
        {
            OnAddClick?.Invoke();
        }

        /// <summary>
        /// Lets the window be dragged by a left click anywhere that does not handle the click
        /// itself.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}
