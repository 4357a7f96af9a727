// Stand-in for the vault viewer that comes with the LT5 banking kernel (namespace DatentresorNet): a window that opens
// the vault file with its password and shows which vault and which account it was opened for. Only the member the
// program calls.
using System.Windows;
using System.Windows.Controls;
using LT5Banking;

namespace DatentresorNet
{
    /// <summary>
    /// Zeigt einen Datentresor an.
    /// </summary>
    public static class DatentresorFactory
    {
        /// <summary>
        /// Öffnet den Datentresor <paramref name="datei"/> mit dem Kennwort und zeigt ihn (für das Konto <paramref name="kontoname"/>, falls angegeben).
        /// </summary>
        public static void ShowDialog(string datei, string kennwort, string kontoname)
        {
            var tresor = new Datentresor();
            var ergebnis = tresor.Open(datei, kennwort);
            tresor.Close();

            var inhalt = new StackPanel { Margin = new Thickness(10) };
            inhalt.Children.Add(new TextBlock { Text = "Datentresor: " + datei });
            inhalt.Children.Add(new TextBlock
            {
                Text = ergebnis == 0
                    ? (string.IsNullOrEmpty(kontoname) ? "Der Datentresor ist geöffnet." : "Konto: " + kontoname)
                    : ergebnis == 1 ? "Das Kennwort des Datentresors ist falsch." : "Die Datentresordatei wurde nicht gefunden."
            });
            new Window { Title = "Datentresor", Content = inhalt, SizeToContent = SizeToContent.WidthAndHeight }.ShowDialog();
        }
    }
}
