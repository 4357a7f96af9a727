/*
 * Code-behind for a WPF window derived from WindowExtHost; all it does is load its XAML layout
 * through InitializeComponent.
 */
using Rendazo.ApplicationModel.Controls;
using Rendazo.UI.Controls;

namespace Rendazo.MeinGeld.Services.Dialogs.UmbuchungDialog
{
	/// <summary>
	/// Interaktionslogik für DeleteUmbuchungDialogView.xaml
	/// </summary>
	public partial class DeleteUmbuchungDialogView : WindowExtHost
	{
        public DeleteUmbuchungDialogView()
		{
			InitializeComponent();
		}
	}
}
