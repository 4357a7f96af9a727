/*
 * Code-behind for a WPF PIN dialog that focuses its password box once that box loads and keeps the
 * view model's caps-lock flag current while the box is used.
 */
using System.Windows;
using System.Windows.Input;
using Rendazo.ApplicationModel.Controls;
using Rendazo.UI.Controls;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.Dialogs
{
	public partial class PinDialog : WindowExtHost
	{
		public PinDialog()
		{
			InitializeComponent();
		}

		private void PasswordBox_Loaded(object sender, RoutedEventArgs e)
		{
			if (!(sender is UIElement uiElement))
			{
				return;
			}

			FocusHelper.Focus(uiElement);
		}

		private void pwBox_KeyDown(object sender, KeyEventArgs e)
		{
			var viewModel = DataContext as PinDialogViewModel;
			if (viewModel is null)
			{
				return;
			}

			// Only the Caps Lock key changes the state, so other keys skip the read.
			if (e.Key == Key.Capital)
			{
				viewModel.IsCapLockActiv = System.Console.CapsLock;
			}
		}

		private void pwBox_GotFocus(object sender, RoutedEventArgs e)
		{
			// Caps Lock may have been toggled while focus was elsewhere, so the state is read
			// again on focus.
			var viewModel = DataContext as PinDialogViewModel;
			if (viewModel != null)
			{
				viewModel.IsCapLockActiv = System.Console.CapsLock;
			}
		}
	}
}
