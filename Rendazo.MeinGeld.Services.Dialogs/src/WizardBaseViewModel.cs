/*
 * Base view model for a multi-page wizard that shows WPF Pages through a NavigationService.
 * Subclasses register pages in WizardPages, and the 1-based CurrentPage selects
 * WizardPages[CurrentPage - 1]. CurrentPage and AllPages drive the first- and last-page flags, and
 * those flags drive which Next and Finish buttons are shown. Next goes through the AllowLeavePage
 * veto, then Move, then InitPage on the page that is now shown. Back uses the navigation journal
 * through GoBack. After every navigation, NavigatedCompleted is queued on the dispatcher, so
 * subclasses hook in through the protected virtual methods.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Threading;
using Rendazo.ApplicationModel.Commands;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.Configurations;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.Utils.Classes;

namespace Rendazo.MeinGeld.Services.Dialogs
{
    public class WizardBaseViewModel : DialogBaseViewModel
    {
        /// <summary>
        /// Used only to defer NavigatedCompleted until the dispatcher reaches ContextIdle.
        /// </summary>
        private readonly DispatcherManager _dispatcherManager = new DispatcherManager();

        private int _allPages;
        private int _currentPage;
        private string _titel;
        private bool _isLastPage;
        private bool _isFirstPage;
        private bool _showNextAndFinishButton;
        private bool _showErrorPanel;
        private bool _buttonEnable = true;
        private IList<string> _errorList;
        private object _helpContent;

        /// <summary>
        /// navigationService is dereferenced at once, so it must not be null; both commands are
        /// bound to the protected virtual methods below.
        /// </summary>
        public WizardBaseViewModel(NavigationService navigationService)
        {
            NavigationService = navigationService;
            NavigationService.Navigated += OnNavigated;
            WizardPages = new ObservableCollection<Page>();

            NextPageCommand = new DelegateCommandReplacement<object>(MoveToNextPage_Execute, MoveToNextPage_CanExecute);
            LastPageCommand = new DelegateCommandReplacement<object>(MoveToLastPage_Execute, MoveToLastPage_CanExecute);
        }

        /// <summary>
        /// The current page is read when Navigated fires and handed to NavigatedCompleted, which
        /// runs later at ContextIdle priority, after pending work of higher priority.
        /// </summary>
        private void OnNavigated(object sender, NavigationEventArgs e)
        {
            _dispatcherManager.BeginExecute(NavigatedCompleted, GetCurrentPage(), DispatcherPriority.ContextIdle, true);
        }

        public double ScaleFactor => Configurations.Einstellungen.ProgrammEinstellungen.ScaleFactor;

        /// <summary>
        /// Scales a base height of 110 by the configured factor, so a factor of 1.5 gives 165.
        /// </summary>
        public double CaptionHeight => ScaleFactor * 110;

        public ObservableCollection<Page> WizardPages { get; set; }

        public NavigationService NavigationService { get; set;}

        /// <summary>
        /// A change notification is raised only when the value really changes.
        /// </summary>
        public int AllPages
        {
            get
            {
                return _allPages;
            }

            set
            {
                if (value == _allPages)
                {
                    return;
                }

                _allPages = value;
                OnPropertyChanged();
            }
        }
        public int CurrentPage
        {
            get
            {
                return _currentPage;
            }

            set
            {
                if (value != _currentPage)
                {
                    _currentPage = value;
                    OnPropertyChanged();
                }
            }
        }
        public string Titel
        {
            get
            {
                return _titel;
            }

            set
            {
                if (value != _titel)
                {
                    _titel = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Raises change notifications every time it is set, including the two button properties
        /// that are computed from it.
        /// </summary>
        public bool IsLastPage
        {
            get
            {
                return _isLastPage;
            }

            set
            {
                _isLastPage = value;
                OnPropertyChanged();

                OnPropertyChanged("ShowNextButton");
                OnPropertyChanged("ShowFinishButton");
            }
        }

        public bool IsFirstPage
        {
            get
            {
                return _isFirstPage;
            }

            set
            {
                _isFirstPage = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// With ShowNextAndFinishButton false, Next is hidden on the last page and Finish is shown
        /// only there. With it true, both are shown on every page.
        /// </summary>
        public bool ShowNextButton
        {
            get
            {
                if (ShowNextAndFinishButton)
                {
                    return true;
                }

                return IsLastPage == false;
            }
        }

        public bool ShowFinishButton
        {
            get
            {
                if (ShowNextAndFinishButton)
                {
                    return true;
                }

                return IsLastPage;
            }
        }

        /// <summary>
        /// Raises notifications only for the two button properties that depend on it.
        /// </summary>
        public bool ShowNextAndFinishButton
        {
            get
            {
                return _showNextAndFinishButton;
            }

            set
            {
                _showNextAndFinishButton = value;

                OnPropertyChanged("ShowFinishButton");
                OnPropertyChanged("ShowNextButton");
            }
        }

        public bool ShowErrorPanel
        {
            get
            {
                return _showErrorPanel;
            }

            set
            {
                if (value != _showErrorPanel)
                {
                    _showErrorPanel = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Reading creates an empty list on demand, without raising a notification, so a null
        /// assigned through the setter turns into a new empty list on the next read.
        /// </summary>
        public IList<string> ErrorList
        {
            get
            {
                if(_errorList == null)
                {
                    _errorList = new List<string>();
                }

                return _errorList;
            }

            set
            {
                _errorList = value;
                OnPropertyChanged();
            }
        }

        public object HelpContent
        {
            get
            {
                return _helpContent;
            }

            set
            {
                if (value != _helpContent)
                {
                    _helpContent = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Starts as true.
        /// </summary>
        public bool ButtonEnable
        {
            get
            {
                return _buttonEnable;
            }

            set
            {
                if (value != _buttonEnable)
                {
                    _buttonEnable = value;
                    OnPropertyChanged("ButtonEnable");
                }
            }
        }

        /// <summary>
        /// The window caption is the application name from the licence product configuration.
        /// </summary>
        public string Caption
        {
            get
            {
                return LicenseService.ProduktConfig.ApplikationsName;
            }
        }

        #region Commands

        public DelegateCommandReplacement<object> NextPageCommand { get; set; }

        /// <summary>
        /// Next is allowed only while CurrentPage is below AllPages. With AllPages at 0 it is never
        /// allowed.
        /// </summary>
        protected virtual bool MoveToNextPage_CanExecute(object arg)
        {
            return this.CurrentPage < AllPages;
        }

        /// <summary>
        /// A subclass can veto leaving the page, for example when validation fails, and in that
        /// case nothing moves.
        /// </summary>
        protected virtual void MoveToNextPage_Execute(object obj)
        {
            Page myCurrentPage = GetCurrentPage();

            if (AllowLeavePage(myCurrentPage) == false)
            {
                return;
            }

            DoMoveNext(myCurrentPage);
        }

        public DelegateCommandReplacement<object> LastPageCommand { get; set; }

        /// <summary>
        /// Back depends on the navigation journal and not on CurrentPage.
        /// </summary>
        protected virtual bool MoveToLastPage_CanExecute(object arg)
        {
            return NavigationService.CanGoBack;
        }
        /// <summary>
        /// DoMoveBack gets the page being left before the counter drops. Going back from page 3 of
        /// 3 gives CurrentPage 2 with IsFirstPage and IsLastPage both false, and the error panel is
        /// hidden before GoBack.
        /// </summary>
        protected virtual void MoveToLastPage_Execute(object obj)
        {
            if (AllowMoveToLastPage() == false)
            {
                return;
            }

            DoMoveBack(GetCurrentPage());

            ShowErrorPanel = false;
            CurrentPage--;
            IsFirstPage = CurrentPage == 1;
            IsLastPage = CurrentPage == AllPages;
            NavigationService.GoBack();
        }

        #endregion

        /// <summary>
        /// Page numbers outside 1..AllPages are ignored. Unlike Next, this path does not call
        /// InitPage.
        /// </summary>
        protected void MoveToPage(int page)
        {
            if (page >= 1 && page <= this.AllPages)
            {
                Move(page);
            }
        }

        /// <summary>
        /// Picks the first registered page whose runtime type is exactly T, not a subclass of it.
        /// CurrentPage is left unchanged, and nothing happens when no page matches.
        /// </summary>
        protected void MoveToPage<T>()
        {
            Page myPage = this.WizardPages.FirstOrDefault(p => p.GetType() == typeof(T));

            if (myPage != null)
            {
                NavigationService.Navigate(myPage);
                InitPage(myPage);
            }
        }

        /// <summary>
        /// The counters and flags are set before navigating, so the buttons already match the
        /// target page.
        /// </summary>
        protected void MoveToPage<T>(int currentPage, int allPages)
        {
            CurrentPage = currentPage;
            AllPages = allPages;

            IsLastPage = CurrentPage == AllPages;
            IsFirstPage = CurrentPage == 1;

            MoveToPage<T>();
        }

        /// <summary>
        /// A null page is ignored.
        /// </summary>
        protected void MoveToPage(Page page)
        {
            if (page != null)
            {
                NavigationService.Navigate(page);
                InitPage(page);
            }
        }

        protected void MoveToPage(Page page, int currentPage, int allPages)
        {
            CurrentPage = currentPage;
            AllPages = allPages;

            IsLastPage = CurrentPage == AllPages;
            IsFirstPage = CurrentPage == 1;

            MoveToPage(page);
        }

        /// <summary>
        /// Pages are numbered in the order they are added.
        /// </summary>
        protected void AddPage(Page page)
        {
            WizardPages.Add(page);
        }

        /// <summary>
        /// Removing a page shifts every later page down one number.
        /// </summary>
        protected void RemoovePage(Page page)
        {
            WizardPages.Remove(page);
        }

        /// <summary>
        /// Returns null when the navigation content is not a Page.
        /// </summary>
        protected Page GetCurrentPage()
        {
            return NavigationService.Content as Page;
        }

        /// <summary>
        /// The flags are updated before Navigate. The page number must lie within
        /// 1..WizardPages.Count, otherwise the list indexer throws.
        /// </summary>
        private void Move(int page)
        {
            CurrentPage = page;
            IsFirstPage = CurrentPage == 1;
            IsLastPage = CurrentPage == AllPages;

            NavigationService.Navigate(WizardPages[CurrentPage - 1]);
        }

        /// <summary>
        /// Returns true by default, so leaving a page is always allowed unless a subclass overrides
        /// it.
        /// </summary>
        protected virtual bool AllowLeavePage(Page currentPage)
        {
            return true;
        }

        /// <summary>
        /// Returns true by default, so going back is always allowed unless a subclass overrides it.
        /// </summary>
        protected virtual bool AllowMoveToLastPage()
        {
            return true;
        }

        protected virtual void InitPage(Page currentPage)
        {
        }

        /// <summary>
        /// The target page is taken from WizardPages after Move so that InitPage gets the page now
        /// shown, not the one being left.
        /// </summary>
        protected virtual void DoMoveNext(Page currentPage)
        {
            // CanExecute compares only against AllPages, so AllPages must not exceed the number of
            // registered pages.
            Move(CurrentPage + 1);
            currentPage = WizardPages[CurrentPage - 1];

            InitPage(currentPage);
        }

        protected virtual void DoMoveBack(Page currentPage)
        {
        }

        /// <summary>
        /// Receives the page captured in OnNavigated, boxed as object.
        /// </summary>
        protected virtual void NavigatedCompleted(object currentPage)
        {
        }
    }
}
