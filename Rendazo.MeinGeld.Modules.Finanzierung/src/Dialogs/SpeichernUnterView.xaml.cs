/*
 * Code-behind of a WindowExtHost window; its constructor only runs InitializeComponent, with no
 * logic.
 */
using Rendazo.ApplicationModel.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
	/// <summary>
	/// Interaktionslogik für SpeichernUnterView.xaml
	/// </summary>
	public partial class SpeichernUnterView : WindowExtHost
	{
		public SpeichernUnterView()
		{
			InitializeComponent();
		}
	}
}
