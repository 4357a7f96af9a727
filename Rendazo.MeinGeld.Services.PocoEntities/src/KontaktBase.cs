namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class KontaktBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of Kontakt once per type.
        /// </summary>
        static KontaktBase()
        {
            AddSetNavProp("Kontoes");
        }
    }
    #endregion
}
