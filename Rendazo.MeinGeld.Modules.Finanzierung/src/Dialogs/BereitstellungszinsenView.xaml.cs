/*
 * Code-behind of a WindowExtHost dialog window; construction only runs InitializeComponent to
 * build its content.
 */
using Rendazo.ApplicationModel.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
	/// <summary>
	/// Interaktionslogik für BereitstellungszinsenView.xaml
	/// </summary>
	public partial class BereitstellungszinsenView : WindowExtHost
	{
		public BereitstellungszinsenView()
		{
			InitializeComponent();
		}
	}
}
