/*
 * Declares get/set properties for a record keyed by KennzeichnungID, with two nullable int
 * references and one string, Bezeichnung, which has paired Set...Safe overloads.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IKennzeichnungPlain
    {
        int KennzeichnungID { get; set; }
        int? BereichID { get; set; }
        int? GrafikID { get; set; }
        string Bezeichnung { get; set; }
        bool SetBezeichnungSafe(string newContent);
        bool SetBezeichnungSafe(string newContent, bool exceptOnCut);
        byte[] SSMA_TimeStamp { get; set; }


    }
}
