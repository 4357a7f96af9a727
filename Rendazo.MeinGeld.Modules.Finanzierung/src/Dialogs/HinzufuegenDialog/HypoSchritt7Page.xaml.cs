using System.Windows;
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog
{
	/// <summary>
	/// Interaction logic for HypoSchritt7Page.xaml
	/// </summary>
	public partial class HypoSchritt7Page : Page
	{
		public HypoSchritt7Page()
		{
			// InitializeComponent loads the XAML markup.
			InitializeComponent();
		}
	}
}
