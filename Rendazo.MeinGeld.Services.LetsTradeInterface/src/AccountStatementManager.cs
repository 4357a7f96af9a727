/*
 * Fetches account statements through the LetsTrade adapter and either opens them as temporary PDFs
 * or stores them as documents in the database's document directory. Both public paths run
 * GetAcctStatement on a worker thread. That method asks subscribers of GetHoldConnectionParameters
 * for connection settings, picks format 3 or 1 from the formats the bank reports, and raises
 * SaveHoldConnectionParameters after a real adapter call. Each returned item is checked by
 * ItemIsValid and then written to disk: raw data for format 3, a rendered report for format 1. In
 * the storing path, each item is also registered through IDocumentCreator with keywords and an
 * account relationship, and ResultString, ShowWarning and the status bar report the outcome.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces.QueryObjects;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Export;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.Schnellerfassung.DataManager;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.UI.Controls;
using Rendazo.Utils.Classes;
using LT5Banking.Interface;
using LT5Banking.Request;
using LT5Banking.Response;
using Microsoft.Practices.Prism;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
    public class AccountStatementManager
    {
        /// <summary>
        /// Format codes are kept as strings because they are compared against item.Format and
        /// against the comma-separated list returned by the adapter; they are parsed to int only
        /// when set on the request.
        /// </summary>
        private const string KontoauszugsFormatPdf = "3";
        private const string KontoauszugsFormatBuchungen = "1";
        private const string Extension = ".pdf";
        /// <summary>
        /// The account given to the constructor supplies the request's account, the contact check,
        /// the keyword currency and the document relationship, while the method parameter named
        /// account is used for the transaction parameters, the report and the status messages.
        /// </summary>
        readonly Konto _account;

        readonly IUnitOfWork _unitOfWork;

        /// <summary>
        /// Resolved once at construction; every stored file and the DocumentDir of each created
        /// document use this directory.
        /// </summary>
        readonly string _documentPath;

        public AccountStatementManager(Konto account, IUnitOfWork unitOfWork)
        {
            _account = account;
            _unitOfWork = unitOfWork;
            _documentPath = SpecialFolders.GetDocumentDirectoryForDatabase();
        }

        /// <summary>
        /// Raised before each adapter request; subscribers fill HoldConnection and
        /// DialogParameters, and with no subscriber the default-constructed arguments go into the
        /// request.
        /// </summary>
        public event EventHandler<HoldConnectionEventArgs> GetHoldConnectionParameters;

        /// <summary>
        /// Raised only after an actual adapter call, carrying the response's DialogParameters; it
        /// is not raised when the request is rejected before reaching the adapter.
        /// </summary>
        public event EventHandler<SaveHoldConnectionEventArgs> SaveHoldConnectionParameters;

        /// <summary>
        /// Set only by CreateAccountStatement; ShowWarning is set to true on a partial result and
        /// is never reset to false here.
        /// </summary>
        public string ResultString { get; set; }

        public bool ShowWarning { get; set; }

        /// <summary>
        /// Fetches the given statement number and year and writes each valid item to the temp
        /// folder before opening it, without touching the database. The response is disposed in the
        /// finally block; if the fetch throws, response is still null and the null-conditional call
        /// skips disposal.
        /// </summary>
        public async Task ShowAccountStatement(Konto account, IAcctStatementListItem accountStatementListItem)
        {
            IAcctStatementResponses response = null;
            try
            {
                // ConfigureAwait(false) means the contact check, file writes and OpenDocument
                // continue on a thread-pool thread rather than the caller's context.
                await Task.Run(() =>
                {
                    response = GetAcctStatement(account, KontoauszugsFormatPdf, KontoauszugsFormatBuchungen, accountStatementListItem.AcctStatementNo, accountStatementListItem.Year);
                }).ConfigureAwait(false);

                if (ErrorOccured(response))
                    return;

                _account.CheckAndSaveContact(response, false);

                foreach (var item in response.Statement)
                {
                    if (!ItemIsValid(item))
                        continue;

                    // The name depends only on the date range, so fetching the same range again
                    // overwrites the earlier temp file, because File.Create truncates.
                    string fileName = string.Format("Kontoauszug {0:dd.MM.yyyy} bis {1:dd.MM.yyyy}", item.StartDate, item.EndDate) + Extension;
                    var exportPath = Path.GetTempPath();
                    var savePath = Path.Combine(exportPath, fileName);

                    switch (item.Format)
                    {
                        case KontoauszugsFormatPdf:
                            HandleKontoauszugsFormatPdf(exportPath, item, savePath);
                            break;
                        case KontoauszugsFormatBuchungen:
                            HandleKontoauszugsFormatBuchungen(account, item, savePath);
                            break;
                    }

                    ExportHelper.OpenDocument(savePath);
                }
            }
            finally
            {
                response?.Dispose();
            }
        }

        public async Task<IAcctStatementResponses> CreateAccountStatement(Konto account)
        {
            // Passes 0 for both number and year; a 0 number also makes CreateAuszugNrItem fall
            // back to counting existing documents when the bank sends no statement number.
            return await CreateAccountStatement(account, 0, 0).ConfigureAwait(false);
        }

        /// <summary>
        /// Requires the account to have a valid statement folder before any request is sent.
        /// ConfigureAwait(true) resumes on the captured context, so the repository work and status
        /// bar calls after the fetch run there. The response is returned undisposed to the caller.
        /// </summary>
        public async Task<IAcctStatementResponses> CreateAccountStatement(Konto account, int accountStatementNo, int year)
        {
            var counter = 0;
            IAcctStatementResponses response = null;
            if (!account.AuszugOrdner.HasValue)
            {
                response = new AcctStatementResponsesImpl
                {
                    TransactionResult = TransactionConst.Fehler,
                    Message = HinweisProvider.GetText(HinweisKonstanten.HErstDokumentenordnerAuswaehlen)
                };
                return response;
            }

            var folder = _unitOfWork.GetRepository<DokumentOrdner>().FirstOrDefault(d => d.DokumentOrdnerID == account.AuszugOrdner);
            if (folder == null)
            {
                response = new AcctStatementResponsesImpl
                {
                    TransactionResult = TransactionConst.Fehler,
                    Message = HinweisProvider.GetText(HinweisKonstanten.HDokumentenordnerNichtGueltig)
                };
                return response;
            }

            await Task.Run(() =>
            {
                response = GetAcctStatement(account, KontoauszugsFormatPdf, KontoauszugsFormatBuchungen, accountStatementNo, year);
            }).ConfigureAwait(true);

            if (ErrorOccured(response))
            {
                StatusbarProvider.ShowMessage(HistoryMessageType.Error, account.KontoID, "Kontoauszugabfrage (" + account.Kontoname + ")", response.Message);
                return response;
            }

            _account.CheckAndSaveContact(response, false);

            var documents = _unitOfWork.GetRepository<Dokument>();
            var documentType = _unitOfWork.GetRepository<DokumentArt>().FirstOrDefault(d => d.SysID == 1);

            // Without a document type whose SysID is 1, the method returns before writing any
            // file, and ResultString and the status bar are left unchanged.
            if (documentType == null) return response;

            foreach (var item in response.Statement)
            {
                if (!ItemIsValid(item))
                    continue;

                var id = 0;

                // The file name is the highest existing DokumentID plus one, e.g. a maximum of 41
                // gives "42.pdf", and an empty repository gives "1.pdf". It is recomputed for each
                // item after the previous item's Save.
                if (documents.Count() > 0)
                {
                    id = documents.GetAll().Max(d => d.DokumentID);
                }

                var dokFilename = ++id;
                var dokFilenameWithExtension = dokFilename.ToString(CultureInfo.InvariantCulture) + Extension;


                var savePath = Path.Combine(_documentPath, dokFilenameWithExtension);
                switch (item.Format)
                {
                    case KontoauszugsFormatPdf:
                        HandleKontoauszugsFormatPdf(_documentPath, item, savePath);
                        break;
                    case KontoauszugsFormatBuchungen:
                        HandleKontoauszugsFormatBuchungen(account, item, savePath);
                        break;
                }

                var doc = CreateDocument(account, accountStatementNo, item, dokFilename, savePath, documentType, folder);
                _unitOfWork.GetRepository<Dokument>().Add(doc);

                counter++;
                // Saving inside the loop commits each document on its own, so an exception on a
                // later item leaves earlier ones stored and propagates without the summary below.
                _unitOfWork.Save();
            }


            // Items skipped by ItemIsValid cause the mismatch. For example, with 5 statements and
            // 3 stored, the message starts with "3 von 5" and adds that 2 could not be created.
            if (counter != response.Statement.Count())
            {
                var message = counter + " von " + response.Statement.Count() + " Kontoauszügen erfolgreich abgerufen. ";
                var difference = response.Statement.Count() - counter;
                if (difference == 1)
                    message += Environment.NewLine + "Ein Kontoauszug konnte nicht angelegt werden.";
                if (difference > 1)
                    message += Environment.NewLine + difference + " Kontoauszüge konnten nicht angelegt werden.";
                ResultString = message;
                ShowWarning = true;
                StatusbarProvider.ShowMessage(HistoryMessageType.Warning, account.KontoID, "Kontoauszugabfrage (" + account.Kontoname + ")", message);
            }
            else
            {
                // This branch is also taken for an empty statement list, since 0 equals 0, giving
                // the "no new statements" text.
                if (counter == 0)
                    ResultString = "Keine neuen Kontoauszüge verfügbar.";
                else if (counter == 1)
                    ResultString = "Neuer Kontoauszug abgeholt.";
                else
                    ResultString = $"{counter} neue Kontoauszüge abgeholt.";
                StatusbarProvider.ShowMessage(HistoryMessageType.Success, account.KontoID, "Kontoauszugabfrage (" + account.Kontoname + ")", response.Message);
            }

            return response;
        }


        /// <summary>
        /// Only Fehler and AuthentifizierungAbgebrochen count as failure; every other result
        /// proceeds to process the statements.
        /// </summary>
        static bool ErrorOccured(IBaseResponse transaction)
        {
            return transaction.TransactionResult == TransactionConst.Fehler || transaction.TransactionResult == TransactionConst.AuthentifizierungAbgebrochen;
        }

        IAcctStatementResponses GetAcctStatement(Konto account, string kontoauszugsFormatPdf, string kontoauszugsFormatBuchungen, int acctStatementNo, int year)
        {
            var adapter = LetsTradeApp.Instance.GetAdapter();

            // Without an adapter, no events are raised and an error response carrying the
            // signature-check message is returned.
            if (adapter == null)
            {
                var response = new AcctStatementResponsesImpl();
                response.TransactionResult = TransactionConst.Fehler;
                response.Message = MeinGeldKonstanten.SignatureCheckFaild;
                return response;
            }

            IAcctStatementResponses result = null;
            HoldConnectionEventArgs e = new HoldConnectionEventArgs();
            GetHoldConnectionParameters?.Invoke(this, e);


            var request = adapter.CreateAcctStatementRequest();
            request.Account = _account.GetLtAccount();
            // Format 3 stays in place when the bank reports neither a statement format list nor a
            // credit-card format.
            request.Format = 3; // Muss KontoauszugsFormatPdf sein
            request.AcctStatementNo = acctStatementNo;
            request.Year = year;
            request.HoldConnection = e.HoldConnection;
            request.DialogParameters = e.DialogParameters;

            var ltAccount = account.GetLtAccount();

            var parameter = adapter.GetTransactionParameter(ltAccount, TransactionType.AcctStatement.ToString(), "Kontoauszugformate");
            var parameter2 = adapter.GetTransactionParameter(ltAccount, TransactionType.CcStatement.ToString(), "Kreditkartenabrechnungsformat");
            // The account object is used only for reading the two parameters and is disposed here;
            // request.Account holds a separate instance obtained from the constructor's account.
            ltAccount.Dispose();

            if (!string.IsNullOrEmpty(parameter))
            {
                // Spaces are removed before splitting, so "1, 3" becomes ["1","3"]. Format 3 wins
                // when both are present, and only format 1 sets ConvertBinaryData.
                var kaFormats = parameter.Replace(" ", string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (kaFormats.Contains(kontoauszugsFormatPdf))
                {
                    request.Format = int.Parse(KontoauszugsFormatPdf);
                }
                else if (kaFormats.Contains(kontoauszugsFormatBuchungen))
                {
                    request.Format = int.Parse(KontoauszugsFormatBuchungen);
                    request.ConvertBinaryData = true;
                }
                else
                {
                    // When neither supported format is listed, this error result prevents the
                    // adapter call below.
                    result = new AcctStatementResponsesImpl();
                    result.TransactionResult = TransactionConst.Fehler;
                    result.Message = "Format 3 und 1 für Kontoauszug nicht vorhanden!";
                }
            }
            else if (!string.IsNullOrEmpty(parameter2))
            {
                // The credit-card parameter is consulted only when the statement format list is
                // empty. Any numeric value is used as the format, but items whose format is not
                // "3" or "1" are later discarded by ItemIsValid.
                if (int.TryParse(parameter2, out int format))
                {
                    request.Format = format;
                    request.ConvertBinaryData = true;
                }
                else
                {
                    request.Format = int.Parse(KontoauszugsFormatBuchungen);
                    request.ConvertBinaryData = true;
                }
            }

            if (result == null)
            {
                // The adapter call is synchronous, which is why both public methods wrap
                // GetAcctStatement in Task.Run.
                result = adapter.AcctStatement(request, out var helpFileId);
                SaveHoldConnectionParameters?.Invoke(this, new SaveHoldConnectionEventArgs { DialogParameters = result.DialogParameters });
            }

            // The request is disposed on both the rejected and the called path, but not if the
            // adapter call throws.
            request.Dispose();

            return result;
        }

        private static bool ItemIsValid(IAcctStatement item)
        {
            // Items without binary data, or with a format other than "3" or "1", are skipped, and
            // in CreateAccountStatement they are counted as not created.
            return !string.IsNullOrEmpty(item.BinaryData) && (item.Format == KontoauszugsFormatPdf || item.Format == KontoauszugsFormatBuchungen);
        }

        /// <summary>
        /// Decodes the hex string in BinaryData to bytes and writes them unchanged, creating the
        /// target directory if needed. Both streams are closed in the finally block even when
        /// decoding or writing fails.
        /// </summary>
        private static void HandleKontoauszugsFormatPdf(string path, IAcctStatement item, string savePath)
        {
            MemoryStream binaryResult = null;
            FileStream tempFileStream = null;

            try
            {
                byte[] tempBuffer = Rendazo.Utils.Classes.Utils.HexStringToByteArray(item.BinaryData);
                binaryResult = new MemoryStream(tempBuffer, 0, tempBuffer.Length);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                tempFileStream = File.Create(savePath);

                binaryResult.WriteTo(tempFileStream);

                tempFileStream.Flush();
            }
            finally
            {
                if (tempFileStream != null) tempFileStream.Close();
                if (binaryResult != null) binaryResult.Close();
            }
        }

        private static void HandleKontoauszugsFormatBuchungen(Konto account, IAcctStatement item, string savePath)
        {
            // Format 1 data is not a file itself, so a report built from the account and item is
            // exported to PDF at savePath.
            using (var kontoauszug = new KontoauszugTyp1Report(account, item))
            {
                kontoauszug.ExportToPdf(savePath);
            }
        }

        /// <summary>
        /// Builds the parameters for a silent document creation: name, date, file path, the
        /// statement folder, keywords and a relationship to the account. It returns null when no
        /// IDocumentCreator is registered.
        /// </summary>
        Dokument CreateDocument(Konto account, int accountStatementNo, IAcctStatement item, int dateiname, string savePath, DokumentArt kontoauszuege, DokumentOrdner folder)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }

            if (account == null)
            {
                throw new ArgumentNullException(nameof(account));
            }

            if (kontoauszuege == null)
            {
                throw new ArgumentNullException(nameof(kontoauszuege));
            }

            // An unset end date becomes today. Since this changes the item itself, the name,
            // document date and date keyword all use the same value.
            if (item.EndDate <= DateTime.MinValue)
            {
                item.EndDate = DateTime.Today;
            }

            string name;
            // With a start date the name shows the range plus the file number, e.g. "(42)";
            // otherwise only the end date is shown.
            if (item.StartDate > DateTime.MinValue)
                name = string.Format(CultureInfo.CurrentCulture, "Kontoauszug {0:d} bis {1:d} ({2})", item.StartDate, item.EndDate, dateiname);
            else
                name = "Kontoauszug vom " + item.EndDate.ToShortDateString();

            CreateSilentParams param = new CreateSilentParams
            {
                UnitOfWork = _unitOfWork,
                DocumentDir = _documentPath,
                Name = name,
                Note = "Kontoauszug",
                Date = item.EndDate,
                DocumentPath = savePath,
                Link = false,
                NoModifyForBse = false,
                DokumentArt = kontoauszuege
            };

            if (_unitOfWork == null) throw new ValueNullException(nameof(_unitOfWork));

            // The same tracked folder instance is passed for every item, so setting Auswahl
            // changes that entity.
            folder.Auswahl = true;
            param.Ordners.Add(folder);

            var keywords = _unitOfWork.GetRepository<Keyword>().GetAll();
            var items = new List<KeywordItem>();
            KeywordItem auszugNrItem = CreateAuszugNrItem(accountStatementNo, item, kontoauszuege, keywords);
            if (auszugNrItem != null)
                items.Add(auszugNrItem);

            KeywordItem auszugVomItem = CreateAuszugVomItem(item, keywords);
            if (auszugVomItem != null)
                items.Add(auszugVomItem);

            param.KeywordItems.AddRange(items);

            var rship = new List<RelationshipItem> { new RelationshipItem { ZuordnungEnum = DokumentZuordnungEnum.Konto, Poco = _account } };
            param.RelationShips.AddRange(rship);

            IDocumentCreator documentCreator = DataProviderContainer.Resolve<IDocumentCreator>();
            return documentCreator?.CreateSilent(param);
        }

        /// <summary>
        /// Value precedence: the bank's statement number, then a requested number above 0, then the
        /// count of this account's documents of the statement type plus one, e.g. 7 existing gives
        /// "8". Without a keyword whose SysID is 1, it returns null and the keyword is omitted.
        /// </summary>
        private KeywordItem CreateAuszugNrItem(int accountStatementNo, IAcctStatement item, DokumentArt kontoauszuege, IEnumerable<Keyword> keywords)
        {
            var keyword = keywords.FirstOrDefault(k => k.SysID == 1); //Auszug Nr.
            if (keyword != null)
            {
                string value;
                if (item.StatementNumber.HasValue)
                    value = item.StatementNumber.Value.ToString(CultureInfo.InvariantCulture);
                else if (accountStatementNo > 0)
                    value = accountStatementNo.ToString(CultureInfo.InvariantCulture);
                else
                    value = (_account.DokumentZuordnungSet.Where(d => d.Dokument != null && d.Dokument.DokumentArtID == kontoauszuege.DokumentArtID).Count() + 1).ToString(CultureInfo.InvariantCulture);
                return new KeywordItem
                {
                    Keyword = keyword,
                    WaehrungKuerzel = _account.Waehrungskuerzel,
                    Wert = value
                };
            }
            return null;
        }

        /// <summary>
        /// Uses the keyword with SysID 2 and stores only the date part of the end date, which has
        /// already been normalized in CreateDocument. It returns null when that keyword does not
        /// exist.
        /// </summary>
        private KeywordItem CreateAuszugVomItem(IAcctStatement item, IEnumerable<Keyword> keywords)
        {
            Keyword keyword;
            keyword = keywords.FirstOrDefault(k => k.SysID == 2); //Auszug vom
            if (keyword != null)
            {
                return new KeywordItem
                {
                    Keyword = keyword,
                    WaehrungKuerzel = _account.Waehrungskuerzel,
                    Datum = item.EndDate.Date,
                };
            }
            return null;
        }
    }
}
