/*
 * Declares a Browserfavorit record: a key, Url and Title strings with SetXSafe overloads, a
 * nullable Favorit flag, and two byte arrays, Icon and SSMA_TimeStamp. Either array may be null.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IBrowserfavoritPlain
    {
		int BrowserfavoritID { get;set; }
		string Url { get;set; }
		bool SetUrlSafe(string newContent);
		bool SetUrlSafe(string newContent, bool exceptOnCut);
		bool? Favorit { get;set; }
		string Title { get;set; }
		bool SetTitleSafe(string newContent);
		bool SetTitleSafe(string newContent, bool exceptOnCut);
		byte[] Icon { get;set; }
		byte[] SSMA_TimeStamp { get;set; }
	}
}
