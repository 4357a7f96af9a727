using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.WaehrungsHelper
{
    /// <summary>
    /// Hilfen für die Währungskurse.
    /// </summary>
    public class WaehrungUtils
    {
        /// <summary>
        /// Scheinkonto, über das die Aktualisierung der Währungskurse in der Kontenauswahl gewählt wird (wird nicht gespeichert)
        /// </summary>
        public Konto CreateDummyDevisenKonto()
        {
            return new Konto { KontoID = MeinGeldKonstanten.DEVISEN_FAKEACCOUNT_ID, Kontoname = "Währungskurse aktualisieren" };
        }
    }
}
