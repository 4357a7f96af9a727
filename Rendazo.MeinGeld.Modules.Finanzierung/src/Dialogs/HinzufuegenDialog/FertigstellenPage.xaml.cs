using System.Windows;
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog
{
	/// <summary>
	/// Interaction logic for FertigstellenPage.xaml
	/// </summary>
	public partial class FertigstellenPage : Page
	{
		public FertigstellenPage()
		{
			// InitializeComponent loads the XAML markup.
			InitializeComponent();
		}
	}
}
