/*
 * Code-behind of a WindowExtHost window whose constructor just loads its markup content.
 */
using Rendazo.ApplicationModel.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
	/// <summary>
	/// Interaktionslogik für ZuteilungsterminView.xaml
	/// </summary>
	public partial class ZuteilungsterminView : WindowExtHost
	{
		public ZuteilungsterminView()
		{
			InitializeComponent();
		}
	}
}
