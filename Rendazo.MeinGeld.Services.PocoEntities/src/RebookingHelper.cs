namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using Rendazo.MeinGeld.Services.Base.Enums;

    /// <summary>
    /// Ergebnis der Auswahl einer Umbuchung: das Gegenkonto, eine vorhandene Gegenbuchung und wie mit ihr
    /// verfahren wird.
    /// </summary>
    public partial class RebookingHelper
    {
        /// <summary>Das Konto der Gegenbuchung.</summary>
        public Konto Gegenkonto { get; set; }

        /// <summary>Eine vorhandene Buchung, die Gegenbuchung werden soll; null, wenn keine gewählt ist.</summary>
        public Buchung Gegenbuchung { get; set; }

        /// <summary>true: die Gegenbuchung wird neu erzeugt.</summary>
        public bool GegenbuchungErzeugen { get; set; }

        /// <summary>Was mit der Gegenbuchung geschieht.</summary>
        public ValidateGegenbuchungType ValidateType { get; set; }
    }
}
