using System;
using System.Collections.Generic;
using System.Linq;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.DatabaseAccess
{
    /// <summary>
    /// Die Grunddaten einer neuen Datenbank: je eine Zeile für jeden Schlüssel (ID, SysID, Kürzel, Name),
    /// unter dem der Programmcode sie sucht, benannt wie der Code sie nennt.
    /// </summary>
    internal static class Grunddaten
    {
        #region Methods

        /// <summary>
        /// Die Zeilen: Tabelle und Werte je Spalte.
        /// </summary>
        internal static IEnumerable<KeyValuePair<string, Dictionary<string, object>>> Zeilen()
        {
            // Die Kategoriebäume 1 bis 5 (BaumManager, CategoryTrees), benannt wie die Spalten des Split-Dialogs.
            var baeume = new[] { "Kategorie", "Steuer", "Frei1", "Frei2", "Frei3" };
            for (var i = 0; i < baeume.Length; i++)
            {
                yield return Zeile(nameof(Baum), Baum.CFieldBaumID, i + 1, Baum.CFieldBaumbezeichnung, baeume[i]);
            }

            // Die "keine" Kategorie (KategorieID 0: Baum.KategorienInklKeine, Kategorie.ReplaceKategorieInDependencies)
            // und die der zerlegten Buchung (IsSplitKategorie),
            // deren Schlüssel so keine neue Kategorie erhält; beide in keinem Baum.
            yield return Zeile(nameof(Kategorie), Kategorie.CFieldKategorieID, 0, Kategorie.CFieldKategoriename, "Keine");
            yield return Zeile(nameof(Kategorie), Kategorie.CFieldKategorieID, (int)Buchung.EnumSpecialCategories.Zerlegung, Kategorie.CFieldKategoriename, "Splitbuchung");

            // Die Hauswährung (HausWaehrung) und die Währung der Punktekonten (AccountSetupModel.GetCurrencies).
            yield return Zeile(nameof(Waehrung), Waehrung.CFieldKuerzel, "EUR", Waehrung.CFieldBezeichnung, "Euro",
                Waehrung.CFieldSymbol, "€", Waehrung.CFieldKurs, 1m, Waehrung.CFieldHausWaehrung, true);
            yield return Zeile(nameof(Waehrung), Waehrung.CFieldKuerzel, "PKT", Waehrung.CFieldBezeichnung, "Punkte",
                Waehrung.CFieldSymbol, "PKT", Waehrung.CFieldPseudowaehrung, true);

            // Je Kontoart ihr Kontotyp (Kontotyp.AccountType; AccountSetupModel.CreatePocoAccount).
            foreach (var art in Enum.GetValues(typeof(AccountType)).Cast<AccountType>().Distinct())
            {
                yield return Zeile(nameof(Kontotyp), Kontotyp.CFieldKontotypID, (int)art,
                    Kontotyp.CFieldBezeichnung, art.ToString());
            }

            // Dokumentart und Stichworte der Kontoauszüge (AccountStatementManager), Stichworte der Mandate
            // (MandatsreferenzHelper), Ordner der Kontoauszüge (AccountSetupModel).
            yield return Zeile(nameof(DokumentArt), DokumentArt.CFieldSysID, 1, DokumentArt.CFieldName, "Kontoauszug");
            var stichworte = new[] { "Auszug Nr.", "Auszug vom", "Mandatsreferenz", "Mandat ausgestellt am" };
            for (var i = 0; i < stichworte.Length; i++)
            {
                yield return Zeile(nameof(Keyword), Keyword.CFieldSysID, i + 1, Keyword.CFieldName, stichworte[i]);
            }
            yield return Zeile(nameof(DokumentOrdner), DokumentOrdner.CFieldName,
                MeinGeldKonstanten.DefaultKontoauszugFolderName);
        }

        /// <summary>
        /// Eine Zeile aus Spaltennamen und Werten im Wechsel.
        /// </summary>
        private static KeyValuePair<string, Dictionary<string, object>> Zeile(string tabelle, params object[] spaltenUndWerte)
        {
            var werte = new Dictionary<string, object>();
            for (var i = 0; i < spaltenUndWerte.Length; i += 2)
            {
                werte.Add((string)spaltenUndWerte[i], spaltenUndWerte[i + 1]);
            }
            return new KeyValuePair<string, Dictionary<string, object>>(tabelle, werte);
        }

        #endregion Methods
    }
}
