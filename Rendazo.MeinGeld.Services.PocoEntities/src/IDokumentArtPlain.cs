/*
 * Declares a DokumentArt record: a key, Name and Beschreibung strings with SetXSafe overloads,
 * nullable SysFlags and SysID integers, and a byte array.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IDokumentArtPlain
    {
		int DokumentArtID { get;set; }
		string Name { get;set; }
		bool SetNameSafe(string newContent);
		bool SetNameSafe(string newContent, bool exceptOnCut);
		string Beschreibung { get;set; }
		bool SetBeschreibungSafe(string newContent);
		bool SetBeschreibungSafe(string newContent, bool exceptOnCut);
		int? SysFlags { get;set; }
		byte[] SSMA_TimeStamp { get;set; }
		int? SysID { get;set; }
	}
}
