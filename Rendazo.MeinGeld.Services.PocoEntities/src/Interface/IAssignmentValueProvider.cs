/*
 * Declares a holder of optional links to entity objects, one settable property per kind. Dokument
 * and Vertrag each appear twice, once as a direct reference and once as a Verknuepfung reference.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities.Interface
{
    public interface IAssignmentValueProvider
    {
        Konto Konto { get; set; }
        Adresse Adresse { get; set; }
        Buchung Buchung { get; set; }
        VDAutoTyp VDAutoTyp { get; set; }
        VdSwhZaehler VdSwhZaehler { get; set; }
        Wertpapier Wertpapier { get; set; }
        DepotOrder DepotOrder { get; set; }
        FPlanMaster FPlanMaster { get; set; }
        Dokument DokumentVerknuepfung { get; set; }
        Termin Termin { get; set; }
        Dokument Dokument { get; set; }
        Vertrag Vertrag { get; set; }
        Vertrag VertragVerknuepfung { get; set; }
    }
}
