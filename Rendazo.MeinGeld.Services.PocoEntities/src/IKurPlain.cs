/*
 * Declares get/set properties for a dated decimal value with a nullable WertpapierID reference.
 * Kursdatum and Kurs are non-nullable, and KursWaehrung has paired Set...Safe overloads.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IKurPlain
    {
        int KursID { get; set; }
        int? WertpapierID { get; set; }
        DateTime Kursdatum { get; set; }
        decimal Kurs { get; set; }
        string KursWaehrung { get; set; }
        bool SetKursWaehrungSafe(string newContent);
        bool SetKursWaehrungSafe(string newContent, bool exceptOnCut);
        byte[] SSMA_TimeStamp { get; set; }


    }
}
