using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Rendazo.ApplicationModel;
using Rendazo.MeinGeld.Services.Commands;

namespace Rendazo.MeinGeld.Shell
{
    /// <summary>
    /// Main window: the main modules to choose from, the region "MainRegion" that shows the chosen
    /// module's view, and the view menu that the active module fills through
    /// <see cref="MainCommands.RegisterAnsichtMenuCommand"/>.
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Konstanten

        /// <summary>
        /// Name of the region in which the main modules show their views.
        /// </summary>
        public const string MainRegionName = "MainRegion";

        #endregion

        #region Felder

        private readonly IApplicationModel _applicationModel;
        private readonly DelegateCommand<RegisterAnsichtMenuCommandParameter> _registerAnsichtMenuCommand;

        #endregion

        #region Konstruktor

        public MainWindow(IApplicationModel applicationModel, IRegionManager regionManager)
        {
            InitializeComponent();

            _applicationModel = applicationModel;

            var mainRegion = new SingleActiveRegion { Name = MainRegionName };
            regionManager.Regions.Add(mainRegion);
            mainRegion.ActiveViews.CollectionChanged += (sender, e) => MainRegionContent.Content = mainRegion.ActiveViews.FirstOrDefault();

            _registerAnsichtMenuCommand = new DelegateCommand<RegisterAnsichtMenuCommandParameter>(OnRegisterAnsichtMenu);
            MainCommands.RegisterAnsichtMenuCommand.RegisterCommand(_registerAnsichtMenuCommand);

            ModuleList.ItemsSource = applicationModel.MainModuleApplications;
            Loaded += (sender, e) => ModuleList.SelectedIndex = ModuleList.Items.Count > 0 ? 0 : -1;
        }

        #endregion

        #region Overrides

        protected override void OnClosed(EventArgs e)
        {
            MainCommands.RegisterAnsichtMenuCommand.UnregisterCommand(_registerAnsichtMenuCommand);
            _applicationModel.CloseModuleApplications();
            base.OnClosed(e);
        }

        #endregion

        #region Private Methoden

        private void OnModuleListSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ModuleList.SelectedItem is ActiveAwareModuleApplicationController moduleApplication)
            {
                _applicationModel.ActivateModuleApplication(moduleApplication);
            }
        }

        /// <summary>
        /// The view menu shows the items of the module that registered last (the active one).
        /// </summary>
        private void OnRegisterAnsichtMenu(RegisterAnsichtMenuCommandParameter parameter)
        {
            AnsichtMenu.Items.Clear();
            foreach (var menuItem in parameter?.RendazoMenuItems ?? Enumerable.Empty<Rendazo.UI.Controls.RendazoMenuItem>())
            {
                AnsichtMenu.Items.Add(menuItem);
            }

            AnsichtMenu.IsEnabled = AnsichtMenu.Items.Count > 0;
        }

        private void OnBeendenClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #endregion
    }
}
