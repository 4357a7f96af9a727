/*
 * Code-behind of a WindowExtHost window; the only code builds its markup content on construction.
 */
using Rendazo.ApplicationModel.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
	/// <summary>
	/// Interaktionslogik für TilgungsrateView.xaml
	/// </summary>
	public partial class TilgungsrateView : WindowExtHost
	{
		public TilgungsrateView()
		{
			InitializeComponent();
		}
	}
}
