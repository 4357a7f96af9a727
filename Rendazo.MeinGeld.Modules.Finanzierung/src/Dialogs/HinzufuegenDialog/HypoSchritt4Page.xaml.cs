using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog
{
	/// <summary>
	/// Interaktionslogik für HypoSchritt4Page.xaml
	/// </summary>
	public partial class HypoSchritt4Page : Page
	{
		public HypoSchritt4Page()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Konstruktor mit eigener Überschrift (die Seite wird auch in der Kreditphase des Bausparvertrags gezeigt)
		/// </summary>
		/// <param name="titel">Überschrift der Seite</param>
		public HypoSchritt4Page(string titel)
			: this()
		{
			Title = titel;
		}
	}
}
