/*
 * Code-behind of a WindowExtHost dialog; its constructor does nothing but call
 * InitializeComponent.
 */
using Rendazo.ApplicationModel.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
	/// <summary>
	/// Interaktionslogik für RateIntervallView.xaml
	/// </summary>
	public partial class RateIntervallView : WindowExtHost
	{
		public RateIntervallView()
		{
			InitializeComponent();
		}
	}
}
