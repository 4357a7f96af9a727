/*
 * Declares a read/write record keyed by an int Id, with a Guid ModelId and three strings that each
 * have two SetXSafe overloads. It also has two byte-array members, Data and SSMA_TimeStamp, which
 * can be null and compare by reference with ==.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IAuswertungNeuPlain
    {
        int Id { get; set; }

        System.Guid ModelId { get; set; }

        System.String Group { get; set; }

        bool SetGroupSafe(System.String newContent);

        bool SetGroupSafe(System.String newContent, bool exceptOnCut);

        System.String Name { get; set; }

        bool SetNameSafe(System.String newContent);

        bool SetNameSafe(System.String newContent, bool exceptOnCut);

        System.String Description { get; set; }

        bool SetDescriptionSafe(System.String newContent);

        bool SetDescriptionSafe(System.String newContent, bool exceptOnCut);

        byte[] Data { get; set; }

        byte[] SSMA_TimeStamp { get; set; }
    }
}
