/*
 * Declares get/set properties for a record keyed by KontotypID, with one string, Bezeichnung, that
 * has paired Set...Safe overloads, and a nullable bool.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IKontotypPlain
    {
        int KontotypID { get; set; }
        string Bezeichnung { get; set; }
        bool SetBezeichnungSafe(string newContent);
        bool SetBezeichnungSafe(string newContent, bool exceptOnCut);
        bool? KontotickerAktivierbar { get; set; }
        byte[] SSMA_TimeStamp { get; set; }


    }
}
