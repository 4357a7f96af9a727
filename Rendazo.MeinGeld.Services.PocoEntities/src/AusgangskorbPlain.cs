/*
 * Defines a flat data holder that implements IAusgangskorbPlain. It has auto-properties for
 * identifiers, amounts, dates and texts, plus a pair of SetXSafe methods for each string property.
 * In this class every such setter stores the value unchanged and returns false, so the exceptOnCut
 * flag has no effect here. The static Copy moves all values from one IAusgangskorbPlain to another
 * and sends the strings through the destination's own Safe setters, so another implementation's
 * handling applies. It then asks a destination that is an IPocoBase to reset its dependent sets.
 * Copy reads only the interface, so source and destination may be different classes.
 */
using System;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// No validation takes place. Any number, amount, date or text is accepted as given, including
    /// null for every reference-typed and nullable property.
    /// </summary>
    public class AusgangskorbPlain : IAusgangskorbPlain
    {
        /// <summary>
        /// This property is not nullable, so a new instance reports 0 until a value is set or
        /// copied in. Copy transfers it like any other field, so the destination also takes the
        /// source's identifier.
        /// </summary>
        public virtual int AusgangskorbID { get; set; }

        public virtual System.Nullable<int> Vorgang { get; set; }

        /// <summary>
        /// BuchungID, KontoID, TerminID and AkSammlerID are nullable ints. Null means no value is
        /// set, and Copy carries a null across unchanged.
        /// </summary>
        public virtual System.Nullable<int> BuchungID { get; set; }

        public virtual System.Nullable<System.DateTime> Sendedatum { get; set; }

        public virtual System.Nullable<int> AkAktiv { get; set; }

        public virtual System.Nullable<int> ErrorCode { get; set; }

        public virtual System.Nullable<int> AkViewState { get; set; }

        public virtual System.Nullable<int> AkSammlerID { get; set; }

        /// <summary>
        /// DirektSenden and AkSenden are plain bool, not nullable. They default to false and cannot
        /// hold an unknown state, unlike VonBank and B2B further down.
        /// </summary>
        public virtual bool DirektSenden { get; set; }

        public virtual bool AkSenden { get; set; }

        public virtual System.Nullable<int> KontoID { get; set; }

        public virtual string AkKontoName { get; set; }

        /// <summary>
        /// The one-argument form forwards with exceptOnCut set to false. Every other one-argument
        /// SetXSafe below does the same.
        /// </summary>
        public bool SetAkKontoNameSafe(string newContent)
        {
            return SetAkKontoNameSafe(newContent, false);
        }

        /// <summary>
        /// Assigns newContent as given, including null and text of any length, and returns false.
        /// Copy calls this two-argument form through IAusgangskorbPlain, but this body never reads
        /// the flag. Every other SetXSafe pair below follows the same pattern.
        /// </summary>
        public bool SetAkKontoNameSafe(string newContent, bool exceptOnCut)
        {
            AkKontoName = newContent;
            return false;
        }

        public virtual string AkKontoBlz { get; set; }

        public bool SetAkKontoBlzSafe(string newContent)
        {
            return SetAkKontoBlzSafe(newContent, false);
        }

        public bool SetAkKontoBlzSafe(string newContent, bool exceptOnCut)
        {
            AkKontoBlz = newContent;
            return false;
        }

        public virtual string AkKontoNr { get; set; }

        public bool SetAkKontoNrSafe(string newContent)
        {
            return SetAkKontoNrSafe(newContent, false);
        }

        public bool SetAkKontoNrSafe(string newContent, bool exceptOnCut)
        {
            AkKontoNr = newContent;
            return false;
        }

        public virtual string AkKontoWK { get; set; }

        public bool SetAkKontoWKSafe(string newContent)
        {
            return SetAkKontoWKSafe(newContent, false);
        }

        public bool SetAkKontoWKSafe(string newContent, bool exceptOnCut)
        {
            AkKontoWK = newContent;
            return false;
        }

        public virtual string AkEmpfName { get; set; }

        public bool SetAkEmpfNameSafe(string newContent)
        {
            return SetAkEmpfNameSafe(newContent, false);
        }

        public bool SetAkEmpfNameSafe(string newContent, bool exceptOnCut)
        {
            AkEmpfName = newContent;
            return false;
        }

        public virtual string AkEmpfBlz { get; set; }

        public bool SetAkEmpfBlzSafe(string newContent)
        {
            return SetAkEmpfBlzSafe(newContent, false);
        }

        public bool SetAkEmpfBlzSafe(string newContent, bool exceptOnCut)
        {
            AkEmpfBlz = newContent;
            return false;
        }

        public virtual string AkEmpfKtoNr { get; set; }

        public bool SetAkEmpfKtoNrSafe(string newContent)
        {
            return SetAkEmpfKtoNrSafe(newContent, false);
        }

        public bool SetAkEmpfKtoNrSafe(string newContent, bool exceptOnCut)
        {
            AkEmpfKtoNr = newContent;
            return false;
        }

        /// <summary>
        /// AkBetrag is a nullable decimal, so null stays distinct from 0. Like every non-string
        /// property, Copy assigns it directly rather than through a Safe setter.
        /// </summary>
        public virtual System.Nullable<decimal> AkBetrag { get; set; }

        public virtual string AkBetragWK { get; set; }

        public bool SetAkBetragWKSafe(string newContent)
        {
            return SetAkBetragWKSafe(newContent, false);
        }

        public bool SetAkBetragWKSafe(string newContent, bool exceptOnCut)
        {
            AkBetragWK = newContent;
            return false;
        }

        public virtual string AkText { get; set; }

        public bool SetAkTextSafe(string newContent)
        {
            return SetAkTextSafe(newContent, false);
        }

        public bool SetAkTextSafe(string newContent, bool exceptOnCut)
        {
            AkText = newContent;
            return false;
        }

        /// <summary>
        /// Ursprung and Bestaetigung are non-nullable ints that default to 0, while most of the
        /// other integer fields are nullable.
        /// </summary>
        public virtual int Ursprung { get; set; }

        public virtual System.Nullable<System.DateTime> Datum { get; set; }

        public virtual System.Nullable<System.DateTime> AkErstmals { get; set; }

        public virtual string AkZeiteinheit { get; set; }

        public bool SetAkZeiteinheitSafe(string newContent)
        {
            return SetAkZeiteinheitSafe(newContent, false);
        }

        public bool SetAkZeiteinheitSafe(string newContent, bool exceptOnCut)
        {
            AkZeiteinheit = newContent;
            return false;
        }

        public virtual System.Nullable<int> AkTurnus { get; set; }

        public virtual System.Nullable<int> AkAusfuehrung { get; set; }

        public virtual System.Nullable<System.DateTime> AkLetztmals { get; set; }

        public virtual string TextSchluessel { get; set; }

        public bool SetTextSchluesselSafe(string newContent)
        {
            return SetTextSchluesselSafe(newContent, false);
        }

        public bool SetTextSchluesselSafe(string newContent, bool exceptOnCut)
        {
            TextSchluessel = newContent;
            return false;
        }

        public virtual string TsErgaenzung { get; set; }

        public bool SetTsErgaenzungSafe(string newContent)
        {
            return SetTsErgaenzungSafe(newContent, false);
        }

        public bool SetTsErgaenzungSafe(string newContent, bool exceptOnCut)
        {
            TsErgaenzung = newContent;
            return false;
        }

        public virtual string AuftragsId { get; set; }

        public bool SetAuftragsIdSafe(string newContent)
        {
            return SetAuftragsIdSafe(newContent, false);
        }

        public bool SetAuftragsIdSafe(string newContent, bool exceptOnCut)
        {
            AuftragsId = newContent;
            return false;
        }

        public virtual int Bestaetigung { get; set; }

        public virtual string RiEmpfName { get; set; }

        public bool SetRiEmpfNameSafe(string newContent)
        {
            return SetRiEmpfNameSafe(newContent, false);
        }

        public bool SetRiEmpfNameSafe(string newContent, bool exceptOnCut)
        {
            RiEmpfName = newContent;
            return false;
        }

        public virtual string RiKundenInfo { get; set; }

        public bool SetRiKundenInfoSafe(string newContent)
        {
            return SetRiKundenInfoSafe(newContent, false);
        }

        public bool SetRiKundenInfoSafe(string newContent, bool exceptOnCut)
        {
            RiKundenInfo = newContent;
            return false;
        }

        public virtual string RiEMail { get; set; }

        public bool SetRiEMailSafe(string newContent)
        {
            return SetRiEMailSafe(newContent, false);
        }

        public bool SetRiEMailSafe(string newContent, bool exceptOnCut)
        {
            RiEMail = newContent;
            return false;
        }

        public virtual string RiPartnerID { get; set; }

        public bool SetRiPartnerIDSafe(string newContent)
        {
            return SetRiPartnerIDSafe(newContent, false);
        }

        public bool SetRiPartnerIDSafe(string newContent, bool exceptOnCut)
        {
            RiPartnerID = newContent;
            return false;
        }

        public virtual string SammlerGuid { get; set; }

        public bool SetSammlerGuidSafe(string newContent)
        {
            return SetSammlerGuidSafe(newContent, false);
        }

        public bool SetSammlerGuidSafe(string newContent, bool exceptOnCut)
        {
            SammlerGuid = newContent;
            return false;
        }

        public virtual System.Nullable<int> TerminID { get; set; }

        public virtual System.Nullable<bool> VonBank { get; set; }

        /// <summary>
        /// This is a byte array. Copy assigns the reference, so afterwards source and destination
        /// share one array instance, and a change to its elements shows in both.
        /// </summary>
        public virtual byte[] SSMA_TimeStamp { get; set; }

        public virtual string CreditorId { get; set; }

        public bool SetCreditorIdSafe(string newContent)
        {
            return SetCreditorIdSafe(newContent, false);
        }

        public bool SetCreditorIdSafe(string newContent, bool exceptOnCut)
        {
            CreditorId = newContent;
            return false;
        }

        public virtual System.Nullable<System.DateTime> MandateDate { get; set; }

        public virtual string MandateId { get; set; }

        public bool SetMandateIdSafe(string newContent)
        {
            return SetMandateIdSafe(newContent, false);
        }

        public bool SetMandateIdSafe(string newContent, bool exceptOnCut)
        {
            MandateId = newContent;
            return false;
        }

        /// <summary>
        /// B2B and VonBank are nullable bools with three states: true, false and null. Copy
        /// preserves the null.
        /// </summary>
        public virtual System.Nullable<bool> B2B { get; set; }

        public virtual System.Nullable<int> DirDebType { get; set; }

        public virtual string Descriptor { get; set; }

        public bool SetDescriptorSafe(string newContent)
        {
            return SetDescriptorSafe(newContent, false);
        }

        public bool SetDescriptorSafe(string newContent, bool exceptOnCut)
        {
            Descriptor = newContent;
            return false;
        }

        public virtual string PainMessage { get; set; }

        public bool SetPainMessageSafe(string newContent)
        {
            return SetPainMessageSafe(newContent, false);
        }

        public bool SetPainMessageSafe(string newContent, bool exceptOnCut)
        {
            PainMessage = newContent;
            return false;
        }

        public virtual string EndToEndID { get; set; }

        public bool SetEndToEndIDSafe(string newContent)
        {
            return SetEndToEndIDSafe(newContent, false);
        }

        public bool SetEndToEndIDSafe(string newContent, bool exceptOnCut)
        {
            EndToEndID = newContent;
            return false;
        }

        /// <summary>
        /// AnzahlBuchungen and Einreichungsdatum are the last fields Copy transfers before the
        /// IPocoBase step.
        /// </summary>
        public virtual System.Nullable<int> AnzahlBuchungen { get; set; }

        public virtual System.Nullable<System.DateTime> Einreichungsdatum { get; set; }

        /// <summary>
        /// A convenience overload that forwards with exceptOnCut set to false.
        /// </summary>
        public static void Copy(IAusgangskorbPlain source, IAusgangskorbPlain destination)
        {
            Copy(source, destination, false);
        }

        /// <summary>
        /// Copies field by field in declaration order. Strings go through the destination's
        /// SetXSafe overloads with exceptOnCut, and all other values are assigned directly. The
        /// bool results of those setters are discarded, so Copy never reports whether any text was
        /// altered. Example: with an AusgangskorbPlain as destination, an AkText of "abc" arrives
        /// as "abc", and the false result is ignored.
        /// </summary>
        public static void Copy(IAusgangskorbPlain source, IAusgangskorbPlain destination, bool exceptOnCut)
        {
            // Both null checks run before any write, so a missing argument leaves the destination
            // untouched. Each ArgumentNullException names the parameter that was null.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }

            // Plain assignment. Ints, bools, decimals and DateTimes, nullable or not, are copied
            // by value, so later changes to source do not reach destination for these fields.
            destination.AusgangskorbID = source.AusgangskorbID;
            destination.Vorgang = source.Vorgang;
            destination.BuchungID = source.BuchungID;
            destination.Sendedatum = source.Sendedatum;
            destination.AkAktiv = source.AkAktiv;
            destination.ErrorCode = source.ErrorCode;
            destination.AkViewState = source.AkViewState;
            destination.AkSammlerID = source.AkSammlerID;
            destination.DirektSenden = source.DirektSenden;
            destination.AkSenden = source.AkSenden;
            destination.KontoID = source.KontoID;
            // Each string goes through the destination's Safe setter rather than its property, so
            // an implementation that treats text differently applies that treatment here. The same
            // exceptOnCut value is passed to every one of these calls.
            destination.SetAkKontoNameSafe(source.AkKontoName, exceptOnCut);
            destination.SetAkKontoBlzSafe(source.AkKontoBlz, exceptOnCut);
            destination.SetAkKontoNrSafe(source.AkKontoNr, exceptOnCut);
            destination.SetAkKontoWKSafe(source.AkKontoWK, exceptOnCut);
            destination.SetAkEmpfNameSafe(source.AkEmpfName, exceptOnCut);
            destination.SetAkEmpfBlzSafe(source.AkEmpfBlz, exceptOnCut);
            destination.SetAkEmpfKtoNrSafe(source.AkEmpfKtoNr, exceptOnCut);
            destination.AkBetrag = source.AkBetrag;
            destination.SetAkBetragWKSafe(source.AkBetragWK, exceptOnCut);
            destination.SetAkTextSafe(source.AkText, exceptOnCut);
            destination.Ursprung = source.Ursprung;
            destination.Datum = source.Datum;
            destination.AkErstmals = source.AkErstmals;
            destination.SetAkZeiteinheitSafe(source.AkZeiteinheit, exceptOnCut);
            destination.AkTurnus = source.AkTurnus;
            destination.AkAusfuehrung = source.AkAusfuehrung;
            destination.AkLetztmals = source.AkLetztmals;
            destination.SetTextSchluesselSafe(source.TextSchluessel, exceptOnCut);
            destination.SetTsErgaenzungSafe(source.TsErgaenzung, exceptOnCut);
            destination.SetAuftragsIdSafe(source.AuftragsId, exceptOnCut);
            destination.Bestaetigung = source.Bestaetigung;
            destination.SetRiEmpfNameSafe(source.RiEmpfName, exceptOnCut);
            destination.SetRiKundenInfoSafe(source.RiKundenInfo, exceptOnCut);
            destination.SetRiEMailSafe(source.RiEMail, exceptOnCut);
            destination.SetRiPartnerIDSafe(source.RiPartnerID, exceptOnCut);
            destination.SetSammlerGuidSafe(source.SammlerGuid, exceptOnCut);
            destination.TerminID = source.TerminID;
            destination.VonBank = source.VonBank;
            // Only the array reference moves here, not its contents.
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
            destination.SetCreditorIdSafe(source.CreditorId, exceptOnCut);
            destination.MandateDate = source.MandateDate;
            destination.SetMandateIdSafe(source.MandateId, exceptOnCut);
            destination.B2B = source.B2B;
            destination.DirDebType = source.DirDebType;
            destination.SetDescriptorSafe(source.Descriptor, exceptOnCut);
            destination.SetPainMessageSafe(source.PainMessage, exceptOnCut);
            destination.SetEndToEndIDSafe(source.EndToEndID, exceptOnCut);
            destination.AnzahlBuchungen = source.AnzahlBuchungen;
            destination.Einreichungsdatum = source.Einreichungsdatum;
            
            // This pattern match runs only after every field has been written, so
            // ResetDependendSets is called on an object that already holds all of the source's
            // values. A destination that does not implement IPocoBase skips this step.
            if (destination is IPocoBase asPocoBase2)
            {
                // This is the final action of Copy. If it throws, the exception reaches the caller
                // after all fields have already been changed.
                asPocoBase2.ResetDependendSets();
            }
        }
    }
}
