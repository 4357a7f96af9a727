/*
 * Code-behind of a WPF Page; construction only runs InitializeComponent, with no logic of its own.
 */
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog
{
	/// <summary>
	/// Interaktionslogik für HypoSchritt8Page.xaml
	/// </summary>
	public partial class HypoSchritt8Page : Page
	{
		public HypoSchritt8Page()
		{
			InitializeComponent();
		}
	}
}
