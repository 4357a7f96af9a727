/*
 * Code-behind for a WPF dialog that, once loaded, puts keyboard focus on a field chosen by its
 * view model's mode.
 */
using System.Windows;
using Rendazo.ApplicationModel.Controls;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.UI.Controls;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.Dialogs
{
	public partial class DatentresorverwaltungDialog : WindowExtHost
	{
		public DatentresorverwaltungDialog()
		{
			InitializeComponent();
		}

		private void WindowExtHost_Loaded(object sender, RoutedEventArgs e)
		{
			var viewModel = DataContext as DatentresorverwaltungViewModel;
			// Without a bound view model, focus stays wherever WPF placed it.
			if (viewModel is null)
			{
				return;
			}

			// In DtMode.Neu the name box gets focus; every other mode starts at _pw1.
			if (viewModel.SelectedMode == DtMode.Neu)
			{
				FocusHelper.Focus(nameTxtBox);
			}
			else
			{
				FocusHelper.Focus(_pw1);
			}
		}
	}
}
