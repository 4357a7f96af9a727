using System;
using System.Collections.Generic;
using System.ComponentModel;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.BaseClasses
{
    /// <summary>
    /// Basis der ViewModels eines Hauptmoduls mit einer Liste, in der ein Eintrag gewählt ist.
    /// Hält Container und Unit of Work; solange das ViewModel aktiv ist, sind seine Befehle und
    /// Ereignisse angemeldet (<see cref="Register"/>), danach abgemeldet (<see cref="Unregister"/>).
    /// Aktionen, die eintreffen, während es nicht aktiv ist, werden gespeichert und beim
    /// nächsten Aktivieren ausgeführt.
    /// </summary>
    /// <typeparam name="T">Typ der gewählten Einträge</typeparam>
    public abstract class SingleSelectViewModel<T> : INotifyPropertyChanged, IDisposable
        where T : class
    {
        #region Member

        private readonly List<StoreActionInfo> _storedActions = new List<StoreActionInfo>();
        private T _selectedEntity;
        private bool _isActive;

        #endregion

        #region Constructors

        /// <summary>
        /// Konstruktor: das ViewModel wird beim ersten Öffnen des Moduls erzeugt und ist ab dann aktiv.
        /// </summary>
        /// <param name="container">der Container des Programms</param>
        /// <param name="moduleApplicationName">Name des Moduls</param>
        protected SingleSelectViewModel(IUnityContainer container, string moduleApplicationName)
        {
            Container = container;
            ModuleApplicationName = moduleApplicationName;
            UnitOfWork = DataProviderContainer.DefaultUnitOfWork;
            IsActive = true;
        }

        #endregion

        #region Properties

        public IUnityContainer Container { get; }

        public IUnitOfWork UnitOfWork { get; }

        public string ModuleApplicationName { get; }

        /// <summary>
        /// Der gewählte Eintrag
        /// </summary>
        public T SelectedEntity
        {
            get { return _selectedEntity; }
            set
            {
                _selectedEntity = value;
                OnPropertyChanged("SelectedEntity");
            }
        }

        /// <summary>
        /// Ist das ViewModel aktiv: beim Aktivieren werden Befehle und Ereignisse angemeldet und
        /// gespeicherte Aktionen ausgeführt, beim Deaktivieren wird abgemeldet.
        /// </summary>
        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (value == _isActive)
                {
                    return;
                }

                _isActive = value;
                if (_isActive)
                {
                    Register();
                    var storedActions = _storedActions.ToArray();
                    _storedActions.Clear();
                    foreach (var storeActionInfo in storedActions)
                    {
                        storeActionInfo.Action();
                    }
                }
                else
                {
                    Unregister();
                }

                OnPropertyChanged("IsActive");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Merkt eine Aktion für das nächste Aktivieren vor.
        /// </summary>
        /// <param name="storeActionInfo">die Aktion</param>
        /// <param name="einmalig">die gleiche Aktion nur einmal vormerken</param>
        protected void StoreAction(StoreActionInfo storeActionInfo, bool einmalig)
        {
            if (einmalig && _storedActions.Exists(s => s.Action == storeActionInfo.Action))
            {
                return;
            }

            _storedActions.Add(storeActionInfo);
        }

        /// <summary>
        /// Meldet Befehle und Ereignisse an.
        /// </summary>
        protected virtual void Register()
        {
        }

        /// <summary>
        /// Meldet Befehle und Ereignisse ab.
        /// </summary>
        protected virtual void Unregister()
        {
        }

        public void Dispose()
        {
            IsActive = false;
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
