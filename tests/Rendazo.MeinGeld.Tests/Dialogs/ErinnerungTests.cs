/*
 * The test builds the reminder menu model for bookings without a licence and registers a delegate
 * command with the program-wide reminder command. It then selects one booking and runs the model's
 * create command, checking that the argument reaching the receiver carries that booking and the
 * area. The receiver is unregistered in finally because the reminder command is static, so a
 * leftover handler would also receive calls from later tests.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Rendazo.MeinGeld.Services;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Commands;
using Rendazo.MeinGeld.Services.Dialogs.KennzeichnungenDialog;
using Rendazo.MeinGeld.Services.LicenseAccess;
using Rendazo.MeinGeld.Tests.Entities;
using Xunit;

namespace Rendazo.MeinGeld.Tests.Dialogs
{
    /// <summary>
    /// The reminder menu of marked entries (D21): it hands the selected entry to the program's reminder command.
    /// </summary>
    [Collection(TestStore.Collection)]
    public class ErinnerungTests
    {
        [Fact]
        public void ReminderModel_GibtDenGewaehltenEintragAnDenErinnerungsbefehl()
        {
            // Reminders are a licensed feature: without a licence the menu is not offered.
            var model = new ReminderModel(BereichKennzeichnung.Buchungen);
            // Both checks must fail: the model reports reminders unavailable, and the licence
            // configuration refuses the reminder feature.
            Assert.False(model.IsTermineAvailable);
            Assert.False(LicenseService.ProduktConfig.Features.IsAllowed(BasicFeatures.Termine));

            using (var store = new TestStore())
            {
                var uow = store.UnitOfWork;
                var buchung = EntityTestData.Buchung(uow, EntityTestData.Konto(uow, "Giro", EntityTestData.Euro(uow)), new DateTime(2024, 3, 1), -10m);
                ErinnerungCommandArgs erhalten = null;
                // The delegate casts whatever it receives to ErinnerungCommandArgs, so an argument
                // of another type would throw an InvalidCastException here.
                var empfaenger = new DelegateCommand<object>(o => erhalten = (ErinnerungCommandArgs)o);
                MainCommands.CreateOrEditErinnerungCommand.RegisterCommand(empfaenger);
                try
                {
                    // With nothing selected, the create command refuses to run.
                    Assert.False(model.CreateTerminCommand.CanExecute(null));
                    model.UpdateSelectedItems(new[] { buchung });

                    // After one booking is selected, the header offers adding a reminder and
                    // delete stays disabled for this booking.
                    Assert.Equal("Termin hinzufügen", model.TerminMenuHeader);
                    Assert.False(model.DeleteTerminCommand.CanExecute(null));
                    model.CreateTerminCommand.Execute(null);

                    // erhalten is set only inside the delegate, so if the command never reached
                    // the receiver this line throws on null.
                    Assert.Same(buchung, erhalten.Item);
                    Assert.Equal(BereichKennzeichnung.Buchungen, erhalten.Bereich);
                }
                finally
                {
                    MainCommands.CreateOrEditErinnerungCommand.UnregisterCommand(empfaenger);
                }
            }
        }
    }
}
