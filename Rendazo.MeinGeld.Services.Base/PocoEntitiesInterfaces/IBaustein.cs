namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces
{
    using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;

    /// <summary>
    /// Ein Baustein eines Finanzierungsplans (Hypothek, Lebensversicherung, Bausparvertrag,
    /// Vorausdarlehen) mit seinem Rechenobjekt.
    /// </summary>
    public interface IBaustein
    {
        /// <summary>
        /// Anzeigetext der Bausteinart (EnumHelper.ConvertEnumToString eines Kreditbaustein-Werts).
        /// </summary>
        string Baustein { get; }

        /// <summary>
        /// Name des Bausteins.
        /// </summary>
        string Bezeichnung { get; set; }

        /// <summary>
        /// Schlüssel des Bausteins in seiner Tabelle.
        /// </summary>
        int BausteinID { get; }

        /// <summary>
        /// Art des Bausteins.
        /// </summary>
        BausteinType KreditType { get; }

        /// <summary>
        /// Das Rechenobjekt (Tilgungsplan) des Bausteins.
        /// </summary>
        IHypo Kredit { get; }

        /// <summary>
        /// Löscht den Baustein.
        /// </summary>
        void Remove();

        /// <summary>
        /// Verwirft das zwischengespeicherte Rechenobjekt, damit es neu aufgebaut wird.
        /// </summary>
        void Reset();
    }
}
