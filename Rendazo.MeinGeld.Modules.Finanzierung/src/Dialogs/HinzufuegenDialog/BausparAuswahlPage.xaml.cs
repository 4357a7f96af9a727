using System.Windows;
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog
{
	/// <summary>
	/// Interaction logic for BausparAuswahlPage.xaml
	/// </summary>
	public partial class BausparAuswahlPage : Page
	{
		public BausparAuswahlPage()
		{
			// InitializeComponent loads the XAML markup.
			InitializeComponent();
		}
	}
}
