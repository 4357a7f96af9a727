/*
 * Code-behind of a WindowExtHost window whose constructor just runs InitializeComponent to build
 * it.
 */
using Rendazo.ApplicationModel.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
	/// <summary>
	/// Interaktionslogik für KritischerZinsView.xaml
	/// </summary>
	public partial class KritischerZinsView : WindowExtHost
	{
		public KritischerZinsView()
		{
			InitializeComponent();
		}
	}
}
