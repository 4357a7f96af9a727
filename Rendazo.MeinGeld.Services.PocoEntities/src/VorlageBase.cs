namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class VorlageBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of Vorlage once per type.
        /// </summary>
        static VorlageBase()
        {
        }
    }
    #endregion
}
