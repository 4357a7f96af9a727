using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog.Pages
{
	/// <summary>
	/// Interaktionslogik für BausparSparphasePage.xaml
	/// </summary>
	public partial class BausparSparphasePage : Page
	{
		public BausparSparphasePage()
		{
			InitializeComponent();
		}
	}
}
