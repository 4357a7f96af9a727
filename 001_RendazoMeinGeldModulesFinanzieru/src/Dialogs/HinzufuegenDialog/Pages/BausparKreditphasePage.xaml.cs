using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog.Pages
{
	/// <summary>
	/// Interaktionslogik für BausparKreditphasePage.xaml
	/// </summary>
	public partial class BausparKreditphasePage : Page
	{
		public BausparKreditphasePage()
		{
			InitializeComponent();
		}
	}
}
