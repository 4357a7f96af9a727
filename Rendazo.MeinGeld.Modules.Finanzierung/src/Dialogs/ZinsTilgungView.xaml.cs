/*
 * Code-behind of a WindowExtHost dialog; its constructor only builds the XAML-defined content.
 */
using Rendazo.ApplicationModel.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
	/// <summary>
	/// Interaktionslogik für ZinsTilgungView.xaml
	/// </summary>
	public partial class ZinsTilgungView : WindowExtHost
	{
		public ZinsTilgungView()
		{
			InitializeComponent();
		}
	}
}
