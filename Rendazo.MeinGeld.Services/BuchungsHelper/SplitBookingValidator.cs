using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.PocoEntities;

namespace Rendazo.MeinGeld.Services.BuchungsHelper
{
    /// <summary>
    /// Hält Splittbuchungen stimmig, nachdem eine Buchung geändert wurde.
    /// </summary>
    public class SplitBookingValidator
    {
        private readonly IUnitOfWork _unitOfWork;

        public SplitBookingValidator(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Eine Splittbuchung mit nur einem Teil ist keine: der Teil wird gelöscht, seine Kategorie geht an die Hauptbuchung.
        /// </summary>
        public void CheckSingleSplit(Buchung buchung)
        {
            if (buchung?.SplittBuchungSet == null || buchung.SplittBuchungSet.Count != 1)
            {
                return;
            }

            var teil = buchung.SplittBuchungSet.First();
            buchung.KategorieID1 = teil.KategorieID1;
            buchung.KategorieID2 = teil.KategorieID2;
            buchung.KategorieID3 = teil.KategorieID3;
            buchung.KategorieID4 = teil.KategorieID4;
            buchung.KategorieID5 = teil.KategorieID5;
            _unitOfWork.GetRepository<Buchung>().Delete(teil);
        }

        /// <summary>
        /// Die Teile einer Splittbuchung übernehmen Datum, Valuta und Buchungstyp der Hauptbuchung.
        /// </summary>
        public void CheckSingleSplitKonsistenz(Buchung buchung)
        {
            if (buchung?.SplittBuchungSet == null)
            {
                return;
            }

            foreach (var teil in buchung.SplittBuchungSet)
            {
                teil.Buchungsdatum = buchung.Buchungsdatum;
                teil.Valuta = buchung.Valuta;
                teil.Buchungstyp = buchung.Buchungstyp;
            }
        }
    }
}
