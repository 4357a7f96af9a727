/*
 * Holds one Bericht record as a change-tracked object. Its fields are filled from a database row
 * and then edited through setters that record edits and raise change notifications. Each setter
 * compares the new value with its backing field; when they differ it calls BeginEdit, stores the
 * value and calls OnPropertyChanged with the field's name constant. Some string setters also pass
 * the value through CheckStringLength, and the four DateTime? setters clamp it to the PocoBase
 * date range. Loading in InternalLoadDataFromReader and copying in CopyTo write straight into the
 * backing fields, so neither path goes through edit tracking. Helpers at the end decode the Konto
 * and Kontengruppe id strings, strip one account id from every stored Bericht, and classify
 * BerichtTyp values.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.Entity;
    using System.Linq;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.Utils.Interfaces;
    using Rendazo.Utils.Classes;
    using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
    using Rendazo.MeinGeld.Services.Base.Helper;

    /// <summary>
    /// The persistent state lives in the private backing fields. The static Idx properties and
    /// CFieldIdxDict are shared by every instance of this type, so the first reader that
    /// initialises them fixes the column ordinals for all later loads.
    /// </summary>
    public class Bericht : BerichtBase, IBerichtPlain
    {
        #region public override bool HasId()
        /// <summary>
        /// Reads the raw field instead of BerichtID, so this check never triggers the getter's lazy
        /// id assignment. A record counts as having an id when it is not new, or when it is new but
        /// already holds a positive id. For example, IsNew with _berichtID 0 gives false, and IsNew
        /// with _berichtID 12 gives true.
        /// </summary>
        public override bool HasId()
{
            return !this.IsNew || this._berichtID > 0;
}
#endregion

        #region public override int GetId()
        /// <summary>
        /// Goes through the BerichtID getter. On a new record whose id is zero or negative, this
        /// call first assigns an id from GetNextId, so unlike HasId it can change the object's
        /// state.
        /// </summary>
        public override int GetId()
{
            return this.BerichtID;
}
#endregion
   
        #region BerichtID
        /// <summary>
        /// Zero or negative on a new record means no id has been assigned yet. Loading, copying and
        /// the lazy getter assignment all write this field directly.
        /// </summary>
        private int _berichtID;
        
        public virtual int BerichtID
        {
            get
            {
                // Lazily assigns an id the first time a new record without a positive id is read.
                // The current value is handed to GetNextId and the result is stored without
                // BeginEdit or OnPropertyChanged, so this assignment is not tracked as an edit.
                // Once the id is positive, later reads return it unchanged.
                if (this._berichtID <= 0 && IsNew)
                {
                    this._berichtID = this.GetNextId(this._berichtID);
                }
                return this._berichtID;
            }
            set
            {
                // An explicit assignment, unlike the lazy one in the getter, goes through the same
                // edit tracking as every other column.
                if (this._berichtID != value)
                {
                    // BeginEdit runs before the assignment, so it is called while the old id is
                    // still in the field.
                    this.BeginEdit<Bericht>(CFieldBerichtID);
                    this._berichtID = value;
                    base.OnPropertyChanged(null, CFieldBerichtID);
                }
            } 
        }
        
        /// <summary>
        /// This string is both the column name looked up with GetOrdinal in InitFieldIdxDict and
        /// the property name handed to BeginEdit and OnPropertyChanged. It must therefore match the
        /// database column and the property at the same time, and the same holds for every other
        /// CField name constant in this class.
        /// </summary>
        public const string CFieldBerichtID = "BerichtID";
        #endregion

        #region BerichtTitel
        /// <summary>
        /// Limited to CBerichtTitelMaxLength characters by the setter and by SetBerichtTitelSafe.
        /// </summary>
        private string _berichtTitel;
        
        public virtual string BerichtTitel
        {
            get
            {
                return this._berichtTitel;
            }
            set
            {
                // String != compares by value. Assigning an equal string held in a different
                // instance records no edit, while switching between null and an empty string does
                // count as a change.
                if (this._berichtTitel != value)
                {
                    // BeginEdit is called before CheckStringLength and before the store, so it
                    // sees the previous title still in the field.
                    this.BeginEdit<Bericht>(CFieldBerichtTitel);
                    // CheckStringLength receives value by ref, so it can replace the text before
                    // it is written to the field. Whatever it leaves in value is what gets stored
                    // and announced.
                    this.CheckStringLength(BerichtTitelMaxLength, ref value, CFieldBerichtTitel);
                    this._berichtTitel = value;
                    base.OnPropertyChanged(null, CFieldBerichtTitel);
                }
            } 
        }
        
        /// <summary>
        /// The const serves static contexts and the Safe setters, and the instance property below
        /// returns it for the regular setter. Changing this one number therefore moves both limits
        /// together.
        /// </summary>
        public const int CBerichtTitelMaxLength = 100;
        /// <summary>
        /// Exposes the limit per instance so the setter can pass it to CheckStringLength.
        /// </summary>
        public int BerichtTitelMaxLength => CBerichtTitelMaxLength;

        /// <summary>
        /// Never throws for over-long input. It only reports through the return value whether the
        /// text had to be shortened before it was stored.
        /// </summary>
        public bool SetBerichtTitelSafe(string newContent)
        {
            return SetBerichtTitelSafe(newContent, false);
        }

        /// <summary>
        /// Returns true when the stored title is a shortened version of newContent, and false when
        /// it was stored as given.
        /// </summary>
        public bool SetBerichtTitelSafe(string newContent, bool exceptOnCut)
        {
            bool wasCut;
            // CutStringToLength returns text within CBerichtTitelMaxLength and sets wasCut when it
            // had to shorten the input. That flag decides both whether to throw and what this
            // method returns.
            var result = Utils.CutStringToLength(newContent, CBerichtTitelMaxLength, out wasCut);

            // Property is still not changed if exception is thrown
            if (wasCut && exceptOnCut)
            {
                // The exception carries the property name and the limit, so the caller can report
                // which field was too long and by which maximum.
                throw new StringPropertyToLongException() { PropertyName = CFieldBerichtTitel, MaxLength = CBerichtTitelMaxLength };
            }

            // Assigning through the property keeps edit tracking and change notification. The
            // setter's own CheckStringLength then runs again on text that is already within the
            // limit.
            BerichtTitel = result;
            // The flag reflects the cut made here, not anything CheckStringLength in the setter
            // might do.
            return wasCut;
        }

        public const string CFieldBerichtTitel = "BerichtTitel";
        #endregion

        #region BerichtBeschreibung
        /// <summary>
        /// This column has no max-length constant, so the setter stores text of any length without
        /// a length check.
        /// </summary>
        private string _berichtBeschreibung;
        
        public virtual string BerichtBeschreibung
        {
            get
            {
                return this._berichtBeschreibung;
            }
            set
            {
                if (this._berichtBeschreibung != value)
                {
                    this.BeginEdit<Bericht>(CFieldBerichtBeschreibung);
                    this._berichtBeschreibung = value;
                    base.OnPropertyChanged(null, CFieldBerichtBeschreibung);
                }
            } 
        }
        
        public bool SetBerichtBeschreibungSafe(string newContent)
        {
            return SetBerichtBeschreibungSafe(newContent, false);
        }

        /// <summary>
        /// With no limit on this column, the value is assigned as given and false is returned in
        /// every case, so exceptOnCut has no effect. The signature matches the Safe setters of the
        /// length-limited properties.
        /// </summary>
        public bool SetBerichtBeschreibungSafe(string newContent, bool exceptOnCut)
        {
            BerichtBeschreibung = newContent; 
            return false;
        }


        public const string CFieldBerichtBeschreibung = "BerichtBeschreibung";
        #endregion

        #region BerichtTyp
        /// <summary>
        /// Nullable int. The setter's != treats null and 0 as different values, so clearing a
        /// stored 0 to null records an edit. IstKontenblock reads this value.
        /// </summary>
        private int? _berichtTyp;
        
        public virtual int? BerichtTyp
        {
            get
            {
                return this._berichtTyp;
            }
            set
            {
                // Lifted comparison on int?: null compared with null is equal, so assigning null
                // to a null field does nothing.
                if (this._berichtTyp != value)
                {
                    this.BeginEdit<Bericht>(CFieldBerichtTyp);
                    this._berichtTyp = value;
                    base.OnPropertyChanged(null, CFieldBerichtTyp);
                }
            } 
        }
        
        public const string CFieldBerichtTyp = "BerichtTyp";
        #endregion

        #region Felder
        /// <summary>
        /// Limited to CFelderMaxLength (255) characters in both the setter and SetFelderSafe.
        /// </summary>
        private string _felder;
        
        public virtual string Felder
        {
            get
            {
                return this._felder;
            }
            set
            {
                if (this._felder != value)
                {
                    this.BeginEdit<Bericht>(CFieldFelder);
                    // Follows the same order as BerichtTitel: start the edit, let
                    // CheckStringLength adjust the value, then store it and notify.
                    this.CheckStringLength(FelderMaxLength, ref value, CFieldFelder);
                    this._felder = value;
                    base.OnPropertyChanged(null, CFieldFelder);
                }
            } 
        }
        
        /// <summary>
        /// 255 characters. This one constant drives FelderMaxLength, the setter check and the cut
        /// in SetFelderSafe.
        /// </summary>
        public const int CFelderMaxLength = 255;
        public int FelderMaxLength => CFelderMaxLength;

        /// <summary>
        /// Overload with exceptOnCut false. Too-long text is shortened and stored, and true is
        /// returned.
        /// </summary>
        public bool SetFelderSafe(string newContent)
        {
            return SetFelderSafe(newContent, false);
        }

        /// <summary>
        /// With exceptOnCut true, input that CutStringToLength has to shorten raises
        /// StringPropertyToLongException with PropertyName "Felder" and MaxLength 255, and Felder
        /// keeps its old value. With exceptOnCut false, the shortened text is stored and true is
        /// returned.
        /// </summary>
        public bool SetFelderSafe(string newContent, bool exceptOnCut)
        {
            bool wasCut;
            // The cut uses the const, so it matches the limit the setter passes to
            // CheckStringLength.
            var result = Utils.CutStringToLength(newContent, CFelderMaxLength, out wasCut);

            // Property is still not changed if exception is thrown
            if (wasCut && exceptOnCut)
            {
                throw new StringPropertyToLongException() { PropertyName = CFieldFelder, MaxLength = CFelderMaxLength };
            }

            // Only reached when no exception was thrown, so the field changes only after the
            // length decision has been made.
            Felder = result;
            return wasCut;
        }

        public const string CFieldFelder = "Felder";
        #endregion

        #region Sort
        /// <summary>
        /// Limited to CSortMaxLength characters.
        /// </summary>
        private string _sort;
        
        public virtual string Sort
        {
            get
            {
                return this._sort;
            }
            set
            {
                if (this._sort != value)
                {
                    this.BeginEdit<Bericht>(CFieldSort);
                    // Same check-then-store order as the other limited strings, but with the
                    // 1000-character limit.
                    this.CheckStringLength(SortMaxLength, ref value, CFieldSort);
                    this._sort = value;
                    base.OnPropertyChanged(null, CFieldSort);
                }
            } 
        }
        
        /// <summary>
        /// 1000 characters, the largest limit among this class's strings.
        /// </summary>
        public const int CSortMaxLength = 1000;
        public int SortMaxLength => CSortMaxLength;

        /// <summary>
        /// Shortens silently; the caller learns about a cut only through the returned flag.
        /// </summary>
        public bool SetSortSafe(string newContent)
        {
            return SetSortSafe(newContent, false);
        }

        /// <summary>
        /// Throws before touching Sort when exceptOnCut is set and the text did not fit in 1000
        /// characters. Otherwise it assigns the possibly shortened text through the property.
        /// </summary>
        public bool SetSortSafe(string newContent, bool exceptOnCut)
        {
            bool wasCut;
            // The out flag becomes the return value, so callers can tell a stored prefix from the
            // full text.
            var result = Utils.CutStringToLength(newContent, CSortMaxLength, out wasCut);

            // Property is still not changed if exception is thrown
            if (wasCut && exceptOnCut)
            {
                throw new StringPropertyToLongException() { PropertyName = CFieldSort, MaxLength = CSortMaxLength };
            }

            Sort = result;
            return wasCut;
        }

        public const string CFieldSort = "Sort";
        #endregion

        #region Anzeige
        /// <summary>
        /// Nullable int; as with the other int? columns, null and 0 are distinct values for change
        /// detection.
        /// </summary>
        private int? _anzeige;
        
        public virtual int? Anzeige
        {
            get
            {
                return this._anzeige;
            }
            set
            {
                if (this._anzeige != value)
                {
                    this.BeginEdit<Bericht>(CFieldAnzeige);
                    this._anzeige = value;
                    base.OnPropertyChanged(null, CFieldAnzeige);
                }
            } 
        }
        
        public const string CFieldAnzeige = "Anzeige";
        #endregion

        #region Felderbreite
        /// <summary>
        /// Limited to CFelderbreiteMaxLength (255) characters, the same limit as Felder but held in
        /// a separate constant.
        /// </summary>
        private string _felderbreite;
        
        public virtual string Felderbreite
        {
            get
            {
                return this._felderbreite;
            }
            set
            {
                if (this._felderbreite != value)
                {
                    this.BeginEdit<Bericht>(CFieldFelderbreite);
                    // The two 255 limits are separate constants, so changing CFelderMaxLength does
                    // not affect this setter.
                    this.CheckStringLength(FelderbreiteMaxLength, ref value, CFieldFelderbreite);
                    this._felderbreite = value;
                    base.OnPropertyChanged(null, CFieldFelderbreite);
                }
            } 
        }
        
        /// <summary>
        /// Used by FelderbreiteMaxLength and SetFelderbreiteSafe.
        /// </summary>
        public const int CFelderbreiteMaxLength = 255;
        public int FelderbreiteMaxLength => CFelderbreiteMaxLength;

        /// <summary>
        /// Delegates with exceptOnCut false, so over-long text is shortened rather than rejected.
        /// </summary>
        public bool SetFelderbreiteSafe(string newContent)
        {
            return SetFelderbreiteSafe(newContent, false);
        }

        /// <summary>
        /// Returns true when the stored value is a shortened form of newContent. Throws instead,
        /// leaving Felderbreite unchanged, when exceptOnCut is true and a cut was needed.
        /// </summary>
        public bool SetFelderbreiteSafe(string newContent, bool exceptOnCut)
        {
            bool wasCut;
            var result = Utils.CutStringToLength(newContent, CFelderbreiteMaxLength, out wasCut);

            // Property is still not changed if exception is thrown
            if (wasCut && exceptOnCut)
            {
                throw new StringPropertyToLongException() { PropertyName = CFieldFelderbreite, MaxLength = CFelderbreiteMaxLength };
            }

            // Goes through the setter so the change is tracked like a direct assignment.
            Felderbreite = result;
            return wasCut;
        }

        public const string CFieldFelderbreite = "Felderbreite";
        #endregion

        #region DiagrammLegende
        /// <summary>
        /// Nullable int with the same plain compare, edit and notify sequence as BerichtTyp.
        /// </summary>
        private int? _diagrammLegende;
        
        public virtual int? DiagrammLegende
        {
            get
            {
                return this._diagrammLegende;
            }
            set
            {
                if (this._diagrammLegende != value)
                {
                    this.BeginEdit<Bericht>(CFieldDiagrammLegende);
                    this._diagrammLegende = value;
                    base.OnPropertyChanged(null, CFieldDiagrammLegende);
                }
            } 
        }
        
        public const string CFieldDiagrammLegende = "DiagrammLegende";
        #endregion

        #region b3D
        /// <summary>
        /// Nullable bool with three states. Moving from null to false is a change and records an
        /// edit, even though both might be treated alike elsewhere.
        /// </summary>
        private bool? _b3D;
        
        public virtual bool? b3D
        {
            get
            {
                return this._b3D;
            }
            set
            {
                // Lifted bool? comparison: true, false and null are each distinct for this check.
                if (this._b3D != value)
                {
                    this.BeginEdit<Bericht>(CFieldb3D);
                    this._b3D = value;
                    base.OnPropertyChanged(null, CFieldb3D);
                }
            } 
        }
        
        public const string CFieldb3D = "b3D";
        #endregion

        #region LegendePosition
        /// <summary>
        /// Nullable int stored without range checks; any int value or null is accepted.
        /// </summary>
        private int? _legendePosition;
        
        public virtual int? LegendePosition
        {
            get
            {
                return this._legendePosition;
            }
            set
            {
                if (this._legendePosition != value)
                {
                    this.BeginEdit<Bericht>(CFieldLegendePosition);
                    this._legendePosition = value;
                    base.OnPropertyChanged(null, CFieldLegendePosition);
                }
            } 
        }
        
        public const string CFieldLegendePosition = "LegendePosition";
        #endregion

        #region Linienanzeigen
        /// <summary>
        /// Nullable bool; null is kept distinct from false.
        /// </summary>
        private bool? _linienanzeigen;
        
        public virtual bool? Linienanzeigen
        {
            get
            {
                return this._linienanzeigen;
            }
            set
            {
                if (this._linienanzeigen != value)
                {
                    this.BeginEdit<Bericht>(CFieldLinienanzeigen);
                    this._linienanzeigen = value;
                    base.OnPropertyChanged(null, CFieldLinienanzeigen);
                }
            } 
        }
        
        public const string CFieldLinienanzeigen = "Linienanzeigen";
        #endregion

        #region Restsumme
        /// <summary>
        /// decimal equality ignores trailing zeros. Assigning 1.00m while 1.0m is stored compares
        /// equal, records no edit and leaves 1.0m in the field.
        /// </summary>
        private decimal? _restsumme;
        
        public virtual decimal? Restsumme
        {
            get
            {
                return this._restsumme;
            }
            set
            {
                // Lifted decimal comparison: null against 0m counts as a change, while 0m against
                // 0.00m does not.
                if (this._restsumme != value)
                {
                    this.BeginEdit<Bericht>(CFieldRestsumme);
                    this._restsumme = value;
                    base.OnPropertyChanged(null, CFieldRestsumme);
                }
            } 
        }
        
        public const string CFieldRestsumme = "Restsumme";
        #endregion

        #region BerichtForm
        /// <summary>
        /// Nullable int with no range or consistency checks against the other report settings.
        /// </summary>
        private int? _berichtForm;
        
        public virtual int? BerichtForm
        {
            get
            {
                return this._berichtForm;
            }
            set
            {
                if (this._berichtForm != value)
                {
                    this.BeginEdit<Bericht>(CFieldBerichtForm);
                    this._berichtForm = value;
                    base.OnPropertyChanged(null, CFieldBerichtForm);
                }
            } 
        }
        
        public const string CFieldBerichtForm = "BerichtForm";
        #endregion

        #region BerichtIcon
        /// <summary>
        /// Nullable int stored as given.
        /// </summary>
        private int? _berichtIcon;
        
        public virtual int? BerichtIcon
        {
            get
            {
                return this._berichtIcon;
            }
            set
            {
                if (this._berichtIcon != value)
                {
                    this.BeginEdit<Bericht>(CFieldBerichtIcon);
                    this._berichtIcon = value;
                    base.OnPropertyChanged(null, CFieldBerichtIcon);
                }
            } 
        }
        
        public const string CFieldBerichtIcon = "BerichtIcon";
        #endregion

        #region Vertikal
        /// <summary>
        /// Nullable int; like Horizontal and Horizontal2, it is an independent column with no
        /// checks tying it to the others.
        /// </summary>
        private int? _vertikal;
        
        public virtual int? Vertikal
        {
            get
            {
                return this._vertikal;
            }
            set
            {
                if (this._vertikal != value)
                {
                    this.BeginEdit<Bericht>(CFieldVertikal);
                    this._vertikal = value;
                    base.OnPropertyChanged(null, CFieldVertikal);
                }
            } 
        }
        
        public const string CFieldVertikal = "Vertikal";
        #endregion

        #region Horizontal
        /// <summary>
        /// Nullable int stored as given.
        /// </summary>
        private int? _horizontal;
        
        public virtual int? Horizontal
        {
            get
            {
                return this._horizontal;
            }
            set
            {
                if (this._horizontal != value)
                {
                    this.BeginEdit<Bericht>(CFieldHorizontal);
                    this._horizontal = value;
                    base.OnPropertyChanged(null, CFieldHorizontal);
                }
            } 
        }
        
        public const string CFieldHorizontal = "Horizontal";
        #endregion

        #region Horizontal2
        /// <summary>
        /// A separate column from Horizontal; the setter does not relate the two.
        /// </summary>
        private int? _horizontal2;
        
        public virtual int? Horizontal2
        {
            get
            {
                return this._horizontal2;
            }
            set
            {
                if (this._horizontal2 != value)
                {
                    this.BeginEdit<Bericht>(CFieldHorizontal2);
                    this._horizontal2 = value;
                    base.OnPropertyChanged(null, CFieldHorizontal2);
                }
            } 
        }
        
        public const string CFieldHorizontal2 = "Horizontal2";
        #endregion

        #region DetailBerichtArt
        /// <summary>
        /// Nullable int stored without validation.
        /// </summary>
        private int? _detailBerichtArt;
        
        public virtual int? DetailBerichtArt
        {
            get
            {
                return this._detailBerichtArt;
            }
            set
            {
                if (this._detailBerichtArt != value)
                {
                    this.BeginEdit<Bericht>(CFieldDetailBerichtArt);
                    this._detailBerichtArt = value;
                    base.OnPropertyChanged(null, CFieldDetailBerichtArt);
                }
            } 
        }
        
        public const string CFieldDetailBerichtArt = "DetailBerichtArt";
        #endregion

        #region Datum
        /// <summary>
        /// Nullable int. It is a separate column from DatumMin and DatumMax and is not checked
        /// against them.
        /// </summary>
        private int? _datum;
        
        public virtual int? Datum
        {
            get
            {
                return this._datum;
            }
            set
            {
                if (this._datum != value)
                {
                    this.BeginEdit<Bericht>(CFieldDatum);
                    this._datum = value;
                    base.OnPropertyChanged(null, CFieldDatum);
                }
            } 
        }
        
        public const string CFieldDatum = "Datum";
        #endregion

        #region DatumMin
        /// <summary>
        /// One of four DateTime? fields whose setter clamps the value to the PocoBase date range.
        /// </summary>
        private DateTime? _datumMin;
        
        public virtual DateTime? DatumMin
        {
            get
            {
                return this._datumMin;
            }
            set
            {
                // The setter also runs when the stored value is DateTime.MinValue, even if the new
                // value equals it, so such a value is passed through the clamping below. The
                // comparison with value happens before clamping, so an out-of-range value that
                // clamps to the date already stored still records an edit and notifies.
                if (this._datumMin == DateTime.MinValue || this._datumMin != value)
                {
                    // BeginEdit runs before clamping, so it sees the unmodified old date in the
                    // field.
                    this.BeginEdit<Bericht>(CFieldDatumMin);
                    // Null is stored as is. Non-null values outside PocoBase.MinPocoDate to
                    // MaxPocoDate are pulled to the nearer bound: a date earlier than MinPocoDate
                    // is stored as MinPocoDate, and one later than MaxPocoDate as MaxPocoDate.
                    if (value != null)
                    {
                        // Because this is an else-if chain, at most one bound is applied, and a
                        // value inside the range passes unchanged.
                        if (value < PocoBase.MinPocoDate)
                        {
                            value = PocoBase.MinPocoDate;
                        }
                        else if (value > PocoBase.MaxPocoDate)
                        {
                            value = PocoBase.MaxPocoDate;
                        }
                    }
                    // The stored value may differ from what the caller assigned, so reading
                    // DatumMin right after setting it can return the clamped bound.
                    this._datumMin = value;
                    // The notification is raised after clamping, so listeners read the clamped
                    // value.
                    base.OnPropertyChanged(null, CFieldDatumMin);
                }
            } 
        }
        
        public const string CFieldDatumMin = "DatumMin";
        #endregion

        #region DatumMax
        /// <summary>
        /// Same clamping rules as DatumMin, applied independently.
        /// </summary>
        private DateTime? _datumMax;
        
        public virtual DateTime? DatumMax
        {
            get
            {
                return this._datumMax;
            }
            set
            {
                // Same MinValue re-entry rule as DatumMin. The setter does not compare this value
                // with DatumMin, so a maximum earlier than the minimum is accepted.
                if (this._datumMax == DateTime.MinValue || this._datumMax != value)
                {
                    this.BeginEdit<Bericht>(CFieldDatumMax);
                    // Clamped to PocoBase.MinPocoDate and MaxPocoDate exactly as in DatumMin.
                    if (value != null)
                    {
                        if (value < PocoBase.MinPocoDate)
                        {
                            value = PocoBase.MinPocoDate;
                        }
                        else if (value > PocoBase.MaxPocoDate)
                        {
                            value = PocoBase.MaxPocoDate;
                        }
                    }
                    this._datumMax = value;
                    base.OnPropertyChanged(null, CFieldDatumMax);
                }
            } 
        }
        
        public const string CFieldDatumMax = "DatumMax";
        #endregion

        #region Zeitraum
        /// <summary>
        /// Nullable int stored as given.
        /// </summary>
        private int? _zeitraum;
        
        public virtual int? Zeitraum
        {
            get
            {
                return this._zeitraum;
            }
            set
            {
                if (this._zeitraum != value)
                {
                    this.BeginEdit<Bericht>(CFieldZeitraum);
                    this._zeitraum = value;
                    base.OnPropertyChanged(null, CFieldZeitraum);
                }
            } 
        }
        
        public const string CFieldZeitraum = "Zeitraum";
        #endregion

        #region BetragWaehrung
        /// <summary>
        /// Limited to CBetragWaehrungMaxLength characters.
        /// </summary>
        private string _betragWaehrung;
        
        public virtual string BetragWaehrung
        {
            get
            {
                return this._betragWaehrung;
            }
            set
            {
                if (this._betragWaehrung != value)
                {
                    this.BeginEdit<Bericht>(CFieldBetragWaehrung);
                    // CheckStringLength is given the 3-character limit here.
                    this.CheckStringLength(BetragWaehrungMaxLength, ref value, CFieldBetragWaehrung);
                    this._betragWaehrung = value;
                    base.OnPropertyChanged(null, CFieldBetragWaehrung);
                }
            } 
        }
        
        /// <summary>
        /// Three characters, the smallest limit in this class.
        /// </summary>
        public const int CBetragWaehrungMaxLength = 3;
        public int BetragWaehrungMaxLength => CBetragWaehrungMaxLength;

        /// <summary>
        /// Never throws for length. Any cut to 3 characters is reported only through the returned
        /// flag.
        /// </summary>
        public bool SetBetragWaehrungSafe(string newContent)
        {
            return SetBetragWaehrungSafe(newContent, false);
        }

        /// <summary>
        /// With exceptOnCut true, anything CutStringToLength must shorten to fit 3 characters
        /// raises StringPropertyToLongException and leaves BetragWaehrung unchanged.
        /// </summary>
        public bool SetBetragWaehrungSafe(string newContent, bool exceptOnCut)
        {
            bool wasCut;
            // The cut and the exception both use the const, keeping them consistent with the
            // setter's limit.
            var result = Utils.CutStringToLength(newContent, CBetragWaehrungMaxLength, out wasCut);

            // Property is still not changed if exception is thrown
            if (wasCut && exceptOnCut)
            {
                // PropertyName is "BetragWaehrung" and MaxLength is 3, which identifies both the
                // field and its limit in the exception.
                throw new StringPropertyToLongException() { PropertyName = CFieldBetragWaehrung, MaxLength = CBetragWaehrungMaxLength };
            }

            // Stores the possibly shortened value through the setter so it is tracked and
            // announced.
            BetragWaehrung = result;
            return wasCut;
        }

        public const string CFieldBetragWaehrung = "BetragWaehrung";
        #endregion

        #region BetragEinAus
        /// <summary>
        /// Nullable int stored without checks.
        /// </summary>
        private int? _betragEinAus;
        
        public virtual int? BetragEinAus
        {
            get
            {
                return this._betragEinAus;
            }
            set
            {
                if (this._betragEinAus != value)
                {
                    this.BeginEdit<Bericht>(CFieldBetragEinAus);
                    this._betragEinAus = value;
                    base.OnPropertyChanged(null, CFieldBetragEinAus);
                }
            } 
        }
        
        public const string CFieldBetragEinAus = "BetragEinAus";
        #endregion

        #region BetragTyp
        /// <summary>
        /// Nullable int stored without checks.
        /// </summary>
        private int? _betragTyp;
        
        public virtual int? BetragTyp
        {
            get
            {
                return this._betragTyp;
            }
            set
            {
                if (this._betragTyp != value)
                {
                    this.BeginEdit<Bericht>(CFieldBetragTyp);
                    this._betragTyp = value;
                    base.OnPropertyChanged(null, CFieldBetragTyp);
                }
            } 
        }
        
        public const string CFieldBetragTyp = "BetragTyp";
        #endregion

        #region BetragFilterBuchung
        /// <summary>
        /// Nullable bool; null, false and true each count as distinct values.
        /// </summary>
        private bool? _betragFilterBuchung;
        
        public virtual bool? BetragFilterBuchung
        {
            get
            {
                return this._betragFilterBuchung;
            }
            set
            {
                if (this._betragFilterBuchung != value)
                {
                    this.BeginEdit<Bericht>(CFieldBetragFilterBuchung);
                    this._betragFilterBuchung = value;
                    base.OnPropertyChanged(null, CFieldBetragFilterBuchung);
                }
            } 
        }
        
        public const string CFieldBetragFilterBuchung = "BetragFilterBuchung";
        #endregion

        #region BetragMin
        /// <summary>
        /// Nullable decimal. Nothing here keeps it at or below BetragMax.
        /// </summary>
        private decimal? _betragMin;
        
        public virtual decimal? BetragMin
        {
            get
            {
                return this._betragMin;
            }
            set
            {
                if (this._betragMin != value)
                {
                    this.BeginEdit<Bericht>(CFieldBetragMin);
                    this._betragMin = value;
                    base.OnPropertyChanged(null, CFieldBetragMin);
                }
            } 
        }
        
        public const string CFieldBetragMin = "BetragMin";
        #endregion

        #region BetragMax
        /// <summary>
        /// Nullable decimal, independent of BetragMin; trailing-zero differences alone do not count
        /// as a change.
        /// </summary>
        private decimal? _betragMax;
        
        public virtual decimal? BetragMax
        {
            get
            {
                return this._betragMax;
            }
            set
            {
                if (this._betragMax != value)
                {
                    this.BeginEdit<Bericht>(CFieldBetragMax);
                    this._betragMax = value;
                    base.OnPropertyChanged(null, CFieldBetragMax);
                }
            } 
        }
        
        public const string CFieldBetragMax = "BetragMax";
        #endregion

        #region Gesamtverlauf
        /// <summary>
        /// Nullable int stored as given.
        /// </summary>
        private int? _gesamtverlauf;
        
        public virtual int? Gesamtverlauf
        {
            get
            {
                return this._gesamtverlauf;
            }
            set
            {
                if (this._gesamtverlauf != value)
                {
                    this.BeginEdit<Bericht>(CFieldGesamtverlauf);
                    this._gesamtverlauf = value;
                    base.OnPropertyChanged(null, CFieldGesamtverlauf);
                }
            } 
        }
        
        public const string CFieldGesamtverlauf = "Gesamtverlauf";
        #endregion

        #region EmpfaengerFilter
        /// <summary>
        /// Nullable int. It is a separate column from the Empfaenger string below.
        /// </summary>
        private int? _empfaengerFilter;
        
        public virtual int? EmpfaengerFilter
        {
            get
            {
                return this._empfaengerFilter;
            }
            set
            {
                if (this._empfaengerFilter != value)
                {
                    this.BeginEdit<Bericht>(CFieldEmpfaengerFilter);
                    this._empfaengerFilter = value;
                    base.OnPropertyChanged(null, CFieldEmpfaengerFilter);
                }
            } 
        }
        
        public const string CFieldEmpfaengerFilter = "EmpfaengerFilter";
        #endregion

        #region Empfaenger
        /// <summary>
        /// Unlimited string with no length check in the setter.
        /// </summary>
        private string _empfaenger;
        
        public virtual string Empfaenger
        {
            get
            {
                return this._empfaenger;
            }
            set
            {
                if (this._empfaenger != value)
                {
                    this.BeginEdit<Bericht>(CFieldEmpfaenger);
                    this._empfaenger = value;
                    base.OnPropertyChanged(null, CFieldEmpfaenger);
                }
            } 
        }
        
        /// <summary>
        /// Kept for symmetry with the limited properties; it assigns the value unchanged and
        /// returns false.
        /// </summary>
        public bool SetEmpfaengerSafe(string newContent)
        {
            return SetEmpfaengerSafe(newContent, false);
        }

        /// <summary>
        /// exceptOnCut is ignored, and false is returned because nothing is cut.
        /// </summary>
        public bool SetEmpfaengerSafe(string newContent, bool exceptOnCut)
        {
            this.Empfaenger = newContent; 
            return false;
        }


        public const string CFieldEmpfaenger = "Empfaenger";
        #endregion

        #region Konto
        /// <summary>
        /// Holds a list of ids encoded in one string. GetKontoIds decodes it through IdHelper, and
        /// RemoveAccountIdFromKontoProperty re-encodes it after dropping an id.
        /// </summary>
        private string _konto;
        
        public virtual string Konto
        {
            get
            {
                return this._konto;
            }
            set
            {
                if (this._konto != value)
                {
                    this.BeginEdit<Bericht>(CFieldKonto);
                    this._konto = value;
                    base.OnPropertyChanged(null, CFieldKonto);
                }
            } 
        }
        
        /// <summary>
        /// Assigns as given; there is no length limit to enforce.
        /// </summary>
        public bool SetKontoSafe(string newContent)
        {
            return SetKontoSafe(newContent, false);
        }

        /// <summary>
        /// Returns false in every case. Changes still pass through the Konto setter, so they are
        /// tracked.
        /// </summary>
        public bool SetKontoSafe(string newContent, bool exceptOnCut)
        {
            this.Konto = newContent; 
            return false;
        }


        public const string CFieldKonto = "Konto";
        #endregion

        #region Kontengruppe
        /// <summary>
        /// Also an encoded id list, decoded by GetKontogruppenIds. RemoveAccountIdFromKontoProperty
        /// does not touch this field.
        /// </summary>
        private string _kontengruppe;
        
        public virtual string Kontengruppe
        {
            get
            {
                return this._kontengruppe;
            }
            set
            {
                if (this._kontengruppe != value)
                {
                    this.BeginEdit<Bericht>(CFieldKontengruppe);
                    this._kontengruppe = value;
                    base.OnPropertyChanged(null, CFieldKontengruppe);
                }
            } 
        }
        
        /// <summary>
        /// Delegates to the two-argument overload, which assigns as given.
        /// </summary>
        public bool SetKontengruppeSafe(string newContent)
        {
            return SetKontengruppeSafe(newContent, false);
        }

        /// <summary>
        /// No limit applies, so the value is stored unchanged and false is returned.
        /// </summary>
        public bool SetKontengruppeSafe(string newContent, bool exceptOnCut)
        {
            Kontengruppe = newContent; 
            return false;
        }


        public const string CFieldKontengruppe = "Kontengruppe";
        #endregion

        #region Art
        /// <summary>
        /// Unlimited string stored as given.
        /// </summary>
        private string _art;
        
        public virtual string Art
        {
            get
            {
                return this._art;
            }
            set
            {
                if (this._art != value)
                {
                    this.BeginEdit<Bericht>(CFieldArt);
                    this._art = value;
                    base.OnPropertyChanged(null, CFieldArt);
                }
            } 
        }
        
        public bool SetArtSafe(string newContent)
        {
            return SetArtSafe(newContent, false);
        }

        /// <summary>
        /// exceptOnCut has no effect here; the method always assigns and returns false.
        /// </summary>
        public bool SetArtSafe(string newContent, bool exceptOnCut)
        {
            Art = newContent; 
            return false;
        }


        public const string CFieldArt = "Art";
        #endregion

        #region Standort
        /// <summary>
        /// Unlimited string stored as given.
        /// </summary>
        private string _standort;
        
        public virtual string Standort
        {
            get
            {
                return this._standort;
            }
            set
            {
                if (this._standort != value)
                {
                    this.BeginEdit<Bericht>(CFieldStandort);
                    this._standort = value;
                    base.OnPropertyChanged(null, CFieldStandort);
                }
            } 
        }
        
        public bool SetStandortSafe(string newContent)
        {
            return SetStandortSafe(newContent, false);
        }

        /// <summary>
        /// Assigns through the property and returns false, as for the other unlimited strings.
        /// </summary>
        public bool SetStandortSafe(string newContent, bool exceptOnCut)
        {
            Standort = newContent; 
            return false;
        }


        public const string CFieldStandort = "Standort";
        #endregion

        #region Kategorie1
        /// <summary>
        /// Kategorie1 to Kategorie5 are five independent unlimited strings, each with its own
        /// setter, Safe pair and ZeigeKategorieNKeine flag further down.
        /// </summary>
        private string _kategorie1;
        
        public virtual string Kategorie1
        {
            get
            {
                return this._kategorie1;
            }
            set
            {
                if (this._kategorie1 != value)
                {
                    this.BeginEdit<Bericht>(CFieldKategorie1);
                    this._kategorie1 = value;
                    base.OnPropertyChanged(null, CFieldKategorie1);
                }
            } 
        }
        
        public bool SetKategorie1Safe(string newContent)
        {
            return SetKategorie1Safe(newContent, false);
        }

        /// <summary>
        /// No length limit; the value is assigned as given and false is returned.
        /// </summary>
        public bool SetKategorie1Safe(string newContent, bool exceptOnCut)
        {
            Kategorie1 = newContent; 
            return false;
        }


        public const string CFieldKategorie1 = "Kategorie1";
        #endregion

        #region Kategorie2
        /// <summary>
        /// Same unlimited handling as Kategorie1.
        /// </summary>
        private string _kategorie2;
        
        public virtual string Kategorie2
        {
            get
            {
                return this._kategorie2;
            }
            set
            {
                if (this._kategorie2 != value)
                {
                    this.BeginEdit<Bericht>(CFieldKategorie2);
                    this._kategorie2 = value;
                    base.OnPropertyChanged(null, CFieldKategorie2);
                }
            } 
        }
        
        public bool SetKategorie2Safe(string newContent)
        {
            return SetKategorie2Safe(newContent, false);
        }

        public bool SetKategorie2Safe(string newContent, bool exceptOnCut)
        {
            Kategorie2 = newContent; 
            return false;
        }


        public const string CFieldKategorie2 = "Kategorie2";
        #endregion

        #region Kategorie3
        /// <summary>
        /// Same unlimited handling as Kategorie1.
        /// </summary>
        private string _kategorie3;
        
        public virtual string Kategorie3
        {
            get
            {
                return this._kategorie3;
            }
            set
            {
                if (this._kategorie3 != value)
                {
                    this.BeginEdit<Bericht>(CFieldKategorie3);
                    this._kategorie3 = value;
                    base.OnPropertyChanged(null, CFieldKategorie3);
                }
            } 
        }
        
        public bool SetKategorie3Safe(string newContent)
        {
            return SetKategorie3Safe(newContent, false);
        }

        public bool SetKategorie3Safe(string newContent, bool exceptOnCut)
        {
            Kategorie3 = newContent; 
            return false;
        }


        public const string CFieldKategorie3 = "Kategorie3";
        #endregion

        #region Kategorie4
        /// <summary>
        /// Same unlimited handling as Kategorie1.
        /// </summary>
        private string _kategorie4;
        
        public virtual string Kategorie4
        {
            get
            {
                return this._kategorie4;
            }
            set
            {
                if (this._kategorie4 != value)
                {
                    this.BeginEdit<Bericht>(CFieldKategorie4);
                    this._kategorie4 = value;
                    base.OnPropertyChanged(null, CFieldKategorie4);
                }
            } 
        }
        
        public bool SetKategorie4Safe(string newContent)
        {
            return SetKategorie4Safe(newContent, false);
        }

        public bool SetKategorie4Safe(string newContent, bool exceptOnCut)
        {
            Kategorie4 = newContent; 
            return false;
        }


        public const string CFieldKategorie4 = "Kategorie4";
        #endregion

        #region Kategorie5
        /// <summary>
        /// Same unlimited handling as Kategorie1.
        /// </summary>
        private string _kategorie5;
        
        public virtual string Kategorie5
        {
            get
            {
                return this._kategorie5;
            }
            set
            {
                if (this._kategorie5 != value)
                {
                    this.BeginEdit<Bericht>(CFieldKategorie5);
                    this._kategorie5 = value;
                    base.OnPropertyChanged(null, CFieldKategorie5);
                }
            } 
        }
        
        public bool SetKategorie5Safe(string newContent)
        {
            return SetKategorie5Safe(newContent, false);
        }

        public bool SetKategorie5Safe(string newContent, bool exceptOnCut)
        {
            Kategorie5 = newContent; 
            return false;
        }


        public const string CFieldKategorie5 = "Kategorie5";
        #endregion

        #region Mwst
        /// <summary>
        /// Stored as a string rather than a number, so the setter compares text: "7" and "7.0"
        /// count as different values.
        /// </summary>
        private string _mwst;
        
        public virtual string Mwst
        {
            get
            {
                return this._mwst;
            }
            set
            {
                if (this._mwst != value)
                {
                    this.BeginEdit<Bericht>(CFieldMwst);
                    this._mwst = value;
                    base.OnPropertyChanged(null, CFieldMwst);
                }
            } 
        }
        
        public bool SetMwstSafe(string newContent)
        {
            return SetMwstSafe(newContent, false);
        }

        /// <summary>
        /// Assigns as given and returns false, since this column has no limit.
        /// </summary>
        public bool SetMwstSafe(string newContent, bool exceptOnCut)
        {
            Mwst = newContent; 
            return false;
        }


        public const string CFieldMwst = "Mwst";
        #endregion

        #region Freitext
        /// <summary>
        /// Unlimited string, unlike Freitexttyp below, which is capped at 20 characters.
        /// </summary>
        private string _freitext;
        
        public virtual string Freitext
        {
            get
            {
                return this._freitext;
            }
            set
            {
                if (this._freitext != value)
                {
                    this.BeginEdit<Bericht>(CFieldFreitext);
                    this._freitext = value;
                    base.OnPropertyChanged(null, CFieldFreitext);
                }
            } 
        }
        
        public bool SetFreitextSafe(string newContent)
        {
            return SetFreitextSafe(newContent, false);
        }

        /// <summary>
        /// exceptOnCut is ignored; the text is stored in full.
        /// </summary>
        public bool SetFreitextSafe(string newContent, bool exceptOnCut)
        {
            Freitext = newContent; 
            return false;
        }


        public const string CFieldFreitext = "Freitext";
        #endregion

        #region Freitexttyp
        /// <summary>
        /// Limited to CFreitexttypMaxLength (20) characters.
        /// </summary>
        private string _freitexttyp;
        
        public virtual string Freitexttyp
        {
            get
            {
                return this._freitexttyp;
            }
            set
            {
                if (this._freitexttyp != value)
                {
                    this.BeginEdit<Bericht>(CFieldFreitexttyp);
                    // CheckStringLength gets the 20-character limit and may adjust value before it
                    // is stored.
                    this.CheckStringLength(FreitexttypMaxLength, ref value, CFieldFreitexttyp);
                    this._freitexttyp = value;
                    base.OnPropertyChanged(null, CFieldFreitexttyp);
                }
            } 
        }
        
        /// <summary>
        /// 20 characters, the same number as BuchNummerVon, BuchNummerBis and Kennzeichnung, but
        /// held in its own constant.
        /// </summary>
        public const int CFreitexttypMaxLength = 20;
        public int FreitexttypMaxLength => CFreitexttypMaxLength;

        public bool SetFreitexttypSafe(string newContent)
        {
            return SetFreitexttypSafe(newContent, false);
        }

        /// <summary>
        /// Throws before any change when a cut was needed and exceptOnCut is true. Otherwise it
        /// stores the fitted text and reports whether it was shortened.
        /// </summary>
        public bool SetFreitexttypSafe(string newContent, bool exceptOnCut)
        {
            bool wasCut;
            // The returned text is what gets assigned, so a caller passing more than 20 characters
            // may see a shorter value stored.
            var result = Utils.CutStringToLength(newContent, CFreitexttypMaxLength, out wasCut);

            // Property is still not changed if exception is thrown
            if (wasCut && exceptOnCut)
            {
                throw new StringPropertyToLongException() { PropertyName = CFieldFreitexttyp, MaxLength = CFreitexttypMaxLength };
            }

            // Assignment through the property records the edit and raises the notification.
            Freitexttyp = result;
            return wasCut;
        }

        public const string CFieldFreitexttyp = "Freitexttyp";
        #endregion

        #region BuchungsnummerVon
        /// <summary>
        /// Nullable int column. It is separate from the BuchNummerVon string, and the two are not
        /// kept in step.
        /// </summary>
        private int? _buchungsnummerVon;
        
        public virtual int? BuchungsnummerVon
        {
            get
            {
                return this._buchungsnummerVon;
            }
            set
            {
                if (this._buchungsnummerVon != value)
                {
                    this.BeginEdit<Bericht>(CFieldBuchungsnummerVon);
                    this._buchungsnummerVon = value;
                    base.OnPropertyChanged(null, CFieldBuchungsnummerVon);
                }
            } 
        }
        
        public const string CFieldBuchungsnummerVon = "BuchungsnummerVon";
        #endregion

        #region BuchungsnummerBis
        /// <summary>
        /// Nullable int; nothing here checks it against BuchungsnummerVon.
        /// </summary>
        private int? _buchungsnummerBis;
        
        public virtual int? BuchungsnummerBis
        {
            get
            {
                return this._buchungsnummerBis;
            }
            set
            {
                if (this._buchungsnummerBis != value)
                {
                    this.BeginEdit<Bericht>(CFieldBuchungsnummerBis);
                    this._buchungsnummerBis = value;
                    base.OnPropertyChanged(null, CFieldBuchungsnummerBis);
                }
            } 
        }
        
        public const string CFieldBuchungsnummerBis = "BuchungsnummerBis";
        #endregion

        #region BerichtSort
        /// <summary>
        /// Nullable int. It is separate from the Sort string column.
        /// </summary>
        private int? _berichtSort;
        
        public virtual int? BerichtSort
        {
            get
            {
                return this._berichtSort;
            }
            set
            {
                if (this._berichtSort != value)
                {
                    this.BeginEdit<Bericht>(CFieldBerichtSort);
                    this._berichtSort = value;
                    base.OnPropertyChanged(null, CFieldBerichtSort);
                }
            } 
        }
        
        public const string CFieldBerichtSort = "BerichtSort";
        #endregion

        #region Gestuft
        /// <summary>
        /// Nullable bool with three distinct states.
        /// </summary>
        private bool? _gestuft;
        
        public virtual bool? Gestuft
        {
            get
            {
                return this._gestuft;
            }
            set
            {
                if (this._gestuft != value)
                {
                    this.BeginEdit<Bericht>(CFieldGestuft);
                    this._gestuft = value;
                    base.OnPropertyChanged(null, CFieldGestuft);
                }
            } 
        }
        
        public const string CFieldGestuft = "Gestuft";
        #endregion

        #region Marks
        /// <summary>
        /// Nullable int stored as given.
        /// </summary>
        private int? _marks;
        
        public virtual int? Marks
        {
            get
            {
                return this._marks;
            }
            set
            {
                if (this._marks != value)
                {
                    this.BeginEdit<Bericht>(CFieldMarks);
                    this._marks = value;
                    base.OnPropertyChanged(null, CFieldMarks);
                }
            } 
        }
        
        public const string CFieldMarks = "Marks";
        #endregion

        #region BuchNummerVon
        /// <summary>
        /// String counterpart of BuchungsnummerVon, limited to 20 characters.
        /// </summary>
        private string _buchNummerVon;
        
        public virtual string BuchNummerVon
        {
            get
            {
                return this._buchNummerVon;
            }
            set
            {
                if (this._buchNummerVon != value)
                {
                    this.BeginEdit<Bericht>(CFieldBuchNummerVon);
                    // Same check-then-store sequence as the other limited strings, using
                    // BuchNummerVonMaxLength.
                    this.CheckStringLength(BuchNummerVonMaxLength, ref value, CFieldBuchNummerVon);
                    this._buchNummerVon = value;
                    base.OnPropertyChanged(null, CFieldBuchNummerVon);
                }
            } 
        }
        
        /// <summary>
        /// 20 characters; changing this value changes both the setter check and
        /// SetBuchNummerVonSafe.
        /// </summary>
        public const int CBuchNummerVonMaxLength = 20;
        public int BuchNummerVonMaxLength => CBuchNummerVonMaxLength;

        public bool SetBuchNummerVonSafe(string newContent)
        {
            return SetBuchNummerVonSafe(newContent, false);
        }

        /// <summary>
        /// Returns true if the stored value had to be shortened. With exceptOnCut true it throws
        /// instead and leaves BuchNummerVon unchanged.
        /// </summary>
        public bool SetBuchNummerVonSafe(string newContent, bool exceptOnCut)
        {
            bool wasCut;
            var result = Utils.CutStringToLength(newContent, CBuchNummerVonMaxLength, out wasCut);

            // Property is still not changed if exception is thrown
            if (wasCut && exceptOnCut)
            {
                throw new StringPropertyToLongException() { PropertyName = CFieldBuchNummerVon, MaxLength = CBuchNummerVonMaxLength };
            }

            // Goes through the property so the edit is tracked.
            BuchNummerVon = result;
            return wasCut;
        }

        public const string CFieldBuchNummerVon = "BuchNummerVon";
        #endregion

        #region BuchNummerBis
        /// <summary>
        /// Limited to 20 characters; nothing checks it against BuchNummerVon.
        /// </summary>
        private string _buchNummerBis;
        
        public virtual string BuchNummerBis
        {
            get
            {
                return this._buchNummerBis;
            }
            set
            {
                if (this._buchNummerBis != value)
                {
                    this.BeginEdit<Bericht>(CFieldBuchNummerBis);
                    this.CheckStringLength(BuchNummerBisMaxLength, ref value, CFieldBuchNummerBis);
                    this._buchNummerBis = value;
                    base.OnPropertyChanged(null, CFieldBuchNummerBis);
                }
            } 
        }
        
        /// <summary>
        /// 20 characters, held separately from CBuchNummerVonMaxLength.
        /// </summary>
        public const int CBuchNummerBisMaxLength = 20;
        public int BuchNummerBisMaxLength => CBuchNummerBisMaxLength;

        public bool SetBuchNummerBisSafe(string newContent)
        {
            return SetBuchNummerBisSafe(newContent, false);
        }

        /// <summary>
        /// Same cut, throw and assign sequence as SetBuchNummerVonSafe, with this field's name and
        /// limit.
        /// </summary>
        public bool SetBuchNummerBisSafe(string newContent, bool exceptOnCut)
        {
            bool wasCut;
            var result = Utils.CutStringToLength(newContent, CBuchNummerBisMaxLength, out wasCut);

            // Property is still not changed if exception is thrown
            if (wasCut && exceptOnCut)
            {
                throw new StringPropertyToLongException() { PropertyName = CFieldBuchNummerBis, MaxLength = CBuchNummerBisMaxLength };
            }

            BuchNummerBis = result;
            return wasCut;
        }

        public const string CFieldBuchNummerBis = "BuchNummerBis";
        #endregion

        #region Datum2
        /// <summary>
        /// Second set of date settings, parallel to Datum, DatumMin, DatumMax and Zeitraum.
        /// </summary>
        private int? _datum2;
        
        public virtual int? Datum2
        {
            get
            {
                return this._datum2;
            }
            set
            {
                if (this._datum2 != value)
                {
                    this.BeginEdit<Bericht>(CFieldDatum2);
                    this._datum2 = value;
                    base.OnPropertyChanged(null, CFieldDatum2);
                }
            } 
        }
        
        public const string CFieldDatum2 = "Datum2";
        #endregion

        #region DatumMin2
        /// <summary>
        /// Clamped like DatumMin.
        /// </summary>
        private DateTime? _datumMin2;
        
        public virtual DateTime? DatumMin2
        {
            get
            {
                return this._datumMin2;
            }
            set
            {
                // Same MinValue re-entry rule as DatumMin: a stored DateTime.MinValue always lets
                // the setter run and pass the new value through the clamp.
                if (this._datumMin2 == DateTime.MinValue || this._datumMin2 != value)
                {
                    this.BeginEdit<Bericht>(CFieldDatumMin2);
                    if (value != null)
                    {
                        if (value < PocoBase.MinPocoDate)
                        {
                            value = PocoBase.MinPocoDate;
                        }
                        else if (value > PocoBase.MaxPocoDate)
                        {
                            value = PocoBase.MaxPocoDate;
                        }
                    }
                    this._datumMin2 = value;
                    base.OnPropertyChanged(null, CFieldDatumMin2);
                }
            } 
        }
        
        public const string CFieldDatumMin2 = "DatumMin2";
        #endregion

        #region DatumMax2
        /// <summary>
        /// Clamped like DatumMax and not checked against DatumMin2.
        /// </summary>
        private DateTime? _datumMax2;
        
        public virtual DateTime? DatumMax2
        {
            get
            {
                return this._datumMax2;
            }
            set
            {
                // Runs when the value differs or when the stored value is DateTime.MinValue, then
                // clamps non-null values to the PocoBase range.
                if (this._datumMax2 == DateTime.MinValue || this._datumMax2 != value)
                {
                    this.BeginEdit<Bericht>(CFieldDatumMax2);
                    if (value != null)
                    {
                        if (value < PocoBase.MinPocoDate)
                        {
                            value = PocoBase.MinPocoDate;
                        }
                        else if (value > PocoBase.MaxPocoDate)
                        {
                            value = PocoBase.MaxPocoDate;
                        }
                    }
                    this._datumMax2 = value;
                    base.OnPropertyChanged(null, CFieldDatumMax2);
                }
            } 
        }
        
        public const string CFieldDatumMax2 = "DatumMax2";
        #endregion

        #region Zeitraum2
        /// <summary>
        /// Nullable int stored as given.
        /// </summary>
        private int? _zeitraum2;
        
        public virtual int? Zeitraum2
        {
            get
            {
                return this._zeitraum2;
            }
            set
            {
                if (this._zeitraum2 != value)
                {
                    this.BeginEdit<Bericht>(CFieldZeitraum2);
                    this._zeitraum2 = value;
                    base.OnPropertyChanged(null, CFieldZeitraum2);
                }
            } 
        }
        
        public const string CFieldZeitraum2 = "Zeitraum2";
        #endregion

        #region Ansicht
        /// <summary>
        /// Nullable int stored as given.
        /// </summary>
        private int? _ansicht;
        
        public virtual int? Ansicht
        {
            get
            {
                return this._ansicht;
            }
            set
            {
                if (this._ansicht != value)
                {
                    this.BeginEdit<Bericht>(CFieldAnsicht);
                    this._ansicht = value;
                    base.OnPropertyChanged(null, CFieldAnsicht);
                }
            } 
        }
        
        public const string CFieldAnsicht = "Ansicht";
        #endregion

        #region ArtKonto
        /// <summary>
        /// Nullable int. It is a separate column from the Art and Konto strings.
        /// </summary>
        private int? _artKonto;
        
        public virtual int? ArtKonto
        {
            get
            {
                return this._artKonto;
            }
            set
            {
                if (this._artKonto != value)
                {
                    this.BeginEdit<Bericht>(CFieldArtKonto);
                    this._artKonto = value;
                    base.OnPropertyChanged(null, CFieldArtKonto);
                }
            } 
        }
        
        public const string CFieldArtKonto = "ArtKonto";
        #endregion

        #region ZeigeUmbuchung
        /// <summary>
        /// Nullable bool; null and false are distinct for change detection.
        /// </summary>
        private bool? _zeigeUmbuchung;
        
        public virtual bool? ZeigeUmbuchung
        {
            get
            {
                return this._zeigeUmbuchung;
            }
            set
            {
                if (this._zeigeUmbuchung != value)
                {
                    this.BeginEdit<Bericht>(CFieldZeigeUmbuchung);
                    this._zeigeUmbuchung = value;
                    base.OnPropertyChanged(null, CFieldZeigeUmbuchung);
                }
            } 
        }
        
        public const string CFieldZeigeUmbuchung = "ZeigeUmbuchung";
        #endregion

        #region ZeigeSplitbuchung
        /// <summary>
        /// Nullable bool with the same handling as ZeigeUmbuchung.
        /// </summary>
        private bool? _zeigeSplitbuchung;
        
        public virtual bool? ZeigeSplitbuchung
        {
            get
            {
                return this._zeigeSplitbuchung;
            }
            set
            {
                if (this._zeigeSplitbuchung != value)
                {
                    this.BeginEdit<Bericht>(CFieldZeigeSplitbuchung);
                    this._zeigeSplitbuchung = value;
                    base.OnPropertyChanged(null, CFieldZeigeSplitbuchung);
                }
            } 
        }
        
        public const string CFieldZeigeSplitbuchung = "ZeigeSplitbuchung";
        #endregion

        #region LinesPerRow
        /// <summary>
        /// Nullable int with no range check, so zero or negative values are stored as given.
        /// </summary>
        private int? _linesPerRow;
        
        public virtual int? LinesPerRow
        {
            get
            {
                return this._linesPerRow;
            }
            set
            {
                if (this._linesPerRow != value)
                {
                    this.BeginEdit<Bericht>(CFieldLinesPerRow);
                    this._linesPerRow = value;
                    base.OnPropertyChanged(null, CFieldLinesPerRow);
                }
            } 
        }
        
        public const string CFieldLinesPerRow = "LinesPerRow";
        #endregion

        #region TreeView
        /// <summary>
        /// Nullable bool with three distinct states.
        /// </summary>
        private bool? _treeView;
        
        public virtual bool? TreeView
        {
            get
            {
                return this._treeView;
            }
            set
            {
                if (this._treeView != value)
                {
                    this.BeginEdit<Bericht>(CFieldTreeView);
                    this._treeView = value;
                    base.OnPropertyChanged(null, CFieldTreeView);
                }
            } 
        }
        
        public const string CFieldTreeView = "TreeView";
        #endregion

        #region Kennzeichnung
        /// <summary>
        /// Limited to CKennzeichnungMaxLength (20) characters.
        /// </summary>
        private string _kennzeichnung;
        
        public virtual string Kennzeichnung
        {
            get
            {
                return this._kennzeichnung;
            }
            set
            {
                if (this._kennzeichnung != value)
                {
                    this.BeginEdit<Bericht>(CFieldKennzeichnung);
                    this.CheckStringLength(KennzeichnungMaxLength, ref value, CFieldKennzeichnung);
                    this._kennzeichnung = value;
                    base.OnPropertyChanged(null, CFieldKennzeichnung);
                }
            } 
        }
        
        /// <summary>
        /// 20 characters; used by KennzeichnungMaxLength and SetKennzeichnungSafe.
        /// </summary>
        public const int CKennzeichnungMaxLength = 20;
        public int KennzeichnungMaxLength => CKennzeichnungMaxLength;

        public bool SetKennzeichnungSafe(string newContent)
        {
            return SetKennzeichnungSafe(newContent, false);
        }

        /// <summary>
        /// When exceptOnCut is true and the text needs cutting, StringPropertyToLongException names
        /// "Kennzeichnung" with MaxLength 20 and nothing is stored. Otherwise the fitted text is
        /// assigned and the cut flag returned.
        /// </summary>
        public bool SetKennzeichnungSafe(string newContent, bool exceptOnCut)
        {
            bool wasCut;
            var result = Utils.CutStringToLength(newContent, CKennzeichnungMaxLength, out wasCut);

            // Property is still not changed if exception is thrown
            if (wasCut && exceptOnCut)
            {
                throw new StringPropertyToLongException() { PropertyName = CFieldKennzeichnung, MaxLength = CKennzeichnungMaxLength };
            }

            Kennzeichnung = result;
            return wasCut;
        }

        public const string CFieldKennzeichnung = "Kennzeichnung";
        #endregion

        #region GelesenStatus
        /// <summary>
        /// Nullable int stored as given.
        /// </summary>
        private int? _gelesenStatus;
        
        public virtual int? GelesenStatus
        {
            get
            {
                return this._gelesenStatus;
            }
            set
            {
                if (this._gelesenStatus != value)
                {
                    this.BeginEdit<Bericht>(CFieldGelesenStatus);
                    this._gelesenStatus = value;
                    base.OnPropertyChanged(null, CFieldGelesenStatus);
                }
            } 
        }
        
        public const string CFieldGelesenStatus = "GelesenStatus";
        #endregion

        #region LastschriftStatus
        /// <summary>
        /// Nullable int stored as given.
        /// </summary>
        private int? _lastschriftStatus;
        
        public virtual int? LastschriftStatus
        {
            get
            {
                return this._lastschriftStatus;
            }
            set
            {
                if (this._lastschriftStatus != value)
                {
                    this.BeginEdit<Bericht>(CFieldLastschriftStatus);
                    this._lastschriftStatus = value;
                    base.OnPropertyChanged(null, CFieldLastschriftStatus);
                }
            } 
        }
        
        public const string CFieldLastschriftStatus = "LastschriftStatus";
        #endregion

        #region ZeigeKategorie1Keine
        /// <summary>
        /// ZeigeKategorie1Keine to ZeigeKategorie5Keine are five independent nullable bools paired
        /// by name with Kategorie1 to Kategorie5. The setters do not link them to those string
        /// columns.
        /// </summary>
        private bool? _zeigeKategorie1Keine;
        
        public virtual bool? ZeigeKategorie1Keine
        {
            get
            {
                return this._zeigeKategorie1Keine;
            }
            set
            {
                if (this._zeigeKategorie1Keine != value)
                {
                    this.BeginEdit<Bericht>(CFieldZeigeKategorie1Keine);
                    this._zeigeKategorie1Keine = value;
                    base.OnPropertyChanged(null, CFieldZeigeKategorie1Keine);
                }
            } 
        }
        
        public const string CFieldZeigeKategorie1Keine = "ZeigeKategorie1Keine";
        #endregion

        #region ZeigeKategorie2Keine
        private bool? _zeigeKategorie2Keine;
        
        public virtual bool? ZeigeKategorie2Keine
        {
            get
            {
                return this._zeigeKategorie2Keine;
            }
            set
            {
                if (this._zeigeKategorie2Keine != value)
                {
                    this.BeginEdit<Bericht>(CFieldZeigeKategorie2Keine);
                    this._zeigeKategorie2Keine = value;
                    base.OnPropertyChanged(null, CFieldZeigeKategorie2Keine);
                }
            } 
        }
        
        public const string CFieldZeigeKategorie2Keine = "ZeigeKategorie2Keine";
        #endregion

        #region ZeigeKategorie3Keine
        private bool? _zeigeKategorie3Keine;
        
        public virtual bool? ZeigeKategorie3Keine
        {
            get
            {
                return this._zeigeKategorie3Keine;
            }
            set
            {
                if (this._zeigeKategorie3Keine != value)
                {
                    this.BeginEdit<Bericht>(CFieldZeigeKategorie3Keine);
                    this._zeigeKategorie3Keine = value;
                    base.OnPropertyChanged(null, CFieldZeigeKategorie3Keine);
                }
            } 
        }
        
        public const string CFieldZeigeKategorie3Keine = "ZeigeKategorie3Keine";
        #endregion

        #region ZeigeKategorie4Keine
        private bool? _zeigeKategorie4Keine;
        
        public virtual bool? ZeigeKategorie4Keine
        {
            get
            {
                return this._zeigeKategorie4Keine;
            }
            set
            {
                if (this._zeigeKategorie4Keine != value)
                {
                    this.BeginEdit<Bericht>(CFieldZeigeKategorie4Keine);
                    this._zeigeKategorie4Keine = value;
                    base.OnPropertyChanged(null, CFieldZeigeKategorie4Keine);
                }
            } 
        }
        
        public const string CFieldZeigeKategorie4Keine = "ZeigeKategorie4Keine";
        #endregion

        #region ZeigeKategorie5Keine
        /// <summary>
        /// Last of the five flags, handled the same way as ZeigeKategorie1Keine.
        /// </summary>
        private bool? _zeigeKategorie5Keine;
        
        public virtual bool? ZeigeKategorie5Keine
        {
            get
            {
                return this._zeigeKategorie5Keine;
            }
            set
            {
                if (this._zeigeKategorie5Keine != value)
                {
                    this.BeginEdit<Bericht>(CFieldZeigeKategorie5Keine);
                    this._zeigeKategorie5Keine = value;
                    base.OnPropertyChanged(null, CFieldZeigeKategorie5Keine);
                }
            } 
        }
        
        public const string CFieldZeigeKategorie5Keine = "ZeigeKategorie5Keine";
        #endregion

        #region Depots
        /// <summary>
        /// Unlimited string stored as given.
        /// </summary>
        private string _depots;
        
        public virtual string Depots
        {
            get
            {
                return this._depots;
            }
            set
            {
                if (this._depots != value)
                {
                    this.BeginEdit<Bericht>(CFieldDepots);
                    this._depots = value;
                    base.OnPropertyChanged(null, CFieldDepots);
                }
            } 
        }
        
        public bool SetDepotsSafe(string newContent)
        {
            return SetDepotsSafe(newContent, false);
        }

        /// <summary>
        /// exceptOnCut has no effect, and the result is false in every case.
        /// </summary>
        public bool SetDepotsSafe(string newContent, bool exceptOnCut)
        {
            Depots = newContent; 
            return false;
        }


        public const string CFieldDepots = "Depots";
        #endregion

        #region ZeigeAktienGewinn
        /// <summary>
        /// ZeigeAktienGewinn, ZeigeAktienVerlust and ZeigeAktienBestand are independent nullable
        /// bools, each with its own edit tracking.
        /// </summary>
        private bool? _zeigeAktienGewinn;
        
        public virtual bool? ZeigeAktienGewinn
        {
            get
            {
                return this._zeigeAktienGewinn;
            }
            set
            {
                if (this._zeigeAktienGewinn != value)
                {
                    this.BeginEdit<Bericht>(CFieldZeigeAktienGewinn);
                    this._zeigeAktienGewinn = value;
                    base.OnPropertyChanged(null, CFieldZeigeAktienGewinn);
                }
            } 
        }
        
        public const string CFieldZeigeAktienGewinn = "ZeigeAktienGewinn";
        #endregion

        #region ZeigeAktienVerlust
        private bool? _zeigeAktienVerlust;
        
        public virtual bool? ZeigeAktienVerlust
        {
            get
            {
                return this._zeigeAktienVerlust;
            }
            set
            {
                if (this._zeigeAktienVerlust != value)
                {
                    this.BeginEdit<Bericht>(CFieldZeigeAktienVerlust);
                    this._zeigeAktienVerlust = value;
                    base.OnPropertyChanged(null, CFieldZeigeAktienVerlust);
                }
            } 
        }
        
        public const string CFieldZeigeAktienVerlust = "ZeigeAktienVerlust";
        #endregion

        #region ZeigeAktienBestand
        private bool? _zeigeAktienBestand;
        
        public virtual bool? ZeigeAktienBestand
        {
            get
            {
                return this._zeigeAktienBestand;
            }
            set
            {
                if (this._zeigeAktienBestand != value)
                {
                    this.BeginEdit<Bericht>(CFieldZeigeAktienBestand);
                    this._zeigeAktienBestand = value;
                    base.OnPropertyChanged(null, CFieldZeigeAktienBestand);
                }
            } 
        }
        
        public const string CFieldZeigeAktienBestand = "ZeigeAktienBestand";
        #endregion

        #region Aufsummieren
        /// <summary>
        /// Nullable bool stored as given.
        /// </summary>
        private bool? _aufsummieren;
        
        public virtual bool? Aufsummieren
        {
            get
            {
                return this._aufsummieren;
            }
            set
            {
                if (this._aufsummieren != value)
                {
                    this.BeginEdit<Bericht>(CFieldAufsummieren);
                    this._aufsummieren = value;
                    base.OnPropertyChanged(null, CFieldAufsummieren);
                }
            } 
        }
        
        public const string CFieldAufsummieren = "Aufsummieren";
        #endregion

        #region NurVerwendeteKategorien
        /// <summary>
        /// Nullable bool stored as given.
        /// </summary>
        private bool? _nurVerwendeteKategorien;
        
        public virtual bool? NurVerwendeteKategorien
        {
            get
            {
                return this._nurVerwendeteKategorien;
            }
            set
            {
                if (this._nurVerwendeteKategorien != value)
                {
                    this.BeginEdit<Bericht>(CFieldNurVerwendeteKategorien);
                    this._nurVerwendeteKategorien = value;
                    base.OnPropertyChanged(null, CFieldNurVerwendeteKategorien);
                }
            } 
        }
        
        public const string CFieldNurVerwendeteKategorien = "NurVerwendeteKategorien";
        #endregion

        #region SSMA_TimeStamp
        /// <summary>
        /// Row-version bytes. GetRowVersion and SetRowVersion convert them to and from a ulong.
        /// </summary>
        private byte[] _sSMA_TimeStamp;
        
        public virtual byte[] SSMA_TimeStamp
        {
            get
            {
                return this._sSMA_TimeStamp;
            }
            set
            {
                // Arrays compared with != would only match by reference, so
                // StructuralEqualityComparer compares them element by element. Assigning a new
                // array with the same bytes records no edit; two nulls compare equal, and null
                // against any array does not.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(this._sSMA_TimeStamp, value))
                {
                    this.BeginEdit<Bericht>(CFieldSSMA_TimeStamp);
                    // Stores the caller's array reference, not a copy. Later writes into that
                    // array by the caller show up here without any edit being recorded.
                    this._sSMA_TimeStamp = value;
                    base.OnPropertyChanged(null, CFieldSSMA_TimeStamp);
                }
            } 
        }
        
        /// <summary>
        /// Also the column name read by GetOrdinal, like the other CField name constants.
        /// </summary>
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
        #endregion

        #region ICopyable
        /// <summary>
        /// Supplies a new, empty Bericht typed as PocoBase; no field values are copied into it
        /// here.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new Bericht();
        }
        #endregion

        #region IChangeTracking
        /// <summary>
        /// Only forwards to the base implementation; this class adds nothing of its own to restore.
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();
        }
        #endregion

        #region ITrackRowVersion
        /// <summary>
        /// Reads through the SSMA_TimeStamp property and turns its bytes into a ulong with
        /// PocoBase.ConvertByteArrayToUInt64.
        /// </summary>
        protected override ulong GetRowVersion()
        {
			return PocoBase.ConvertByteArrayToUInt64(this.SSMA_TimeStamp);
        }

        /// <summary>
        /// Writes through the property, so a byte sequence that differs from the stored one records
        /// an edit and notifies. An equal sequence is ignored by the structural comparison in the
        /// setter.
        /// </summary>
        protected override void SetRowVersion(ulong rowVersion)
        {
			// A fresh array is produced from the ulong, so the stored array is not shared with the
			// caller.
			this.SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
        }
        #endregion 

        #region ResetDependendSets
        /// <summary>
        /// Only forwards to the base implementation.
        /// </summary>
        public override void ResetDependendSets()
        {
            base.ResetDependendSets(); 
        }
        #endregion

        #region ICopyable
        /// <summary>
        /// Copies every backing field to the destination directly, bypassing the setters. The
        /// destination gets no BeginEdit, no change notification, no length check and no date
        /// clamping, even if the source holds out-of-range values.
        /// </summary>
        public override void CopyTo(IPocoBase destination)
        {
            // The as-cast is made first but only used after the is-check below confirms the type.
            var typedDestination = destination as Bericht;
            // A null destination also fails this test, so null raises InvalidCastException rather
            // than NullReferenceException.
            if (!(destination is Bericht))
            {
                throw new InvalidCastException();
            }

            // The raw field is copied, not BerichtID, so copying a new source that has no id does
            // not assign one through the lazy getter.
            typedDestination._berichtID = this._berichtID;
            typedDestination._berichtTitel = this._berichtTitel;
            typedDestination._berichtBeschreibung = this._berichtBeschreibung;
            typedDestination._berichtTyp = this._berichtTyp;
            typedDestination._felder = this._felder;
            typedDestination._sort = this._sort;
            typedDestination._anzeige = this._anzeige;
            typedDestination._felderbreite = this._felderbreite;
            typedDestination._diagrammLegende = this._diagrammLegende;
            typedDestination._b3D = this._b3D;
            typedDestination._legendePosition = this._legendePosition;
            typedDestination._linienanzeigen = this._linienanzeigen;
            typedDestination._restsumme = this._restsumme;
            typedDestination._berichtForm = this._berichtForm;
            typedDestination._berichtIcon = this._berichtIcon;
            typedDestination._vertikal = this._vertikal;
            typedDestination._horizontal = this._horizontal;
            typedDestination._horizontal2 = this._horizontal2;
            typedDestination._detailBerichtArt = this._detailBerichtArt;
            typedDestination._datum = this._datum;
            // The date fields are copied unclamped; the destination holds exactly what the source
            // held.
            typedDestination._datumMin = this._datumMin;
            typedDestination._datumMax = this._datumMax;
            typedDestination._zeitraum = this._zeitraum;
            typedDestination._betragWaehrung = this._betragWaehrung;
            typedDestination._betragEinAus = this._betragEinAus;
            typedDestination._betragTyp = this._betragTyp;
            typedDestination._betragFilterBuchung = this._betragFilterBuchung;
            typedDestination._betragMin = this._betragMin;
            typedDestination._betragMax = this._betragMax;
            typedDestination._gesamtverlauf = this._gesamtverlauf;
            typedDestination._empfaengerFilter = this._empfaengerFilter;
            typedDestination._empfaenger = this._empfaenger;
            typedDestination._konto = this._konto;
            typedDestination._kontengruppe = this._kontengruppe;
            typedDestination._art = this._art;
            typedDestination._standort = this._standort;
            typedDestination._kategorie1 = this._kategorie1;
            typedDestination._kategorie2 = this._kategorie2;
            typedDestination._kategorie3 = this._kategorie3;
            typedDestination._kategorie4 = this._kategorie4;
            typedDestination._kategorie5 = this._kategorie5;
            typedDestination._mwst = this._mwst;
            typedDestination._freitext = this._freitext;
            typedDestination._freitexttyp = this._freitexttyp;
            typedDestination._buchungsnummerVon = this._buchungsnummerVon;
            typedDestination._buchungsnummerBis = this._buchungsnummerBis;
            typedDestination._berichtSort = this._berichtSort;
            typedDestination._gestuft = this._gestuft;
            typedDestination._marks = this._marks;
            typedDestination._buchNummerVon = this._buchNummerVon;
            typedDestination._buchNummerBis = this._buchNummerBis;
            typedDestination._datum2 = this._datum2;
            typedDestination._datumMin2 = this._datumMin2;
            typedDestination._datumMax2 = this._datumMax2;
            typedDestination._zeitraum2 = this._zeitraum2;
            typedDestination._ansicht = this._ansicht;
            typedDestination._artKonto = this._artKonto;
            typedDestination._zeigeUmbuchung = this._zeigeUmbuchung;
            typedDestination._zeigeSplitbuchung = this._zeigeSplitbuchung;
            typedDestination._linesPerRow = this._linesPerRow;
            typedDestination._treeView = this._treeView;
            typedDestination._kennzeichnung = this._kennzeichnung;
            typedDestination._gelesenStatus = this._gelesenStatus;
            typedDestination._lastschriftStatus = this._lastschriftStatus;
            typedDestination._zeigeKategorie1Keine = this._zeigeKategorie1Keine;
            typedDestination._zeigeKategorie2Keine = this._zeigeKategorie2Keine;
            typedDestination._zeigeKategorie3Keine = this._zeigeKategorie3Keine;
            typedDestination._zeigeKategorie4Keine = this._zeigeKategorie4Keine;
            typedDestination._zeigeKategorie5Keine = this._zeigeKategorie5Keine;
            typedDestination._depots = this._depots;
            typedDestination._zeigeAktienGewinn = this._zeigeAktienGewinn;
            typedDestination._zeigeAktienVerlust = this._zeigeAktienVerlust;
            typedDestination._zeigeAktienBestand = this._zeigeAktienBestand;
            typedDestination._aufsummieren = this._aufsummieren;
            typedDestination._nurVerwendeteKategorien = this._nurVerwendeteKategorien;
            // Arrays are reference types, so after this line source and destination share the same
            // timestamp array.
            typedDestination._sSMA_TimeStamp = this._sSMA_TimeStamp;
        }
        #endregion

        #region Field index properties
        /// <summary>
        /// Column ordinals cached by InitFieldIdxDict from the first reader it receives. They are
        /// static, so every Bericht uses them, and they stay 0 until that method has run.
        /// </summary>
        public static int IdxBerichtID
        {
            get; private set;
        }
        public static int IdxBerichtTitel
        {
            get; private set;
        }
        public static int IdxBerichtBeschreibung
        {
            get; private set;
        }
        public static int IdxBerichtTyp
        {
            get; private set;
        }
        public static int IdxFelder
        {
            get; private set;
        }
        public static int IdxSort
        {
            get; private set;
        }
        public static int IdxAnzeige
        {
            get; private set;
        }
        public static int IdxFelderbreite
        {
            get; private set;
        }
        public static int IdxDiagrammLegende
        {
            get; private set;
        }
        public static int Idxb3D
        {
            get; private set;
        }
        public static int IdxLegendePosition
        {
            get; private set;
        }
        public static int IdxLinienanzeigen
        {
            get; private set;
        }
        public static int IdxRestsumme
        {
            get; private set;
        }
        public static int IdxBerichtForm
        {
            get; private set;
        }
        public static int IdxBerichtIcon
        {
            get; private set;
        }
        public static int IdxVertikal
        {
            get; private set;
        }
        public static int IdxHorizontal
        {
            get; private set;
        }
        public static int IdxHorizontal2
        {
            get; private set;
        }
        public static int IdxDetailBerichtArt
        {
            get; private set;
        }
        public static int IdxDatum
        {
            get; private set;
        }
        public static int IdxDatumMin
        {
            get; private set;
        }
        public static int IdxDatumMax
        {
            get; private set;
        }
        public static int IdxZeitraum
        {
            get; private set;
        }
        public static int IdxBetragWaehrung
        {
            get; private set;
        }
        public static int IdxBetragEinAus
        {
            get; private set;
        }
        public static int IdxBetragTyp
        {
            get; private set;
        }
        public static int IdxBetragFilterBuchung
        {
            get; private set;
        }
        public static int IdxBetragMin
        {
            get; private set;
        }
        public static int IdxBetragMax
        {
            get; private set;
        }
        public static int IdxGesamtverlauf
        {
            get; private set;
        }
        public static int IdxEmpfaengerFilter
        {
            get; private set;
        }
        public static int IdxEmpfaenger
        {
            get; private set;
        }
        public static int IdxKonto
        {
            get; private set;
        }
        public static int IdxKontengruppe
        {
            get; private set;
        }
        public static int IdxArt
        {
            get; private set;
        }
        public static int IdxStandort
        {
            get; private set;
        }
        public static int IdxKategorie1
        {
            get; private set;
        }
        public static int IdxKategorie2
        {
            get; private set;
        }
        public static int IdxKategorie3
        {
            get; private set;
        }
        public static int IdxKategorie4
        {
            get; private set;
        }
        public static int IdxKategorie5
        {
            get; private set;
        }
        public static int IdxMwst
        {
            get; private set;
        }
        public static int IdxFreitext
        {
            get; private set;
        }
        public static int IdxFreitexttyp
        {
            get; private set;
        }
        public static int IdxBuchungsnummerVon
        {
            get; private set;
        }
        public static int IdxBuchungsnummerBis
        {
            get; private set;
        }
        public static int IdxBerichtSort
        {
            get; private set;
        }
        public static int IdxGestuft
        {
            get; private set;
        }
        public static int IdxMarks
        {
            get; private set;
        }
        public static int IdxBuchNummerVon
        {
            get; private set;
        }
        public static int IdxBuchNummerBis
        {
            get; private set;
        }
        public static int IdxDatum2
        {
            get; private set;
        }
        public static int IdxDatumMin2
        {
            get; private set;
        }
        public static int IdxDatumMax2
        {
            get; private set;
        }
        public static int IdxZeitraum2
        {
            get; private set;
        }
        public static int IdxAnsicht
        {
            get; private set;
        }
        public static int IdxArtKonto
        {
            get; private set;
        }
        public static int IdxZeigeUmbuchung
        {
            get; private set;
        }
        public static int IdxZeigeSplitbuchung
        {
            get; private set;
        }
        public static int IdxLinesPerRow
        {
            get; private set;
        }
        public static int IdxTreeView
        {
            get; private set;
        }
        public static int IdxKennzeichnung
        {
            get; private set;
        }
        public static int IdxGelesenStatus
        {
            get; private set;
        }
        public static int IdxLastschriftStatus
        {
            get; private set;
        }
        public static int IdxZeigeKategorie1Keine
        {
            get; private set;
        }
        public static int IdxZeigeKategorie2Keine
        {
            get; private set;
        }
        public static int IdxZeigeKategorie3Keine
        {
            get; private set;
        }
        public static int IdxZeigeKategorie4Keine
        {
            get; private set;
        }
        public static int IdxZeigeKategorie5Keine
        {
            get; private set;
        }
        public static int IdxDepots
        {
            get; private set;
        }
        public static int IdxZeigeAktienGewinn
        {
            get; private set;
        }
        public static int IdxZeigeAktienVerlust
        {
            get; private set;
        }
        public static int IdxZeigeAktienBestand
        {
            get; private set;
        }
        public static int IdxAufsummieren
        {
            get; private set;
        }
        public static int IdxNurVerwendeteKategorien
        {
            get; private set;
        }
        /// <summary>
        /// Ordinal of the timestamp column, set like all the other Idx properties.
        /// </summary>
        public static int IdxSSMA_TimeStamp
        {
            get; private set;
        }
        #endregion

        #region CFieldIdxDict
        /// <summary>
        /// Maps each CField name to its reader ordinal. Null means the map has not been built yet
        /// or was cleared by the cleanup registered in InitFieldIdxDict, and that null is what
        /// triggers a rebuild.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict
        {
            get; private set;
        }

        /// <summary>
        /// Lets base-class code look up ordinals by column name without knowing this type's static
        /// members. It returns null until the map has been built.
        /// </summary>
        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            return CFieldIdxDict;
        }
        #endregion

        #region InitFieldIdxDict
        /// <summary>
        /// Builds the static ordinal map and fills every Idx property from the reader's schema.
        /// </summary>
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Once the map exists, later calls return at once, even with a different reader. Every
            // reader used to load Bericht must therefore return the columns in the same order as
            // the first one.
            if (CFieldIdxDict != null)
            {
                return;
            }

            // This check comes after the early return, so a null reader is only rejected while the
            // map still has to be built.
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // Registers a cleanup that sets the map back to null so the next load rebuilds it. The
            // Idx properties are not reset and keep their values until that rebuild overwrites
            // them.
            PocoBase.CleanupList.Add(new PocoClassCleanup(
            () =>
            {
                // Only the dictionary is cleared; InternalLoadDataFromReader sees the null and
                // calls this method again.
                CFieldIdxDict = null;
            }));

            // Each CField constant is added exactly once; Dictionary.Add throws on a duplicate
            // key, so these names must stay distinct.
            CFieldIdxDict = new Dictionary<string, int>();

            // GetOrdinal resolves the column by name, so the select can list columns in any order.
            // A missing column makes the reader throw rather than return an ordinal.
            IdxBerichtID = reader.GetOrdinal(CFieldBerichtID);
            // The dictionary and the Idx property receive the same ordinal, so lookups by name and
            // by property agree.
            CFieldIdxDict.Add(CFieldBerichtID, IdxBerichtID);

            IdxBerichtTitel = reader.GetOrdinal(CFieldBerichtTitel);
            CFieldIdxDict.Add(CFieldBerichtTitel, IdxBerichtTitel);

            IdxBerichtBeschreibung = reader.GetOrdinal(CFieldBerichtBeschreibung);
            CFieldIdxDict.Add(CFieldBerichtBeschreibung, IdxBerichtBeschreibung);

            IdxBerichtTyp = reader.GetOrdinal(CFieldBerichtTyp);
            CFieldIdxDict.Add(CFieldBerichtTyp, IdxBerichtTyp);

            IdxFelder = reader.GetOrdinal(CFieldFelder);
            CFieldIdxDict.Add(CFieldFelder, IdxFelder);

            IdxSort = reader.GetOrdinal(CFieldSort);
            CFieldIdxDict.Add(CFieldSort, IdxSort);

            IdxAnzeige = reader.GetOrdinal(CFieldAnzeige);
            CFieldIdxDict.Add(CFieldAnzeige, IdxAnzeige);

            IdxFelderbreite = reader.GetOrdinal(CFieldFelderbreite);
            CFieldIdxDict.Add(CFieldFelderbreite, IdxFelderbreite);

            IdxDiagrammLegende = reader.GetOrdinal(CFieldDiagrammLegende);
            CFieldIdxDict.Add(CFieldDiagrammLegende, IdxDiagrammLegende);

            Idxb3D = reader.GetOrdinal(CFieldb3D);
            CFieldIdxDict.Add(CFieldb3D, Idxb3D);

            IdxLegendePosition = reader.GetOrdinal(CFieldLegendePosition);
            CFieldIdxDict.Add(CFieldLegendePosition, IdxLegendePosition);

            IdxLinienanzeigen = reader.GetOrdinal(CFieldLinienanzeigen);
            CFieldIdxDict.Add(CFieldLinienanzeigen, IdxLinienanzeigen);

            IdxRestsumme = reader.GetOrdinal(CFieldRestsumme);
            CFieldIdxDict.Add(CFieldRestsumme, IdxRestsumme);

            IdxBerichtForm = reader.GetOrdinal(CFieldBerichtForm);
            CFieldIdxDict.Add(CFieldBerichtForm, IdxBerichtForm);

            IdxBerichtIcon = reader.GetOrdinal(CFieldBerichtIcon);
            CFieldIdxDict.Add(CFieldBerichtIcon, IdxBerichtIcon);

            IdxVertikal = reader.GetOrdinal(CFieldVertikal);
            CFieldIdxDict.Add(CFieldVertikal, IdxVertikal);

            IdxHorizontal = reader.GetOrdinal(CFieldHorizontal);
            CFieldIdxDict.Add(CFieldHorizontal, IdxHorizontal);

            IdxHorizontal2 = reader.GetOrdinal(CFieldHorizontal2);
            CFieldIdxDict.Add(CFieldHorizontal2, IdxHorizontal2);

            IdxDetailBerichtArt = reader.GetOrdinal(CFieldDetailBerichtArt);
            CFieldIdxDict.Add(CFieldDetailBerichtArt, IdxDetailBerichtArt);

            IdxDatum = reader.GetOrdinal(CFieldDatum);
            CFieldIdxDict.Add(CFieldDatum, IdxDatum);

            IdxDatumMin = reader.GetOrdinal(CFieldDatumMin);
            CFieldIdxDict.Add(CFieldDatumMin, IdxDatumMin);

            IdxDatumMax = reader.GetOrdinal(CFieldDatumMax);
            CFieldIdxDict.Add(CFieldDatumMax, IdxDatumMax);

            IdxZeitraum = reader.GetOrdinal(CFieldZeitraum);
            CFieldIdxDict.Add(CFieldZeitraum, IdxZeitraum);

            IdxBetragWaehrung = reader.GetOrdinal(CFieldBetragWaehrung);
            CFieldIdxDict.Add(CFieldBetragWaehrung, IdxBetragWaehrung);

            IdxBetragEinAus = reader.GetOrdinal(CFieldBetragEinAus);
            CFieldIdxDict.Add(CFieldBetragEinAus, IdxBetragEinAus);

            IdxBetragTyp = reader.GetOrdinal(CFieldBetragTyp);
            CFieldIdxDict.Add(CFieldBetragTyp, IdxBetragTyp);

            IdxBetragFilterBuchung = reader.GetOrdinal(CFieldBetragFilterBuchung);
            CFieldIdxDict.Add(CFieldBetragFilterBuchung, IdxBetragFilterBuchung);

            IdxBetragMin = reader.GetOrdinal(CFieldBetragMin);
            CFieldIdxDict.Add(CFieldBetragMin, IdxBetragMin);

            IdxBetragMax = reader.GetOrdinal(CFieldBetragMax);
            CFieldIdxDict.Add(CFieldBetragMax, IdxBetragMax);

            IdxGesamtverlauf = reader.GetOrdinal(CFieldGesamtverlauf);
            CFieldIdxDict.Add(CFieldGesamtverlauf, IdxGesamtverlauf);

            IdxEmpfaengerFilter = reader.GetOrdinal(CFieldEmpfaengerFilter);
            CFieldIdxDict.Add(CFieldEmpfaengerFilter, IdxEmpfaengerFilter);

            IdxEmpfaenger = reader.GetOrdinal(CFieldEmpfaenger);
            CFieldIdxDict.Add(CFieldEmpfaenger, IdxEmpfaenger);

            IdxKonto = reader.GetOrdinal(CFieldKonto);
            CFieldIdxDict.Add(CFieldKonto, IdxKonto);

            IdxKontengruppe = reader.GetOrdinal(CFieldKontengruppe);
            CFieldIdxDict.Add(CFieldKontengruppe, IdxKontengruppe);

            IdxArt = reader.GetOrdinal(CFieldArt);
            CFieldIdxDict.Add(CFieldArt, IdxArt);

            IdxStandort = reader.GetOrdinal(CFieldStandort);
            CFieldIdxDict.Add(CFieldStandort, IdxStandort);

            IdxKategorie1 = reader.GetOrdinal(CFieldKategorie1);
            CFieldIdxDict.Add(CFieldKategorie1, IdxKategorie1);

            IdxKategorie2 = reader.GetOrdinal(CFieldKategorie2);
            CFieldIdxDict.Add(CFieldKategorie2, IdxKategorie2);

            IdxKategorie3 = reader.GetOrdinal(CFieldKategorie3);
            CFieldIdxDict.Add(CFieldKategorie3, IdxKategorie3);

            IdxKategorie4 = reader.GetOrdinal(CFieldKategorie4);
            CFieldIdxDict.Add(CFieldKategorie4, IdxKategorie4);

            IdxKategorie5 = reader.GetOrdinal(CFieldKategorie5);
            CFieldIdxDict.Add(CFieldKategorie5, IdxKategorie5);

            IdxMwst = reader.GetOrdinal(CFieldMwst);
            CFieldIdxDict.Add(CFieldMwst, IdxMwst);

            IdxFreitext = reader.GetOrdinal(CFieldFreitext);
            CFieldIdxDict.Add(CFieldFreitext, IdxFreitext);

            IdxFreitexttyp = reader.GetOrdinal(CFieldFreitexttyp);
            CFieldIdxDict.Add(CFieldFreitexttyp, IdxFreitexttyp);

            IdxBuchungsnummerVon = reader.GetOrdinal(CFieldBuchungsnummerVon);
            CFieldIdxDict.Add(CFieldBuchungsnummerVon, IdxBuchungsnummerVon);

            IdxBuchungsnummerBis = reader.GetOrdinal(CFieldBuchungsnummerBis);
            CFieldIdxDict.Add(CFieldBuchungsnummerBis, IdxBuchungsnummerBis);

            IdxBerichtSort = reader.GetOrdinal(CFieldBerichtSort);
            CFieldIdxDict.Add(CFieldBerichtSort, IdxBerichtSort);

            IdxGestuft = reader.GetOrdinal(CFieldGestuft);
            CFieldIdxDict.Add(CFieldGestuft, IdxGestuft);

            IdxMarks = reader.GetOrdinal(CFieldMarks);
            CFieldIdxDict.Add(CFieldMarks, IdxMarks);

            IdxBuchNummerVon = reader.GetOrdinal(CFieldBuchNummerVon);
            CFieldIdxDict.Add(CFieldBuchNummerVon, IdxBuchNummerVon);

            IdxBuchNummerBis = reader.GetOrdinal(CFieldBuchNummerBis);
            CFieldIdxDict.Add(CFieldBuchNummerBis, IdxBuchNummerBis);

            IdxDatum2 = reader.GetOrdinal(CFieldDatum2);
            CFieldIdxDict.Add(CFieldDatum2, IdxDatum2);

            IdxDatumMin2 = reader.GetOrdinal(CFieldDatumMin2);
            CFieldIdxDict.Add(CFieldDatumMin2, IdxDatumMin2);

            IdxDatumMax2 = reader.GetOrdinal(CFieldDatumMax2);
            CFieldIdxDict.Add(CFieldDatumMax2, IdxDatumMax2);

            IdxZeitraum2 = reader.GetOrdinal(CFieldZeitraum2);
            CFieldIdxDict.Add(CFieldZeitraum2, IdxZeitraum2);

            IdxAnsicht = reader.GetOrdinal(CFieldAnsicht);
            CFieldIdxDict.Add(CFieldAnsicht, IdxAnsicht);

            IdxArtKonto = reader.GetOrdinal(CFieldArtKonto);
            CFieldIdxDict.Add(CFieldArtKonto, IdxArtKonto);

            IdxZeigeUmbuchung = reader.GetOrdinal(CFieldZeigeUmbuchung);
            CFieldIdxDict.Add(CFieldZeigeUmbuchung, IdxZeigeUmbuchung);

            IdxZeigeSplitbuchung = reader.GetOrdinal(CFieldZeigeSplitbuchung);
            CFieldIdxDict.Add(CFieldZeigeSplitbuchung, IdxZeigeSplitbuchung);

            IdxLinesPerRow = reader.GetOrdinal(CFieldLinesPerRow);
            CFieldIdxDict.Add(CFieldLinesPerRow, IdxLinesPerRow);

            IdxTreeView = reader.GetOrdinal(CFieldTreeView);
            CFieldIdxDict.Add(CFieldTreeView, IdxTreeView);

            IdxKennzeichnung = reader.GetOrdinal(CFieldKennzeichnung);
            CFieldIdxDict.Add(CFieldKennzeichnung, IdxKennzeichnung);

            IdxGelesenStatus = reader.GetOrdinal(CFieldGelesenStatus);
            CFieldIdxDict.Add(CFieldGelesenStatus, IdxGelesenStatus);

            IdxLastschriftStatus = reader.GetOrdinal(CFieldLastschriftStatus);
            CFieldIdxDict.Add(CFieldLastschriftStatus, IdxLastschriftStatus);

            IdxZeigeKategorie1Keine = reader.GetOrdinal(CFieldZeigeKategorie1Keine);
            CFieldIdxDict.Add(CFieldZeigeKategorie1Keine, IdxZeigeKategorie1Keine);

            IdxZeigeKategorie2Keine = reader.GetOrdinal(CFieldZeigeKategorie2Keine);
            CFieldIdxDict.Add(CFieldZeigeKategorie2Keine, IdxZeigeKategorie2Keine);

            IdxZeigeKategorie3Keine = reader.GetOrdinal(CFieldZeigeKategorie3Keine);
            CFieldIdxDict.Add(CFieldZeigeKategorie3Keine, IdxZeigeKategorie3Keine);

            IdxZeigeKategorie4Keine = reader.GetOrdinal(CFieldZeigeKategorie4Keine);
            CFieldIdxDict.Add(CFieldZeigeKategorie4Keine, IdxZeigeKategorie4Keine);

            IdxZeigeKategorie5Keine = reader.GetOrdinal(CFieldZeigeKategorie5Keine);
            CFieldIdxDict.Add(CFieldZeigeKategorie5Keine, IdxZeigeKategorie5Keine);

            IdxDepots = reader.GetOrdinal(CFieldDepots);
            CFieldIdxDict.Add(CFieldDepots, IdxDepots);

            IdxZeigeAktienGewinn = reader.GetOrdinal(CFieldZeigeAktienGewinn);
            CFieldIdxDict.Add(CFieldZeigeAktienGewinn, IdxZeigeAktienGewinn);

            IdxZeigeAktienVerlust = reader.GetOrdinal(CFieldZeigeAktienVerlust);
            CFieldIdxDict.Add(CFieldZeigeAktienVerlust, IdxZeigeAktienVerlust);

            IdxZeigeAktienBestand = reader.GetOrdinal(CFieldZeigeAktienBestand);
            CFieldIdxDict.Add(CFieldZeigeAktienBestand, IdxZeigeAktienBestand);

            IdxAufsummieren = reader.GetOrdinal(CFieldAufsummieren);
            CFieldIdxDict.Add(CFieldAufsummieren, IdxAufsummieren);

            IdxNurVerwendeteKategorien = reader.GetOrdinal(CFieldNurVerwendeteKategorien);
            CFieldIdxDict.Add(CFieldNurVerwendeteKategorien, IdxNurVerwendeteKategorien);

            // The timestamp column is mapped last and read as raw bytes in
            // InternalLoadDataFromReader.
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        #endregion

        #region InternalLoadDataFromReader
        /// <summary>
        /// Fills every backing field from the reader's current row using the cached ordinals.
        /// </summary>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // Builds the shared ordinal map on the first load, or the first load after the cleanup
            // cleared it.
            if (CFieldIdxDict == null)
            {
                InitFieldIdxDict(reader);
            }

            // PocoDataReader.SetValue writes through ref straight into each field. Loading
            // therefore bypasses BeginEdit, change notification, CheckStringLength and date
            // clamping, and loaded values are not passed through the setters' checks.
            var readerWrapper = new PocoDataReader(reader);
            // The id goes straight into the field, so a loaded positive id is kept as is and the
            // getter's lazy assignment does not replace it.
            readerWrapper.SetValue(ref this._berichtID, IdxBerichtID);
            readerWrapper.SetValue(ref this._berichtTitel, IdxBerichtTitel);
            readerWrapper.SetValue(ref this._berichtBeschreibung, IdxBerichtBeschreibung);
            readerWrapper.SetValue(ref this._berichtTyp, IdxBerichtTyp);
            readerWrapper.SetValue(ref this._felder, IdxFelder);
            readerWrapper.SetValue(ref this._sort, IdxSort);
            readerWrapper.SetValue(ref this._anzeige, IdxAnzeige);
            readerWrapper.SetValue(ref this._felderbreite, IdxFelderbreite);
            readerWrapper.SetValue(ref this._diagrammLegende, IdxDiagrammLegende);
            readerWrapper.SetValue(ref this._b3D, Idxb3D);
            readerWrapper.SetValue(ref this._legendePosition, IdxLegendePosition);
            readerWrapper.SetValue(ref this._linienanzeigen, IdxLinienanzeigen);
            readerWrapper.SetValue(ref this._restsumme, IdxRestsumme);
            readerWrapper.SetValue(ref this._berichtForm, IdxBerichtForm);
            readerWrapper.SetValue(ref this._berichtIcon, IdxBerichtIcon);
            readerWrapper.SetValue(ref this._vertikal, IdxVertikal);
            readerWrapper.SetValue(ref this._horizontal, IdxHorizontal);
            readerWrapper.SetValue(ref this._horizontal2, IdxHorizontal2);
            readerWrapper.SetValue(ref this._detailBerichtArt, IdxDetailBerichtArt);
            readerWrapper.SetValue(ref this._datum, IdxDatum);
            // Dates loaded here are not clamped; only later assignments through the setter clamp
            // them.
            readerWrapper.SetValue(ref this._datumMin, IdxDatumMin);
            readerWrapper.SetValue(ref this._datumMax, IdxDatumMax);
            readerWrapper.SetValue(ref this._zeitraum, IdxZeitraum);
            readerWrapper.SetValue(ref this._betragWaehrung, IdxBetragWaehrung);
            readerWrapper.SetValue(ref this._betragEinAus, IdxBetragEinAus);
            readerWrapper.SetValue(ref this._betragTyp, IdxBetragTyp);
            readerWrapper.SetValue(ref this._betragFilterBuchung, IdxBetragFilterBuchung);
            readerWrapper.SetValue(ref this._betragMin, IdxBetragMin);
            readerWrapper.SetValue(ref this._betragMax, IdxBetragMax);
            readerWrapper.SetValue(ref this._gesamtverlauf, IdxGesamtverlauf);
            readerWrapper.SetValue(ref this._empfaengerFilter, IdxEmpfaengerFilter);
            readerWrapper.SetValue(ref this._empfaenger, IdxEmpfaenger);
            readerWrapper.SetValue(ref this._konto, IdxKonto);
            readerWrapper.SetValue(ref this._kontengruppe, IdxKontengruppe);
            readerWrapper.SetValue(ref this._art, IdxArt);
            readerWrapper.SetValue(ref this._standort, IdxStandort);
            readerWrapper.SetValue(ref this._kategorie1, IdxKategorie1);
            readerWrapper.SetValue(ref this._kategorie2, IdxKategorie2);
            readerWrapper.SetValue(ref this._kategorie3, IdxKategorie3);
            readerWrapper.SetValue(ref this._kategorie4, IdxKategorie4);
            readerWrapper.SetValue(ref this._kategorie5, IdxKategorie5);
            readerWrapper.SetValue(ref this._mwst, IdxMwst);
            readerWrapper.SetValue(ref this._freitext, IdxFreitext);
            readerWrapper.SetValue(ref this._freitexttyp, IdxFreitexttyp);
            readerWrapper.SetValue(ref this._buchungsnummerVon, IdxBuchungsnummerVon);
            readerWrapper.SetValue(ref this._buchungsnummerBis, IdxBuchungsnummerBis);
            readerWrapper.SetValue(ref this._berichtSort, IdxBerichtSort);
            readerWrapper.SetValue(ref this._gestuft, IdxGestuft);
            readerWrapper.SetValue(ref this._marks, IdxMarks);
            readerWrapper.SetValue(ref this._buchNummerVon, IdxBuchNummerVon);
            readerWrapper.SetValue(ref this._buchNummerBis, IdxBuchNummerBis);
            readerWrapper.SetValue(ref this._datum2, IdxDatum2);
            readerWrapper.SetValue(ref this._datumMin2, IdxDatumMin2);
            readerWrapper.SetValue(ref this._datumMax2, IdxDatumMax2);
            readerWrapper.SetValue(ref this._zeitraum2, IdxZeitraum2);
            readerWrapper.SetValue(ref this._ansicht, IdxAnsicht);
            readerWrapper.SetValue(ref this._artKonto, IdxArtKonto);
            readerWrapper.SetValue(ref this._zeigeUmbuchung, IdxZeigeUmbuchung);
            readerWrapper.SetValue(ref this._zeigeSplitbuchung, IdxZeigeSplitbuchung);
            readerWrapper.SetValue(ref this._linesPerRow, IdxLinesPerRow);
            readerWrapper.SetValue(ref this._treeView, IdxTreeView);
            readerWrapper.SetValue(ref this._kennzeichnung, IdxKennzeichnung);
            readerWrapper.SetValue(ref this._gelesenStatus, IdxGelesenStatus);
            readerWrapper.SetValue(ref this._lastschriftStatus, IdxLastschriftStatus);
            readerWrapper.SetValue(ref this._zeigeKategorie1Keine, IdxZeigeKategorie1Keine);
            readerWrapper.SetValue(ref this._zeigeKategorie2Keine, IdxZeigeKategorie2Keine);
            readerWrapper.SetValue(ref this._zeigeKategorie3Keine, IdxZeigeKategorie3Keine);
            readerWrapper.SetValue(ref this._zeigeKategorie4Keine, IdxZeigeKategorie4Keine);
            readerWrapper.SetValue(ref this._zeigeKategorie5Keine, IdxZeigeKategorie5Keine);
            readerWrapper.SetValue(ref this._depots, IdxDepots);
            readerWrapper.SetValue(ref this._zeigeAktienGewinn, IdxZeigeAktienGewinn);
            readerWrapper.SetValue(ref this._zeigeAktienVerlust, IdxZeigeAktienVerlust);
            readerWrapper.SetValue(ref this._zeigeAktienBestand, IdxZeigeAktienBestand);
            readerWrapper.SetValue(ref this._aufsummieren, IdxAufsummieren);
            readerWrapper.SetValue(ref this._nurVerwendeteKategorien, IdxNurVerwendeteKategorien);
            // The timestamp bytes are loaded last; GetRowVersion reads them from this field.
            readerWrapper.SetValue(ref this._sSMA_TimeStamp, IdxSSMA_TimeStamp);
        }
        #endregion

        #region AddToRepository
        /// <summary>
        /// Does nothing when no UnitOfWork is attached or no repository is returned for Bericht.
        /// Otherwise it hands this instance to the repository's Add.
        /// </summary>
        public override void AddToRepository()
        {
            // Without a unit of work there is nowhere to register the record, so the call ends
            // silently.
            if (this.UnitOfWork != null)
            {
                var repository = GetRepository<Bericht>();
                if (repository != null)
                {
                    // Add receives this object itself, so later edits made through the setters
                    // apply to the instance the repository holds.
                    repository.Add(this);
                }
            }
        }
        #endregion

        #region UpdateNavPropsOnDelete
        /// <summary>
        /// Only forwards to the base implementation; this class adds no navigation-property
        /// handling of its own.
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();

        }
        #endregion
		
        #region GetKontoIds
        /// <summary>
        /// Decodes the Konto string with GetIds; the encoding itself is defined by IdHelper.
        /// </summary>
        public IList<int> GetKontoIds()
        {
            return this.GetIds(this.Konto);
        }
        #endregion

        #region GetKontogruppenIds
        /// <summary>
        /// Decodes Kontengruppe the same way GetKontoIds decodes Konto.
        /// </summary>
        public IList<int> GetKontogruppenIds()
        {
            return this.GetIds(this.Kontengruppe);
        }
        #endregion

        #region GetIds(string ids)
        /// <summary>
        /// Uses no instance state; it only passes the string to IdHelper.GetIdsFromString.
        /// </summary>
        public IList<int> GetIds(string ids)
        {
            return IdHelper.GetIdsFromString(ids);
        }
        #endregion

        #region RemoveAccountIdFromKontoProperty
        /// <summary>
        /// Removes the given account's id from the Konto list of every Bericht returned by the unit
        /// of work's repository. Both arguments are dereferenced without checks, so null for either
        /// throws NullReferenceException. Changes go through the Konto setter, so each affected
        /// record records an edit, and nothing here saves them.
        /// </summary>
        public static void RemoveAccountIdFromKontoProperty(Konto konto, IUnitOfWork unitOfWork)
        {
            // Walks every Bericht from GetAll, not just loaded or changed ones.
            foreach (var bericht in unitOfWork.GetRepository<Bericht>().GetAll())
            {
                var berichtAccounts = bericht.GetKontoIds();
                // Records whose list lacks the id are skipped, so their Konto is left untouched
                // and records no edit.
                if (berichtAccounts.Contains(konto.KontoID))
                {
                    // Where removes every occurrence, not just the first. For example, ids 3, 7, 3
                    // with KontoID 3 leave just 7.
                    berichtAccounts = berichtAccounts.Where(i => (i != konto.KontoID)).ToList();
                    // The remaining ids are encoded back into one string by IdHelper.GetIdString
                    // and assigned through the setter, so the record is tracked as edited.
                    bericht.Konto = IdHelper.GetIdString(berichtAccounts);
                }
            }
        }
        #endregion

        #region IstKontenblock
        /// <summary>
        /// True for BerichtTyp 6, 8, 50, 51, 52 and 57; any other value, including null, gives
        /// false. For example, BerichtTyp 51 returns true and 53 returns false.
        /// </summary>
        public bool IstKontenblock
        {
            get
            {
                // Switching on an int? matches a case only when the value is non-null and equal to
                // it, so null falls through to default.
                switch (this.BerichtTyp)
                {
                    case 6:
                    case 8:
                    case 50:
                    case 51:
                    case 52:
                    case 57:
                        return true;
                    default:
                        return false;
                }
            }
        }
        #endregion
    }
}
