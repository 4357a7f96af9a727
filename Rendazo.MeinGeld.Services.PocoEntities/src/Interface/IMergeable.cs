namespace Rendazo.MeinGeld.Services.PocoEntities.Interface
{
    /// <summary>
    /// Schnittstelle für Pocos, diese gemerged werden können
    /// </summary>
    public interface IMergeable
    {
        /// <summary>
        /// Only read-only members: merging reads these values but never writes them.
        /// </summary>
        int SplitCount { get; }

        bool IsUmbuchung { get; }

        decimal? Betrag { get; }

        string WaehrungSymbol { get; }

        int? AdresseID { get; }

        Adresse Adresse { get; }
    }
}
