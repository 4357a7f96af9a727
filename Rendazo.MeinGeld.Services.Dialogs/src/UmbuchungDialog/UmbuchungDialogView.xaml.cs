/*
 * Code-behind for a WPF dialog window that focuses SearchControl once loaded and forwards paging
 * and arrow keys from it to treeviewListExt, so the list can be moved through while typing stays
 * in the search field.
 */
using System.Windows;
using System.Windows.Input;
using Rendazo.ApplicationModel.Controls;
using Rendazo.UI.Controls;

namespace Rendazo.MeinGeld.Services.Dialogs.UmbuchungDialog
{
	/// <summary>
	/// Interaktionslogik für UmbuchungDialogView.xaml
	/// </summary>
	public partial class UmbuchungDialogView : WindowExtHost
	{
        public UmbuchungDialogView()
		{
			InitializeComponent();
		}

		private void FrameworkElement_OnLoaded(object sender, RoutedEventArgs e)
	    {
            FocusHelper.Focus(SearchControl);
	    }

	    /// <summary>
	    /// The preview event moves the list before the search control sees the key; other keys pass
	    /// through untouched, and e.Handled is never set.
	    /// </summary>
	    private void SearchControl_OnPreviewKeyDown(object sender, KeyEventArgs e)
	    {
	        switch (e.Key)
	        {
                case Key.PageDown:
                    treeviewListExt.MoveNextPage();
                    break;
                case Key.PageUp:
                    treeviewListExt.MovePrevPage();
                    break;
                case Key.Down:
                    treeviewListExt.MoveNextRow();
                    break;
                case Key.Up:
                    treeviewListExt.MovePrevRow();
                    break;
            }
	    }
	}
}
