namespace Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces
{
    /// <summary>
    /// Eine Entität, die über eine Arbeitseinheit (<see cref="IUnitOfWork"/>) gespeichert wird.
    /// </summary>
    public interface IPocoBase
    {
        /// <summary>
        /// Der Schlüssel der Entität.
        /// </summary>
        int GetId();

        /// <summary>
        /// Verwirft die geladenen Mengen, die von dieser Entität abhängen (nach dem Speichern).
        /// </summary>
        void ResetDependendSets();
    }
}
