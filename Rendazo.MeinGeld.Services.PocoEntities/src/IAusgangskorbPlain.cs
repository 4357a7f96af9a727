/*
 * Declares the read/write contract for one Ausgangskorb record, mixing nullable ints, dates and
 * decimals with many text fields and a few plain bool and int members. Every string property comes
 * with two SetXSafe overloads returning bool, one of them adding an exceptOnCut flag, and their
 * behaviour lives in the implementing class. The plain members DirektSenden, AkSenden, Ursprung
 * and Bestaetigung hold false or 0 by default and cannot signal that nothing was stored. The
 * Nullable members can signal this.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public interface IAusgangskorbPlain
    {
        /// <summary>
        /// A non-nullable int key whose default value is 0.
        /// </summary>
        int AusgangskorbID { get; set; }

        Nullable<int> Vorgang { get; set; }

        Nullable<int> BuchungID { get; set; }

        Nullable<System.DateTime> Sendedatum { get; set; }

        Nullable<int> AkAktiv { get; set; }

        Nullable<int> ErrorCode { get; set; }

        Nullable<int> AkViewState { get; set; }

        Nullable<int> AkSammlerID { get; set; }

        /// <summary>
        /// DirektSenden and AkSenden have only two states, unlike the Nullable&lt;bool&gt; VonBank
        /// and B2B below, so a missing value cannot be told apart from false.
        /// </summary>
        bool DirektSenden { get; set; }

        bool AkSenden { get; set; }

        Nullable<int> KontoID { get; set; }

        System.String AkKontoName { get; set; }

        /// <summary>
        /// In the first of the SetXSafe pairs, a one-string call binds to this overload, and the
        /// returned bool carries whatever meaning the implementer gives it.
        /// </summary>
        bool SetAkKontoNameSafe(System.String newContent);

        bool SetAkKontoNameSafe(System.String newContent, bool exceptOnCut);

        System.String AkKontoBlz { get; set; }

        bool SetAkKontoBlzSafe(System.String newContent);

        bool SetAkKontoBlzSafe(System.String newContent, bool exceptOnCut);

        System.String AkKontoNr { get; set; }

        bool SetAkKontoNrSafe(System.String newContent);

        bool SetAkKontoNrSafe(System.String newContent, bool exceptOnCut);

        System.String AkKontoWK { get; set; }

        bool SetAkKontoWKSafe(System.String newContent);

        bool SetAkKontoWKSafe(System.String newContent, bool exceptOnCut);

        System.String AkEmpfName { get; set; }

        bool SetAkEmpfNameSafe(System.String newContent);

        bool SetAkEmpfNameSafe(System.String newContent, bool exceptOnCut);

        System.String AkEmpfBlz { get; set; }

        bool SetAkEmpfBlzSafe(System.String newContent);

        bool SetAkEmpfBlzSafe(System.String newContent, bool exceptOnCut);

        System.String AkEmpfKtoNr { get; set; }

        bool SetAkEmpfKtoNrSafe(System.String newContent);

        bool SetAkEmpfKtoNrSafe(System.String newContent, bool exceptOnCut);

        /// <summary>
        /// Summing AkBetrag across entries with + yields null as soon as one entry is null. For
        /// example, 10m + null is null, so use GetValueOrDefault() or filter with HasValue first.
        /// </summary>
        Nullable<decimal> AkBetrag { get; set; }

        System.String AkBetragWK { get; set; }

        bool SetAkBetragWKSafe(System.String newContent);

        bool SetAkBetragWKSafe(System.String newContent, bool exceptOnCut);

        System.String AkText { get; set; }

        bool SetAkTextSafe(System.String newContent);

        bool SetAkTextSafe(System.String newContent, bool exceptOnCut);

        /// <summary>
        /// Ursprung, like Bestaetigung further down, is a plain int. Reading it never fails, and it
        /// reports 0 when nothing else was assigned.
        /// </summary>
        int Ursprung { get; set; }

        /// <summary>
        /// DateTime? comparisons involving null are false. AkErstmals &lt; AkLetztmals and
        /// AkErstmals &gt;= AkLetztmals are both false when either side is null, so a date check on
        /// these members must handle null first.
        /// </summary>
        Nullable<System.DateTime> Datum { get; set; }

        Nullable<System.DateTime> AkErstmals { get; set; }

        System.String AkZeiteinheit { get; set; }

        bool SetAkZeiteinheitSafe(System.String newContent);

        bool SetAkZeiteinheitSafe(System.String newContent, bool exceptOnCut);

        Nullable<int> AkTurnus { get; set; }

        Nullable<int> AkAusfuehrung { get; set; }

        Nullable<System.DateTime> AkLetztmals { get; set; }

        System.String TextSchluessel { get; set; }

        bool SetTextSchluesselSafe(System.String newContent);

        bool SetTextSchluesselSafe(System.String newContent, bool exceptOnCut);

        System.String TsErgaenzung { get; set; }

        bool SetTsErgaenzungSafe(System.String newContent);

        bool SetTsErgaenzungSafe(System.String newContent, bool exceptOnCut);

        System.String AuftragsId { get; set; }

        bool SetAuftragsIdSafe(System.String newContent);

        bool SetAuftragsIdSafe(System.String newContent, bool exceptOnCut);

        int Bestaetigung { get; set; }

        System.String RiEmpfName { get; set; }

        bool SetRiEmpfNameSafe(System.String newContent);

        bool SetRiEmpfNameSafe(System.String newContent, bool exceptOnCut);

        System.String RiKundenInfo { get; set; }

        bool SetRiKundenInfoSafe(System.String newContent);

        bool SetRiKundenInfoSafe(System.String newContent, bool exceptOnCut);

        System.String RiEMail { get; set; }

        bool SetRiEMailSafe(System.String newContent);

        bool SetRiEMailSafe(System.String newContent, bool exceptOnCut);

        System.String RiPartnerID { get; set; }

        bool SetRiPartnerIDSafe(System.String newContent);

        bool SetRiPartnerIDSafe(System.String newContent, bool exceptOnCut);

        System.String SammlerGuid { get; set; }

        bool SetSammlerGuidSafe(System.String newContent);

        bool SetSammlerGuidSafe(System.String newContent, bool exceptOnCut);

        Nullable<int> TerminID { get; set; }

        Nullable<bool> VonBank { get; set; }

        /// <summary>
        /// A null array is distinct from an empty one. Arrays compare by reference with ==, so
        /// equality checks on the timestamp must compare the bytes.
        /// </summary>
        byte[] SSMA_TimeStamp { get; set; }

        System.String CreditorId { get; set; }

        bool SetCreditorIdSafe(System.String newContent);

        bool SetCreditorIdSafe(System.String newContent, bool exceptOnCut);

        Nullable<System.DateTime> MandateDate { get; set; }

        System.String MandateId { get; set; }

        bool SetMandateIdSafe(System.String newContent);

        bool SetMandateIdSafe(System.String newContent, bool exceptOnCut);

        /// <summary>
        /// B2B has three states. The expression B2B ?? false treats null like false, and B2B ==
        /// false is false when B2B is null.
        /// </summary>
        Nullable<bool> B2B { get; set; }

        Nullable<int> DirDebType { get; set; }

        System.String Descriptor { get; set; }

        bool SetDescriptorSafe(System.String newContent);

        bool SetDescriptorSafe(System.String newContent, bool exceptOnCut);

        System.String PainMessage { get; set; }

        bool SetPainMessageSafe(System.String newContent);

        bool SetPainMessageSafe(System.String newContent, bool exceptOnCut);

        System.String EndToEndID { get; set; }

        bool SetEndToEndIDSafe(System.String newContent);

        bool SetEndToEndIDSafe(System.String newContent, bool exceptOnCut);

        /// <summary>
        /// HasValue separates an unset AnzahlBuchungen from an explicit count of 0.
        /// </summary>
        Nullable<int> AnzahlBuchungen { get; set; }

        Nullable<System.DateTime> Einreichungsdatum { get; set; }
    }
}
