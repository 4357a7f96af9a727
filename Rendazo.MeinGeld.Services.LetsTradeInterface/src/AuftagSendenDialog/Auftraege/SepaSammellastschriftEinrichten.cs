/*
 * Submits a scheduled SEPA collective direct debit whose positions are the outbox entry's
 * SammlerSet. The constructor picks the label and decides, per collective kind, whether positions
 * are sent as one batch booking; that choice is kept in _sendBatchBookings. HandleAusgangskorb
 * turns the entry and its positions into Termin records, marks them Transient and deletes the
 * outbox rows with their Buchung. Execute builds one posting per position and submits them with
 * the flags and batch setting.
 */
using System;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.LicenseAccess;
using LT5Banking.Interface;
using LT5Banking.Request;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
  public class SepaSammellastschriftEinrichten : AuftragSammlerEinrichtenBase
  {
    /// <summary>
    /// Fixed in the constructor and copied to the request in Execute; true means the positions are
    /// booked as one batch.
    /// </summary>
    private readonly bool _sendBatchBookings;

    #region Constructors (1) 

    /// <summary>
    /// Einen neuen Auftrag SepaSammellastschriftEinrichten anlegen.
    /// </summary>
    /// <param name="konto">Konto (entity)</param>
    /// <param name="type">Auftragstype</param>
    /// <param name="korb">Ausgangskorb (entity)</param>
    public SepaSammellastschriftEinrichten(PocoEntities.Konto konto, TransactionType type, PocoEntities.Ausgangskorb korb)
      : base(konto, type, korb)
    {
      if (konto == null)
      {
        throw new ArgumentNullException("konto");
      }
      if (korb == null)
      {
        throw new ArgumentNullException("korb");
      }
      string sendBatchBookingsText;
      // For a type outside these three cases, _sendBatchBookings stays false and TypeDescription
      // keeps its base value.
      switch (type)
      {
        case TransactionType.SepaSammellastschriftEinreichen:
          TypeDescription = "SEPA Sammellastschrift";
          // The result is batch unless BatchBooking is explicitly false and the collector allows
          // single bookings. For example, BatchBooking null or true gives true, while false with
          // IsSingleBookingAllowed true gives false.
          _sendBatchBookings = (Konto.BatchBooking ?? true) || !Konto.SammlerHelper.DmeSammler.IsSingleBookingAllowed;
          break;
        case TransactionType.SepaFirmenSammellastschriftEinreichen:
          TypeDescription = "SEPA Sammlerfirmenlastschrift";
          _sendBatchBookings = (Konto.BatchBooking ?? true) || !Konto.SammlerHelper.BmeSammler.IsSingleBookingAllowed;
          break;
        case TransactionType.SepaSammlereillastschriftEinreichen:
          TypeDescription = "SEPA Sammlereillastschrift";
          _sendBatchBookings = (Konto.BatchBooking ?? true) || !Konto.SammlerHelper.DmcSammler.IsSingleBookingAllowed;
          break;
      }
      sendBatchBookingsText = _sendBatchBookings ? "ohne" : "mit";
      // For example, SepaSammellastschriftEinreichen with batch booking gives "SEPA
      // Sammellastschrift (ohne Einzelpositionen) versenden".
      Bezeichnung = TypeDescription + " (" + sendBatchBookingsText + " Einzelpositionen) versenden";
      IsTerminiert = true;
      konto.CheckBatchBooking();
      // Throws LicenseAccessFeatureNotAllowedException when direct debits are not licensed, after
      // the batch setting and label are already fixed.
      if (!LicenseService.ProduktConfig.Features.IsAllowed(TransactionTypes.Lastschrift))
      {
        throw new LicenseAccessFeatureNotAllowedException(Bezeichnung + " nicht zulässig");
      }
    }

    #endregion Constructors 

    #region Protected Methods (2) 

    /// <summary>
    /// Ausgangskorb bearbeiten.
    /// </summary>
    protected override void HandleAusgangskorb()
    {
      // Both repositories come from the same UnitOfWork, so the adds and deletes below belong to
      // one unit of work.
      var terminRepository = UnitOfWork.GetRepository<PocoEntities.Termin>();
      var buchungRepository = UnitOfWork.GetRepository<PocoEntities.Buchung>();

      PocoEntities.Termin sammelTermin = Korb.Termin;
      // If the entry already has a Termin, no Termins are created; only the parent entry and its
      // Buchung are deleted below.
      if (sammelTermin == null)
      {
        OrderType pocoType = OrderType.SepaSammellastschrift;
        switch (Type)
        {
          case TransactionType.SepaFirmenSammellastschriftEinreichen:
            pocoType = OrderType.SepaFirmenSammellastschrift;
            break;
          case TransactionType.SepaSammlereillastschriftEinreichen:
            pocoType = OrderType.SepaSammlereillastschrift;
            break;
        }
        // The parent Termin is created from the collective entry and marked Transient after it is
        // added.
        sammelTermin = PocoEntities.Termin.CreateTermin(pocoType, Buchungsstandort.Buchhaltung, Korb, true);
        terminRepository.Add(sammelTermin);
        sammelTermin.TerminStatus = TerminStatus.Transient;
        // The loop runs over a ToList copy of SammlerSet while each position entry is deleted
        // inside it.
        foreach (var korb in Korb.SammlerSet.ToList())
        {
          // Each position gets a child Termin of the same order type, linked through the parent's
          // SammlerSet and through its own SammlerId.
          PocoEntities.Termin termin = PocoEntities.Termin.CreateTermin(pocoType, Buchungsstandort.Buchhaltung, korb, true);
          sammelTermin.SammlerSet.Add(termin);
          termin.SammlerId = sammelTermin.TerminID;
          terminRepository.Add(termin);
          termin.TerminStatus = TerminStatus.Transient;
          // Any split Termins of the child are marked Transient as well.
          foreach (PocoEntities.Termin splitTermin in termin.SplittTerminSet)
          {
            splitTermin.TerminStatus = TerminStatus.Transient;
          }
          // A Buchung is deleted only when it exists and the repository was resolved; the outbox
          // entry is deleted in either case.
          if (korb.Buchung != null && buchungRepository != null)
          {
            buchungRepository.Delete(korb.Buchung);
          }
          AusgangskorbRepository.Delete(korb);
        }
      }
      if (Korb.Buchung != null && buchungRepository != null)
      {
        buchungRepository.Delete(Korb.Buchung);
      }
      // The parent entry is deleted last, after all of its positions.
      AusgangskorbRepository.Delete(Korb);
    }

    /// <summary>
    /// Haupt Aktion ausfuehren.
    /// </summary>
    /// <returns>Resultat der Aktion.</returns>
    protected override IMultiTransactionsResponse Execute()
    {
      // A missing adapter yields an error response with the signature-check message, and no
      // postings are built.
      IMGGlobalAdapterInterface ltAdapter = LetsTradeApp.Instance.GetAdapter();
      if (ltAdapter == null)
      {
        return new MultiTransactionsResponseImpl()
        {
          TransactionResult = TransactionConst.Fehler,
          Message = MeinGeldKonstanten.SignatureCheckFaild
        };
      }
      //Initialisiere Request
      using (IMultiTransactionsRequest request = ltAdapter.CreateMultiTransactionRequest())
      {
        request.Account = Konto.GetLtAccount();
        request.SecurityFunction = GetTanMethod(Korb);
        // The same B2B and Cor1 flags as in the single debit select the company or Eil scheme; the
        // basic scheme sets neither.
        request.B2B = Type == TransactionType.SepaFirmenSammellastschriftEinreichen;
        request.Cor1 = Type == TransactionType.SepaSammlereillastschriftEinreichen;
        // A missing debit type is mapped from value 0 instead of being left unset.
        request.DirDebType = DirDebMapper.GetStringValue(Korb.DirDebType ?? 0);
        request.BatchBooking = _sendBatchBookings;
        // SingleBookingDesired is always the inverse of the batch setting fixed in the
        // constructor.
        request.SingleBookingDesired = !request.BatchBooking;
        // A missing execution date becomes today.
        request.ScheduledDate = Korb.Datum ?? DateTime.Today;

        var sammlerKorbListe = Korb.SammlerSet;
        // There is one posting per position, in SammlerSet order; an empty set sends an empty
        // array.
        var postings = new IPosting[sammlerKorbListe.Count];
        for (var i = 0; i < sammlerKorbListe.Count; i++)
        {
          var korb = sammlerKorbListe[i];
          IPosting posting = ltAdapter.CreatePosting();
          posting.PayeeAccount = ltAdapter.CreateAccount();
          posting.PayeeAccount.AccountHolder1 = korb.AkEmpfName;
          posting.PayeeAccount.IBAN = korb.AkEmpfKtoNr;
          posting.PayeeAccount.BIC = korb.AkEmpfBlz;
          // The amount object is attached only when the position has an amount, and it uses that
          // position's currency.
          if (korb.AkBetrag.HasValue)
          {
            posting.Amount = ltAdapter.CreateAmount();
            posting.Amount.Currency = korb.AkBetragWK;
            posting.Amount.Value = korb.AkBetrag.Value;
          }
          posting.Purpose = korb.AkText;
          posting.PurposeCode = korb.TextSchluessel;
          posting.CreditorId = korb.CreditorId;
          posting.EndToEndId = korb.EndToEndID;
          // Unlike the single debit, a missing mandate date is sent as today, and the time part is
          // not stripped.
          posting.MandateDate = korb.MandateDate ?? DateTime.Today;
          posting.MandateId = korb.MandateId;
          postings[i] = posting;
        }
        request.Postings = postings;

        string succAction;
        // The bank's response is returned unchanged to the caller of Execute.
        IMultiTransactionsResponse response = ltAdapter.SubmitPostdatedSEPAMultiDirDeb(request, out succAction);
        return response;
      }
    }

    #endregion Protected Methods 
  }
}
