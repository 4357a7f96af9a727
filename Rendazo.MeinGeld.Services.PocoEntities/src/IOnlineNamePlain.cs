/*
 * Declares get/set properties: an int key, a required BankverbindungID, and a Name string with
 * paired Set...Safe overloads.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IOnlineNamePlain
    {
        int OnlineNameID { get; set; }
        int BankverbindungID { get; set; }
        string Name { get; set; }
        bool SetNameSafe(string newContent);
        bool SetNameSafe(string newContent, bool exceptOnCut);
        byte[] SSMA_TimeStamp { get; set; }


    }
}
