/*
 * Info is a message record with a validity range, display flags, a priority, a hash and a
 * row-version timestamp. Each property setter calls BeginEdit before changing its backing field
 * and OnPropertyChanged afterwards. Loading from a DbDataReader writes the backing fields
 * directly, using column ordinals held in static members that InitFieldIdxDict fills from the
 * first reader it sees. MessageTextReplaced builds a display form of MessageText by substituting
 * placeholders prepared once in the static constructor and decoding a fixed set of HTML entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Common;
using System.Reflection;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
   public class Info : InfoBase, IInfoPlain
   {
      /// <summary>
      /// Liste mit "dynamischen Platzhaltern"
      /// <br></br>Key-Value-Format für Replace-Operationen
      /// </summary>
      private static readonly Dictionary<string, string> _platzhalter;

      /// <summary>
      /// Runs once, before Info is first used, so every instance shares the same placeholder
      /// values. If reading the serial number throws, the exception is swallowed and that key is
      /// never added, so "%SerienNr%" then stays unchanged in MessageTextReplaced. The version
      /// entry is added in either case.
      /// </summary>
      static Info()
      {
         _platzhalter = new Dictionary<string, string>();
         //Seriennummer
         try
         {
            _platzhalter.Add("%SerienNr%", LicenseService.Seriennummer);
         }
         catch
         {
         }
         //Version
         _platzhalter.Add("%AktuelleVersion%", Assembly.GetExecutingAssembly().GetName().Version.ToString());
      }

      /// <summary>
      /// Placeholders are replaced after the bracket conversion and before entity decoding. So a
      /// placeholder value keeps any angle brackets it contains, and entities inside a placeholder
      /// value are decoded as well. For example, "Version %AktuelleVersion%" becomes "Version "
      /// followed by the executing assembly's version string.
      /// </summary>
      public String MessageTextReplaced 
      { 
        get
        {
            // Literal angle brackets become square brackets first, and only afterwards are &lt;
            // and &gt; decoded. So "<b>&lt;x&gt;" yields "[b]<x>". &amp; is decoded before &lt;,
            // so "&amp;lt;" ends up as "<". A null MessageText throws here.
            return ReplaceDynamicVars(MessageText.Replace("<", "[").Replace(">", "]")).Replace("&auml;", "ä").Replace("&Auml;", "Ä")
                    .Replace("&ouml;", "ö").Replace("&Ouml;", "Ö")
                    .Replace("&uuml;", "ü").Replace("&Uuml;", "Ü")
                    .Replace("&szlig;", "ß")
                    .Replace("&euro;", "€")
                    .Replace("&amp;", "&")
                    .Replace("&lt;", "<")
                    .Replace("&gt;", ">")
                    .Replace("&copy;", "©")
                    .Replace("&quot;", "\"")
                    .Replace("&nbsp;"," ");
        }
      }

      /// <summary>
      /// Applies every placeholder in the dictionary's enumeration order using String.Replace,
      /// which matches case-sensitively. Text without any "%...%" key comes back unchanged.
      /// </summary>
      private static String ReplaceDynamicVars(String text)
      {
         String Result = text;
         foreach (var item in _platzhalter)
         {
            Result = Result.Replace(item.Key, item.Value);
         }
         return Result;
      }

      /// <summary>
      /// This value has no field-name constant or ordinal. It is not loaded by
      /// InternalLoadDataFromReader and not copied by CopyTo.
      /// </summary>
      public int? DaysToShow { get; set; }


      #region Attribute-Constants
      /// <summary>
      /// These limits feed CheckStringLength in the setters and the Set...Safe methods.
      /// </summary>
      public const int CMessageIDMaxLength = 36;
      public const int CMD5MaxLength = 33;

      /// <summary>
      /// Each name serves as a column name for GetOrdinal, as a key in CFieldIdxDict, and as the
      /// property name passed to BeginEdit and OnPropertyChanged.
      /// </summary>
      public const string CFieldInfoID = "InfoID";
      public const string CFieldMessageID = "MessageID";
      public const string CFieldDateFrom = "DateFrom";
      public const string CFieldDateTo = "DateTo";
      public const string CFieldShow = "Show";
      public const string CFieldMessageText = "MessageText";
      public const string CFieldPriority = "Priority";
      public const string CFieldHideable = "Hideable";
      public const string CFieldMD5 = "MD5";
      public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
      #endregion


      #region IPoco Overrides
      /// <summary>
      /// A loaded entity counts as having an id even when that id is 0. A new entity counts only
      /// once _infoID is positive. The backing field is read here rather than InfoID, so this check
      /// never triggers GetNextId.
      /// </summary>
      public override bool HasId()
      {
         return !IsNew || _infoID > 0;
      }

      public override int GetId()
      {
         return InfoID;
      }
      #endregion

      #region Attribute-Properties
      // **** Primary Key ****
      private int _infoID;


      public virtual int InfoID
      {
         get
         {
            // Reading InfoID on a new entity with an id of 0 or less assigns one from GetNextId.
            // So any read, including through GetId, can change the stored id.
            if (_infoID <= 0 && IsNew)
               _infoID = GetNextId(_infoID);
            return _infoID;
         }
         set
         {
            // BeginEdit runs while the old value is still in the field. Assigning an equal value
            // records no edit and raises no notification.
            if (_infoID != value)
            {
               BeginEdit<Info>(CFieldInfoID);
               _infoID = value;
               OnPropertyChanged(null, CFieldInfoID);
            }
         }
      }

      // **** Regular Fields ****
      private string _messageID;


      public virtual string MessageID
      {
         get
         {
            return _messageID;
         }
         set
         {
            if (_messageID != value)
            {
               BeginEdit<Info>(CFieldMessageID);
               // value is passed by ref, so CheckStringLength can alter it before it is stored.
               CheckStringLength(CMessageIDMaxLength, ref value, CFieldMessageID);
               _messageID = value;
               OnPropertyChanged(null, CFieldMessageID);
            }
         }
      }

      public int MessageIDMaxLength { get { return CMessageIDMaxLength; } }

      public bool SetMessageIDSafe(string newContent)
      {
         return SetMessageIDSafe(newContent, false);
      }
      
      /// <summary>
      /// Returns whether newContent exceeded CMessageIDMaxLength (36). With exceptOnCut set, an
      /// over-long value throws before MessageID is touched. Otherwise the shortened content goes
      /// through the normal setter. For example, a 40-character string with exceptOnCut false is
      /// stored in its shortened form and returns true.
      /// </summary>
      public bool SetMessageIDSafe(string newContent, bool exceptOnCut)
      {
         bool isCut = false;
         string cutContent = Utils.Classes.Utils.CutStringToLength(newContent, CMessageIDMaxLength, out isCut);
         if (isCut && exceptOnCut)
            throw new StringPropertyToLongException() { PropertyName = CFieldMessageID, MaxLength = CMessageIDMaxLength };
         MessageID = cutContent;
         return isCut;
      }

      // **** Regular Fields ****
      private DateTime? _dateFrom;


      public virtual DateTime? DateFrom
      {
         get
         {
            return _dateFrom;
         }
         set
         {
            // A stored DateTime.MinValue always passes this test, even when the same value is
            // assigned again, so it is re-clamped. Non-null values are clamped into
            // MinPocoDate..MaxPocoDate, and null is stored as is. If MinPocoDate lies above
            // DateTime.MinValue, assigning DateTime.MinValue stores MinPocoDate.
            if (_dateFrom == DateTime.MinValue || _dateFrom != value)
            {
               BeginEdit<Info>(CFieldDateFrom);
               if (value != null)
               {
                  if (value < MinPocoDate)
                     value = MinPocoDate;
                  else if (value > MaxPocoDate)
                     value = MaxPocoDate;
               }
               _dateFrom = value;
               OnPropertyChanged(null, CFieldDateFrom);
            }
         }
      }

      // **** Regular Fields ****
      private DateTime? _dateTo;


      public virtual DateTime? DateTo
      {
         get
         {
            return _dateTo;
         }
         set
         {
            // Same comparison and clamping as DateFrom.
            if (_dateTo == DateTime.MinValue || _dateTo != value)
            {
               BeginEdit<Info>(CFieldDateTo);
               if (value != null)
               {
                  if (value < MinPocoDate)
                     value = MinPocoDate;
                  else if (value > MaxPocoDate)
                     value = MaxPocoDate;
               }
               _dateTo = value;
               OnPropertyChanged(null, CFieldDateTo);
            }
         }
      }

      // **** Regular Fields ****
      private int? _show;


      public virtual int? Show
      {
         get
         {
            return _show;
         }
         set
         {
            if (_show != value)
            {
               BeginEdit<Info>(CFieldShow);
               _show = value;
               OnPropertyChanged(null, CFieldShow);
            }
         }
      }

      // **** Regular Fields ****
      private string _messageText;


      public virtual string MessageText
      {
         get
         {
            return _messageText;
         }
         set
         {
            if (_messageText != value)
            {
               BeginEdit<Info>(CFieldMessageText);
               _messageText = value;
               OnPropertyChanged(null, CFieldMessageText);
            }
         }
      }

      public bool SetMessageTextSafe(string newContent)
      {
         return SetMessageTextSafe(newContent, false);
      }
      
      /// <summary>
      /// exceptOnCut is ignored, no length check is made, and the result is always false.
      /// </summary>
      public bool SetMessageTextSafe(string newContent, bool exceptOnCut)
      {
         // MEMO: MAX-Property was deleted - this is now legacy code withour any functionality
         MessageText = newContent;
         return false;
      }

      // **** Regular Fields ****
      private int? _priority;


      public virtual int? Priority
      {
         get
         {
            return _priority;
         }
         set
         {
            if (_priority != value)
            {
               BeginEdit<Info>(CFieldPriority);
               _priority = value;
               OnPropertyChanged(null, CFieldPriority);
            }
         }
      }

      // **** Regular Fields ****
      private int? _hideable;


      public virtual int? Hideable
      {
         get
         {
            return _hideable;
         }
         set
         {
            if (_hideable != value)
            {
               BeginEdit<Info>(CFieldHideable);
               _hideable = value;
               OnPropertyChanged(null, CFieldHideable);
            }
         }
      }

      // **** Regular Fields ****
      private string _mD5;


      public virtual string MD5
      {
         get
         {
            return _mD5;
         }
         set
         {
            if (_mD5 != value)
            {
               BeginEdit<Info>(CFieldMD5);
               // Same length handling as MessageID, with a limit of 33.
               CheckStringLength(CMD5MaxLength, ref value, CFieldMD5);
               _mD5 = value;
               OnPropertyChanged(null, CFieldMD5);
            }
         }
      }

      public int MD5MaxLength { get { return CMD5MaxLength; } }

      public bool SetMD5Safe(string newContent)
      {
         return SetMD5Safe(newContent, false);
      }
      
      public bool SetMD5Safe(string newContent, bool exceptOnCut)
      {
         bool isCut = false;
         string cutContent = Utils.Classes.Utils.CutStringToLength(newContent, CMD5MaxLength, out isCut);
         if (isCut && exceptOnCut)
            throw new StringPropertyToLongException() { PropertyName = CFieldMD5, MaxLength = CMD5MaxLength };
         MD5 = cutContent;
         return isCut;
      }

      // **** Regular Fields ****
      private byte[] _sSMA_TimeStamp;


      public virtual byte[] SSMA_TimeStamp
      {
         get
         {
            return _sSMA_TimeStamp;
         }
         set
         {
            // The arrays are compared element by element, so assigning a different array with
            // identical bytes counts as no change. When the bytes do differ, the reference passed
            // in is stored as is.
            if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
            {
               BeginEdit<Info>(CFieldSSMA_TimeStamp);
               _sSMA_TimeStamp = value;
               OnPropertyChanged(null, CFieldSSMA_TimeStamp);
            }
         }
      }
      #endregion

      /// <summary>
      /// Creates an instance of POCO-Entity type Info which is independant from itself
      /// The new poco does not know about the UnitOfWork nor the Repository until AddToRepository is called
      /// If AddToRepository is called with an UnitOfWork object available, the framework passes this object down allowing the Poco to operate on its own UnitOfWork when needed
      /// </summary>
      protected override PocoBase CreatePoco()
      {
         return new Info();
      }

      #region State-Restorage
      public override void RestorePocoState()
      {
         base.RestorePocoState();
      }
      #endregion

      /// <summary>
      /// The timestamp bytes are converted to and from UInt64 by PocoBase helpers. SetRowVersion
      /// goes through the SSMA_TimeStamp setter, so BeginEdit and notification fire only when the
      /// resulting bytes differ.
      /// </summary>
      protected override UInt64 GetRowVersion()
      {
         return PocoBase.ConvertByteArrayToUInt64(SSMA_TimeStamp);
      }
      protected override void SetRowVersion(ulong rowVersion)
      {
         SSMA_TimeStamp = PocoBase.ConvertUInt64ToByteArray(rowVersion);
      }

      #region Code Style Support for Adress Navigations
      public override void ResetDependendSets()
      {
         base.ResetDependendSets();
      }
      #endregion

      /// <summary>
      /// Copies the content of this instance into the provided instance of POCO type Info
      /// </summary>
      /// <param name="destination">The POCO-Object that receives the data</param>
      public override void CopyTo(IPocoBase destination)
      {
         // The is-check throws InvalidCastException for null or for a non-Info destination before
         // any field is written. The backing fields are assigned directly, so no BeginEdit or
         // change notification occurs on dest. The timestamp array is shared by reference, and
         // DaysToShow is not copied.
         var dest = destination as Info;
         if (!(destination is Info))
         {
            throw new InvalidCastException();
         }
         dest._infoID = _infoID;
         dest._messageID = _messageID;
         dest._dateFrom = _dateFrom;
         dest._dateTo = _dateTo;
         dest._show = _show;
         dest._messageText = _messageText;
         dest._priority = _priority;
         dest._hideable = _hideable;
         dest._mD5 = _mD5;
         dest._sSMA_TimeStamp = _sSMA_TimeStamp;
      }


      #region Ordinals

      /// <summary>
      /// These ordinals are static and shared by all Info instances. They are set together with
      /// CFieldIdxDict and assume every reader has the same column layout.
      /// </summary>
      public static int IdxInfoID { get; private set; }
      public static int IdxMessageID { get; private set; }
      public static int IdxDateFrom { get; private set; }
      public static int IdxDateTo { get; private set; }
      public static int IdxShow { get; private set; }
      public static int IdxMessageText { get; private set; }
      public static int IdxPriority { get; private set; }
      public static int IdxHideable { get; private set; }
      public static int IdxMD5 { get; private set; }
      public static int IdxSSMA_TimeStamp { get; private set; }

      public static Dictionary<string, int> CFieldIdxDict { get; private set; }

      protected override Dictionary<string, int> GetFieldIdxDict()
      {
         return CFieldIdxDict;
      }

      /// <summary>
      /// The dictionary is built only when it is null, so a null reader is rejected only on that
      /// first build. The cleanup entry lets CFieldIdxDict be reset to null, after which the next
      /// load rebuilds it and overwrites the Idx properties. A missing column makes GetOrdinal
      /// throw.
      /// </summary>
      protected override void InitFieldIdxDict(DbDataReader reader)
      {
         if (CFieldIdxDict != null)
            return;

         if (reader == null) 
            throw new ArgumentNullException(nameof(reader));
         CleanupList.Add(new PocoClassCleanup(() => CFieldIdxDict = null));

         CFieldIdxDict = new Dictionary<string, int>();
         IdxInfoID = reader.GetOrdinal(CFieldInfoID);
         CFieldIdxDict.Add(CFieldInfoID, IdxInfoID);
         IdxMessageID = reader.GetOrdinal(CFieldMessageID);
         CFieldIdxDict.Add(CFieldMessageID, IdxMessageID);
         IdxDateFrom = reader.GetOrdinal(CFieldDateFrom);
         CFieldIdxDict.Add(CFieldDateFrom, IdxDateFrom);
         IdxDateTo = reader.GetOrdinal(CFieldDateTo);
         CFieldIdxDict.Add(CFieldDateTo, IdxDateTo);
         IdxShow = reader.GetOrdinal(CFieldShow);
         CFieldIdxDict.Add(CFieldShow, IdxShow);
         IdxMessageText = reader.GetOrdinal(CFieldMessageText);
         CFieldIdxDict.Add(CFieldMessageText, IdxMessageText);
         IdxPriority = reader.GetOrdinal(CFieldPriority);
         CFieldIdxDict.Add(CFieldPriority, IdxPriority);
         IdxHideable = reader.GetOrdinal(CFieldHideable);
         CFieldIdxDict.Add(CFieldHideable, IdxHideable);
         IdxMD5 = reader.GetOrdinal(CFieldMD5);
         CFieldIdxDict.Add(CFieldMD5, IdxMD5);
         IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
         CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
      }
      #endregion

      #region Datenzugriff

      /// <summary>
      /// Fields are filled through PocoDataReader rather than through the setters. So loading
      /// records no edits, sends no notifications, skips the date clamping and string length
      /// checks, and does not trigger GetNextId.
      /// </summary>
      protected override void InternalLoadDataFromReader(DbDataReader reader)
      {
         if (CFieldIdxDict == null)
            InitFieldIdxDict(reader);
         var recordRead = new PocoDataReader(reader);
         recordRead.SetValue(ref _infoID, IdxInfoID);
         recordRead.SetValue(ref _messageID, IdxMessageID);
         recordRead.SetValue(ref _dateFrom, IdxDateFrom);
         recordRead.SetValue(ref _dateTo, IdxDateTo);
         recordRead.SetValue(ref _show, IdxShow);
         recordRead.SetValue(ref _messageText, IdxMessageText);
         recordRead.SetValue(ref _priority, IdxPriority);
         recordRead.SetValue(ref _hideable, IdxHideable);
         recordRead.SetValue(ref _mD5, IdxMD5);
         recordRead.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
      }
      #endregion

      /// <summary>
      /// Is called by new POCO to assign it to it's own Repository
      /// </summary>
      public override void AddToRepository()
      {
         // Does nothing when there is no UnitOfWork or GetRepository returns null. The entity then
         // stays outside any repository.
         if (UnitOfWork != null)
         {
            var repository = GetRepository<Info>();
            if (repository != null)
               repository.Add(this);
         }
      }

      /// <summary>
      /// Info has no navigation properties of its own, so only the base handling runs.
      /// </summary>
      public override void UpdateNavPropsOnDelete()
      {
         base.UpdateNavPropsOnDelete();
      }
   }
}
