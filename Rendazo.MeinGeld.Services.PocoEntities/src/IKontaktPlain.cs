/*
 * Declares get/set properties for a record keyed by KontaktID whose content is two strings, Blob
 * and LtID, each with paired Set...Safe overloads.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IKontaktPlain
    {
        int KontaktID { get; set; }
        string Blob { get; set; }
        bool SetBlobSafe(string newContent);
        bool SetBlobSafe(string newContent, bool exceptOnCut);
        string LtID { get; set; }
        bool SetLtIDSafe(string newContent);
        bool SetLtIDSafe(string newContent, bool exceptOnCut);
        byte[] SSMA_TimeStamp { get; set; }


    }
}
