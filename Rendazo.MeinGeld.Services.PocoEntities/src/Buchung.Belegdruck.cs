using System.Collections.Generic;
using System.Linq;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Texte einer Buchung für den Komfortausdruck (BelegReport): die Kategorien der Bäume (Bezeichnung
    /// des Baums und Name der Kategorie in zwei Spalten), die übrigen Angaben und die SEPA-Felder.
    /// </summary>
    public partial class Buchung
    {
        /// <summary>Bezeichnungen der Bäume, deren Kategorie die Buchung hat (eine Zeile je Baum)</summary>
        public string DetailsWithCategoriesForBelegDruckLabel => string.Join("\n", KategorienFuerBelegDruck().Select(k => (k.Baum?.Baumbezeichnung ?? "Kategorie") + ":"));

        /// <summary>Die Kategorien der Buchung (eine Zeile je Baum, passend zu <see cref="DetailsWithCategoriesForBelegDruckLabel"/>)</summary>
        public string DetailsWithCategoriesForBelegDruck => string.Join("\n", KategorienFuerBelegDruck().Select(k => k.Kategoriename));

        /// <summary>Buchungstext und Notiz der Buchung</summary>
        public string DetailsWithoutCategoriesForBelegDruck
        {
            get
            {
                var zeilen = new List<string>();
                if (!string.IsNullOrEmpty(Buchungstext))
                {
                    zeilen.Add("Buchungstext: " + Buchungstext);
                }
                if (!string.IsNullOrEmpty(Notiz))
                {
                    zeilen.Add("Notiz: " + Notiz);
                }
                return string.Join("\n", zeilen);
            }
        }

        /// <summary>Die SEPA-Angaben der Buchung (End-to-End-ID, Mandat, Gläubiger-ID), soweit vorhanden</summary>
        public string SepaFieldsForBelegDruck
        {
            get
            {
                var zeilen = new List<string>();
                if (!string.IsNullOrEmpty(EndToEndID))
                {
                    zeilen.Add("End-to-End-ID: " + EndToEndID);
                }
                if (!string.IsNullOrEmpty(MandateReference))
                {
                    zeilen.Add("Mandatsreferenz: " + MandateReference + (MandateDate.HasValue ? " vom " + MandateDate.Value.ToString("dd.MM.yyyy") : string.Empty));
                }
                if (!string.IsNullOrEmpty(CreditorID))
                {
                    zeilen.Add("Gläubiger-ID: " + CreditorID);
                }
                return string.Join("\n", zeilen);
            }
        }

        private IEnumerable<Kategorie> KategorienFuerBelegDruck()
        {
            return new[] { Kategorie1, Kategorie2, Kategorie3, Kategorie4, Kategorie5 }.Where(k => k != null);
        }
    }
}
