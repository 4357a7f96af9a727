namespace Rendazo.MeinGeld.Services.Base
{
    /// <summary>
    /// Hält fest, ob die Onlinebanking-Komponente fertig initialisiert ist und Geschäftsvorfälle abgefragt werden können.
    /// </summary>
    public class AvailableTransactionManager
    {
        /// <summary>
        /// Die Instanz des Programms
        /// </summary>
        public static AvailableTransactionManager Instance { get; } = new AvailableTransactionManager();

        /// <summary>
        /// Die Onlinebanking-Komponente ist initialisiert
        /// </summary>
        public bool LtInitComplete { get; set; }
    }
}
