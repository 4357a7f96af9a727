/*
 * Code-behind of a WindowExtHost window whose constructor only builds its XAML content via
 * InitializeComponent.
 */
using Rendazo.ApplicationModel.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
	/// <summary>
	/// Interaktionslogik für BearbeitenView.xaml
	/// </summary>
	public partial class BearbeitenView : WindowExtHost
	{
		public BearbeitenView()
		{
			InitializeComponent();
		}
	}
}
