namespace Rendazo.MeinGeld.Services.Auswertung.Interfaces
{
    using System;

    /// <summary>
    /// Kategorien der Depotbuchungen in Auswertungen.
    /// </summary>
    public enum DepotKategorie
    {
        Unbekannt = 0,
        Kauf,
        Verkauf,
        Dividende,
        Zinsen,
        Ausschuettung,
        Gebuehren,
        Steuern,
        Einlieferung,
        Auslieferung,
        Sonstige,
    }

    /// <summary>
    /// Zuordnung der Kategorienamen von Depotbuchungen.
    /// </summary>
    public static partial class DepotKategorieEnums
    {
        /// <summary>
        /// Liefert die Depotkategorie zu ihrem Namen (ohne Beachtung der Groß-/Kleinschreibung);
        /// <see cref="DepotKategorie.Unbekannt"/>, wenn der Name keine ist.
        /// </summary>
        public static DepotKategorie GetKategorie(string kategoriename)
        {
            DepotKategorie result;
            if (!string.IsNullOrWhiteSpace(kategoriename)
                && Enum.TryParse(kategoriename.Trim(), true, out result)
                && Enum.IsDefined(typeof(DepotKategorie), result))
            {
                return result;
            }
            return DepotKategorie.Unbekannt;
        }
    }

    /// <summary>
    /// Gruppennamen der Auswertungsfilter.
    /// </summary>
    public static partial class Filter_Group_Constants
    {
        /// <summary>
        /// Gruppe, die alle Einträge umfasst.
        /// </summary>
        public const string AlleEintraege = "Alle Einträge";
    }
}
