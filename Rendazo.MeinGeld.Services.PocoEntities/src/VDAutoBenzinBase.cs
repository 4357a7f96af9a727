namespace Rendazo.MeinGeld.Services.PocoEntities
{
    #region Basisklasse

    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

    public partial class VDAutoBenzinBase : PocoBase
    {
        /// <summary>
        /// Registers the navigation properties of VDAutoBenzin once per type.
        /// </summary>
        static VDAutoBenzinBase()
        {
            AddNavProp("Buchung");
            AddNavProp("Erinnerung");
            AddNavProp("Kennzeichnung");
        }
    }
    #endregion
}
