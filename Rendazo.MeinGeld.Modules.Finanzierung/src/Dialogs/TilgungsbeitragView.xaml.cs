/*
 * Code-behind of a WindowExtHost dialog whose constructor just loads its XAML-defined content.
 */
using Rendazo.ApplicationModel.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
	/// <summary>
	/// Interaktionslogik für TilgungsbeitragView.xaml
	/// </summary>
	public partial class TilgungsbeitragView : WindowExtHost
	{
		public TilgungsbeitragView()
		{
			InitializeComponent();
		}
	}
}
