/*
 * Code-behind of a WPF Page that only builds its markup-defined content when it is constructed.
 */
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog.Pages
{
	/// <summary>
	/// Interaktionslogik für BausparVorausdarlehenPage.xaml
	/// </summary>
	public partial class BausparVorausdarlehenPage : Page
	{
		public BausparVorausdarlehenPage()
		{
			InitializeComponent();
		}
	}
}
