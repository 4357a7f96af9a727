using System;
using System.Linq;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.Base.Enums;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Angaben und Hilfen eines Kontos für das Onlinebanking.
    /// </summary>
    public partial class Konto
    {
        #region Geschäftsvorfälle

        /// <summary>
        /// Unterstützt die Bank den Geschäftsvorfall für dieses Konto; ein Offline-Konto unterstützt keinen.
        /// </summary>
        public bool IsTransactionAvailable(TransactionType type)
        {
            if (IsOfflineKonto)
            {
                return false;
            }

            var adapter = LetsTradeApp.Instance.GetAdapter();
            if (adapter == null)
            {
                return false;
            }

            using (var account = GetLtAccount())
            {
                return adapter.TransactionAvailable(account, type.ToString());
            }
        }

        /// <summary>
        /// Unterstützt die Bank einen der Geschäftsvorfälle für dieses Konto
        /// </summary>
        public bool IsTransactionAvailable(TransactionType[] types)
        {
            return types.Any(IsTransactionAvailable);
        }

        /// <summary>
        /// Kann das Konto Umsätze abfragen (in einer der Formen der Umsatzabfrage)
        /// </summary>
        public bool CanUmsatzAbfrage =>
            IsTransactionAvailable(new[]
            {
                TransactionType.Umsatzabfrage, TransactionType.Umsatzanzeige, TransactionType.KeineSperranzeigenUmsatzabfrage,
                TransactionType.KeineSperranzeigenUmsatzanzeige, TransactionType.GetUmsaetzeSEPA
            });

        /// <summary>
        /// Ist ein automatischer elektronischer Kontoauszug fällig: eingeschaltet und, mit <paramref name="zeitraumPruefen"/>,
        /// der letzte automatische Auszug mindestens <see cref="KontoBase.AutoAccountStatementTime"/> Tage alt.
        /// </summary>
        public bool DoAutoAccountStatement(bool zeitraumPruefen)
        {
            if (AutoAccountStatementOption == 0)
            {
                return false;
            }

            return !zeitraumPruefen || !LastAutoAccountStatement.HasValue
                   || LastAutoAccountStatement.Value.Date.AddDays(AutoAccountStatementTime) <= DateTime.Today;
        }

        #endregion

        #region Abgleich

        /// <summary>
        /// Verfahren, mit dem das Konto mit der Bank abgeglichen wird (Spalte AbgleichArt)
        /// </summary>
        public AbgleichVerfahren Abgleichverfahren
        {
            get => (AbgleichVerfahren)AbgleichArt;
            set => AbgleichArt = (int)value;
        }

        /// <summary>
        /// Ist der Kontoticker für das Konto eingeschaltet (Spalte KontotickerAktiv)
        /// </summary>
        public bool KontotickerAktivAsBool
        {
            get => KontotickerAktiv.GetValueOrDefault() != 0;
            set => KontotickerAktiv = value ? 1 : 0;
        }

        /// <summary>
        /// Abstand zwischen Bankkontostand und Programmkontostand
        /// </summary>
        public decimal SaldoDifference => Bankkontostand.GetValueOrDefault() - Programmkontostand.GetValueOrDefault();

        /// <summary>
        /// Legt eine Ausgleichsbuchung über <paramref name="betrag"/> an, die den Programmkontostand an den Bankkontostand angleicht.
        /// </summary>
        public Buchung CreateAusgleichsbuchung(BuchungsAusgleichMode mode, string text, decimal betrag, DateTime datum)
        {
            var buchung = UnitOfWork.CreateObject<Buchung>();
            buchung.Konto = this;
            buchung.Buchungsdatum = datum;
            buchung.Valuta = datum;
            buchung.Betrag = betrag;
            buchung.Verwendungszweck = text;
            buchung.Empfaenger = Kontoname;
            buchung.BuchungstypEnum = BuchungsTyp.Normal;
            UnitOfWork.GetRepository<Buchung>().Add(buchung);
            return buchung;
        }

        #endregion
    }
}
