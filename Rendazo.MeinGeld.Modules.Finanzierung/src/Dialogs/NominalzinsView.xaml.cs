/*
 * Code-behind of a WindowExtHost dialog whose constructor only builds its XAML content.
 */
using Rendazo.ApplicationModel.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
	/// <summary>
	/// Interaktionslogik für NominalzinsView.xaml
	/// </summary>
	public partial class NominalzinsView : WindowExtHost
	{
		public NominalzinsView()
		{
			InitializeComponent();
		}
	}
}
