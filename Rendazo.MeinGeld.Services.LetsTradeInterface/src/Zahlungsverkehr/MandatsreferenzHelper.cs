/*
 * Maintains the mandate references that can be chosen for one payment item. The list is built from
 * documents assigned to the receiver's address, and the selected entry is written back into the
 * item's MandateId and MandateDate. Init hands over the document assignment repository and
 * subscribes to its changes, so FillMandatsCollection finds documents only after Init received a
 * unit of work. The _disableSetMandatId flag lets ResetItem and the change handler rebuild the
 * list and restore the selection without overwriting the item. MandatItem is the plain entry bound
 * to the list, either read from a document's keywords or entered by hand.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.UI.Controls;
using Rendazo.Utils.Classes.BaseClasses;
using Microsoft.Practices.Prism.Commands;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.Zahlungsverkehr
{
    public class MandatsreferenzHelper : NotifyPropertyChanged
    {
        /// <summary>
        /// The item whose mandate fields are read and written; ResetItem replaces it.
        /// </summary>
        private IMandatsreferenzHelperItem _item;
        private Collection<MandatItem> _mandatsCollection;
        private bool _showMandatsreferenz;
        /// <summary>
        /// While this is true, selection changes leave the item's MandateId and MandateDate
        /// untouched.
        /// </summary>
        private bool _disableSetMandatId;
        private MandatItem _selectedMandatItem;
        /// <summary>
        /// The last address passed to FillMandatsCollection, reused when the repository reports a
        /// change.
        /// </summary>
        private Adresse _adresse;

        public MandatsreferenzHelper(IMandatsreferenzHelperItem item)
        {
            _item = item;
            ShowMandatsreferenzCommand = new DelegateCommand<Object>(ShowMandatsreferenz_Execute);
            _mandatsCollection = new Collection<MandatItem>();
        }

        /// <summary>
        /// A null unit of work leaves Zuordnungen null, and the list then holds at most the item's
        /// own mandate reference.
        /// </summary>
        public void Init(IUnitOfWork unitOfWork)
        {
            if (unitOfWork != null)
            {
                Zuordnungen = unitOfWork.GetRepository<DokumentZuordnung>();
                // Any change to the assignments rebuilds the list for the last address.
                Zuordnungen.ObjectSetChanged += OnDokumentZuordnungenChanged;
            }
        }

        void OnDokumentZuordnungenChanged(object sender, ObjectSetChangedEventArgs e)
        {
            // Only whole-set changes trigger a refill.
            if (e.ObjectSetChangedType == ObjectSetChangedTypes.ObjectSetChanged)
            {
                // Refills without writing back, so the check in FillMandatsCollection still sees
                // the item's MandateId and date.
                bool disableSetMandatId = _disableSetMandatId;
                _disableSetMandatId = true;
                FillMandatsCollection(_adresse);
                _disableSetMandatId = disableSetMandatId;
            }
        }

        IEntityRepository<DokumentZuordnung> Zuordnungen
        {
            get;
            set;
        }

        public DelegateCommand<Object> ShowMandatsreferenzCommand
        {
            get;
            private set;
        }

        private void ShowMandatsreferenz_Execute(Object obj)
        {
            // Shows a hint and stops when no receiver address is known or no mandate exists;
            // otherwise it toggles the list display.
            if (_item.Receiver?.Adresse == null)
            {
                HinweisProvider.Show(HinweisKonstanten.HEmpfaengerauswahlVorMandatsAuswahl);
                return;
            }

            if (!MandatsCollection.Any())
            {
                HinweisProvider.Show(HinweisKonstanten.HKeineMandateVorhanden);
                return;
            }
            ShowMandatsreferenz = !ShowMandatsreferenz;
        }

        public Collection<MandatItem> MandatsCollection
        {
            get
            {
                return _mandatsCollection;
            }
            private set
            {
                // Compares references, so each fill raises the change because it builds a new
                // collection.
                if (!Equals(_mandatsCollection, value))
                {
                    _mandatsCollection = value;
                    OnPropertyChanged(null, "MandatsCollection");
                }
            }
        }

        public Boolean ShowMandatsreferenz
        {
            get
            {
                return _showMandatsreferenz;
            }
            set
            {
                if (value != _showMandatsreferenz)
                {
                    _showMandatsreferenz = value;
                    OnPropertyChanged(null, "ShowMandatsreferenz");
                }
            }
        }

        public MandatItem SelectedMandatItem
        {
            get
            {
                return _selectedMandatItem;
            }
            set
            {
                if (!Equals(value, _selectedMandatItem))
                {
                    _selectedMandatItem = value;
                    if (!_disableSetMandatId)
                    {
                        // A null selection clears MandateId and sets the date to today.
                        _item.MandateId = _selectedMandatItem?.Mandatsreferenz;
                        _item.MandateDate = _selectedMandatItem?.AusgestelltAm ?? DateTime.Today;
                    }
                    OnPropertyChanged(null, "SelectedMandatItem");
                }
            }
        }

        public void OnMandateId_CreateNewItem(CreateNewItemEventArgs args, Object o2)
        {
            if (args != null)
            {
                // Supplies a blank entry for a reference the user types in, dated with the item's
                // mandate date or with today.
                args.NewItem = new MandatItem { AusgestelltAm = _item.MandateDate ?? DateTime.Today };
            }
        }

        public void FillMandatsCollection(Adresse adress)
        {
            _adresse = adress;
            // Outside ResetItem and OnDokumentZuordnungenChanged this also clears the item's
            // MandateId and resets its date before the check below reads them.
            SelectedMandatItem = null;
            Collection<MandatItem> mandatsCollection = new Collection<MandatItem>();

            if (adress != null && Zuordnungen != null)
            {
                var dokumente = Zuordnungen
                    .Where(dz => dz.AdresseID == adress.AdresseID)
                    .Select(dz => dz.Dokument);
                foreach (Dokument dokument in dokumente)
                {
                    // Documents without a type are kept; documents with a type count only when
                    // SysFlags is 19.
                    if (dokument.DokumentArt != null && dokument.DokumentArt.SysFlags != 19)
                    {
                        continue;
                    }

                    DokumentKeyword mandatsreferenz = dokument.DokumentKeywords.FirstOrDefault(d => d.Keyword != null && d.Keyword.SysID == 3); // Mandatsreferenz (SysID = 3)
                    DokumentKeyword ausgestelltAm = dokument.DokumentKeywords.FirstOrDefault(d => d.Keyword != null && d.Keyword.SysID == 4); // Mandat ausgestellt am (SysID = 4)
                    // Both keywords must carry a value, and documents missing either one are left
                    // out.
                    if (IsKeywordValid(mandatsreferenz) && IsKeywordValid(ausgestelltAm))
                    {
                        mandatsCollection.Add(new MandatItem(dokument, mandatsreferenz, ausgestelltAm));
                    }
                }
            }

            // Keeps the item's current reference selectable even when no document holds it, dated
            // like the item. For example, a MandateId "X" that no document carries adds one entry
            // "X".
            if (!String.IsNullOrEmpty(_item?.MandateId)
                && mandatsCollection.FirstOrDefault(i => i.Mandatsreferenz == _item.MandateId) == null)
            {
                mandatsCollection.Add(new MandatItem { Mandatsreferenz = _item.MandateId, AusgestelltAm = _item.MandateDate ?? DateTime.Today});
            }

            MandatsCollection = mandatsCollection;
        }

        /// <summary>
        /// No match, including a null mandate, clears the selection.
        /// </summary>
        public void SetSelectedMandat(String mandat)
        {
            SelectedMandatItem = MandatsCollection.FirstOrDefault(m => m.Mandatsreferenz == mandat);
        }

        public void Cancel()
        {
            MandatsCollection = null;
            SelectedMandatItem = null;
        }

        private Boolean IsKeywordValid(DokumentKeyword keyword)
        {
            return keyword != null && !String.IsNullOrEmpty(keyword.Wert);
        }

        /// <summary>
        /// The try/finally resets the flag even if filling fails, so later selections write back
        /// again. A null item only replaces _item and leaves the list as it was.
        /// </summary>
        public void ResetItem(IMandatsreferenzHelperItem item)
        {
            try
            {
                _disableSetMandatId = true;
                _item = item;
                if (_item != null)
                {
                    FillMandatsCollection(item.Receiver?.Adresse);
                    SetSelectedMandat(item.MandateId);
                }
            }
            finally
            {
                _disableSetMandatId = false;
            }
        }
    }

    public class MandatItem
    {
        public MandatItem()
        {
        }

        /// <summary>
        /// Any null argument leaves its property at the default value. The issue date is parsed
        /// with the current culture, and a value that culture cannot parse makes Convert.ToDateTime
        /// throw.
        /// </summary>
        public MandatItem(Dokument dokument, DokumentKeyword mandatsreferenz, DokumentKeyword ausgestelltAm)
        {
            if (dokument != null)
            {
                Dokument = dokument.Name;
            }
            if (mandatsreferenz != null)
            {
                Mandatsreferenz = mandatsreferenz.Wert;
            }
            if (ausgestelltAm != null)
            {
                AusgestelltAm = Convert.ToDateTime(ausgestelltAm.Wert, CultureInfo.CurrentCulture);
            }
        }

        public String Dokument
        {
            get;
            set;
        }

        public String Mandatsreferenz
        {
            get;
            set;
        }

        public DateTime AusgestelltAm
        {
            get;
            set;
        }
    }
}
