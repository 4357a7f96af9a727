/*
 * Shows the outbound-basket entries passed in as a dialog of pending orders, grouped into one
 * ParentTransactions per account. The list can be saved as an RTF file or handed out as a PDF.
 * ShowDialog is the only way in: it resolves a popup service by name and builds the view model,
 * whose constructor creates both commands and groups the entries. It then shows the dialog and
 * disposes the view model when the dialog closes. Each export command builds a fresh report from
 * Transactions and the database file name, which is looked up lazily from the file access service
 * and then cached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Rendazo.ApplicationModel.Services;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Dialogs.SplitDialog;
using Rendazo.MeinGeld.Services.Dialogs.TransaktionsprotokollDialog;
using Rendazo.MeinGeld.Services.Export;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.Interfaces;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.MeinGeld.Services.Shared;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Classes.Extensions;
using Rendazo.Utils.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using UI.Controls;
using IFileAccess = Rendazo.MeinGeld.Services.FileAccess.IFileAccess;

namespace Rendazo.MeinGeld.Services.Dialogs
{
    public class TransaktionsprotokollViewModel : DialogBaseViewModel
    {
        private string _datenbankdatei;
        private IList<ParentTransactions> _transactions;

        /// <summary>
        /// Private, so instances come only from ShowDialog; the grouping is done once here and not
        /// redone when EnumerableAusgangskorb is reassigned later.
        /// </summary>
        private TransaktionsprotokollViewModel(IEnumerable<Ausgangskorb> enumerableAusgangskorb)
        {
            EnumerableAusgangskorb = enumerableAusgangskorb;
            SaveCommand = new DelegateCommand<object>(ExecuteSave);
            PdfAusgebenCommand = new DelegateCommand<object>(ExecutePdfAusgeben);
            SetCollection(enumerableAusgangskorb);
        }

        /// <summary>
        /// Returns true only for a dialog result of true; false, or a dialog closed without a
        /// result, gives false. The view model is disposed as soon as the dialog returns.
        /// </summary>
        public static bool ShowDialog(IEnumerable<Ausgangskorb> list)
        {
            IPopupService popupSvc = DataProviderContainer.Resolve<IUnityContainer>().Resolve<IPopupService>("TransaktionsprotokollDialog");
            var args = new PopupArgs("Aktive Aufträge")
            {
                CanResize = true,
                WindowSize = new Size(500, 500)
            };
            using (TransaktionsprotokollViewModel tpvm = new TransaktionsprotokollViewModel(list))
            {
                var result = popupSvc.ShowViewModelInDialog(tpvm, args);
                return result == true;
            }
        }

        /// <summary>
        /// Read anew on every access, so each binding gets the current time rather than the time
        /// the dialog opened.
        /// </summary>
        public DateTime Erstellung
        {
            get
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Resolved on first read and cached, so a file named "Haushalt.db" yields "Haushalt".
        /// While the result is empty, every read asks the file access service again.
        /// </summary>
        public string Datenbankdatei
        {
            get
            {
                if (string.IsNullOrEmpty(_datenbankdatei))
                {
                    var fileAccess = DataProviderContainer.Resolve<IUnityContainer>().Resolve<IFileAccess>();
                    _datenbankdatei = System.IO.Path.GetFileNameWithoutExtension(fileAccess.Filename);
                }

                return _datenbankdatei;
            }
        }

        public IEnumerable<Ausgangskorb> EnumerableAusgangskorb { get; set; }

        public IList<ParentTransactions> Transactions
        {
            get
            {
                return _transactions;
            }

            set
            {
                _transactions = value;
                // Raised on every set, even when the same list is assigned again.
                OnPropertyChanged(null, "Transactions");
            }
        }
        
        public DelegateCommand<object> SaveCommand { get; set; }

        public DelegateCommand<object> PdfAusgebenCommand { get; set; }

        private void SetCollection(IEnumerable<Ausgangskorb> enumerableAusgangskorb)
        {
            IList<ParentTransactions> parents = new List<ParentTransactions>();

            // GroupBy keeps the order in which each Konto first appears; an empty input gives an
            // empty list.
            foreach (var akGroups in enumerableAusgangskorb.GroupBy(a => a.Konto))
            {
                parents.Add(new ParentTransactions(akGroups));
            }
            
            Transactions = parents;
        }

        private string GetSavePath(string type)
        {
            string ext = string.Empty;
            string dialogType = string.Empty;

            switch (type)
            {
                case "Pdf":
                    ext = ".pdf";
                    dialogType = "PDF Dateien(*.pdf)|*.pdf";
                    break;
                case "Rtf":
                    ext = ".rtf";
                    dialogType = "RichText Files (*.rtf)|*.RTF";

                    break;
            }

            // An unknown type arrives here with an empty extension and an empty filter.
            string path = FileDialog.Save(ext, dialogType);
            // A null or empty answer from the save dialog becomes string.Empty, and the caller
            // then skips the export.
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }
            
            return path;
        }

        private void ExecuteSave(object obj)
        {
            // The report is built before the path is asked for, and it is disposed even when the
            // user cancels the save dialog.
            using (TransaktionsprotokollReport_Neu report = new TransaktionsprotokollReport_Neu(Transactions, Datenbankdatei))
            {
                string saveName = GetSavePath("Rtf");
                if (!string.IsNullOrEmpty(saveName))
                {
                    report.ExportToRtf(saveName);
                }
            }
        }

        private void ExecutePdfAusgeben(object obj)
        {
            using (TransaktionsprotokollReport_Neu report = new TransaktionsprotokollReport_Neu(Transactions, Datenbankdatei))
            {
                ExportHelper exportHelper = new ExportHelper();

                // The report is disposed as soon as ExportHelper returns.
                exportHelper.ExportToPdf(report);
            }
        }
    }
}
