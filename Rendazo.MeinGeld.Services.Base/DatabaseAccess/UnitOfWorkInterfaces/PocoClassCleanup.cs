namespace Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces
{
    /// <summary>
    /// Setzt statische Zwischenspeicher einer Entitätsklasse zurück (z.B. die Spaltenpositionen
    /// des Readers), siehe <see cref="PocoBase.CleanupList"/>.
    /// </summary>
    public delegate void PocoClassCleanup();
}
