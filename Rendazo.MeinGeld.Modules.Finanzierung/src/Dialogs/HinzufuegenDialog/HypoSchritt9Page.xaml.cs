/*
 * Code-behind of a WPF Page whose only code loads its XAML content through InitializeComponent.
 */
using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog
{
	/// <summary>
	/// Interaktionslogik für HypoSchritt9Page.xaml
	/// </summary>
	public partial class HypoSchritt9Page : Page
	{
		public HypoSchritt9Page()
		{
			InitializeComponent();
		}
	}
}
