/*
 * Creates a financing plan through the view model's command and checks that it is selected, its id
 * is remembered and it is stored. It then tries to delete the plan twice, first with a stubbed
 * answer of No and then Yes. HinweisProvider.Anzeige is static, so the stubbed answer replaces
 * every prompt until it is reset in finally. The xUnit collection keeps this test from running in
 * parallel with the other TestStore tests.
 */
using System.Linq;
using Rendazo.MeinGeld.Modules.Finanzierung.ViewModel;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.PocoEntities;
using Xunit;

namespace Rendazo.MeinGeld.Tests.Finanzierung
{
    /// <summary>
    /// Die Finanzierungspläne der Finanzierungsansicht: neu anlegen, wählen und merken, löschen nach Rückfrage.
    /// </summary>
    [Collection(TestStore.Collection)]
    public class FinanzierungViewModelTests
    {
        [Fact]
        public void Finanzplan_NeuWirdGespeichertUndGewaehlt_LoeschenNurNachZustimmung()
        {
            using (var store = new TestStore())
            {
                var ansicht = new FinanzierungViewModel(store.Container);

                ansicht.FinanzplanErstellenCommand.Execute(null);

                var plan = ansicht.SelectedFinanzplan;
                Assert.NotNull(plan);
                Assert.False(string.IsNullOrEmpty(plan.Bezeichnung));
                Assert.Equal(plan.FPlanMasterID, ansicht.SelectedFinanzplanId);
                // A new unit of work is used, so the check reads the stored plans instead of the
                // view model's own list.
                Assert.Contains(store.NeueArbeitseinheit().GetRepository<FPlanMaster>().GetAll(), p => p.FPlanMasterID == plan.FPlanMasterID);

                try
                {
                    HinweisProvider.Anzeige = (hinweis, wert) => HinweisResult.No;
                    ansicht.FinanzplanLoeschenCommand.Execute(plan);
                    Assert.Contains(ansicht.FinanzierungsplanEntities, p => p == plan);

                    HinweisProvider.Anzeige = (hinweis, wert) => HinweisResult.Yes;
                    ansicht.FinanzplanLoeschenCommand.Execute(plan);
                    Assert.DoesNotContain(ansicht.FinanzierungsplanEntities, p => p == plan);
                    Assert.DoesNotContain(store.NeueArbeitseinheit().GetRepository<FPlanMaster>().GetAll(), p => p.FPlanMasterID == plan.FPlanMasterID);
                }
                finally
                {
                    // Reset to null so the canned answer does not reach later tests.
                    HinweisProvider.Anzeige = null;
                }
            }
        }
    }
}
