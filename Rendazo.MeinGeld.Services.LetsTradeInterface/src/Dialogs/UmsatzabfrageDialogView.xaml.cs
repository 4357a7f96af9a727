/*
 * Window code-behind whose constructor only loads its paired XAML markup.
 */
using Rendazo.ApplicationModel.Controls;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.Dialogs
{
	public partial class UmsatzabfrageDialogView : WindowExtHost
	{
		public UmsatzabfrageDialogView()
		{
			// Named XAML elements stay null until this call builds them.
			InitializeComponent();
		}
	}
}
