namespace Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung
{
    /// <summary>
    /// Einstellungen der Kreditberechnung.
    /// </summary>
    public static class FinanzGlobals
    {
        #region Felder

        /// <summary>
        /// Tage eines Zinsjahres im Tageszahlen-Raster (30/360).
        /// </summary>
        public static int Global360 = 360;

        /// <summary>
        /// Zinssatz (% p.a.), mit dem Barwerte abgezinst werden.
        /// </summary>
        public static double GlobalBarZins = 5.0;

        /// <summary>
        /// Effektivzins nach neuer Methode mit Kalendertagen / 365 (sonst 30/360).
        /// </summary>
        public static bool GlobalAIBD365 = true;

        /// <summary>
        /// Teilauszahlungen beim Effektivzins wie eine Auszahlung zum ersten Auszahlungstag behandeln.
        /// </summary>
        public static bool GlobalNoTeilAusz = false;

        /// <summary>
        /// Vorgabe für IHypo.RateRestschuld.
        /// </summary>
        public static bool GlobalRateRestschuld = true;

        /// <summary>
        /// Umrechnungsfaktor der gespeicherten Beträge (gespeichert = Betrag * Faktor).
        /// </summary>
        public static double GlobalUFaktor = 1.0;

        /// <summary>
        /// Euro-Kurs der D-Mark.
        /// </summary>
        public static double GlobalEUKurs = 1.95583;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Zinsen und Raten auf Cent runden.
        /// </summary>
        public static bool GlobalRundung { get; set; } = true;

        #endregion

        #region Methoden

        /// <summary>
        /// Setzt alle Einstellungen auf ihre Vorgaben.
        /// </summary>
        public static void initialization()
        {
            Global360 = 360;
            GlobalBarZins = 5.0;
            GlobalAIBD365 = true;
            GlobalNoTeilAusz = false;
            GlobalRateRestschuld = true;
            GlobalUFaktor = 1.0;
            GlobalEUKurs = 1.95583;
            GlobalRundung = true;
        }

        #endregion
    }
}
