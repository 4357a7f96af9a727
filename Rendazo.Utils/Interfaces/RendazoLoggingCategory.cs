namespace Rendazo.Utils.Interfaces
{
    /// <summary>
    /// Kategorien der Protokolleinträge.
    /// </summary>
    public enum RendazoLoggingCategory
    {
        /// <summary>
        /// Members have no explicit values, so their order fixes the numbers; All is 0.
        /// </summary>
        All,
        Exception,
        Warning,
        Information,
        Functional,
        Business,
        Service,
        Banking,
        Kontoticker,
    }
}
