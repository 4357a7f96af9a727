/*
 * Builds a pick list of consumers and finds the entry that belongs to a category; each consumer is
 * either a meter (VdSwhZaehler) or a vehicle (VDAutoTyp). Verbraucher wraps one such object with a
 * display name and a second name marked " (inaktiv)" when the object is inactive, and it raises
 * property-change notifications. VerbraucherCollection loads every meter and vehicle from the unit
 * of work and builds a sorted list with a blank entry. It resolves a Kategorie by querying the
 * repository for its VerbraucherID or FahrzeugID, then finding the list entry that holds that same
 * object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes.BaseClasses;

namespace Rendazo.MeinGeld.Services.PocoEntities.HelperClasses
{
    public class Verbraucher : NotifyPropertyChanged
    {
        private string _bezeichnung;
        private string _bezeichnungMitInAktiv;
        private object _verbraucherObjekt;

        public string Bezeichnung
        {
            get { return _bezeichnung; }
            set
            {
                // Notifies only on a real change; string != compares by value, ordinally.
                if (value != _bezeichnung)
                {
                    _bezeichnung = value;
                    OnPropertyChanged(null, "Bezeichnung");
                }
            }
        }

        public string BezeichnungMitInAktiv
        {
            get { return _bezeichnungMitInAktiv; }
            // Raises a notification on every set, even when the value is unchanged.
            set
            {
                _bezeichnungMitInAktiv = value;
                OnPropertyChanged(null, "BezeichnungMitInAktiv");
            }
        }

        public object VerbraucherObjekt
        {
            get { return _verbraucherObjekt; }
            set
            {
                // Objects compare by reference here, so assigning the same instance again neither
                // notifies nor relabels.
                if (value != _verbraucherObjekt)
                {
                    _verbraucherObjekt = value;
                    OnPropertyChanged(null, "VerbraucherObjekt");
                    SetVerbraucherBezeichnungMitInAktiv();
                }
            }
        }

        /// <summary>
        /// Derives the inactive-aware label from the object itself, not from Bezeichnung: a meter
        /// uses Beschreibung and a vehicle uses Name, with " (inaktiv)" appended when Inactive is
        /// set. The type test is exact, so a subclass of either type, like any other type or null,
        /// leaves the label unchanged. Example: an inactive vehicle named Kombi gives "Kombi
        /// (inaktiv)".
        /// </summary>
        private void SetVerbraucherBezeichnungMitInAktiv()
        {
            if (VerbraucherObjekt == null)
            {
                return;
            }
            if (VerbraucherObjekt.GetType() == typeof (VdSwhZaehler))
            {
                VdSwhZaehler z = VerbraucherObjekt as VdSwhZaehler;
                if (z != null)
                {
                    var bezeichnung = z.Beschreibung;
                    if (z.Inactive)
                    {
                        BezeichnungMitInAktiv = bezeichnung + " (inaktiv)";
                    }
                    else
                    {
                        BezeichnungMitInAktiv = bezeichnung;
                    }
                }
            }
            else if (VerbraucherObjekt.GetType() == typeof (VDAutoTyp))
            {
                VDAutoTyp vdAutoTyp = VerbraucherObjekt as VDAutoTyp;
                if (vdAutoTyp != null)
                {
                    var bezeichnung = vdAutoTyp.Name;
                    if (vdAutoTyp.Inactive)
                    {
                        BezeichnungMitInAktiv = bezeichnung + " (inaktiv)";
                    }
                    else
                    {
                        BezeichnungMitInAktiv = bezeichnung;
                    }
                }
            }
        }

        public Verbraucher(string bezeichung, object verbraucherObjekt)
        {
            Bezeichnung = bezeichung;
            VerbraucherObjekt = verbraucherObjekt;
        }

        public Verbraucher()
        {
        }
    }

    public class VerbraucherCollection : List<Verbraucher>
    {
        private readonly IUnitOfWork _unitOfWork;

        /// <summary>
        /// A null unit of work leaves the list empty and _unitOfWork null.
        /// </summary>
        public VerbraucherCollection(IUnitOfWork unitOfWork)
        {
            if (unitOfWork == null)
            {
                return;
            }
            _unitOfWork = unitOfWork;

            IEnumerable<VdSwhZaehler> zaehlers = _unitOfWork.GetRepository<VdSwhZaehler>().GetAll();
            IEnumerable<VDAutoTyp> autos = _unitOfWork.GetRepository<VDAutoTyp>().GetAll();

            SetCollection(zaehlers, autos);
        }

        /// <summary>
        /// Rebuilds the list in this order: the blank entry, then meters, then vehicles, skipping
        /// any whose name is null or already present. Meters are added first, so a vehicle with a
        /// meter's name is dropped, and a name equal to the blank entry's empty string is dropped
        /// too. Names match case-sensitively, so Gas and gas both stay.
        /// </summary>
        internal void SetCollection(IEnumerable<VdSwhZaehler> zaehler, IEnumerable<VDAutoTyp> fahrzeuge)
        {
            Clear();
            // This entry has an empty name and no object. After sorting it stays first, because
            // the empty string orders before any other name.
            Add(new Verbraucher(string.Empty, null));
            if (zaehler != null)
            {
                foreach (VdSwhZaehler zaehl in zaehler)
                {
                    if (zaehl.Beschreibung != null)
                    {
                        if (this.FirstOrDefault(v => v.Bezeichnung == zaehl.Beschreibung) == null)
                        {
                            Add(new Verbraucher(zaehl.Beschreibung, zaehl));
                        }
                    }
                }
            }
            if (fahrzeuge != null)
            {
                foreach (VDAutoTyp vdAutoTyp in fahrzeuge)
                {
                    if (vdAutoTyp.Name != null)
                    {
                        if (this.FirstOrDefault(v => v.Bezeichnung == vdAutoTyp.Name) == null)
                        {
                            Add(new Verbraucher(vdAutoTyp.Name, vdAutoTyp));
                        }
                    }
                }
            }
            // The sort is culture-aware and ignores case, unlike the duplicate check above.
            Sort((verbraucher, verbraucher1) => String.Compare(verbraucher.Bezeichnung, verbraucher1.Bezeichnung, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Returns null for a null category or for one with neither id, and VerbraucherID wins when
        /// both are set. Otherwise the result is whatever GetZaehlerByKat or GetFahrzeugByKat
        /// returns.
        /// </summary>
        public Verbraucher GetVerbraucherByKat(Kategorie kategorie)
        {
            Verbraucher verbraucher = null;
            if (kategorie == null)
            {
                return null;
            }
            if (kategorie.VerbraucherID != null)
            {
                VdSwhZaehler nodeVerbraucher =
                    _unitOfWork.GetRepository<VdSwhZaehler>().FirstOrDefault(z => z.ZaehlerId == kategorie.VerbraucherID);
                verbraucher = GetZaehlerByKat(kategorie, nodeVerbraucher);
            }
            else if (kategorie.FahrzeugID != null)
            {
                VDAutoTyp nodeFahrzeug = _unitOfWork.GetRepository<VDAutoTyp>().FirstOrDefault(f => f.VDAutoTypID == kategorie.FahrzeugID);
                verbraucher = GetFahrzeugByKat(kategorie, nodeFahrzeug);
            }
            return verbraucher;
        }

        /// <summary>
        /// Returns a new, empty Verbraucher when the meter is null. Otherwise it returns the list
        /// entry that holds that same instance, compared by reference, or null if no entry does.
        /// </summary>
        internal Verbraucher GetZaehlerByKat(Kategorie kategorie, VdSwhZaehler zaehler)
        {
            Verbraucher verbraucher = new Verbraucher();
            if ((kategorie.VerbraucherID != null) && (zaehler != null))
            {
                verbraucher = this.FirstOrDefault(vc => vc.VerbraucherObjekt == zaehler);
            }
            return verbraucher;
        }

        /// <summary>
        /// Works like GetZaehlerByKat for vehicles: an empty placeholder when the vehicle is null,
        /// otherwise the entry holding that instance, or null.
        /// </summary>
        internal Verbraucher GetFahrzeugByKat(Kategorie kategorie, VDAutoTyp fahrzeug)
        {
            Verbraucher verbraucher = new Verbraucher();
            if ((kategorie.FahrzeugID != null) && (fahrzeug != null))
            {
                verbraucher = this.FirstOrDefault(vc => vc.VerbraucherObjekt == fahrzeug);
            }
            return verbraucher;
        }

        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals",
            MessageId = "verbraucher"), SuppressMessage("Microsoft.Style", "IDE0059")]
        internal string GetVerbraucherBezeichnerByKat(Kategorie kategorie)
        {
            // Both a null result and an empty placeholder from the lookups end up as an empty
            // string.
            string verbraucherBezeichner = string.Empty;
            Verbraucher verbraucher = GetVerbraucherByKat(kategorie);
            if ((verbraucher == null) || (verbraucher.VerbraucherObjekt == null))
            {
                return verbraucherBezeichner;
            }
            verbraucherBezeichner = verbraucher.Bezeichnung;
            return verbraucherBezeichner;
        }

        /// <summary>
        /// Follows the same path as GetVerbraucherBezeichnerByKat but returns the inactive-aware
        /// label, which stays null if it was never derived for that entry.
        /// </summary>
        internal string GetVerbraucherBezeichnerMitInaktivByKat(Kategorie kategorie)
        {
            string verbraucherBezeichner = string.Empty;
            Verbraucher verbraucher = GetVerbraucherByKat(kategorie);
            if ((verbraucher == null) || (verbraucher.VerbraucherObjekt == null))
            {
                return verbraucherBezeichner;
            }
            verbraucherBezeichner = verbraucher.BezeichnungMitInAktiv;
            return verbraucherBezeichner;
        }
    }
}
