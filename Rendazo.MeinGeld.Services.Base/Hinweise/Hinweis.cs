namespace Rendazo.MeinGeld.Services.Hinweise
{
    /// <summary>Antwort auf einen Hinweis (Zahlenwerte wie bei den Dialogergebnissen von Windows)</summary>
    public enum HinweisResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Abort = 3,
        Retry = 4,
        Ignore = 5,
        Yes = 6,
        No = 7
    }

    /// <summary>Schaltflächen eines Hinweises</summary>
    public enum HinweisButtons
    {
        OK,
        OKCancel,
        YesNo,
        YesNoCancel
    }

    /// <summary>Art eines Hinweises (Symbol)</summary>
    public enum HinweisArt
    {
        Information,
        Frage,
        Warnung,
        Fehler
    }

    /// <summary>
    /// Ein Hinweis an den Benutzer: Text (mit Platzhalter {0} für einen Wert), Art und Schaltflächen.
    /// </summary>
    public class Hinweis
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public Hinweis(string text, HinweisArt art = HinweisArt.Information, HinweisButtons buttons = HinweisButtons.OK)
        {
            Text = text;
            Art = art;
            Buttons = buttons;
        }

        /// <summary>Text, {0} steht für den Wert des Aufrufers</summary>
        public string Text { get; }

        /// <summary>Art</summary>
        public HinweisArt Art { get; }

        /// <summary>Schaltflächen</summary>
        public HinweisButtons Buttons { get; }

        /// <summary>
        /// Der Text mit dem eingesetzten Wert.
        /// </summary>
        public string Format(string wert)
        {
            return wert == null ? Text.Replace("{0}", string.Empty) : string.Format(Text, wert);
        }
    }
}
