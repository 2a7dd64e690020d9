/*
 * Builds a simple table out of WPF panels from a DataTable. A header panel gets one TextBlock per
 * column model, and the body panel gets one bordered horizontal StackPanel per data row, holding
 * one TextBlock per column model. Each row panel carries the value of the row's first column as
 * its DataContext, and the selection helpers read it back as the row id. Row and cell mouse
 * handlers come from the row and column models and are attached as the panels are built, so
 * selection and context menus work through those handlers.
 */
using CYNENOR_WebService;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WPF3D.DAL;

namespace quarovia.MainMenuInfo.ZestPartInfo
{
    public class CreateTableHelper
    {
        /// <summary>
        /// Adds rows without clearing the body or touching the header, so calling it after
        /// CreateTable extends the existing table; pass the same models so the widths stay aligned.
        /// </summary>
        public void CreateTable_Append(StackPanel titlePanel, StackPanel bodyPanel, DataTable data, CreateColumnModel[] models, CreateRowModel rowModel = null)
        {
            foreach (DataRow row in data.Rows)
            {
                StackPanel panel = this.CreateRow(bodyPanel, rowModel, row[0].ToString());
                foreach (var item in models)
                {
                    // Cells are looked up by each model's TitleKey as a column name, so every key
                    // must exist in the DataTable.
                    object value = row[item.TitleKey];
                    if (value == null)
                    {
                        continue;
                    }
                    TextBlock textBlock = this.Create_Column(value.ToString(), item);
                    panel.Children.Add(textBlock);
                }
            }
        }

        /// <summary>
        /// Both panels are cleared first, so calling it again after a data change rebuilds the
        /// whole table instead of stacking duplicates.
        /// </summary>
        public void CreateTable(StackPanel titlePanel, StackPanel bodyPanel, DataTable data, CreateColumnModel[] models, CreateRowModel rowModel = null)
        {
            titlePanel.Children.Clear();
            bodyPanel.Children.Clear();
            foreach (var item in models)
            {
                // Header cells use the same column model as body cells, so a column with Width 30
                // is 30 wide in the header and in every row, which keeps the columns aligned.
                TextBlock titleblock = this.Create_Column(item.TitleName, item);
                titlePanel.Children.Add(titleblock);
            }
            foreach (DataRow row in data.Rows)
            {
                StackPanel panel = this.CreateRow(bodyPanel, rowModel, row[0].ToString());
                foreach (var item in models)
                {
                    object value = row[item.TitleKey];
                    if (value == null)
                    {
                        continue;
                    }
                    TextBlock textBlock = this.Create_Column(value.ToString(), item);
                    panel.Children.Add(textBlock);
                }
            }
        }

        public StackPanel CreateRow(StackPanel parent, CreateRowModel model, string Id)
        {
            StackPanel rowPanel = new StackPanel();
            rowPanel.Orientation = Orientation.Horizontal;
            // The id is stored on the inner StackPanel because that is the panel the mouse handler
            // receives as sender.
            rowPanel.DataContext = Id;
            Border rowBorder = new Border();
            rowBorder.BorderThickness = new Thickness(1, 1, 1, 1);
            rowBorder.Child = rowPanel;
            rowBorder.BorderBrush = new SolidColorBrush(Color.FromRgb(78, 80, 85));
            // The border, not the row panel, is what goes into the parent, which is the shape
            // ClearSelectItem expects.
            parent.Children.Add(rowBorder);
            if (model != null)
            {
                if (model.RowMousedownEven != null)
                {
                    rowPanel.MouseDown += model.RowMousedownEven;
                }

            }
            return rowPanel;
        }

        public void ClearSelectItem(StackPanel stackPanel, SolidColorBrush brush)
        {
            // Every child must be a Border wrapping a StackPanel, as CreateRow builds them; any
            // other child makes the casts fail.
            foreach (var item in stackPanel.Children)
            {
                ((item as Border).Child as StackPanel).Background = brush;
            }
        }
        /// <summary>
        /// Highlights the clicked row panel and writes its DataContext into id; if sender is not a
        /// StackPanel, id is left unchanged and null is returned.
        /// </summary>
        public StackPanel SelectItem(object sender, ref string id)
        {
            StackPanel stackPanel = sender as StackPanel;
            if (stackPanel != null)
            {
                stackPanel.Background = new SolidColorBrush(Color.FromRgb(125, 125, 125));
                id = stackPanel.DataContext.ToString();
            }
            return stackPanel;
        }

        public MenuItem CreateContextMenu(ContextMenu menu, string text)
        {
            MenuItem item = new MenuItem();
            item.Header = text;
            menu.Items.Add(item);
            return item;
        }

        public TextBlock Create_Title(string text, CreateColumnModel model)
        {
            TextBlock textBlock = new TextBlock()
            {
                Width = model.Width,
                Height = model.TitleHeight,
                TextAlignment = TextAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Foreground = new SolidColorBrush(Colors.White),
                FontSize = 14,
                Text = text,
            };
            return textBlock;
        }

        public TextBlock Create_Column(string text, CreateColumnModel model)
        {
            TextBlock textBlock = new TextBlock()
            {
                Width = model.Width,
                Height = model.Height,
                TextAlignment = TextAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(0, 5, 0, 0),
                Foreground = new SolidColorBrush(Colors.White),
                FontSize = 12,
                Text = text,
            };
            if (model.ColumnMousedownEven != null)
            {
                textBlock.MouseDown += model.ColumnMousedownEven;
            }
            return textBlock;
        }
    }
}
