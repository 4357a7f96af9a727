/*
 * Declares get/set properties for a record keyed by PerformanceLogID, with a Key string and its
 * Set...Safe overloads, plus a nullable Datum and nullable Seconds.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IPerformanceLogPlain
    {
        int PerformanceLogID { get; set; }
        System.Nullable<System.DateTime> Datum { get; set; }
        string Key { get; set; }
        bool SetKeySafe(string newContent);
        bool SetKeySafe(string newContent, bool exceptOnCut);
        System.Nullable<decimal> Seconds { get; set; }
        byte[] SSMA_TimeStamp { get; set; }
    }
}
