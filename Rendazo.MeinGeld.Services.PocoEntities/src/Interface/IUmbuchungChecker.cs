using System.Collections;

namespace Rendazo.MeinGeld.Services.PocoEntities.Interface
{
    /// <summary>
    /// Chek bei Umbuchungssplits,
    /// </summary>
    public interface IUmbuchungChecker
    {
        /// <summary>
        /// Führt die Prüfung der Splitbuchungen durch
        /// </summary>
        /// <param name="helperObjects"></param>
        /// <returns></returns>
        bool Execute(ArrayList helperObjects);

        /// <summary>
        /// Returns wether an Umbuchung is allowed for the given Kontos
        /// </summary>
        /// <param name="konto">Konto</param>
        /// <param name="gegenKonto">Gegenkonto</param>
        /// <returns></returns>
        bool IsUmbuchungInternAllowed(Konto konto, Konto gegenKonto);
    }
}
