using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;

namespace Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces
{
    /// <summary>
    /// Basisklasse aller Entitäten: Änderungsverfolgung (BeginEdit speichert den Ursprung,
    /// RestorePocoState stellt ihn wieder her), Änderungsmeldungen, Zugang zur Arbeitseinheit und
    /// die Hooks, über die die Arbeitseinheit lädt, speichert und löscht.
    /// </summary>
    public class PocoBase : IPocoBase, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Spalte der Zeilenversion.
        /// </summary>
        internal const string RowVersionField = "SSMA_TimeStamp";

        private static readonly Dictionary<Type, List<string>> NavProps = new Dictionary<Type, List<string>>();
        private static readonly Dictionary<Type, List<string>> SetNavProps = new Dictionary<Type, List<string>>();

        private PocoBase _originalState;
        private bool _restoring;
        private readonly List<string> _modifiedProperties = new List<string>();

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Eine neue Entität (<see cref="IsNew"/>) ohne Arbeitseinheit.
        /// </summary>
        public PocoBase()
        {
            IsNew = true;
        }

        #endregion Constructors

        #region Events

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events

        #region Static Properties

        /// <summary>
        /// Kleinstes Datum, das die Datenbank speichert.
        /// </summary>
        public static DateTime MinPocoDate { get; } = new DateTime(1753, 1, 1);

        /// <summary>
        /// Größtes Datum, das die Datenbank speichert.
        /// </summary>
        public static DateTime MaxPocoDate { get; } = new DateTime(9999, 12, 31, 23, 59, 59);

        /// <summary>
        /// Aufräumaktionen der Entitätsklassen (statische Zwischenspeicher), ausgeführt beim Öffnen
        /// einer Datenbank.
        /// </summary>
        public static List<PocoClassCleanup> CleanupList { get; } = new List<PocoClassCleanup>();

        /// <summary>
        /// Ordnet Entitäten nach ihrem Schlüssel.
        /// </summary>
        public static IComparer<IPocoBase> Comparer { get; } = new IdComparer();

        #endregion Static Properties

        #region Properties

        /// <summary>
        /// Die Arbeitseinheit, zu der die Entität gehört, oder null.
        /// </summary>
        public IUnitOfWork UnitOfWork { get; internal set; }

        /// <summary>
        /// True, solange die Entität nicht in der Datenbank steht.
        /// </summary>
        public bool IsNew { get; internal set; }

        /// <summary>
        /// True, wenn die Entität gelöscht wurde.
        /// </summary>
        public bool IsDeleted { get; internal set; }

        /// <summary>
        /// True, wenn die Entität gelöscht, das Löschen aber noch nicht gespeichert wurde.
        /// </summary>
        public bool IsDeletedNotYetSaved { get; internal set; }

        /// <summary>
        /// True, während die Entität aus der Datenbank geladen wird.
        /// </summary>
        public bool LoadingFromDatabase { get; internal set; }

        /// <summary>
        /// Unterdrückt das Ereignis <see cref="PropertyChanged"/>.
        /// </summary>
        public bool PropertyChangedLocked { get; set; }

        /// <summary>
        /// Erlaubt Änderungen, die die Arbeitseinheit nicht mehr speichert (an einer gelöschten
        /// Entität), siehe <see cref="CheckIsConnected"/>.
        /// </summary>
        public bool AcceptUnregisteredChanges { get; set; }

        /// <summary>
        /// Erlaubt das Setzen von Feldern, die die Datenbank selbst vergibt, siehe
        /// <see cref="CheckIsReadOnly"/>.
        /// </summary>
        public bool AcceptReadOnlyProperties { get; set; }

        /// <summary>
        /// Die seit dem letzten Speichern geänderten Felder.
        /// </summary>
        internal List<string> ModifiedProperties
        {
            get { return _modifiedProperties; }
        }

        /// <summary>
        /// True, während DoBeforeDelete und UpdateNavPropsOnDelete laufen.
        /// </summary>
        internal bool Deleting { get; set; }

