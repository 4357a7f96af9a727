/*
 * Chooses the data template for an entry in the transaction log list. The entry must be an
 * Ausgangskorb and the container a ContentPresenter. The entry's TransactionType picks one of a
 * fixed set of template keys, which are looked up as resources from the presenter. An entry whose
 * IsAuftragscenterValid is false always gets the "OtherDataTemplate", whatever its type.
 */
using System.Windows;
using System.Windows.Controls;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.Services.PocoEntities;
namespace Rendazo.MeinGeld.Services.Dialogs.TransaktionsprotokollDialog
{
    /// <summary>
    /// Diese Klasse findet das Data-Template, das einem Ausgangskorb-Eintrag zugewiesen wird
    /// </summary>
    public class TransactionTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Resources are looked up from the presenter, so without a ContentPresenter no
            // template is chosen and null is returned.
            if (!(container is ContentPresenter presenter)) return null;

            DataTemplate returnTemplate = null;
            // Any item that is not an Ausgangskorb, including null, skips the whole block and ends
            // with returnTemplate still null.
            var korb = item as Ausgangskorb;

            if (korb != null)
            {
                // This check runs before the switch, so an invalid entry of any transaction type,
                // even a collective one, gets the "OtherDataTemplate".
                if (!korb.IsAuftragscenterValid)
                {
                    // TryFindResource returns null when the key is not found, and the "as" cast
                    // also gives null for a resource of another type, so a missing template yields
                    // null rather than an exception.
                    return presenter.TryFindResource("OtherDataTemplate") as DataTemplate;
                }

                switch (korb.VorgangEnum)
                {
                    case TransactionType.AusgangAuftrag:
                    case TransactionType.AusgangAuftragLastschrift:
                    case TransactionType.AusgangAuftragUmbuchung:
                    case TransactionType.AusgangAuftragLastschriftIBAN:
                    case TransactionType.AusgangAuftragUmbuchungIBAN:
                    case TransactionType.AusgangAuftragAuslandsueberweisung:

                        returnTemplate = presenter.TryFindResource("DauerauftragDataTemplate") as DataTemplate;
                        break;

                    case TransactionType.AusgangTauftrag:
                    case TransactionType.AusgangTauftragLastschrift:
                    case TransactionType.AusgangTauftragUmbuchung:
                    case TransactionType.AusgangTauftragLastschriftIBAN:
                    case TransactionType.AusgangTauftragUmbuchungIBAN:
                    case TransactionType.AusgangTauftragAuslandsueberweisung:
                        returnTemplate = presenter.TryFindResource("TerminauftragDataTemplate") as DataTemplate;
                        break;

                    // This group mixes Ausgang and Eingang types: all six share the
                    // "SammlerDataTemplate".
                    case TransactionType.AusgangSammelAuftrag:
                    case TransactionType.AusgangSammeldatei:
                    case TransactionType.AusgangSammelAuftragAuslandsueberweisung:
                    case TransactionType.EingangSammelAuftrag:
                    case TransactionType.EingangAkkordAuftrag:
                    case TransactionType.EingangAkkordZahlungsauftrag:
                        returnTemplate = presenter.TryFindResource("SammlerDataTemplate") as DataTemplate;
                        break;

                    case TransactionType.AusgangSammelLastschrift:
                    case TransactionType.AusgangSammelLastschriftIBAN:
                    case TransactionType.EingangSammelLastschrift:
                        returnTemplate = presenter.TryFindResource("LastschriftDataTemplate") as DataTemplate;
                        break;

                    // Every TransactionType not listed above, including any values added later,
                    // falls back to the "DefaultDataTemplate".
                    default:
                        returnTemplate = presenter.TryFindResource("DefaultDataTemplate") as DataTemplate;
                        break;
                }
            }

            return returnTemplate;
        }
    }
}
