/*
 * Holds one flat record of numeric, flag, date, text and byte-array values, and copies such
 * records between any two ISteuerschaetzerPlain implementations. Most values come in pairs whose
 * names end in 1 and 2, next to single shared values. Some are nullable, so "no value" can be told
 * apart from 0 or false and carried through a copy. The two XML text properties are written
 * through SetXML…DefinitionSafe methods, and Copy sets them on the destination only through those
 * methods. After all values are assigned, Copy calls ResetDependendSets if the destination also
 * implements IPocoBase.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Implementation that only stores values. A new instance has 0 in every number and byte, false
    /// in every bool, DateTime.MinValue in each DateTime, and null in every nullable, string and
    /// byte-array property.
    /// </summary>
    public class SteuerschaetzerPlain : ISteuerschaetzerPlain
    {
        /// <summary>
        /// Suppresses analyzer rule CA2214 for this property. Every property in the class is
        /// virtual, so a derived type can override any accessor.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public virtual int steuerjahrID { get; set; }
        /// <summary>
        /// Byte-typed codes like this one hold 0 to 255. This class does not check them against any
        /// set of allowed values.
        /// </summary>
        public virtual byte familienstand { get; set; }
        public virtual bool alleinestehend { get; set; }
        public virtual byte religion1 { get; set; }
        public virtual byte religion2 { get; set; }
        /// <summary>
        /// Non-nullable DateTime, so an unset value reads as DateTime.MinValue rather than null,
        /// and Copy passes that value on unchanged.
        /// </summary>
        public virtual DateTime geburtstag1 { get; set; }
        public virtual DateTime geburtstag2 { get; set; }
        /// <summary>
        /// kinderunter18 is a plain decimal, while the two properties after it are nullable. Only
        /// those two can hold "not entered" as something apart from 0.
        /// </summary>
        public virtual decimal kinderunter18 { get; set; }
        public virtual Nullable<decimal> kinderueber18ausb { get; set; }
        public virtual Nullable<decimal> kinderueber18sonst { get; set; }
        public virtual decimal bruttolohn1 { get; set; }
        public virtual decimal bruttolohn2 { get; set; }
        public virtual decimal lohnsteuer1 { get; set; }
        public virtual decimal lohnsteuer2 { get; set; }
        public virtual decimal soli1 { get; set; }
        public virtual decimal soli2 { get; set; }
        public virtual decimal kirchensteuer1 { get; set; }
        public virtual decimal kirchensteuer2 { get; set; }
        public virtual bool altersbezuege1 { get; set; }
        public virtual bool altersbezuege2 { get; set; }
        public virtual bool sozialversicherung1 { get; set; }
        public virtual bool sozialversicherung2 { get; set; }
        public virtual bool svfreimitvorsorge1 { get; set; }
        public virtual bool svfreimitvorsorge2 { get; set; }
        public virtual int arbeitkm1 { get; set; }
        public virtual int arbeitkm2 { get; set; }
        public virtual int tagemitpkw1 { get; set; }
        public virtual int tagemitpkw2 { get; set; }
        public virtual int tagemitsonstigem1 { get; set; }
        public virtual int tagemitsonstigem2 { get; set; }
        public virtual byte dienstreisefahrzeug1 { get; set; }
        public virtual byte dienstreisefahrzeug2 { get; set; }
        public virtual int dienstreisekm1 { get; set; }
        public virtual int dienstreisekm2 { get; set; }
        public virtual int dienstreise24h1 { get; set; }
        public virtual int dienstreise24h2 { get; set; }
        public virtual int dienstreise14h1 { get; set; }
        public virtual int dienstreise14h2 { get; set; }
        public virtual int dienstreise8h1 { get; set; }
        public virtual int dienstreise8h2 { get; set; }
        public virtual decimal kontofuehrung1 { get; set; }
        public virtual decimal kontofuehrung2 { get; set; }
        public virtual decimal arbeitsmittel1 { get; set; }
        public virtual decimal arbeitsmittel2 { get; set; }
        public virtual decimal berufsverbaende1 { get; set; }
        public virtual decimal berufsverbaende2 { get; set; }
        public virtual decimal bewerbung1 { get; set; }
        public virtual decimal bewerbung2 { get; set; }
        public virtual decimal haushaltumzug1 { get; set; }
        public virtual decimal haushaltumzug2 { get; set; }
        public virtual decimal einsatzwechsel1 { get; set; }
        public virtual decimal einsatzwechsel2 { get; set; }
        public virtual decimal unfall1 { get; set; }
        public virtual decimal unfall2 { get; set; }
        public virtual decimal erstattungen1 { get; set; }
        public virtual decimal erstattungen2 { get; set; }
        public virtual decimal kapitalsteuerfrei { get; set; }
        public virtual decimal werbungskosten { get; set; }
        public virtual decimal selbstarbeit { get; set; }
        public virtual decimal gewerbe { get; set; }
        public virtual decimal landforst { get; set; }
        public virtual decimal vermietung { get; set; }
        public virtual decimal sonstiges { get; set; }
        public virtual decimal abziehbar { get; set; }
        public virtual decimal spenden { get; set; }
        public virtual decimal schulgeld { get; set; }
        public virtual decimal riestereigen { get; set; }
        public virtual decimal riesterzulage { get; set; }
        public virtual decimal pflegefreiwillig { get; set; }
        public virtual decimal vskapitalwahl { get; set; }
        public virtual decimal vsohnekapitalwahl { get; set; }
        public virtual decimal agbelastungen { get; set; }
        public virtual decimal andereabzuege { get; set; }
        public virtual decimal vorauszahlungen { get; set; }
        public virtual decimal progressionsvb { get; set; }
        /// <summary>
        /// The nullable properties from here down keep null as a value of its own. Code reading
        /// them must handle HasValue being false before using .Value.
        /// </summary>
        public virtual Nullable<decimal> fahrtenaufwendung1 { get; set; }
        public virtual Nullable<decimal> fahrtenaufwendung2 { get; set; }
        public virtual Nullable<decimal> RuerupRente { get; set; }
        public virtual Nullable<decimal> SteuerfreiAGBeitrag { get; set; }
        public virtual Nullable<bool> SteuerfreiZuRV1 { get; set; }
        public virtual Nullable<bool> SteuerfreiZuRV2 { get; set; }
        /// <summary>
        /// Nullable int, so 0 and null are distinct states, and Copy keeps whichever one the source
        /// holds.
        /// </summary>
        public virtual Nullable<int> SozialVersicherung1_ab2006 { get; set; }
        public virtual Nullable<int> SozialVersicherung2_ab2006 { get; set; }
        public virtual Nullable<DateTime> PrognoseDatum { get; set; }
        public virtual Nullable<int> KontoID { get; set; }
        public virtual Nullable<bool> PrognoseAktiv { get; set; }
        public virtual Nullable<decimal> RuerupRente07 { get; set; }
        public virtual Nullable<decimal> Kinderbetreuung { get; set; }
        public virtual Nullable<decimal> Kinderunter15 { get; set; }
        public virtual Nullable<decimal> Kinder3bis6 { get; set; }
        public virtual Nullable<int> BetreuungWegen1 { get; set; }
        public virtual Nullable<int> BetreuungWegen2 { get; set; }
        public virtual Nullable<bool> Elternzusammen { get; set; }
        public virtual Nullable<decimal> ParteiSpenden { get; set; }
        /// <summary>
        /// A byte array that may be null. Copy assigns it to the destination along with the other
        /// values.
        /// </summary>
        public virtual byte[] SSMA_TimeStamp { get; set; }
        public virtual Nullable<decimal> Basisversorgung { get; set; }
        public virtual Nullable<decimal> VorschauergebnisBetrag { get; set; }
        /// <summary>
        /// Has a public setter, but Copy never assigns it directly. It calls SetXMLInDefinitionSafe
        /// on the destination instead, so that method's handling in the destination type applies
        /// when copying.
        /// </summary>
        public virtual string XMLInDefinition { get; set; }
        /// <summary>
        /// CA1062 is suppressed for newContent because this overload only forwards the argument and
        /// never dereferences it.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Constant value")]
        public bool SetXMLInDefinitionSafe(string newContent)
        {
            // Forwards with exceptOnCut set to false. A call with just the text behaves exactly
            // like the two-argument form with false.
            return SetXMLInDefinitionSafe(newContent, false);
        }
        /// <summary>
        /// Stores newContent as given, including null or an empty string, and returns false in
        /// every case. For example, SetXMLInDefinitionSafe("abc", true) leaves XMLInDefinition
        /// equal to "abc" and yields false.
        /// </summary>
        public bool SetXMLInDefinitionSafe(string newContent, bool exceptOnCut)
        {
            this.XMLInDefinition = newContent;
            return false;
        }
        /// <summary>
        /// Follows the same pattern as XMLInDefinition: Copy sets it only through
        /// SetXMLOutDefinitionSafe on the destination.
        /// </summary>
        public virtual string XMLOutDefinition { get; set; }
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Constant value")]
        public bool SetXMLOutDefinitionSafe(string newContent)
        {
            // Forwards with exceptOnCut set to false, the same as the XMLInDefinition overload.
            return SetXMLOutDefinitionSafe(newContent, false);
        }
        /// <summary>
        /// Assigns newContent unchanged, null included, and always returns false. The bool gives a
        /// caller nothing to tell one call apart from another here.
        /// </summary>
        public bool SetXMLOutDefinitionSafe(string newContent, bool exceptOnCut)
        {
            this.XMLOutDefinition = newContent;
            return false;
        }
        /// <summary>
        /// The five ValueSelector bytes default to 0 and are copied straight across. This class
        /// gives them no meaning beyond storage.
        /// </summary>
        public virtual byte ValueSelectorWerbungskosten { get; set; }
        public virtual byte ValueSelectorWeitereEinkuenfte { get; set; }
        public virtual byte ValueSelectorVersicherungen { get; set; }
        public virtual byte ValueSelectorSonderausgaben { get; set; }
        public virtual byte ValueSelectorWeitereAbzuege { get; set; }
        public virtual int dienstreiseAnAbreiseTag1 { get; set; }
        public virtual int dienstreiseAnAbreiseTag2 { get; set; }
        public virtual decimal AufwendungenMiniJobs { get; set; }
        public virtual decimal AufwendungenHandwerker { get; set; }
        public virtual decimal AufwendungenDienstleister { get; set; }
        /// <summary>
        /// The properties from here to RuerupRente072 are non-nullable decimals. The similarly
        /// named RuerupRente, SteuerfreiAGBeitrag, RuerupRente07 and Basisversorgung above are
        /// nullable. Each is a separate property, and Copy moves each one independently.
        /// </summary>
        public virtual decimal Basisversorgung2 { get; set; }
        public virtual decimal pflegefreiwillig2 { get; set; }
        public virtual decimal vskapitalwahl2 { get; set; }
        public virtual decimal vsohnekapitalwahl2 { get; set; }
        public virtual decimal SteuerfreiAGBeitrag2 { get; set; }
        public virtual decimal RuerupRente2 { get; set; }
        public virtual decimal RuerupRente072 { get; set; }

        /// <summary>
        /// Overload that copies with exceptOnCut set to false. The CA1062 suppressions cover both
        /// arguments, which the three-argument overload checks for null itself.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Constant value")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Constant value")]
        public static void Copy(ISteuerschaetzerPlain source, ISteuerschaetzerPlain destination)
        {
            // Copy(a, b) runs Copy(a, b, false), so b receives a's XML texts through
            // b.SetXMLInDefinitionSafe(…, false) and b.SetXMLOutDefinitionSafe(…, false).
            Copy(source, destination, false);
        }
        /// <summary>
        /// Copies every property of source onto destination and passes exceptOnCut on to the
        /// destination's XML setters.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Constant value")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Constant value")]
        public static void Copy(ISteuerschaetzerPlain source, ISteuerschaetzerPlain destination, bool exceptOnCut)
        {
            // Both null checks run before any assignment, so an ArgumentNullException leaves
            // destination untouched. Source is checked first, so when both are null the exception
            // names "source".
            if (source == null)
                throw new ArgumentNullException("source");
            if (destination == null)
                throw new ArgumentNullException("destination");

            // Values are assigned one at a time with no rollback: if a destination setter throws
            // partway through, the properties already set keep their new values. If source and
            // destination are the same object, each line writes back the value it just read.
            destination.steuerjahrID = source.steuerjahrID;
            destination.familienstand = source.familienstand;
            destination.alleinestehend = source.alleinestehend;
            destination.religion1 = source.religion1;
            destination.religion2 = source.religion2;
            destination.geburtstag1 = source.geburtstag1;
            destination.geburtstag2 = source.geburtstag2;
            destination.kinderunter18 = source.kinderunter18;
            // Nullable values are assigned as they are, so a null in source becomes null in
            // destination rather than 0.
            destination.kinderueber18ausb = source.kinderueber18ausb;
            destination.kinderueber18sonst = source.kinderueber18sonst;
            destination.bruttolohn1 = source.bruttolohn1;
            destination.bruttolohn2 = source.bruttolohn2;
            destination.lohnsteuer1 = source.lohnsteuer1;
            destination.lohnsteuer2 = source.lohnsteuer2;
            destination.soli1 = source.soli1;
            destination.soli2 = source.soli2;
            destination.kirchensteuer1 = source.kirchensteuer1;
            destination.kirchensteuer2 = source.kirchensteuer2;
            destination.altersbezuege1 = source.altersbezuege1;
            destination.altersbezuege2 = source.altersbezuege2;
            destination.sozialversicherung1 = source.sozialversicherung1;
            destination.sozialversicherung2 = source.sozialversicherung2;
            destination.svfreimitvorsorge1 = source.svfreimitvorsorge1;
            destination.svfreimitvorsorge2 = source.svfreimitvorsorge2;
            destination.arbeitkm1 = source.arbeitkm1;
            destination.arbeitkm2 = source.arbeitkm2;
            destination.tagemitpkw1 = source.tagemitpkw1;
            destination.tagemitpkw2 = source.tagemitpkw2;
            destination.tagemitsonstigem1 = source.tagemitsonstigem1;
            destination.tagemitsonstigem2 = source.tagemitsonstigem2;
            destination.dienstreisefahrzeug1 = source.dienstreisefahrzeug1;
            destination.dienstreisefahrzeug2 = source.dienstreisefahrzeug2;
            destination.dienstreisekm1 = source.dienstreisekm1;
            destination.dienstreisekm2 = source.dienstreisekm2;
            destination.dienstreise24h1 = source.dienstreise24h1;
            destination.dienstreise24h2 = source.dienstreise24h2;
            destination.dienstreise14h1 = source.dienstreise14h1;
            destination.dienstreise14h2 = source.dienstreise14h2;
            destination.dienstreise8h1 = source.dienstreise8h1;
            destination.dienstreise8h2 = source.dienstreise8h2;
            destination.kontofuehrung1 = source.kontofuehrung1;
            destination.kontofuehrung2 = source.kontofuehrung2;
            destination.arbeitsmittel1 = source.arbeitsmittel1;
            destination.arbeitsmittel2 = source.arbeitsmittel2;
            destination.berufsverbaende1 = source.berufsverbaende1;
            destination.berufsverbaende2 = source.berufsverbaende2;
            destination.bewerbung1 = source.bewerbung1;
            destination.bewerbung2 = source.bewerbung2;
            destination.haushaltumzug1 = source.haushaltumzug1;
            destination.haushaltumzug2 = source.haushaltumzug2;
            destination.einsatzwechsel1 = source.einsatzwechsel1;
            destination.einsatzwechsel2 = source.einsatzwechsel2;
            destination.unfall1 = source.unfall1;
            destination.unfall2 = source.unfall2;
            destination.erstattungen1 = source.erstattungen1;
            destination.erstattungen2 = source.erstattungen2;
            destination.kapitalsteuerfrei = source.kapitalsteuerfrei;
            destination.werbungskosten = source.werbungskosten;
            destination.selbstarbeit = source.selbstarbeit;
            destination.gewerbe = source.gewerbe;
            destination.landforst = source.landforst;
            destination.vermietung = source.vermietung;
            destination.sonstiges = source.sonstiges;
            destination.abziehbar = source.abziehbar;
            destination.spenden = source.spenden;
            destination.schulgeld = source.schulgeld;
            destination.riestereigen = source.riestereigen;
            destination.riesterzulage = source.riesterzulage;
            destination.pflegefreiwillig = source.pflegefreiwillig;
            destination.vskapitalwahl = source.vskapitalwahl;
            destination.vsohnekapitalwahl = source.vsohnekapitalwahl;
            destination.agbelastungen = source.agbelastungen;
            destination.andereabzuege = source.andereabzuege;
            destination.vorauszahlungen = source.vorauszahlungen;
            destination.progressionsvb = source.progressionsvb;
            destination.fahrtenaufwendung1 = source.fahrtenaufwendung1;
            destination.fahrtenaufwendung2 = source.fahrtenaufwendung2;
            destination.RuerupRente = source.RuerupRente;
            destination.SteuerfreiAGBeitrag = source.SteuerfreiAGBeitrag;
            destination.SteuerfreiZuRV1 = source.SteuerfreiZuRV1;
            destination.SteuerfreiZuRV2 = source.SteuerfreiZuRV2;
            destination.SozialVersicherung1_ab2006 = source.SozialVersicherung1_ab2006;
            destination.SozialVersicherung2_ab2006 = source.SozialVersicherung2_ab2006;
            destination.PrognoseDatum = source.PrognoseDatum;
            destination.KontoID = source.KontoID;
            destination.PrognoseAktiv = source.PrognoseAktiv;
            destination.RuerupRente07 = source.RuerupRente07;
            destination.Kinderbetreuung = source.Kinderbetreuung;
            destination.Kinderunter15 = source.Kinderunter15;
            destination.Kinder3bis6 = source.Kinder3bis6;
            destination.BetreuungWegen1 = source.BetreuungWegen1;
            destination.BetreuungWegen2 = source.BetreuungWegen2;
            destination.Elternzusammen = source.Elternzusammen;
            destination.ParteiSpenden = source.ParteiSpenden;
            // The byte array is handed to the destination's setter like any other value. It is not
            // checked for null first.
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
            destination.Basisversorgung = source.Basisversorgung;
            destination.VorschauergebnisBetrag = source.VorschauergebnisBetrag;
            // The XML texts go through the destination's Set…Safe methods, and their bool results
            // are discarded. With a SteuerschaetzerPlain destination, each call simply stores the
            // source text.
            destination.SetXMLInDefinitionSafe(source.XMLInDefinition, exceptOnCut);
            destination.SetXMLOutDefinitionSafe(source.XMLOutDefinition, exceptOnCut);
            destination.ValueSelectorWerbungskosten = source.ValueSelectorWerbungskosten;
            destination.ValueSelectorWeitereEinkuenfte = source.ValueSelectorWeitereEinkuenfte;
            destination.ValueSelectorVersicherungen = source.ValueSelectorVersicherungen;
            destination.ValueSelectorSonderausgaben = source.ValueSelectorSonderausgaben;
            destination.ValueSelectorWeitereAbzuege = source.ValueSelectorWeitereAbzuege;
            destination.dienstreiseAnAbreiseTag1 = source.dienstreiseAnAbreiseTag1;
            destination.dienstreiseAnAbreiseTag2 = source.dienstreiseAnAbreiseTag2;
            destination.AufwendungenMiniJobs = source.AufwendungenMiniJobs;
            destination.AufwendungenHandwerker = source.AufwendungenHandwerker;
            destination.AufwendungenDienstleister = source.AufwendungenDienstleister;
            destination.Basisversorgung2 = source.Basisversorgung2;
            destination.pflegefreiwillig2 = source.pflegefreiwillig2;
            destination.vskapitalwahl2 = source.vskapitalwahl2;
            destination.vsohnekapitalwahl2 = source.vsohnekapitalwahl2;
            destination.SteuerfreiAGBeitrag2 = source.SteuerfreiAGBeitrag2;
            destination.RuerupRente2 = source.RuerupRente2;
            destination.RuerupRente072 = source.RuerupRente072;
            // The as-cast yields null for a destination that does not implement IPocoBase, which
            // skips the reset instead of throwing.
            var dest = destination as
                Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces.IPocoBase;
            if (dest  != null)
            {
                // Runs last, after every value including both XML texts is in place. Calling it
                // earlier would let the remaining assignments happen after the reset.
                dest.ResetDependendSets();
            }
        }
    }
}