        /// <summary>
        /// Der von BeginEdit gespeicherte Ursprung, oder null.
        /// </summary>
        internal PocoBase OriginalState
        {
            get { return _originalState; }
        }

        #endregion Properties

        #region Static Methods

        /// <summary>
        /// Meldet eine einzelne Navigationseigenschaft der Klasse an (aus dem statischen
        /// Konstruktor der Basisklasse einer Entität).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void AddNavProp(string name)
        {
            Register(NavProps, new StackFrame(1).GetMethod().DeclaringType, name);
        }

        /// <summary>
        /// Meldet eine Navigationsmenge der Klasse an (aus dem statischen Konstruktor der
        /// Basisklasse einer Entität).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected static void AddSetNavProp(string name)
        {
            Register(SetNavProps, new StackFrame(1).GetMethod().DeclaringType, name);
        }

        private static void Register(Dictionary<Type, List<string>> dict, Type type, string name)
        {
            lock (dict)
            {
                if (!dict.TryGetValue(type, out var list))
                {
                    dict[type] = list = new List<string>();
                }
                list.Add(name);
            }
        }

        /// <summary>
        /// Die angemeldeten Navigationseigenschaften und -mengen der Klasse und ihrer Basisklassen.
        /// </summary>
        internal static IEnumerable<string> GetNavPropNames(Type type)
        {
            var result = new List<string>();
            for (var t = type; t != null && t != typeof(PocoBase); t = t.BaseType)
            {
                foreach (var dict in new[] { NavProps, SetNavProps })
                {
                    lock (dict)
                    {
                        if (dict.TryGetValue(t, out var list))
                        {
                            result.AddRange(list);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Die 8 Bytes einer Zeilenversion (höchstwertiges Byte zuerst) als Zahl; null ergibt 0.
        /// </summary>
        public static ulong ConvertByteArrayToUInt64(byte[] value)
        {
            ulong result = 0;
            if (value != null)
            {
                foreach (var b in value)
                {
                    result = (result << 8) | b;
                }
            }
            return result;
        }

        /// <summary>
        /// Eine Zeilenversion als 8 Bytes (höchstwertiges Byte zuerst).
        /// </summary>
        public static byte[] ConvertUInt64ToByteArray(ulong value)
        {
            var result = new byte[8];
            for (var i = 7; i >= 0; i--)
            {
                result[i] = (byte)(value & 0xFF);
                value >>= 8;
            }
            return result;
        }

        #endregion Static Methods

        #region Methods

        /// <summary>
        /// Die Menge der Entitäten des Typs in der Arbeitseinheit dieser Entität, oder null.
        /// </summary>
        public IEntityRepository<T> GetRepository<T>() where T : class, IPocoBase
        {
            return UnitOfWork?.GetRepository<T>();
        }

        /// <summary>
        /// Vor der Änderung eines Feldes aufzurufen: speichert beim ersten Mal den Ursprung und
        /// meldet die Entität der Arbeitseinheit als geändert.
        /// </summary>
        /// <typeparam name="T">Typ der Entität</typeparam>
        /// <param name="fieldName">Das Feld, das sich ändert</param>
        public void BeginEdit<T>(string fieldName)
        {
            BeginEdit(fieldName);
        }

        /// <summary>
        /// Vor der Änderung eines Feldes aufzurufen: speichert beim ersten Mal den Ursprung und
        /// meldet die Entität der Arbeitseinheit als geändert.
        /// </summary>
        /// <param name="fieldName">Das Feld, das sich ändert</param>
        public void BeginEdit(string fieldName = null)
        {
            if (LoadingFromDatabase || _restoring)
            {
                return;
            }
            if (!IsNew && _originalState == null)
            {
                _originalState = CreatePoco();
                CopyTo(_originalState);
            }
            if (!string.IsNullOrEmpty(fieldName) && !_modifiedProperties.Contains(fieldName))
            {
                _modifiedProperties.Add(fieldName);
            }
            (UnitOfWork as UnitOfWorkBase)?.RegisterModified(this);
        }

        /// <summary>
        /// Meldet die Änderung einer Eigenschaft.
        /// </summary>
        /// <param name="propertyName">Name der Eigenschaft (ohne Angabe: der Aufrufer)</param>
        /// <param name="fieldName">Name des Feldes, wenn <paramref name="propertyName"/> null ist</param>
        public void OnPropertyChanged([CallerMemberName] string propertyName = null, string fieldName = null)
        {
            var name = propertyName ?? fieldName;
            DoOnPropertyChanged(name);
            if (!PropertyChangedLocked)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Kürzt einen Text auf die Länge der Spalte.
        /// </summary>
        protected void CheckStringLength(int maxLength, ref string value, string fieldName)
        {
            value = Rendazo.Utils.Classes.Utils.CutStringToLength(value, maxLength, out _);
        }

        /// <summary>
        /// Prüft, ob die Arbeitseinheit eine Änderung der Entität speichern wird.
        /// </summary>
        /// <exception cref="InvalidOperationException">Wenn die Entität gelöscht ist.</exception>
        protected void CheckIsConnected()
        {
            if (IsDeleted)
            {
                throw new InvalidOperationException(string.Format("{0} ist gelöscht; Änderungen werden nicht gespeichert.", GetType().Name));
            }
        }

        /// <summary>
        /// Prüft, ob das Feld gesetzt werden darf: die Zeilenversion vergibt die Datenbank.
        /// </summary>
        /// <exception cref="InvalidOperationException">Wenn das Feld die Zeilenversion ist.</exception>
        protected void CheckIsReadOnly(string fieldName)
        {
            if (fieldName == RowVersionField)
            {
                throw new InvalidOperationException(string.Format("{0}.{1} wird beim Speichern vergeben.", GetType().Name, fieldName));
            }
        }

        /// <summary>
        /// Markiert den Beginn (false) bzw. das Ende (true) des Ladens aus der Datenbank.
        /// </summary>
        protected void SetIsLoaded(bool isLoaded)
        {
            LoadingFromDatabase = !isLoaded;
        }

        /// <summary>
        /// Der Schlüssel für eine neue Entität: ein in der Tabelle noch nicht vergebener, wenn die
        /// Entität zu einer Arbeitseinheit gehört, sonst <paramref name="defaultValue"/>.
        /// </summary>
        protected virtual int GetNextId(int defaultValue)
        {
            if (!IsNew || defaultValue > 0 || !(UnitOfWork is UnitOfWorkBase unitOfWork))
            {
                return defaultValue;
            }
            return unitOfWork.GetNextId(GetType());
        }

        /// <summary>
        /// Wird nach dem Löschen und Speichern aufgerufen: setzt Ursprung und geänderte Felder zurück.
        /// </summary>
        internal void AcceptChanges()
        {
            _originalState = null;
            _modifiedProperties.Clear();
        }

        #endregion Methods

        #region Hooks

        /// <summary>
        /// True, wenn die Entität einen Schlüssel hat.
        /// </summary>
        public virtual bool HasId()
        {
            return !IsNew;
        }

        /// <summary>
        /// Der Schlüssel der Entität.
        /// </summary>
        public virtual int GetId()
        {
            return 0;
        }

        /// <summary>
        /// Factory Method: eine neue leere Instanz derselben Klasse.
        /// </summary>
        protected internal virtual PocoBase CreatePoco()
        {
            return (PocoBase)Activator.CreateInstance(GetType());
        }

        /// <summary>
        /// Stellt den Ursprung wieder her, den BeginEdit gespeichert hat.
        /// </summary>
        public virtual void RestorePocoState()
        {
            var original = _originalState;
            _originalState = null;
            _modifiedProperties.Clear();
            if (original == null)
            {
                return;
            }
            // CopyTo darf Eigenschaften setzen; das Zurückschreiben ist keine neue Änderung.
            _restoring = true;
            try
            {
                original.CopyTo(this);
            }
            finally
            {
                _restoring = false;
            }
            OnPropertyChanged(string.Empty);
            foreach (var name in GetNavPropNames(GetType()))
            {
                OnPropertyChanged(name);
            }
        }

        /// <summary>
        /// Verwirft die geladenen Mengen, die von dieser Entität abhängen (nach dem Speichern).
        /// </summary>
        public virtual void ResetDependendSets()
        {
        }

        /// <summary>
        /// Kopiert die Felder in eine andere Entität desselben Typs.
        /// </summary>
        public virtual void CopyTo(IPocoBase destination)
        {
        }

        /// <summary>
        /// Die Zeilenversion (SSMA_TimeStamp).
        /// </summary>
        protected internal virtual ulong GetRowVersion()
        {
            return 0;
        }

        /// <summary>
        /// Setzt die Zeilenversion (SSMA_TimeStamp).
        /// </summary>
        protected internal virtual void SetRowVersion(ulong rowVersion)
        {
        }

        /// <summary>
        /// Die Spaltenpositionen des Readers nach Feldnamen.
        /// </summary>
        protected internal virtual Dictionary<string, int> GetFieldIdxDict()
        {
            return null;
        }

        /// <summary>
        /// Ermittelt die Spaltenpositionen aus dem Reader.
        /// </summary>
        protected internal virtual void InitFieldIdxDict(DbDataReader reader)
        {
        }

        /// <summary>
        /// Liest die aktuelle Zeile des Readers in die Felder.
        /// </summary>
        protected internal virtual void InternalLoadDataFromReader(DbDataReader reader)
        {
        }

        /// <summary>
        /// Nimmt die Entität in die Menge ihres Typs in ihrer Arbeitseinheit auf.
        /// </summary>
        public virtual void AddToRepository()
        {
        }

        /// <summary>
        /// Löst beim Löschen die Verknüpfungen der Entität.
        /// </summary>
        public virtual void UpdateNavPropsOnDelete()
        {
        }

        /// <summary>
        /// Die verknüpften Entitäten.
        /// </summary>
        public virtual IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            return Enumerable.Empty<ILinkedEntity>();
        }

        /// <summary>
        /// Wird vor dem Löschen aufgerufen (z.B. um abhängige Entitäten zu löschen).
        /// </summary>
        protected internal virtual void DoBeforeDelete()
        {
        }

        /// <summary>
        /// Wird bei jeder Änderungsmeldung aufgerufen.
        /// </summary>
        protected virtual void DoOnPropertyChanged(string propertyName)
        {
        }

        /// <summary>
        /// Wird vor dem Speichern einer neuen oder geänderten Entität aufgerufen.
        /// </summary>
        protected internal virtual void DoBeforeSave()
        {
        }

        /// <summary>
        /// Wird nach dem Laden aus der Datenbank aufgerufen.
        /// </summary>
        protected internal virtual void DoAfterLoadFromDb()
        {
        }

        /// <summary>
        /// Wird nach dem Speichern aufgerufen.
        /// </summary>
        protected internal virtual void DoAfterSave(IStateInfo stateInfo)
        {
        }

        #endregion Hooks

        #region Nested Types

        /// <summary>
        /// Ordnet Entitäten nach ihrem Schlüssel.
        /// </summary>
        private class IdComparer : IComparer<IPocoBase>
        {
            public int Compare(IPocoBase x, IPocoBase y)
            {
                if (ReferenceEquals(x, y))
                {
                    return 0;
                }
                if (x == null)
                {
                    return -1;
                }
                if (y == null)
                {
                    return 1;
                }
                var result = x.GetId().CompareTo(y.GetId());
                if (result == 0 && x.GetId() <= 0)
                {
                    // Neue Entitäten ohne Schlüssel sind verschieden; ihre Reihenfolge ist fest.
                    result = RuntimeHelpers.GetHashCode(x).CompareTo(RuntimeHelpers.GetHashCode(y));
                }
                return result;
            }
        }

        #endregion Nested Types
    }
}
