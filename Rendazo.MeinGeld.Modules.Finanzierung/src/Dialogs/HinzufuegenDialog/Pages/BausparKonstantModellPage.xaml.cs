/*
 * Code-behind of a WPF Page; its constructor only loads the XAML content, with no handlers.
 */
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog.Pages
{
	/// <summary>
	/// Interaktionslogik für BausparKonstantModellPage.xaml
	/// </summary>
	public partial class BausparKonstantModellPage : Page
	{
		public BausparKonstantModellPage()
		{
			InitializeComponent();
		}
	}
}
