/*
 * Declares get/set properties: an int key, an optional Modul number and raw Data bytes.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IKontenauswahlPlain
    {
        int KontenauswahlID { get; set; }
        int? Modul { get; set; }
        byte[] Data { get; set; }
        byte[] SSMA_TimeStamp { get; set; }


    }
}
