// Stand-in for the DevExpress WPF controls the XAML and code of this program name (DevExpress.Xpf.Docking,
// DevExpress.Xpf.Grid, DevExpress.Xpf.Editors, DevExpress.Xpf.Core.Native, DevExpress.Data), v15.2: plain WPF
// controls with the members called, mapped to DevExpress's XAML namespaces by XmlnsDefinition.

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/docking", "DevExpress.Xpf.Docking")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/docking", "DevExpress.Xpf.Docking.Base")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/core", "DevExpress.Xpf.Core")]

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.Xpf.Core
{
}

namespace DevExpress.Xpf.Core.Native
{
    /// <summary>Searches the visual tree.</summary>
    public static class LayoutHelper
    {
        /// <summary>The first element below (or being) <paramref name="root"/> that matches, depth first; null if none.</summary>
        public static FrameworkElement FindElement(FrameworkElement root, Func<FrameworkElement, bool> predicate)
        {
            if (root == null)
            {
                return null;
            }
            if (predicate(root))
            {
                return root;
            }
            int count = VisualTreeHelper.GetChildrenCount(root);
            for (int i = 0; i < count; i++)
            {
                if (VisualTreeHelper.GetChild(root, i) is FrameworkElement child)
                {
                    var found = FindElement(child, predicate);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }
    }
}

namespace DevExpress.Xpf.Editors
{
    /// <summary>Base of the editors.</summary>
    public class BaseEdit : ContentControl
    {
    }

    /// <summary>A text editor: a text box inside the editor frame.</summary>
    public class TextEdit : BaseEdit
    {
        public TextEdit()
        {
            Content = new TextBox();
        }

        public string Text
        {
            get => ((TextBox)Content).Text;
            set => ((TextBox)Content).Text = value;
        }
    }
}

namespace DevExpress.Xpf.Docking.Base
{
    /// <summary>Arguments of DockLayoutManager.ShowingMenu: Show = false suppresses the menu.</summary>
    public class ShowingMenuEventArgs : RoutedEventArgs
    {
        public ShowingMenuEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source) { }

        public bool Show { get; set; } = true;
    }

    public delegate void ShowingMenuEventHandler(object sender, ShowingMenuEventArgs e);
}

namespace DevExpress.Xpf.Docking
{
    using DevExpress.Xpf.Docking.Base;

    /// <summary>Hosts a layout of panels; raises ShowingMenu before its context menu opens.</summary>
    public class DockLayoutManager : ContentControl
    {
        public static readonly RoutedEvent ShowingMenuEvent = EventManager.RegisterRoutedEvent(
            nameof(ShowingMenu), RoutingStrategy.Bubble, typeof(ShowingMenuEventHandler), typeof(DockLayoutManager));

        public event ShowingMenuEventHandler ShowingMenu
        {
            add => AddHandler(ShowingMenuEvent, value);
            remove => RemoveHandler(ShowingMenuEvent, value);
        }

        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            var args = new ShowingMenuEventArgs(ShowingMenuEvent, this);
            RaiseEvent(args);
            if (!args.Show)
            {
                e.Handled = true;
                return;
            }
            base.OnContextMenuOpening(e);
        }
    }

    /// <summary>A group of panels laid out in a row or a column.</summary>
    public class LayoutGroup : StackPanel
    {
        public string Caption { get; set; }
    }

    /// <summary>A panel of a layout with a caption and one content.</summary>
    public class LayoutPanel : HeaderedContentControl
    {
        public object Caption
        {
            get => Header;
            set => Header = value;
        }
    }
}

namespace DevExpress.Xpf.Grid
{
    using DevExpress.Xpf.Editors;

    /// <summary>Base of the views of a grid: the editing state of the grid it shows.</summary>
    public class DataViewBase : FrameworkContentElement
    {
        /// <summary>The grid this view belongs to.</summary>
        public DataGrid Grid { get; internal set; }

        /// <summary>True while a cell of the grid is edited.</summary>
        public bool IsEditing { get; internal set; }

        /// <summary>The editor of the cell being edited, if it is one of the editors.</summary>
        public BaseEdit ActiveEditor { get; internal set; }
    }

    public class GridViewBase : DataViewBase { }

    public class TableView : GridViewBase { }

    /// <summary>The view of a tree list: moves the selection through the rows.</summary>
    public class TreeListView : DataViewBase
    {
        private const int PageRows = 10;

        public void MoveNextRow() => Move(1);

        public void MovePrevRow() => Move(-1);

        public void MoveNextPage() => Move(PageRows);

        public void MovePrevPage() => Move(-PageRows);

        private void Move(int delta)
        {
            if (Grid == null || Grid.Items.Count == 0)
            {
                return;
            }
            int index = Math.Max(0, Math.Min(Grid.Items.Count - 1, Grid.SelectedIndex + delta));
            Grid.SelectedIndex = index;
            Grid.ScrollIntoView(Grid.Items[index]);
        }
    }

    /// <summary>A grid (a WPF DataGrid) with a view that tracks cell editing.</summary>
    public class GridControlBase<TView> : DataGrid where TView : DataViewBase
    {
        private TView _view;

        public GridControlBase()
        {
            BeginningEdit += (s, e) => { if (View != null) View.IsEditing = true; };
            PreparingCellForEdit += (s, e) => { if (View != null) View.ActiveEditor = e.EditingElement as BaseEdit; };
            CellEditEnding += (s, e) => { if (View != null) { View.IsEditing = false; View.ActiveEditor = null; } };
        }

        public TView View
        {
            get => _view;
            set
            {
                _view = value;
                if (_view != null)
                {
                    _view.Grid = this;
                }
            }
        }
    }

    public class GridControl : GridControlBase<DataViewBase>
    {
        public GridControl()
        {
            View = new TableView();
        }
    }

    /// <summary>A tree list: rows of a flat list, moved through by its view.</summary>
    public class TreeListControl : GridControlBase<TreeListView>
    {
        public TreeListControl()
        {
            View = new TreeListView();
        }

        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
    }
}
