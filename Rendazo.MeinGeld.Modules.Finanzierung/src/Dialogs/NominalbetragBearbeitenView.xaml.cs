/*
 * Code-behind of a WindowExtHost dialog; construction only loads its markup content, with no own
 * logic.
 */
using Rendazo.ApplicationModel.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
	/// <summary>
	/// Interaktionslogik für NominalbetragBearbeitenView.xaml
	/// </summary>
	public partial class NominalbetragBearbeitenView : WindowExtHost
	{
		public NominalbetragBearbeitenView()
		{
			InitializeComponent();
		}
	}
}
