namespace Rendazo.MeinGeld.Services.PocoEntities.Interface
{
    /// <summary>
    /// Schnittstelle für Poco-Klassen mit der Möglichkeit einer Kennzeichnung
    /// </summary>
    public interface IMarkablePoco
    {
        /// <summary>
        ///  markierung über Feld kennzeichnung in Datenbank
        /// </summary>
        Kennzeichnung Kennzeichnung { get; set; }

        /// <summary>
        /// Der FK der Kennzeichnung, for internal use
        /// </summary>
        int? KennzeichnungID { get; set; }

        /// <summary>
        /// Erinnerung, ähnlich der Kennzeichnung
        /// </summary>
        Erinnerung Erinnerung { get; set; }
    }
}
