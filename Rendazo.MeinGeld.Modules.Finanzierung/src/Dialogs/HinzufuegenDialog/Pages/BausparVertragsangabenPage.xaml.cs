/*
 * Code-behind of a WPF Page whose constructor just runs InitializeComponent; the page adds no
 * behaviour.
 */
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog.Pages
{
	/// <summary>
	/// Interaktionslogik für BausparVertragsangabenPage.xaml
	/// </summary>
	public partial class BausparVertragsangabenPage : Page
	{
		public BausparVertragsangabenPage()
		{
			InitializeComponent();
		}
	}
}
