namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Besondere Kategorien einer Buchung.
    /// </summary>
    public partial class Buchung
    {
        /// <summary>
        /// Kategorien mit fester Nummer (KategorieID1).
        /// </summary>
        public enum EnumSpecialCategories
        {
            /// <summary>Die Buchung ist in Splittbuchungen zerlegt.</summary>
            Zerlegung = 1
        }
    }
}
