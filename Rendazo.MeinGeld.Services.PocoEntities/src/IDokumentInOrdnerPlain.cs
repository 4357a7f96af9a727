/*
 * Declares a DokumentInOrdner row pairing a nullable DokumentOrdnerID with a nullable DokumentID.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IDokumentInOrdnerPlain
    {
		int DokumentInOrdnerID { get;set; }
		int? DokumentOrdnerID { get;set; }
		int? DokumentID { get;set; }
		byte[] SSMA_TimeStamp { get;set; }
	}
}
