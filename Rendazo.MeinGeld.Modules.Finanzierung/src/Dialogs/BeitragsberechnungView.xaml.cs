/*
 * Code-behind of a WindowExtHost dialog; the constructor does nothing but load the markup-defined
 * content.
 */
using Rendazo.ApplicationModel.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
	/// <summary>
	/// Interaktionslogik für BeitragsberechnungView.xaml
	/// </summary>
	public partial class BeitragsberechnungView : WindowExtHost
	{
		public BeitragsberechnungView()
		{
			InitializeComponent();
		}
	}
}
