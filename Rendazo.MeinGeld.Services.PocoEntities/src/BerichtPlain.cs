/*
 * Holds a report's stored settings as flat auto-properties (integers, flags, decimals, dates,
 * strings and a byte-array timestamp) behind the IBerichtPlain interface. Each string property has
 * a pair of Set...Safe methods. The one-argument form forwards to the two-argument form with
 * exceptOnCut false, and that form stores the value as given and returns false. The static Copy
 * methods move every property from one IBerichtPlain to another. They write strings through the
 * destination's own Set...Safe methods, so the destination's implementation decides how they are
 * stored. After the last property is copied, Copy calls ResetDependendSets when the destination
 * also implements IPocoBase.
 */
using System;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;


namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// Implements IBerichtPlain as pure storage and declares no constructor, so every string,
    /// nullable and array property starts as null and BerichtID starts as 0.
    /// </summary>
    public class BerichtPlain : IBerichtPlain
    {
        /// <summary>
        /// Copy transfers this key like any other value, so after a copy the destination carries
        /// the source's ID.
        /// </summary>
        public virtual int BerichtID
        { get; set; }


        /// <summary>
        /// Every property is virtual, so a derived type can override its accessors. Copy still
        /// reaches the override because it reads and writes only through the IBerichtPlain
        /// interface.
        /// </summary>
        public virtual string BerichtTitel
        { get; set; }

        /// <summary>
        /// Shorthand for the two-argument overload with exceptOnCut false. The same one-argument
        /// and two-argument pattern repeats for every string property below.
        /// </summary>
        public bool SetBerichtTitelSafe(string newContent)
        {
            return SetBerichtTitelSafe(newContent, false);
        }
        /// <summary>
        /// Stores newContent unchanged, including null or an empty string, and returns false in
        /// every case. exceptOnCut affects neither the stored value nor the result. Copy ignores
        /// the return value.
        /// </summary>
        public bool SetBerichtTitelSafe(string newContent, bool exceptOnCut)
        {
            BerichtTitel = newContent;
            return false;
        }


        /// <summary>
        /// Plain auto-property. Like the title, it is written by Copy through its Set...Safe method
        /// rather than by direct assignment.
        /// </summary>
        public virtual string BerichtBeschreibung
        { get; set; }

        public bool SetBerichtBeschreibungSafe(string newContent)
        {
            return SetBerichtBeschreibungSafe(newContent, false);
        }
        /// <summary>
        /// Same behaviour as the title setter: the value is stored as given and false is returned.
        /// </summary>
        public bool SetBerichtBeschreibungSafe(string newContent, bool exceptOnCut)
        {
            BerichtBeschreibung = newContent;
            return false;
        }


        /// <summary>
        /// Nullable int, so null is a state distinct from 0, and Copy carries a null across
        /// unchanged.
        /// </summary>
        public virtual int? BerichtTyp
        { get; set; }


        /// <summary>
        /// Kept as an opaque string. Nothing in this class parses, splits or validates its content.
        /// </summary>
        public virtual string Felder
        { get; set; }

        public bool SetFelderSafe(string newContent)
        {
            return SetFelderSafe(newContent, false);
        }
        /// <summary>
        /// Same pattern: assigns the value, ignores exceptOnCut and returns false.
        /// </summary>
        public bool SetFelderSafe(string newContent, bool exceptOnCut)
        {
            Felder = newContent;
            return false;
        }


        public virtual string Sort
        { get; set; }

        public bool SetSortSafe(string newContent)
        {
            return SetSortSafe(newContent, false);
        }
        public bool SetSortSafe(string newContent, bool exceptOnCut)
        {
            Sort = newContent;
            return false;
        }


        /// <summary>
        /// Nullable like the other numeric settings; no range is enforced by the setter or by Copy.
        /// </summary>
        public virtual int? Anzeige
        { get; set; }


        /// <summary>
        /// Another opaque string. It is set independently of Felder, and nothing here checks that
        /// the two agree.
        /// </summary>
        public virtual string Felderbreite
        { get; set; }

        public bool SetFelderbreiteSafe(string newContent)
        {
            return SetFelderbreiteSafe(newContent, false);
        }
        public bool SetFelderbreiteSafe(string newContent, bool exceptOnCut)
        {
            Felderbreite = newContent;
            return false;
        }


        public virtual int? DiagrammLegende
        { get; set; }


        /// <summary>
        /// Nullable bool, so all three states (true, false, null) survive a Copy.
        /// </summary>
        public virtual bool? b3D
        { get; set; }


        public virtual int? LegendePosition
        { get; set; }


        public virtual bool? Linienanzeigen
        { get; set; }


        /// <summary>
        /// Nullable decimal; Copy assigns it directly, so precision and null are kept exactly.
        /// </summary>
        public virtual decimal? Restsumme
        { get; set; }


        public virtual int? BerichtForm
        { get; set; }


        public virtual int? BerichtIcon
        { get; set; }


        public virtual int? Vertikal
        { get; set; }


        public virtual int? Horizontal
        { get; set; }


        public virtual int? Horizontal2
        { get; set; }


        public virtual int? DetailBerichtArt
        { get; set; }


        public virtual int? Datum
        { get; set; }


        /// <summary>
        /// Set independently of DatumMax. Neither the setter nor Copy checks that DatumMin is not
        /// after DatumMax, and either may be null while the other holds a date.
        /// </summary>
        public virtual DateTime? DatumMin
        { get; set; }


        public virtual DateTime? DatumMax
        { get; set; }


        public virtual int? Zeitraum
        { get; set; }


        /// <summary>
        /// Stored as a free string, with no check against any list of allowed values.
        /// </summary>
        public virtual string BetragWaehrung
        { get; set; }

        public bool SetBetragWaehrungSafe(string newContent)
        {
            return SetBetragWaehrungSafe(newContent, false);
        }
        public bool SetBetragWaehrungSafe(string newContent, bool exceptOnCut)
        {
            BetragWaehrung = newContent;
            return false;
        }


        public virtual int? BetragEinAus
        { get; set; }


        public virtual int? BetragTyp
        { get; set; }


        public virtual bool? BetragFilterBuchung
        { get; set; }


        /// <summary>
        /// As with the dates, BetragMin and BetragMax are independent nullable decimals, and no
        /// ordering between them is enforced here.
        /// </summary>
        public virtual decimal? BetragMin
        { get; set; }


        public virtual decimal? BetragMax
        { get; set; }


        public virtual int? Gesamtverlauf
        { get; set; }


        public virtual int? EmpfaengerFilter
        { get; set; }


        /// <summary>
        /// Separate from EmpfaengerFilter above; Copy transfers both, one by direct assignment and
        /// this one through its Set...Safe method.
        /// </summary>
        public virtual string Empfaenger
        { get; set; }

        public bool SetEmpfaengerSafe(string newContent)
        {
            return SetEmpfaengerSafe(newContent, false);
        }
        public bool SetEmpfaengerSafe(string newContent, bool exceptOnCut)
        {
            // The this qualifier changes nothing; behaviour is the same as the other setters.
            this.Empfaenger = newContent;
            return false;
        }


        public virtual string Konto
        { get; set; }

        public bool SetKontoSafe(string newContent)
        {
            return SetKontoSafe(newContent, false);
        }
        public bool SetKontoSafe(string newContent, bool exceptOnCut)
        {
            this.Konto = newContent;
            return false;
        }


        /// <summary>
        /// String setting copied through SetKontengruppeSafe, in the same way as Konto.
        /// </summary>
        public virtual string Kontengruppe
        { get; set; }

        public bool SetKontengruppeSafe(string newContent)
        {
            return SetKontengruppeSafe(newContent, false);
        }
        public bool SetKontengruppeSafe(string newContent, bool exceptOnCut)
        {
            Kontengruppe = newContent;
            return false;
        }


        public virtual string Art
        { get; set; }

        public bool SetArtSafe(string newContent)
        {
            return SetArtSafe(newContent, false);
        }
        public bool SetArtSafe(string newContent, bool exceptOnCut)
        {
            Art = newContent;
            return false;
        }


        public virtual string Standort
        { get; set; }

        public bool SetStandortSafe(string newContent)
        {
            return SetStandortSafe(newContent, false);
        }
        public bool SetStandortSafe(string newContent, bool exceptOnCut)
        {
            Standort = newContent;
            return false;
        }


        /// <summary>
        /// Kategorie1 to Kategorie5 are five independent string slots with identical setter
        /// behaviour. Each is paired with a ZeigeKategorieNKeine flag further down, and nothing
        /// links the two here.
        /// </summary>
        public virtual string Kategorie1
        { get; set; }

        public bool SetKategorie1Safe(string newContent)
        {
            return SetKategorie1Safe(newContent, false);
        }
        public bool SetKategorie1Safe(string newContent, bool exceptOnCut)
        {
            Kategorie1 = newContent;
            return false;
        }


        public virtual string Kategorie2
        { get; set; }

        public bool SetKategorie2Safe(string newContent)
        {
            return SetKategorie2Safe(newContent, false);
        }
        public bool SetKategorie2Safe(string newContent, bool exceptOnCut)
        {
            Kategorie2 = newContent;
            return false;
        }


        public virtual string Kategorie3
        { get; set; }

        public bool SetKategorie3Safe(string newContent)
        {
            return SetKategorie3Safe(newContent, false);
        }
        public bool SetKategorie3Safe(string newContent, bool exceptOnCut)
        {
            Kategorie3 = newContent;
            return false;
        }


        public virtual string Kategorie4
        { get; set; }

        public bool SetKategorie4Safe(string newContent)
        {
            return SetKategorie4Safe(newContent, false);
        }
        public bool SetKategorie4Safe(string newContent, bool exceptOnCut)
        {
            Kategorie4 = newContent;
            return false;
        }


        public virtual string Kategorie5
        { get; set; }

        public bool SetKategorie5Safe(string newContent)
        {
            return SetKategorie5Safe(newContent, false);
        }
        public bool SetKategorie5Safe(string newContent, bool exceptOnCut)
        {
            Kategorie5 = newContent;
            return false;
        }


        /// <summary>
        /// Held as a string rather than a number, so no numeric conversion happens on set or copy.
        /// </summary>
        public virtual string Mwst
        { get; set; }

        public bool SetMwstSafe(string newContent)
        {
            return SetMwstSafe(newContent, false);
        }
        public bool SetMwstSafe(string newContent, bool exceptOnCut)
        {
            Mwst = newContent;
            return false;
        }


        /// <summary>
        /// Free text paired with Freitexttyp below; both are stored unvalidated and copied one
        /// after the other.
        /// </summary>
        public virtual string Freitext
        { get; set; }

        public bool SetFreitextSafe(string newContent)
        {
            return SetFreitextSafe(newContent, false);
        }
        public bool SetFreitextSafe(string newContent, bool exceptOnCut)
        {
            Freitext = newContent;
            return false;
        }


        public virtual string Freitexttyp
        { get; set; }

        public bool SetFreitexttypSafe(string newContent)
        {
            return SetFreitexttypSafe(newContent, false);
        }
        public bool SetFreitexttypSafe(string newContent, bool exceptOnCut)
        {
            Freitexttyp = newContent;
            return false;
        }


        /// <summary>
        /// Integer range bounds. They are separate from the string-typed
        /// BuchNummerVon/BuchNummerBis further down, and Copy transfers all four values.
        /// </summary>
        public virtual int? BuchungsnummerVon
        { get; set; }


        public virtual int? BuchungsnummerBis
        { get; set; }


        public virtual int? BerichtSort
        { get; set; }


        public virtual bool? Gestuft
        { get; set; }


        /// <summary>
        /// Nullable int copied directly; no meaning is attached to its value within this class.
        /// </summary>
        public virtual int? Marks
        { get; set; }


        /// <summary>
        /// String counterpart of the integer Buchungsnummer bounds. It is written through
        /// SetBuchNummerVonSafe during Copy.
        /// </summary>
        public virtual string BuchNummerVon
        { get; set; }

        public bool SetBuchNummerVonSafe(string newContent)
        {
            return SetBuchNummerVonSafe(newContent, false);
        }
        public bool SetBuchNummerVonSafe(string newContent, bool exceptOnCut)
        {
            BuchNummerVon = newContent;
            return false;
        }


        public virtual string BuchNummerBis
        { get; set; }

        public bool SetBuchNummerBisSafe(string newContent)
        {
            return SetBuchNummerBisSafe(newContent, false);
        }
        public bool SetBuchNummerBisSafe(string newContent, bool exceptOnCut)
        {
            BuchNummerBis = newContent;
            return false;
        }


        /// <summary>
        /// Datum2, DatumMin2, DatumMax2 and Zeitraum2 form a second set parallel to Datum through
        /// Zeitraum. The two sets are copied independently and never compared.
        /// </summary>
        public virtual int? Datum2
        { get; set; }


        public virtual DateTime? DatumMin2
        { get; set; }


        public virtual DateTime? DatumMax2
        { get; set; }


        public virtual int? Zeitraum2
        { get; set; }


        public virtual int? Ansicht
        { get; set; }


        public virtual int? ArtKonto
        { get; set; }


        /// <summary>
        /// Nullable display flags; a null flag stays null after Copy rather than becoming false.
        /// </summary>
        public virtual bool? ZeigeUmbuchung
        { get; set; }


        public virtual bool? ZeigeSplitbuchung
        { get; set; }


        /// <summary>
        /// Nullable int with no lower bound here, so 0 or negative values are stored as given.
        /// </summary>
        public virtual int? LinesPerRow
        { get; set; }


        public virtual bool? TreeView
        { get; set; }


        /// <summary>
        /// String setting whose setter, like Empfaenger's, uses the this qualifier with no change
        /// in behaviour.
        /// </summary>
        public virtual string Kennzeichnung
        { get; set; }

        public bool SetKennzeichnungSafe(string newContent)
        {
            return SetKennzeichnungSafe(newContent, false);
        }
        public bool SetKennzeichnungSafe(string newContent, bool exceptOnCut)
        {
            this.Kennzeichnung = newContent;
            return false;
        }


        public virtual int? GelesenStatus
        { get; set; }


        public virtual int? LastschriftStatus
        { get; set; }


        /// <summary>
        /// One of five parallel nullable flags, one per Kategorie slot, each copied on its own
        /// line.
        /// </summary>
        public virtual bool? ZeigeKategorie1Keine
        { get; set; }


        public virtual bool? ZeigeKategorie2Keine
        { get; set; }


        public virtual bool? ZeigeKategorie3Keine
        { get; set; }


        public virtual bool? ZeigeKategorie4Keine
        { get; set; }


        public virtual bool? ZeigeKategorie5Keine
        { get; set; }


        /// <summary>
        /// Opaque string, with no splitting or parsing in this class.
        /// </summary>
        public virtual string Depots
        { get; set; }

        public bool SetDepotsSafe(string newContent)
        {
            return SetDepotsSafe(newContent, false);
        }
        public bool SetDepotsSafe(string newContent, bool exceptOnCut)
        {
            Depots = newContent;
            return false;
        }


        public virtual bool? ZeigeAktienGewinn
        { get; set; }


        public virtual bool? ZeigeAktienVerlust
        { get; set; }


        public virtual bool? ZeigeAktienBestand
        { get; set; }


        /// <summary>
        /// Nullable bool; null, false and true are all kept as distinct values by Copy.
        /// </summary>
        public virtual bool? Aufsummieren
        { get; set; }


        public virtual bool? NurVerwendeteKategorien
        { get; set; }


        /// <summary>
        /// Byte array. Assigning it, as Copy does, shares the same array instance between source
        /// and destination rather than duplicating its bytes. A change to an element through one
        /// object is therefore visible through the other.
        /// </summary>
        public virtual byte[] SSMA_TimeStamp
        { get; set; }


        /// <summary>
        /// Convenience overload that copies with exceptOnCut false.
        /// </summary>
        public static void Copy(IBerichtPlain source, IBerichtPlain destination)
        {
            Copy(source, destination, false);
        }


        /// <summary>
        /// Copies every IBerichtPlain property from source to destination in declaration order.
        /// Non-string values are assigned directly. String values go through the destination's
        /// Set...Safe methods with exceptOnCut forwarded, and their return values are ignored.
        /// Source and destination may be different IBerichtPlain implementations.
        /// </summary>
        public static void Copy(IBerichtPlain source, IBerichtPlain destination, bool exceptOnCut)
        {
            // Both arguments are checked before any assignment. A null argument therefore throws
            // ArgumentNullException naming that parameter without leaving the destination partly
            // updated.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }

            // When source and destination are the same instance, every line reassigns a property
            // to its own current value.
            destination.BerichtID = source.BerichtID;
            // Example with a BerichtPlain destination: a null title arrives as null and an empty
            // title as empty, because the setter stores the value unchanged. A different
            // IBerichtPlain implementation may handle the value in its own way.
            destination.SetBerichtTitelSafe(source.BerichtTitel, exceptOnCut);
            destination.SetBerichtBeschreibungSafe(source.BerichtBeschreibung, exceptOnCut);
            destination.BerichtTyp = source.BerichtTyp;
            destination.SetFelderSafe(source.Felder, exceptOnCut);
            destination.SetSortSafe(source.Sort, exceptOnCut);
            destination.Anzeige = source.Anzeige;
            destination.SetFelderbreiteSafe(source.Felderbreite, exceptOnCut);
            destination.DiagrammLegende = source.DiagrammLegende;
            destination.b3D = source.b3D;
            destination.LegendePosition = source.LegendePosition;
            destination.Linienanzeigen = source.Linienanzeigen;
            destination.Restsumme = source.Restsumme;
            destination.BerichtForm = source.BerichtForm;
            destination.BerichtIcon = source.BerichtIcon;
            destination.Vertikal = source.Vertikal;
            destination.Horizontal = source.Horizontal;
            destination.Horizontal2 = source.Horizontal2;
            destination.DetailBerichtArt = source.DetailBerichtArt;
            destination.Datum = source.Datum;
            destination.DatumMin = source.DatumMin;
            destination.DatumMax = source.DatumMax;
            destination.Zeitraum = source.Zeitraum;
            // Strings and non-strings are interleaved exactly as the properties are declared. A
            // new property must be added at its matching place here, or Copy silently leaves it
            // unchanged.
            destination.SetBetragWaehrungSafe(source.BetragWaehrung, exceptOnCut);
            destination.BetragEinAus = source.BetragEinAus;
            destination.BetragTyp = source.BetragTyp;
            destination.BetragFilterBuchung = source.BetragFilterBuchung;
            destination.BetragMin = source.BetragMin;
            destination.BetragMax = source.BetragMax;
            destination.Gesamtverlauf = source.Gesamtverlauf;
            destination.EmpfaengerFilter = source.EmpfaengerFilter;
            destination.SetEmpfaengerSafe(source.Empfaenger, exceptOnCut);
            destination.SetKontoSafe(source.Konto, exceptOnCut);
            destination.SetKontengruppeSafe(source.Kontengruppe, exceptOnCut);
            destination.SetArtSafe(source.Art, exceptOnCut);
            destination.SetStandortSafe(source.Standort, exceptOnCut);
            destination.SetKategorie1Safe(source.Kategorie1, exceptOnCut);
            destination.SetKategorie2Safe(source.Kategorie2, exceptOnCut);
            destination.SetKategorie3Safe(source.Kategorie3, exceptOnCut);
            destination.SetKategorie4Safe(source.Kategorie4, exceptOnCut);
            destination.SetKategorie5Safe(source.Kategorie5, exceptOnCut);
            destination.SetMwstSafe(source.Mwst, exceptOnCut);
            destination.SetFreitextSafe(source.Freitext, exceptOnCut);
            destination.SetFreitexttypSafe(source.Freitexttyp, exceptOnCut);
            destination.BuchungsnummerVon = source.BuchungsnummerVon;
            destination.BuchungsnummerBis = source.BuchungsnummerBis;
            destination.BerichtSort = source.BerichtSort;
            destination.Gestuft = source.Gestuft;
            destination.Marks = source.Marks;
            destination.SetBuchNummerVonSafe(source.BuchNummerVon, exceptOnCut);
            destination.SetBuchNummerBisSafe(source.BuchNummerBis, exceptOnCut);
            destination.Datum2 = source.Datum2;
            destination.DatumMin2 = source.DatumMin2;
            destination.DatumMax2 = source.DatumMax2;
            destination.Zeitraum2 = source.Zeitraum2;
            destination.Ansicht = source.Ansicht;
            destination.ArtKonto = source.ArtKonto;
            destination.ZeigeUmbuchung = source.ZeigeUmbuchung;
            destination.ZeigeSplitbuchung = source.ZeigeSplitbuchung;
            destination.LinesPerRow = source.LinesPerRow;
            destination.TreeView = source.TreeView;
            destination.SetKennzeichnungSafe(source.Kennzeichnung, exceptOnCut);
            destination.GelesenStatus = source.GelesenStatus;
            destination.LastschriftStatus = source.LastschriftStatus;
            destination.ZeigeKategorie1Keine = source.ZeigeKategorie1Keine;
            destination.ZeigeKategorie2Keine = source.ZeigeKategorie2Keine;
            destination.ZeigeKategorie3Keine = source.ZeigeKategorie3Keine;
            destination.ZeigeKategorie4Keine = source.ZeigeKategorie4Keine;
            destination.ZeigeKategorie5Keine = source.ZeigeKategorie5Keine;
            destination.SetDepotsSafe(source.Depots, exceptOnCut);
            destination.ZeigeAktienGewinn = source.ZeigeAktienGewinn;
            destination.ZeigeAktienVerlust = source.ZeigeAktienVerlust;
            destination.ZeigeAktienBestand = source.ZeigeAktienBestand;
            destination.Aufsummieren = source.Aufsummieren;
            destination.NurVerwendeteKategorien = source.NurVerwendeteKategorien;
            // Copies the array reference, so the destination shares the source's timestamp array.
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;

            // The interface check runs only after every property has been written, so
            // ResetDependendSets runs against the fully copied state. A destination that does not
            // implement IPocoBase is left as it is, without an exception.
            IPocoBase destinationPocoBase = destination as IPocoBase;
            if (destinationPocoBase != null)
            {
                destinationPocoBase.ResetDependendSets();
            }
        }
    }
}
