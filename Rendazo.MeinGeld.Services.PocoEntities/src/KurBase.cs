namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class KurBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of Kur once per type.
        /// </summary>
        static KurBase()
        {
            AddNavProp("Wertpapier");
        }
    }
    #endregion
}
