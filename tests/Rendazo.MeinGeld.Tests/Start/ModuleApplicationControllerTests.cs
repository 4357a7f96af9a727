/*
 * Checks that a main module application chosen by name twice is initialized once and runs its
 * first-activation step once but its activation step each time. The container is filled as at
 * start on a temporary database. Two counting controllers are registered, and the by-name activate
 * command switches to the test module, away to the other one, and back. The modules are closed and
 * the file is deleted even when an assertion fails.
 */
using System;
using System.IO;
using Microsoft.Practices.Prism.PubSubEvents;
using Rendazo.ApplicationModel;
using Rendazo.ApplicationModel.Commands;
using Rendazo.ApplicationModel.ViewToRegionBinding;
using Rendazo.MeinGeld.Shell;
using Xunit;

namespace Rendazo.MeinGeld.Tests.Start
{
    public class ModuleApplicationControllerTests
    {
        /// <summary>
        /// A main module chosen twice (by name, as other modules do) is initialized once, runs its
        /// first activation once and its activation each time.
        /// </summary>
        [Fact]
        public void ZweimalAktiviert_InitialisiertEinmal_ErsteAktivierungEinmal_AktivierungZweimal()
        {
            var container = new UnityContainer();
            var datenbank = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            Bootstrapper.RegisterServices(container, datenbank);

            var applicationModel = container.Resolve<IApplicationModel>();
            var modul = new ZaehlenderController("Testmodul", container.Resolve<IViewToRegionBinder>(), container.Resolve<IEventAggregator>());
            var anderesModul = new ZaehlenderController("Anderes Modul", container.Resolve<IViewToRegionBinder>(), container.Resolve<IEventAggregator>());
            applicationModel.AddMainModuleApplication(modul);
            // The second module makes the third call a real reactivation after switching away.
            applicationModel.AddMainModuleApplication(anderesModul);

            try
            {
                var aktivieren = MainApplicationCommands.ActivateModuleApplicationByNameApplicationCommand;
                aktivieren.Execute("Testmodul");
                aktivieren.Execute("Anderes Modul");
                // Second activation of the test module, after the other module was active, so
                // `Aktivierungen` reaches 2 while the other counters stay at 1.
                aktivieren.Execute("Testmodul");

                Assert.Same(modul, applicationModel.ActiveModuleApplication);
                Assert.Equal(1, modul.Initialisierungen);
                Assert.Equal(1, modul.ErsteAktivierungen);
                Assert.Equal(2, modul.Aktivierungen);
            }
            finally
            {
                // Modules are closed before the database file is deleted.
                applicationModel.CloseModuleApplications();
                File.Delete(datenbank);
            }
        }

        /// <summary>
        /// Controller that counts its initializations, first activations and activations.
        /// </summary>
        private sealed class ZaehlenderController : ActiveAwareModuleApplicationController
        {
            private readonly string _name;

            public ZaehlenderController(string name, IViewToRegionBinder viewToRegionBinder, IEventAggregator eventAggregator)
                : base(viewToRegionBinder, eventAggregator)
            {
                _name = name;
                // Registers a delegate that counts each run of the initialization methods.
                AddInitializationMethods(() => Initialisierungen++);
            }

            /// <summary>
            /// The by-name command matches this value, which is why "Testmodul" activates this
            /// instance.
            /// </summary>
            public override string Name => _name;

            public int Initialisierungen { get; private set; }

            public int ErsteAktivierungen { get; private set; }

            public int Aktivierungen { get; private set; }

            protected override void OnFirstActivation()
            {
                ErsteAktivierungen++;
            }

            protected override void OnActivate()
            {
                Aktivierungen++;
                // Calls the base after counting, so the base activation behaviour is kept.
                base.OnActivate();
            }
        }
    }
}
