/*
 * Declares a record with an int key and two strings, each paired with SetXSafe overloads returning
 * bool. It also has four Nullable<int> members, such as ParentID and KategorieID, that can signal
 * no value, and a byte-array SSMA_TimeStamp.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IAutoKatMappingPlain
    {
        int AutoKatMappingID { get; set; }

        System.String Bezeichnung { get; set; }

        bool SetBezeichnungSafe(System.String newContent);

        bool SetBezeichnungSafe(System.String newContent, bool exceptOnCut);

        System.String KurzBezeichnung { get; set; }

        bool SetKurzBezeichnungSafe(System.String newContent);

        bool SetKurzBezeichnungSafe(System.String newContent, bool exceptOnCut);

        Nullable<int> ParentID { get; set; }

        Nullable<int> Fixkosten { get; set; }

        Nullable<int> KategorieID { get; set; }

        Nullable<int> AutoKatID { get; set; }

        byte[] SSMA_TimeStamp { get; set; }
    }
}
