/*
 * Submits one scheduled SEPA direct debit from an outbox entry. The constructor validates its
 * arguments, picks the label from the transaction type and rejects the order when direct debits
 * are not licensed. CreateTermin supplies a single Termin only for an entry that has none yet.
 * Execute copies amount, payee, purpose and mandate data from the entry into a single-posting
 * request. Basic, company and Eil debits all use the same adapter call and are told apart by the
 * B2B and Cor1 flags.
 */
using System;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.LicenseAccess;
using LT5Banking.Request;
using LT5Banking.Response;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
  public class SepaLastschriftEinrichten : AuftragEinrichtenBase
  {

    #region Constructors (1) 

    /// <summary>
    /// Einen neuen Auftrag <see cref="SepaLastschriftEinrichten"/> anlegen.
    /// </summary>
    /// <param name="konto">Konto (entity)</param>
    /// <param name="type">Auftragstype</param>
    /// <param name="korb">Ausgangskorb (entity)</param>
    public SepaLastschriftEinrichten(PocoEntities.Konto konto, TransactionType type, PocoEntities.Ausgangskorb korb)
      : base(konto, type, korb)
    {
      // These checks run after the base constructor has already received the same arguments.
      if (konto == null)
      {
        throw new ArgumentNullException("konto");
      }
      if (korb == null)
      {
        throw new ArgumentNullException("korb");
      }
      // Only these three types set a label. Any other type keeps the base's TypeDescription, and
      // Bezeichnung is built from it. For example, SepaFirmenLastschriftEinreichen gives
      // "SEPA-Firmenlastschrift einreichen".
      switch (type)
      {
        case TransactionType.SepaBasisLastschriftEinreichen:
          TypeDescription = "SEPA-Basislastschrift";
          break;
        case TransactionType.SepaFirmenLastschriftEinreichen:
          TypeDescription = "SEPA-Firmenlastschrift";
          break;
        case TransactionType.SepaEilLastschriftEinreichen:
          TypeDescription = "SEPA-Eillastschrift";
          break;
      }
      Bezeichnung = TypeDescription + " einreichen";
      // This check runs after Bezeichnung is set, because the exception message includes it.
      if (!LicenseService.ProduktConfig.Features.IsAllowed(TransactionTypes.Lastschrift))
      {
        throw new LicenseAccessFeatureNotAllowedException(Bezeichnung + " nicht zulässig");
      }
    }


    #endregion Constructors

    #region Protected Methods (2) 

    /// <summary>
    /// Den Einzeltermin erzeugen, sofern der Ausgangskorb noch keinen Termin hat.
    /// </summary>
    /// <returns>Neuen Termin oder null.</returns>
    protected override PocoEntities.Termin CreateTermin()
    {
      PocoEntities.Termin termin = null;
      // A Termin is created only when the entry has no TerminID; otherwise null is returned.
      if (!Korb.TerminID.HasValue)
      {
        // Basic debit is the default; any VorgangEnum other than the two cases below keeps it.
        OrderType pocoType = OrderType.SepaBasislastschrift;
        switch (Korb.VorgangEnum)
        {
          case TransactionType.SepaFirmenLastschriftEinreichen:
            pocoType = OrderType.SepaFirmenLastschrift;
            break;
          case TransactionType.SepaEilLastschriftEinreichen:
            pocoType = OrderType.SepaEillastschrift;
            break;
        }
        termin = PocoEntities.Termin.CreateTermin(pocoType, Buchungsstandort.Buchhaltung, Korb, true);
      }
      return termin;
    }

    /// <summary>
    /// Haupt Aktion ausfuehren.
    /// </summary>
    /// <returns>Resultat der Aktion.</returns>
    protected override ISinglePostingResponse Execute()
    {
      IMGGlobalAdapterInterface ltAdapter = LetsTradeApp.Instance.GetAdapter();
      if (ltAdapter == null)
      {
        return new SinglePostingResponseImpl()
        {
          TransactionResult = TransactionConst.Fehler,
          Message = MeinGeldKonstanten.SignatureCheckFaild
        };
      }
      //Initialisiere Request
      using (ISinglePostingRequest request = ltAdapter.CreateSinglePostingRequest())
      {
        request.Account = Konto.GetLtAccount();
        request.SecurityFunction = GetTanMethod(Korb);
        request.VerifySchema = true;
        // Without a date, ScheduledDate keeps the request's default and is not set to today.
        if (Korb.Datum.HasValue)
        {
          request.ScheduledDate = Korb.Datum.Value;
        }
        request.Posting = ltAdapter.CreatePosting();
        // The amount object is attached only when the entry has an amount, and it uses the entry's
        // own currency AkBetragWK rather than the account's.
        if (Korb.AkBetrag.HasValue)
        {
          request.Posting.Amount = ltAdapter.CreateAmount();
          request.Posting.Amount.Currency = Korb.AkBetragWK;
          request.Posting.Amount.Value = Korb.AkBetrag.Value;
        }
        request.Posting.PayeeAccount = ltAdapter.CreateAccount();
        request.Posting.PayeeAccount.AccountHolder1 = Korb.AkEmpfName;
        request.Posting.PayeeAccount.IBAN = Korb.AkEmpfKtoNr;
        request.Posting.PayeeAccount.BIC = Korb.AkEmpfBlz;
        // Every request gets this country code, whatever the IBAN.
        request.Posting.PayeeAccount.CountryCode = "280"; //Deutschland
        request.Posting.Purpose = Korb.AkText;
        request.Posting.PurposeCode = Korb.TextSchluessel;
        // Only the date part of the mandate date is sent; a missing mandate date leaves the field
        // unset.
        if (Korb.MandateDate.HasValue)
        {
          request.Posting.MandateDate = Korb.MandateDate.Value.Date;
        }
        request.Posting.MandateId = Korb.MandateId;
        request.Posting.EndToEndId = Korb.EndToEndID;
        request.Posting.CreditorId = Korb.CreditorId;
        // DirDebMapper turns the stored debit type into the adapter's string form; without a type
        // the field stays unset.
        if (Korb.DirDebType.HasValue)
        {
          request.Posting.DirDebType = DirDebMapper.GetStringValue(Korb.DirDebType.Value);
        }
        // SepaFirmenLastschriftEinreichen sets B2B and SepaEilLastschriftEinreichen sets Cor1; any
        // other type sets neither flag, which makes it a basic debit.
        request.Posting.B2B = Type == TransactionType.SepaFirmenLastschriftEinreichen;
        request.Posting.Cor1 = Type == TransactionType.SepaEilLastschriftEinreichen;
        request.Posting.EndToEndId = Korb.EndToEndID;
        string succAction;
        // One adapter call serves all three debit kinds; only the flags set above tell them apart.
        ISinglePostingResponse response = ltAdapter.SepaPostdatedSingleDirDeb(request, out succAction);
        return response;
      }
    }

    #endregion Protected Methods 

  }
}
