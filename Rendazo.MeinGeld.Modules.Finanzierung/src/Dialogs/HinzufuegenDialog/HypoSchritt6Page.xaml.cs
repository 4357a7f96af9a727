using System.Windows;
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog
{
	/// <summary>
	/// Interaction logic for HypoSchritt6Page.xaml
	/// </summary>
	public partial class HypoSchritt6Page : Page
	{
		public HypoSchritt6Page()
		{
			// InitializeComponent loads the XAML markup.
			InitializeComponent();
		}
	}
}
