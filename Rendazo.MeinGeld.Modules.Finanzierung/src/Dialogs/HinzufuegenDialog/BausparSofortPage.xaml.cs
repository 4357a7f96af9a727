using System.Windows;
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog
{
	/// <summary>
	/// Interaction logic for BausparSofortPage.xaml
	/// </summary>
	public partial class BausparSofortPage : Page
	{
		public BausparSofortPage()
		{
			// InitializeComponent loads the XAML markup.
			InitializeComponent();
		}
	}
}
