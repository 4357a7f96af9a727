/*
 * Code-behind of a WindowExtHost dialog; its constructor only loads the XAML content, with no
 * handlers.
 */
using Rendazo.ApplicationModel.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
	/// <summary>
	/// Interaktionslogik für VorfaelligkeitView.xaml
	/// </summary>
	public partial class VorfaelligkeitView : WindowExtHost
	{
		public VorfaelligkeitView()
		{
			InitializeComponent();
		}
	}
}
