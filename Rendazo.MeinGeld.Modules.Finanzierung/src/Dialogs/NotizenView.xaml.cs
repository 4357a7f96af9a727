/*
 * Code-behind of a WindowExtHost window; the constructor just loads its XAML content.
 */
using Rendazo.ApplicationModel.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs
{
	/// <summary>
	/// Interaktionslogik für NotizenView.xaml
	/// </summary>
	public partial class NotizenView : WindowExtHost
	{
		public NotizenView()
		{
			InitializeComponent();
		}
	}
}
