/*
 * Maps one row of the ProgrammMeldung table onto an editable object and exposes it to the message
 * history view through IMessageHistoryObject. Values arrive in InternalLoadDataFromReader, which
 * writes the private fields directly from a DbDataReader using column ordinals cached in static
 * properties on the first load. Later edits go through the property setters, which skip unchanged
 * values and otherwise call BeginEdit with the column name before storing and raising
 * OnPropertyChanged. The row version lives in SSMA_TimeStamp and is handed to the base class as a
 * ulong through GetRowVersion and SetRowVersion.
 */
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Rendazo.UI.Controls;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	/// <summary>
	/// Repräsentiert eine Zeile der Tabelle '[dbo].[ProgrammMeldung]'.
	/// </summary>
	/// <remarks>*** ACHTUNG: Änderungen an dieser Datei werden nach einem erneuten Import der Datentabelle nicht berücksichtigt - eine manuelle Anpassung ist in diesem Fall notwendig. ***</remarks>
	[ImplementsTable("ProgrammMeldung")]
    public class ProgrammMeldung : ProgrammMeldungBase, IMessageHistoryObject, IProgrammMeldungPlain
    {


        #region Partial public

		#region IMessageHistoryObject Members

		/// <summary>
		/// Gives the history view the Meldung text as it stands, including null.
		/// </summary>
		public string Message
		{
			get
			{
				return this.Meldung;
			}
		}

		/// <summary>
		/// A null Klasse becomes 0 before the cast, so Klasse null yields (HistoryMessageType)0 and
		/// Klasse 2 yields enum value 2; the cast does not check that the number is a defined
		/// member.
		/// </summary>
		public HistoryMessageType MessageType
		{
			get
			{
                return (HistoryMessageType)(this.Klasse ?? default(int));
			}
		}

		/// <summary>
		/// A missing Datum is reported as the current day, so an undated message shows a different
		/// date each day it is viewed.
		/// </summary>
		public DateTime Date
		{
			get
			{
				return this.Datum ?? DateTime.Today;
			}
		}
		#endregion

		/// <summary>
		/// Backing field for a display-only flag that is not a table column.
		/// </summary>
		private bool _showDetails;
		/// <summary>
		/// Only notifies listeners; there is no BeginEdit call, and neither CopyTo nor the reader
		/// load touches this value.
		/// </summary>
		public bool ShowDetails
		{
			get { return this._showDetails; }
			set
			{
				this._showDetails = value;
				base.OnPropertyChanged(null, "ShowDetails");
			}

		}


        /// <summary>
        /// Reads a null Gelesen as unread, and writes through Gelesen so the change is recorded
        /// like any other column edit.
        /// </summary>
        public bool IsRead
        {
            get { return this.Gelesen ?? false; }
            set
            {
                this.Gelesen = value;
            }
        }

        #endregion



        #region Datenbankinfrastruktur

        /// <summary>
        /// Column names used both as BeginEdit field names and for the GetOrdinal lookups in
        /// InitFieldIdxDict, so each must match the table column exactly.
        /// </summary>
        public const string CFieldProgrammMeldungID = "ProgrammMeldungID";
        public const string CFieldDatum = "Datum";
        public const string CFieldAnzeigeTyp = "AnzeigeTyp";
        public const string CFieldKlasse = "Klasse";
        public const string CFieldHeader = "Header";
        public const string CFieldMeldung = "Meldung";
        public const string CFieldGelesen = "Gelesen";
        public const string CFieldDetails = "Details";
        public const string CFieldAnzeigeVerhalten = "AnzeigeVerhalten";
        public const string CFieldKontoID = "KontoID";
        public const string CFieldAngezeigt = "Angezeigt";
        public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

        /// <summary>
        /// An object that is no longer new always counts as having an id; a new one counts only
        /// once its backing id is positive. This reads the field, not the property, so no id is
        /// assigned here.
        /// </summary>
        public override bool HasId()
        {
            return !IsNew || this._programmMeldungID > 0;
        }

        /// <summary>
        /// Goes through the property, so asking a new object for its id may assign one through
        /// GetNextId.
        /// </summary>
        public override int GetId()
        {
            return this.ProgrammMeldungID;
        }


        private int _programmMeldungID;
        /// <summary>
        /// The getter can change state: a new object with an id of 0 or less gets the value
        /// GetNextId returns for the current id, and keeps it.
        /// </summary>
        public virtual int ProgrammMeldungID
        {
            get
            {
                // Ersatz-Objekten kann kein valider Wert zugewiesen werden
                if (this._programmMeldungID <= 0 && this.IsNew)
                    this._programmMeldungID = GetNextId(this._programmMeldungID);
                return this._programmMeldungID;
            }
            set
            {
                // As in every setter here, an equal value leaves the object untouched: no
                // BeginEdit and no change notification.
                if (this._programmMeldungID != value)
                {
                    base.BeginEdit<ProgrammMeldung>(CFieldProgrammMeldungID);
                    this._programmMeldungID = value;
                    base.OnPropertyChanged(null, "ProgrammMeldungID");
                }
            }
        }
        private System.Nullable<System.DateTime> _datum;
        /// <summary>
        /// Non-null dates are clamped to the range MinPocoDate to MaxPocoDate before storing; null
        /// is stored as null.
        /// </summary>
        public virtual System.Nullable<System.DateTime> Datum
        {
            get
            {
                return this._datum;
            }
            set
            {
                if (this._datum == DateTime.MinValue || this._datum != value)
                {
                    base.BeginEdit<ProgrammMeldung>(CFieldDatum);

                    if (value != null)
                    {
                        // A date below MinPocoDate is stored as MinPocoDate and one above
                        // MaxPocoDate as MaxPocoDate, so the stored value can differ from the
                        // value assigned.
                        if (value < MinPocoDate)
                            value = MinPocoDate;
                        else if (value > MaxPocoDate)
                            value = MaxPocoDate;
                    }

                    this._datum = value;
                    base.OnPropertyChanged(null, "Datum");
                }
            }
        }
        private System.Nullable<int> _anzeigeTyp;
        public virtual System.Nullable<int> AnzeigeTyp
        {
            get
            {
                return this._anzeigeTyp;
            }
            set
            {
                if (this._anzeigeTyp != value)
                {
                    base.BeginEdit<ProgrammMeldung>(CFieldAnzeigeTyp);
                    this._anzeigeTyp = value;
                    base.OnPropertyChanged(null, "AnzeigeTyp");
                }
            }
        }
        private System.Nullable<int> _klasse;
        public virtual System.Nullable<int> Klasse
        {
            get
            {
                return this._klasse;
            }
            set
            {
                if (this._klasse != value)
                {
                    base.BeginEdit<ProgrammMeldung>(CFieldKlasse);
                    this._klasse = value;
                    base.OnPropertyChanged(null, "Klasse");
                }
            }
        }
        private string _header;
        public const int CHeaderMaxLength = 500;
        /// <summary>
        /// The setter compares the incoming value before CheckStringLength runs, and because value
        /// is passed by ref, whatever CheckStringLength leaves in it is what gets stored.
        /// </summary>
        public virtual string Header
        {
            get
            {
                return this._header;
            }
            set
            {
                if (this._header != value)
                {
                    base.BeginEdit<ProgrammMeldung>(CFieldHeader);
                    base.CheckStringLength(HeaderMaxLength, ref value, "Header");
                    this._header = value;
                    base.OnPropertyChanged(null, "Header");
                }
            }
        }
        /// <summary>
        /// Exposes the 500-character column limit per instance; CheckStringLength in the Header
        /// setter reads the limit from here.
        /// </summary>
        public int HeaderMaxLength
        {
            get
            {
                return CHeaderMaxLength;
            }
        }
        /// <summary>
        /// Never throws for length; it stores the shortened text and only reports whether
        /// shortening happened.
        /// </summary>
        public bool SetHeaderSafe(String newContent)
        {
            return this.SetHeaderSafe(newContent, false);
        }
        /// <summary>
        /// CutStringToLength shortens the text to at most 500 characters and reports whether it had
        /// to. When it did and exceptOnCut is true, the exception is thrown before Header is
        /// assigned, so the old value stays. Otherwise the shortened text is stored and the method
        /// returns true for a cut and false when the text already fit.
        /// </summary>
        public bool SetHeaderSafe(String newContent, bool exceptOnCut)
        {
            bool lengthExceeded;
            var correctedContent = Utils.Classes.Utils.CutStringToLength(newContent, CHeaderMaxLength, out lengthExceeded);
            if (lengthExceeded && exceptOnCut)
                throw new StringPropertyToLongException { PropertyName = CFieldHeader, MaxLength = CHeaderMaxLength };
            this.Header = correctedContent;
            return lengthExceeded;
        }

        private string _meldung;
        public virtual string Meldung
        {
            get
            {
                return this._meldung;
            }
            set
            {
                if (this._meldung != value)
                {
                    base.BeginEdit<ProgrammMeldung>(CFieldMeldung);
                    this._meldung = value;
                    base.OnPropertyChanged(null, "Meldung");
                }
            }
        }
        public bool SetMeldungSafe(String newContent)
        {
            return this.SetMeldungSafe(newContent, false);
        }
        public bool SetMeldungSafe(String newContent, bool exceptOnCut)
        {
            // The text is stored as given.
            Meldung = newContent;

            return false;
        }

        private System.Nullable<bool> _gelesen;
        /// <summary>
        /// A nullable column; IsRead presents it to callers as a plain bool.
        /// </summary>
        public virtual System.Nullable<bool> Gelesen
        {
            get
            {
                return this._gelesen;
            }
            set
            {
                if (this._gelesen != value)
                {
                    base.BeginEdit<ProgrammMeldung>(CFieldGelesen);
                    this._gelesen = value;
                    base.OnPropertyChanged(null, "Gelesen");
                }
            }
        }
        private string _details;
        /// <summary>
        /// Assigned as given, with the same compare, BeginEdit and notify steps as the other
        /// columns.
        /// </summary>
        public virtual string Details
        {
            get
            {
                return this._details;
            }
            set
            {
                if (this._details != value)
                {
                    base.BeginEdit<ProgrammMeldung>(CFieldDetails);
                    this._details = value;
                    base.OnPropertyChanged(null, "Details");
                }
            }
        }
        public bool SetDetailsSafe(String newContent)
        {
            return this.SetDetailsSafe(newContent, false);
        }
        public bool SetDetailsSafe(String newContent, bool exceptOnCut)
        {
            // The text is stored as given.
            Details = newContent;
            return false;
        }

        private System.Nullable<int> _anzeigeVerhalten;
        /// <summary>
        /// An integer column with no range check in the setter.
        /// </summary>
        public virtual System.Nullable<int> AnzeigeVerhalten
        {
            get
            {
                return this._anzeigeVerhalten;
            }
            set
            {
                if (this._anzeigeVerhalten != value)
                {
                    base.BeginEdit<ProgrammMeldung>(CFieldAnzeigeVerhalten);
                    this._anzeigeVerhalten = value;
                    base.OnPropertyChanged(null, "AnzeigeVerhalten");
                }
            }
        }
        private System.Nullable<int> _kontoID;
        /// <summary>
        /// Nullable link to an account; the setter does not check that the account exists.
        /// </summary>
        public virtual System.Nullable<int> KontoID
        {
            get
            {
                return this._kontoID;
            }
            set
            {
                if (this._kontoID != value)
                {
                    base.BeginEdit<ProgrammMeldung>(CFieldKontoID);
                    this._kontoID = value;
                    base.OnPropertyChanged(null, "KontoID");
                }
            }
        }
        private System.Nullable<bool> _angezeigt;
        /// <summary>
        /// Nullable flag with the usual change tracking.
        /// </summary>
        public virtual System.Nullable<bool> Angezeigt
        {
            get
            {
                return this._angezeigt;
            }
            set
            {
                if (this._angezeigt != value)
                {
                    base.BeginEdit<ProgrammMeldung>(CFieldAngezeigt);
                    this._angezeigt = value;
                    base.OnPropertyChanged(null, "Angezeigt");
                }
            }
        }

        #region TimeStamp Handling

        private byte[] _sSMA_TimeStamp;
        /// <summary>
        /// Row version column; its bytes feed GetRowVersion and SetRowVersion.
        /// </summary>
        public virtual byte[] SSMA_TimeStamp
        {
            get
            {
                return this._sSMA_TimeStamp;
            }
            set
            {
                // Compares the array contents rather than the references, so assigning a new array
                // with identical bytes is not treated as an edit.
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(this._sSMA_TimeStamp, value))
                {
                    base.BeginEdit<ProgrammMeldung>(CFieldSSMA_TimeStamp);
                    this._sSMA_TimeStamp = value;
                    base.OnPropertyChanged(null, "SSMA_TimeStamp");
                }
            }
        }


        /// <summary>
        /// Lets the base class create a fresh ProgrammMeldung when it needs a second instance of
        /// this type.
        /// </summary>
        protected override PocoBase CreatePoco()
        {
            return new ProgrammMeldung();
        }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        public override void RestorePocoState()
        {
            base.RestorePocoState();
        }

        /// <summary>
        /// Converts the stored timestamp bytes into the ulong row version the base class works
        /// with.
        /// </summary>
        protected override ulong GetRowVersion()
        {
            return PocoBase.ConvertByteArrayToUInt64(this.SSMA_TimeStamp);
        }

        /// <summary>
        /// Writes through the SSMA_TimeStamp property, so a different version goes through
        /// BeginEdit and raises a change notification.
        /// </summary>
        protected override void SetRowVersion(ulong rowVersion)
        {
            this.SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
        }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        public override void ResetDependendSets()
        {
            base.ResetDependendSets();
        }

        #endregion

        /// <summary>
        /// Kopiert den Zustand des aktuellen Objektes in das Ziel.
        /// </summary>
        /// <param name="destination">Das Zielobjekt</param>
        public override void CopyTo(IPocoBase destination)
        {
            // A null destination also fails the type test below and leads to InvalidCastException.
            var dest = destination as ProgrammMeldung;
            if (destination is ProgrammMeldung == false)
                throw new InvalidCastException();

            // Fields are copied directly, so the destination gets no BeginEdit calls or change
            // notifications, and the timestamp array is shared by reference rather than
            // duplicated. ShowDetails is not copied.
            dest._programmMeldungID = this._programmMeldungID;
            dest._datum = this._datum;
            dest._anzeigeTyp = this._anzeigeTyp;
            dest._klasse = this._klasse;
            dest._header = this._header;
            dest._meldung = this._meldung;
            dest._gelesen = this._gelesen;
            dest._details = this._details;
            dest._anzeigeVerhalten = this._anzeigeVerhalten;
            dest._kontoID = this._kontoID;
            dest._angezeigt = this._angezeigt;
            dest._sSMA_TimeStamp = this._sSMA_TimeStamp;
        }

        /// <summary>
        /// Column ordinals shared by all instances. They are set from the first reader passed to
        /// InitFieldIdxDict, so every later reader must return the columns in the same positions.
        /// </summary>
        public static int IdxProgrammMeldungID { get; private set; }
        public static int IdxDatum { get; private set; }
        public static int IdxAnzeigeTyp { get; private set; }
        public static int IdxKlasse { get; private set; }
        public static int IdxHeader { get; private set; }
        public static int IdxMeldung { get; private set; }
        public static int IdxGelesen { get; private set; }
        public static int IdxDetails { get; private set; }
        public static int IdxAnzeigeVerhalten { get; private set; }
        public static int IdxKontoID { get; private set; }
        public static int IdxAngezeigt { get; private set; }
        public static int IdxSSMA_TimeStamp { get; private set; }


        /// <summary>
        /// Maps each column name to its ordinal. It stays null until the first load, and the
        /// cleanup callback registered in InitFieldIdxDict sets it back to null.
        /// </summary>
        public static Dictionary<string, int> CFieldIdxDict { get; private set; }

        /// <summary>
        /// Gibt die (statische) dictionary der Indizes der Attribute zurück
        /// </summary>
        /// <returns>Die dictionary der Indizes der Attribute</returns>
        protected override Dictionary<string, int> GetFieldIdxDict()
        {
            // Returns the shared static dictionary, which is null until InitFieldIdxDict has run.
            return CFieldIdxDict;
        }


        /// <summary>
        /// initialisiert die (statische) dictionary für die Indizes der Attribute
        /// </summary>
        protected override void InitFieldIdxDict(DbDataReader reader)
        {
            // Check if already initialized            
            if (CFieldIdxDict != null)
                return;

            // Throw on null parameter
            if (reader == null)
                throw new ArgumentNullException("reader");

            // Im seltenen Fall einer Wiederverwendung einer Domain: Aufræumen
            PocoBase.CleanupList.Add(new PocoClassCleanup(() => CFieldIdxDict = null));

            // The dictionary is assigned before any lookup runs. If a column is missing,
            // GetOrdinal throws partway through and leaves only the entries added so far.
            CFieldIdxDict = new Dictionary<string, int>();

            // Each ordinal is stored both in its Idx property, for fast access while loading, and
            // in the dictionary, for lookups by name.
            IdxProgrammMeldungID = reader.GetOrdinal(CFieldProgrammMeldungID);
            CFieldIdxDict.Add(CFieldProgrammMeldungID, IdxProgrammMeldungID);
            IdxDatum = reader.GetOrdinal(CFieldDatum);
            CFieldIdxDict.Add(CFieldDatum, IdxDatum);
            IdxAnzeigeTyp = reader.GetOrdinal(CFieldAnzeigeTyp);
            CFieldIdxDict.Add(CFieldAnzeigeTyp, IdxAnzeigeTyp);
            IdxKlasse = reader.GetOrdinal(CFieldKlasse);
            CFieldIdxDict.Add(CFieldKlasse, IdxKlasse);
            IdxHeader = reader.GetOrdinal(CFieldHeader);
            CFieldIdxDict.Add(CFieldHeader, IdxHeader);
            IdxMeldung = reader.GetOrdinal(CFieldMeldung);
            CFieldIdxDict.Add(CFieldMeldung, IdxMeldung);
            IdxGelesen = reader.GetOrdinal(CFieldGelesen);
            CFieldIdxDict.Add(CFieldGelesen, IdxGelesen);
            IdxDetails = reader.GetOrdinal(CFieldDetails);
            CFieldIdxDict.Add(CFieldDetails, IdxDetails);
            IdxAnzeigeVerhalten = reader.GetOrdinal(CFieldAnzeigeVerhalten);
            CFieldIdxDict.Add(CFieldAnzeigeVerhalten, IdxAnzeigeVerhalten);
            IdxKontoID = reader.GetOrdinal(CFieldKontoID);
            CFieldIdxDict.Add(CFieldKontoID, IdxKontoID);
            IdxAngezeigt = reader.GetOrdinal(CFieldAngezeigt);
            CFieldIdxDict.Add(CFieldAngezeigt, IdxAngezeigt);
            IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
            CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);

        }


        /// <summary>
        /// Lädt aus der übergebenen Datenzeile die Werte in das Objekt.
        /// </summary>
        /// <param name="reader">Die Datenzeile.</param>
        protected override void InternalLoadDataFromReader(DbDataReader reader)
        {
            // The first row loaded for this type fixes the ordinals for all later loads.
            if (CFieldIdxDict == null)
                InitFieldIdxDict(reader);
            var preader = new PocoDataReader(reader);

            // Loading writes the fields through ref, which bypasses the setters. It skips
            // BeginEdit, notifications, the Datum clamping and the Header length check, so stored
            // values are taken exactly as the reader delivers them.
            preader.SetValue(ref this._programmMeldungID, IdxProgrammMeldungID);
            preader.SetValue(ref this._datum, IdxDatum);
            preader.SetValue(ref this._anzeigeTyp, IdxAnzeigeTyp);
            preader.SetValue(ref this._klasse, IdxKlasse);
            preader.SetValue(ref this._header, IdxHeader);
            preader.SetValue(ref this._meldung, IdxMeldung);
            preader.SetValue(ref this._gelesen, IdxGelesen);
            preader.SetValue(ref this._details, IdxDetails);
            preader.SetValue(ref this._anzeigeVerhalten, IdxAnzeigeVerhalten);
            preader.SetValue(ref this._kontoID, IdxKontoID);
            preader.SetValue(ref this._angezeigt, IdxAngezeigt);
            preader.SetValue(ref this._sSMA_TimeStamp, IdxSSMA_TimeStamp);

        }

        /// <summary>
        /// Adds the object to the repository of its unit of work. It does nothing when there is no
        /// unit of work or GetRepository returns null.
        /// </summary>
        public override void AddToRepository()
        {
            if (this.UnitOfWork != null)
            {
                var repos = this.GetRepository<ProgrammMeldung>();
                if (repos != null)
                {
                    repos.Add(this);
                }
            }
        }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
        }
        #endregion

    }
}
