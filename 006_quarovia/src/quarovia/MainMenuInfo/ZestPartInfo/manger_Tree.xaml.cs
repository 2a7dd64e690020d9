/*
 * A modal picker that shows a tree of part types, loaded once the window has rendered. A node
 * becomes the choice in ret_TablePartsType only when its pid is not "0"; any other selection
 * clears the choice. Enter closes the dialog with DialogResult true only when a choice exists,
 * otherwise it shows an error. The caller reads ret_TablePartsType after ShowDialog returns true.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace quarovia.MainMenuInfo.ZestPartInfo
{
    /// <summary>
    /// manger_Tree.xaml 的交互逻辑
    /// </summary>
    public partial class manger_Tree : Window
    {
        /// <summary>
        /// Static, holding the application's base directory.
        /// </summary>
        public static string exePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
        public manger_Tree()
        {
            InitializeComponent();
            // Loading waits for ContentRendered, so the window appears before the tree query runs.
            this.ContentRendered += Manger_Tree_ContentRendered;
        }
        void Manger_Tree_ContentRendered(object sender, EventArgs e)
        {
            this.LoadMotorFurniture();
        }
        private void LoadMotorFurniture()
        {
            // Expanding the first node opens the top of the tree on load.
            List<LorriVo.MotorFurnitureModel.TablePartsType> treeSource = WPF3D.DAL.NewPartsBaseHelper.GetTablePartsTypeTree_Zenroro();
            if (treeSource.Count > 0)
            {
                treeSource[0].IsExpanded = true;
            }
            // Clearing DataContext first makes the tree drop its old items before it binds the new
            // list.
            chapterTree.DataContext = null;
            chapterTree.DataContext = treeSource;
        }
        /// <summary>
        /// The chosen child node, or null when no valid node is selected.
        /// </summary>
        public LorriVo.MotorFurnitureModel.TablePartsType ret_TablePartsType { get; set; }
        /// <summary>
        /// Resets to null first, so selecting a node whose pid is "0" clears an earlier child
        /// choice.
        /// </summary>
        private void chapterTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ret_TablePartsType = null;
            LorriVo.MotorFurnitureModel.TablePartsType kb = (LorriVo.MotorFurnitureModel.TablePartsType)chapterTree.SelectedItem;
            if (kb != null)
            {
                if (kb.pid != "0")
                {
                    ret_TablePartsType = kb;
                }
            }
        }
        private void Close(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void TreeViewItem_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void Enter(object sender, RoutedEventArgs e)
        {
            if (ret_TablePartsType != null)
            {
                // Setting DialogResult closes the dialog and makes ShowDialog return true.
                this.DialogResult = true;
            }
            else
            {
                StyleHelper.ShowMessageBox_Error("请正确选择子分类");
            }
        }

        private void Cancel(object sender, RoutedEventArgs e)
        {

            this.Close();
        }
    }
}
