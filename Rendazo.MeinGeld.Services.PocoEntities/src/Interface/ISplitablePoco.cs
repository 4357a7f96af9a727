using System;
using System.Collections.Generic;
using Rendazo.MeinGeld.Services.Base.Enums;

namespace Rendazo.MeinGeld.Services.PocoEntities.Interface
{
    /// <summary>
    /// Schnittstelle für Pocos die geslittet werden können
    /// </summary>
    public interface ISplitablePoco
    {
        Kategorie Kategorie1 { get; set; }

        Kategorie Kategorie2 { get; set; }

        Kategorie Kategorie3 { get; set; }

        Kategorie Kategorie4 { get; set; }

        Kategorie Kategorie5 { get; set; }

        Konto Konto { get; set; }

        Konto GegenKonto { get; set; }

        Buchung GegenBuchung { get; set; }

        /// <summary>
        /// Nullable amount and VAT rate, unlike on IAuswertungBuchung.
        /// </summary>
        decimal? Betrag { get; set; }

        decimal? MWSTSatz { get; set; }

        string Verwendungszweck { get; set; }

        IEnumerable<ISplitablePoco> SplitSet { get; }

        /// <summary>
        /// Falls diese Buchung geslittet ist, kann über das HauptSplit (mit merh Verwendungszwecken)
        /// auf die Splittbuchung zugegriffen werden.
        /// Falls NULL, existiert eine Hauptsplitbuchung, und falls this dort vorkommt, kann die Collection
        /// SplittBuchungSet verwendet werden.
        /// </summary>
        ISplitablePoco HauptSplit { get; set; }

        string Notiz { get; set; }

        bool Fixkosten { get; set; }

        /// <summary>
        /// Read-only here, unlike the other members.
        /// </summary>
        DateTime? Datum { get; }

        string Empfaenger { get; set; }
    }
}
