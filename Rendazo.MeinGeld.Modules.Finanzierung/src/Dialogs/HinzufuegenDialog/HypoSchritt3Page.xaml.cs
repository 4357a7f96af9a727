using System.Windows.Controls;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Dialogs.HinzufuegenDialog
{
	/// <summary>
	/// Interaktionslogik für HypoSchritt3Page.xaml
	/// </summary>
	public partial class HypoSchritt3Page : Page
	{
		public HypoSchritt3Page()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Konstruktor mit eigener Überschrift (die Seite wird auch in der Kreditphase des Bausparvertrags gezeigt)
		/// </summary>
		/// <param name="titel">Überschrift der Seite</param>
		public HypoSchritt3Page(string titel)
			: this()
		{
			Title = titel;
		}
	}
}
