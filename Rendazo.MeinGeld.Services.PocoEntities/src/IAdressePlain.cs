/*
 * Declares a read/write contract for one address record: name parts, business and private contact
 * strings, nullable tax decimals and nullable int references. Each string property is paired with
 * two SetXSafe overloads. One takes only the new text, the other adds an exceptOnCut flag, and
 * both return a bool whose meaning the implementing class defines. Non-string members have no such
 * pair and are written only through their property. Every implementer must change when a member is
 * added or renamed, because none of these members has a default body.
 */
using System;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Callers that hold an IAdressePlain can read and write every field below without depending on
    /// the concrete class or its storage.
    /// </summary>
    public interface IAdressePlain
    {
        /// <summary>
        /// The key is a plain int, so unlike the Nullable&lt;int&gt; references further down it
        /// cannot be null, and its default value is 0.
        /// </summary>
        int AdresseID { get; set; }

        System.String Anrede { get; set; }

        /// <summary>
        /// The interface sets no rule for null or over-long text, so how the one-argument setter
        /// handles them, and what a false result means, must be read from the implementer.
        /// </summary>
        bool SetAnredeSafe(System.String newContent);

        /// <summary>
        /// A call with a single string argument binds to the shorter overload above. How
        /// exceptOnCut changes the outcome is left entirely to the implementing class.
        /// </summary>
        bool SetAnredeSafe(System.String newContent, bool exceptOnCut);

        System.String Vorname { get; set; }

        bool SetVornameSafe(System.String newContent);

        bool SetVornameSafe(System.String newContent, bool exceptOnCut);

        System.String ZusatzVorname { get; set; }

        bool SetZusatzVornameSafe(System.String newContent);

        bool SetZusatzVornameSafe(System.String newContent, bool exceptOnCut);

        System.String Nachname { get; set; }

        bool SetNachnameSafe(System.String newContent);

        bool SetNachnameSafe(System.String newContent, bool exceptOnCut);

        System.String Namenszusatz { get; set; }

        bool SetNamenszusatzSafe(System.String newContent);

        bool SetNamenszusatzSafe(System.String newContent, bool exceptOnCut);

        System.String SpeichernUnter { get; set; }

        bool SetSpeichernUnterSafe(System.String newContent);

        bool SetSpeichernUnterSafe(System.String newContent, bool exceptOnCut);

        System.String Position { get; set; }

        bool SetPositionSafe(System.String newContent);

        bool SetPositionSafe(System.String newContent, bool exceptOnCut);

        System.String Organisation { get; set; }

        bool SetOrganisationSafe(System.String newContent);

        bool SetOrganisationSafe(System.String newContent, bool exceptOnCut);

        System.String StrasseGesch { get; set; }

        bool SetStrasseGeschSafe(System.String newContent);

        bool SetStrasseGeschSafe(System.String newContent, bool exceptOnCut);

        System.String StrassePriv { get; set; }

        bool SetStrassePrivSafe(System.String newContent);

        bool SetStrassePrivSafe(System.String newContent, bool exceptOnCut);

        System.String PLZGesch { get; set; }

        bool SetPLZGeschSafe(System.String newContent);

        bool SetPLZGeschSafe(System.String newContent, bool exceptOnCut);

        System.String PLZPriv { get; set; }

        bool SetPLZPrivSafe(System.String newContent);

        bool SetPLZPrivSafe(System.String newContent, bool exceptOnCut);

        System.String OrtGesch { get; set; }

        bool SetOrtGeschSafe(System.String newContent);

        bool SetOrtGeschSafe(System.String newContent, bool exceptOnCut);

        System.String OrtPriv { get; set; }

        bool SetOrtPrivSafe(System.String newContent);

        bool SetOrtPrivSafe(System.String newContent, bool exceptOnCut);

        /// <summary>
        /// Nullable&lt;bool&gt; keeps three states. The test GeschPostAdresse == true is false for
        /// both false and null, while GeschPostAdresse != false is true for null, so choose the
        /// comparison that gives null the intended meaning.
        /// </summary>
        Nullable<bool> GeschPostAdresse { get; set; }

        System.String EMailpriv { get; set; }

        bool SetEMailprivSafe(System.String newContent);

        bool SetEMailprivSafe(System.String newContent, bool exceptOnCut);

        System.String EMailgesch { get; set; }

        bool SetEMailgeschSafe(System.String newContent);

        bool SetEMailgeschSafe(System.String newContent, bool exceptOnCut);

        System.String Tel1priv { get; set; }

        bool SetTel1privSafe(System.String newContent);

        bool SetTel1privSafe(System.String newContent, bool exceptOnCut);

        System.String Tel2priv { get; set; }

        bool SetTel2privSafe(System.String newContent);

        bool SetTel2privSafe(System.String newContent, bool exceptOnCut);

        System.String Faxpriv { get; set; }

        bool SetFaxprivSafe(System.String newContent);

        bool SetFaxprivSafe(System.String newContent, bool exceptOnCut);

        System.String Mobilpriv { get; set; }

        bool SetMobilprivSafe(System.String newContent);

        bool SetMobilprivSafe(System.String newContent, bool exceptOnCut);

        System.String Tel1gesch { get; set; }

        bool SetTel1geschSafe(System.String newContent);

        bool SetTel1geschSafe(System.String newContent, bool exceptOnCut);

        System.String Tel2gesch { get; set; }

        bool SetTel2geschSafe(System.String newContent);

        bool SetTel2geschSafe(System.String newContent, bool exceptOnCut);

        System.String Faxgesch { get; set; }

        bool SetFaxgeschSafe(System.String newContent);

        bool SetFaxgeschSafe(System.String newContent, bool exceptOnCut);

        System.String Mobilgesch { get; set; }

        bool SetMobilgeschSafe(System.String newContent);

        bool SetMobilgeschSafe(System.String newContent, bool exceptOnCut);

        System.String WebSeitepriv { get; set; }

        bool SetWebSeiteprivSafe(System.String newContent);

        bool SetWebSeiteprivSafe(System.String newContent, bool exceptOnCut);

        System.String WebSeitegesch { get; set; }

        bool SetWebSeitegeschSafe(System.String newContent);

        bool SetWebSeitegeschSafe(System.String newContent, bool exceptOnCut);

        System.String Sonstiges { get; set; }

        bool SetSonstigesSafe(System.String newContent);

        bool SetSonstigesSafe(System.String newContent, bool exceptOnCut);

        System.String Sonstiges2 { get; set; }

        bool SetSonstiges2Safe(System.String newContent);

        bool SetSonstiges2Safe(System.String newContent, bool exceptOnCut);

        System.String Sonstiges3 { get; set; }

        bool SetSonstiges3Safe(System.String newContent);

        bool SetSonstiges3Safe(System.String newContent, bool exceptOnCut);

        System.String Sonstiges4 { get; set; }

        bool SetSonstiges4Safe(System.String newContent);

        bool SetSonstiges4Safe(System.String newContent, bool exceptOnCut);

        System.String BundeslandGesch { get; set; }

        bool SetBundeslandGeschSafe(System.String newContent);

        bool SetBundeslandGeschSafe(System.String newContent, bool exceptOnCut);

        System.String BundeslandPriv { get; set; }

        bool SetBundeslandPrivSafe(System.String newContent);

        bool SetBundeslandPrivSafe(System.String newContent, bool exceptOnCut);

        /// <summary>
        /// These amounts are nullable, so lifted arithmetic carries a missing value through. With
        /// FreibetragKapital null, FreibetragKapital + 100m is null, not 100. Use
        /// GetValueOrDefault() where a missing amount should count as 0.
        /// </summary>
        Nullable<decimal> FreibetragKapital { get; set; }

        Nullable<decimal> FreibetragSpek { get; set; }

        Nullable<decimal> Werbungskostenpauschale { get; set; }

        Nullable<decimal> Steuersatz { get; set; }

        /// <summary>
        /// HasValue tells a null reference apart from a stored 0, a distinction the plain int key
        /// cannot make.
        /// </summary>
        Nullable<int> LastschriftID { get; set; }

        Nullable<int> UeberweisungID { get; set; }

        Nullable<int> KennzeichnungID { get; set; }

        Nullable<int> ErinnerungID { get; set; }

        Nullable<bool> AlsEmpfaengerVerwenden { get; set; }

        Nullable<bool> Duplikat { get; set; }

        /// <summary>
        /// SSMA_TimeStamp is the only array member, so it can be null, empty or any length. The ==
        /// operator on two byte arrays is true only for the same instance, so compare contents
        /// element by element, for example with SequenceEqual.
        /// </summary>
        byte[] SSMA_TimeStamp { get; set; }

        Nullable<bool> DuplikatAusschluss { get; set; }
    }
}
