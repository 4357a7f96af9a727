/*
 * Contract for an object exposing partial-disbursement settings. It holds a JaNein choice, a
 * Teilauszahlung collection, three double rates, a VerrechnungBeiJeder mode and two Prism
 * DelegateCommands taking object parameters.
 */
using System.Collections.ObjectModel;
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Services.Base.Enums;
using Microsoft.Practices.Prism.Commands;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Interfaces
{
    public interface ITeilauszahlungProvider
    {
        JaNein AufWunschTeilauszahlung { get; set; }
        /// <summary>
        /// Because the setter can replace the whole collection, listeners attached to the old
        /// instance do not see the new one.
        /// </summary>
        ObservableCollection<Teilauszahlung> Teilauszahlungen { get; set; }
        double Bereitstellungszinsen { get; set; }
        double Teilauszahlungszuschlag { get; set; }
        double Zinszuschlag { get; set; }
        VerrechnungBeiJeder VerrechnungBeiJeder { get; set; }
        DelegateCommand<object> BereitstellungszinsenCommand { get; set; }
        DelegateCommand<object> ZinsfreiBisCommand { get; set; }
    }
}
