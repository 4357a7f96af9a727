/*
 * Holds one flat record as auto-implemented properties: free text and markers as strings, most
 * numeric values as nullable doubles, plus an integer Index and a byte-array SSMA_TimeStamp. Every
 * string property has a pair of Set...Safe methods. The one-argument form forwards with
 * exceptOnCut false, and the two-argument form writes the value through the property and returns
 * false. The static Copy methods move every property from one IHypoTarifePlain to another, sending
 * strings through the destination's setters and assigning the rest directly. They then call
 * ResetDependendSets when the destination also implements IPocoBase.
 */
using System;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{

    /// <summary>
    /// Plain data class with no constructor logic, so a new instance starts with every string,
    /// every nullable double and the timestamp array null, and with Index at 0. Members are
    /// virtual, so a derived type can override any property; the Set...Safe methods write through
    /// those properties, so such an override also sees their writes.
    /// </summary>
    public class HypoTarifePlain: IHypoTarifePlain
    {
        /// <summary>Kommentare vom Import. Relevant bei Konvert-Export</summary>
        public virtual string F0_1
        {
            get;
            set;
        }
        /// <summary>
        /// Convenience overload that forwards to the two-argument form with exceptOnCut false, so
        /// both give the same result: SetF0_1Safe("abc") leaves F0_1 as "abc" and returns false.
        /// </summary>
        public bool SetF0_1Safe(string newContent)
        {
            return this.SetF0_1Safe(newContent, false);
        }
        /// <summary>
        /// Stores newContent as given, with no length check or trimming, and returns false for
        /// every input; null and the empty string are stored as they are. Copy calls this form
        /// through the interface and discards the returned bool.
        /// </summary>
        public bool SetF0_1Safe(string newContent, bool exceptOnCut)
        {
            this.F0_1 = newContent;
            return false;
        }

        /// <summary>Mindestzeitraum in Monaten. Informativ</summary>
        public virtual string F0_2
        {
            get;
            set;
        }
        /// <summary>
        /// The summary speaks of months, yet the value is held as a string, so a caller wanting
        /// arithmetic must parse it; SetF0_2Safe("120") stores the text "120" unchanged.
        /// </summary>
        public bool SetF0_2Safe(string newContent)
        {
            return this.SetF0_2Safe(newContent, false);
        }
        public bool SetF0_2Safe(string newContent, bool exceptOnCut)
        {
            this.F0_2 = newContent;
            return false;
        }

        /// <summary>Art des Kredits: V für Auszahlung. N für NichtAuszahlung</summary>
        public virtual string F0_3
        {
            get;
            set;
        }
        /// <summary>
        /// Any text is accepted, not only the letters named in the summary; SetF0_3Safe("X") stores
        /// "X" and still returns false.
        /// </summary>
        public bool SetF0_3Safe(string newContent)
        {
            return this.SetF0_3Safe(newContent, false);
        }
        public bool SetF0_3Safe(string newContent, bool exceptOnCut)
        {
            this.F0_3 = newContent;
            return false;
        }

        /// <summary>Art des Effektivzinses: N für Nominell E für Effektiv</summary>
        public virtual string F0_4
        {
            get;
            set;
        }
        /// <summary>
        /// The summary describes only two choices, but nothing here enforces them; a lowercase "e"
        /// or a longer string is stored exactly as passed.
        /// </summary>
        public bool SetF0_4Safe(string newContent)
        {
            return this.SetF0_4Safe(newContent, false);
        }
        public bool SetF0_4Safe(string newContent, bool exceptOnCut)
        {
            this.F0_4 = newContent;
            return false;
        }

        /// <summary>in vielen Fällen wird "R" oder "RA" übergeben, Plausiblität ist nicht bekannt</summary>
        public virtual string F0_5
        {
            get;
            set;
        }
        public bool SetF0_5Safe(string newContent)
        {
            return this.SetF0_5Safe(newContent, false);
        }
        /// <summary>
        /// With no plausibility check, "R", "RA" and any other text all pass through; the false
        /// return does not mean the value was rejected.
        /// </summary>
        public bool SetF0_5Safe(string newContent, bool exceptOnCut)
        {
            this.F0_5 = newContent;
            return false;
        }

        /// <summary>Marker: 1,2,3,4(Nach Sollstunsplan), E</summary>
        public virtual string F0_6
        {
            get;
            set;
        }
        public bool SetF0_6Safe(string newContent)
        {
            return this.SetF0_6Safe(newContent, false);
        }
        /// <summary>
        /// Assigning null clears the marker, and a later read returns null; Copy passes such a null
        /// on to the destination's setter unchanged.
        /// </summary>
        public bool SetF0_6Safe(string newContent, bool exceptOnCut)
        {
            this.F0_6 = newContent;
            return false;
        }

        /// <summary>Marker: F Fixdarlehen, 2 Bauspardarlehen,i 3 Raten-Abzahlungs-Hypothek, 4 Tilgungsdarlehen</summary>
        public virtual string F0_7
        {
            get;
            set;
        }
        public bool SetF0_7Safe(string newContent)
        {
            return this.SetF0_7Safe(newContent, false);
        }
        /// <summary>
        /// Nothing in this class compares marker values, so case and spacing are kept; " F" with a
        /// leading space stays distinct from "F".
        /// </summary>
        public bool SetF0_7Safe(string newContent, bool exceptOnCut)
        {
            this.F0_7 = newContent;
            return false;
        }

        /// <summary>Marker: 0: Raten-Abzahlungsdarlehen, 1: Festdarlehen, 2:Darlehen mit mehreren Teilauszahlungen</summary>
        public virtual string F0_8
        {
            get;
            set;
        }
        public bool SetF0_8Safe(string newContent)
        {
            return this.SetF0_8Safe(newContent, false);
        }
        /// <summary>
        /// The summary lists numeric codes, yet the field is a string, so "0" and "00" are
        /// different stored values.
        /// </summary>
        public bool SetF0_8Safe(string newContent, bool exceptOnCut)
        {
            this.F0_8 = newContent;
            return false;
        }

        /// <summary>Marker: "P" für fixe Tilgungsbeträge im Variabilitätsblock 5</summary>
        public virtual string F0_9
        {
            get;
            set;
        }
        public bool SetF0_9Safe(string newContent)
        {
            return this.SetF0_9Safe(newContent, false);
        }
        /// <summary>
        /// An empty string and null are each kept as given; neither is replaced by a default
        /// marker.
        /// </summary>
        public bool SetF0_9Safe(string newContent, bool exceptOnCut)
        {
            this.F0_9 = newContent;
            return false;
        }

        /// <summary>Variabilität Block 1 Anfang: Sollzins oder Disagio</summary>
        public virtual Nullable<double> F0_10
        {
            get;
            set;
        }

        /// <summary>Variabilität Block 1 Ende: Monat als unscharfes Investitionsende, falls Jahr = 99999999</summary>
        public virtual Nullable<double> F0_11
        {
            get;
            set;
        }

        /// <summary>Variabilität Block 1 Ende: Jahr als unscharfes Investitionsende</summary>
        public virtual Nullable<double> F0_12
        {
            get;
            set;
        }

        /// <summary>Marker: "01" Laufzeit geschätzt, "00" fixes Ende</summary>
        public virtual string F0_13
        {
            get;
            set;
        }
        /// <summary>
        /// Only the string fields have Set...Safe methods; the nullable doubles next to them, such
        /// as F0_14, have none and are assigned directly in Copy.
        /// </summary>
        public bool SetF0_13Safe(string newContent)
        {
            return this.SetF0_13Safe(newContent, false);
        }
        public bool SetF0_13Safe(string newContent, bool exceptOnCut)
        {
            this.F0_13 = newContent;
            return false;
        }

        /// <summary>Zins-Block 1 Folgezinsbindung</summary>
        public virtual Nullable<double> F0_14
        {
            get;
            set;
        }

        /// <summary>Marker: "01" Tilgungsfrei J N</summary>
        public virtual string F0_15
        {
            get;
            set;
        }
        public bool SetF0_15Safe(string newContent)
        {
            return this.SetF0_15Safe(newContent, false);
        }
        /// <summary>
        /// This setter follows the same write-and-return-false pattern as the setters for F0_20,
        /// F0_36, F0_42 and F0_48.
        /// </summary>
        public bool SetF0_15Safe(string newContent, bool exceptOnCut)
        {
            this.F0_15 = newContent;
            return false;
        }

        /// <summary>Marker dispagiert Y N</summary>
        public virtual string F0_16
        {
            get;
            set;
        }
        public bool SetF0_16Safe(string newContent)
        {
            return this.SetF0_16Safe(newContent, false);
        }
        /// <summary>
        /// The summary of F0_67 links it to this field, but the class keeps them independent:
        /// setting one never changes the other, and Copy writes them at separate points.
        /// </summary>
        public bool SetF0_16Safe(string newContent, bool exceptOnCut)
        {
            this.F0_16 = newContent;
            return false;
        }

        /// <summary>Variabilität Block 2 Anfang Jahr, an dem neuer Zins gilt</summary>
        public virtual Nullable<double> F0_17
        {
            get;
            set;
        }

        /// <summary>Marker: "02" Laufzeit geschätzt, "00" fixes Ende</summary>
        public virtual string F0_18
        {
            get;
            set;
        }
        public bool SetF0_18Safe(string newContent)
        {
            return this.SetF0_18Safe(newContent, false);
        }
        /// <summary>
        /// The setter does not compare the stored text with the codes named in the summary; "01" is
        /// accepted here just as "02" or "00" are.
        /// </summary>
        public bool SetF0_18Safe(string newContent, bool exceptOnCut)
        {
            this.F0_18 = newContent;
            return false;
        }

        /// <summary>Zins Variabilität Block 2 Ende</summary>
        public virtual Nullable<double> F0_19
        {
            get;
            set;
        }

        /// <summary>Marker: "02" Tilgungsfrei J N</summary>
        public virtual string F0_20
        {
            get;
            set;
        }
        public bool SetF0_20Safe(string newContent)
        {
            return this.SetF0_20Safe(newContent, false);
        }
        public bool SetF0_20Safe(string newContent, bool exceptOnCut)
        {
            this.F0_20 = newContent;
            return false;
        }

        /// <summary>Variabilität Block 3 Anfang</summary>
        public virtual Nullable<double> F0_21
        {
            get;
            set;
        }

        /// <summary>Variabilität Block 3 Ende, Graphik End Monat</summary>
        public virtual Nullable<double> F0_22
        {
            get;
            set;
        }

        /// <summary>Variabilität Block 3 Ende, Graphik End Jahr</summary>
        public virtual Nullable<double> F0_23
        {
            get;
            set;
        }

        /// <summary>Zins Variabilität Block 3</summary>
        public virtual Nullable<double> F0_24
        {
            get;
            set;
        }

        /// <summary>Marker: "03" Laufzeit geschätzt, "00" fixes Ende</summary>
        public virtual string F0_25
        {
            get;
            set;
        }
        public bool SetF0_25Safe(string newContent)
        {
            return this.SetF0_25Safe(newContent, false);
        }
        public bool SetF0_25Safe(string newContent, bool exceptOnCut)
        {
            this.F0_25 = newContent;
            return false;
        }

        /// <summary>Variabilität Block 4 Anfang</summary>
        public virtual Nullable<double> F0_26
        {
            get;
            set;
        }

        /// <summary>Variabilität Block 4 Ende, Graphik End Monat</summary>
        public virtual Nullable<double> F0_27
        {
            get;
            set;
        }

        /// <summary>Variabilität Block 4 Ende, Graphik End Jahr</summary>
        public virtual Nullable<double> F0_28
        {
            get;
            set;
        }

        /// <summary>Zins Variabilität Block 4</summary>
        public virtual Nullable<double> F0_29
        {
            get;
            set;
        }

        /// <summary>Marker: "04" Laufzeit geschätzt, "00" fixes Ende</summary>
        public virtual string F0_30
        {
            get;
            set;
        }
        public bool SetF0_30Safe(string newContent)
        {
            return this.SetF0_30Safe(newContent, false);
        }
        /// <summary>
        /// The previous value is overwritten without being returned or kept anywhere, as in every
        /// other setter of this class.
        /// </summary>
        public bool SetF0_30Safe(string newContent, bool exceptOnCut)
        {
            this.F0_30 = newContent;
            return false;
        }

        /// <summary>
        /// Has no summary; like the other string fields it is copied through its setter, between
        /// F0_30 and F0_32 in Copy.
        /// </summary>
        public virtual string F0_31
        {
            get;
            set;
        }
        public bool SetF0_31Safe(string newContent)
        {
            return this.SetF0_31Safe(newContent, false);
        }
        public bool SetF0_31Safe(string newContent, bool exceptOnCut)
        {
            this.F0_31 = newContent;
            return false;
        }

        /// <summary>Variabilität Block 5 Anfang</summary>
        public virtual Nullable<double> F0_32
        {
            get;
            set;
        }

        /// <summary>Variabilität Block 5 Ende, Graphik End Monat</summary>
        public virtual Nullable<double> F0_33
        {
            get;
            set;
        }

        /// <summary>Variabilität Block 5 Ende, Graphik End Jahr</summary>
        public virtual Nullable<double> F0_34
        {
            get;
            set;
        }

        /// <summary>Marker: Tilgungsform 1..4, E</summary>
        public virtual string F0_35
        {
            get;
            set;
        }
        public bool SetF0_35Safe(string newContent)
        {
            return this.SetF0_35Safe(newContent, false);
        }
        /// <summary>
        /// Multi-character input such as "12" is stored whole; there is no one-character limit in
        /// spite of the range given in the summary.
        /// </summary>
        public bool SetF0_35Safe(string newContent, bool exceptOnCut)
        {
            this.F0_35 = newContent;
            return false;
        }

        /// <summary>Marker: "05" Tilgungsfrei J N</summary>
        public virtual string F0_36
        {
            get;
            set;
        }
        public bool SetF0_36Safe(string newContent)
        {
            return this.SetF0_36Safe(newContent, false);
        }
        public bool SetF0_36Safe(string newContent, bool exceptOnCut)
        {
            this.F0_36 = newContent;
            return false;
        }

        /// <summary>Variabilität Block 6 Anfang</summary>
        public virtual string F0_37
        {
            get;
            set;
        }
        /// <summary>
        /// From block 6 on, the begin, end and rate values are strings rather than the nullable
        /// doubles used for blocks 1 to 5, so Copy moves them through their setters and a numeric
        /// reader must parse them; an empty string stays empty and is not turned into null.
        /// </summary>
        public bool SetF0_37Safe(string newContent)
        {
            return this.SetF0_37Safe(newContent, false);
        }
        public bool SetF0_37Safe(string newContent, bool exceptOnCut)
        {
            this.F0_37 = newContent;
            return false;
        }

        /// <summary>Variabilität Block 6 Ende, Graphik End Monat</summary>
        public virtual string F0_38
        {
            get;
            set;
        }
        public bool SetF0_38Safe(string newContent)
        {
            return this.SetF0_38Safe(newContent, false);
        }
        public bool SetF0_38Safe(string newContent, bool exceptOnCut)
        {
            this.F0_38 = newContent;
            return false;
        }

        /// <summary>Variabilität Block 6 Ende, Graphik End Jahr</summary>
        public virtual string F0_39
        {
            get;
            set;
        }
        public bool SetF0_39Safe(string newContent)
        {
            return this.SetF0_39Safe(newContent, false);
        }
        public bool SetF0_39Safe(string newContent, bool exceptOnCut)
        {
            this.F0_39 = newContent;
            return false;
        }

        /// <summary>Zins Variabilität Block 6</summary>
        public virtual string F0_40
        {
            get;
            set;
        }
        public bool SetF0_40Safe(string newContent)
        {
            return this.SetF0_40Safe(newContent, false);
        }
        public bool SetF0_40Safe(string newContent, bool exceptOnCut)
        {
            this.F0_40 = newContent;
            return false;
        }

        /// <summary>Marker: "06" Laufzeit geschätzt, "00" fixes Ende</summary>
        public virtual string F0_41
        {
            get;
            set;
        }
        public bool SetF0_41Safe(string newContent)
        {
            return this.SetF0_41Safe(newContent, false);
        }
        public bool SetF0_41Safe(string newContent, bool exceptOnCut)
        {
            this.F0_41 = newContent;
            return false;
        }

        /// <summary>Marker: "06" Tilgungsfrei J N</summary>
        public virtual string F0_42
        {
            get;
            set;
        }
        public bool SetF0_42Safe(string newContent)
        {
            return this.SetF0_42Safe(newContent, false);
        }
        public bool SetF0_42Safe(string newContent, bool exceptOnCut)
        {
            this.F0_42 = newContent;
            return false;
        }

        /// <summary>Variabilität Block 7 Anfang</summary>
        public virtual string F0_43
        {
            get;
            set;
        }
        public bool SetF0_43Safe(string newContent)
        {
            return this.SetF0_43Safe(newContent, false);
        }
        public bool SetF0_43Safe(string newContent, bool exceptOnCut)
        {
            this.F0_43 = newContent;
            return false;
        }

        /// <summary>Variabilität Block 7 Ende, Graphik End Monat</summary>
        public virtual string F0_44
        {
            get;
            set;
        }
        public bool SetF0_44Safe(string newContent)
        {
            return this.SetF0_44Safe(newContent, false);
        }
        public bool SetF0_44Safe(string newContent, bool exceptOnCut)
        {
            this.F0_44 = newContent;
            return false;
        }

        /// <summary>Variabilität Block 7 Ende, Graphik End Jahr</summary>
        public virtual string F0_45
        {
            get;
            set;
        }
        public bool SetF0_45Safe(string newContent)
        {
            return this.SetF0_45Safe(newContent, false);
        }
        public bool SetF0_45Safe(string newContent, bool exceptOnCut)
        {
            this.F0_45 = newContent;
            return false;
        }

        /// <summary>Zins Variabilität Block 7</summary>
        public virtual string F0_46
        {
            get;
            set;
        }
        public bool SetF0_46Safe(string newContent)
        {
            return this.SetF0_46Safe(newContent, false);
        }
        public bool SetF0_46Safe(string newContent, bool exceptOnCut)
        {
            this.F0_46 = newContent;
            return false;
        }

        /// <summary>Marker: "07" Laufzeit geschätzt, "00" fixes Ende</summary>
        public virtual string F0_47
        {
            get;
            set;
        }
        public bool SetF0_47Safe(string newContent)
        {
            return this.SetF0_47Safe(newContent, false);
        }
        public bool SetF0_47Safe(string newContent, bool exceptOnCut)
        {
            this.F0_47 = newContent;
            return false;
        }

        /// <summary>Marker: "07" Tilgungsfrei J N</summary>
        public virtual string F0_48
        {
            get;
            set;
        }
        public bool SetF0_48Safe(string newContent)
        {
            return this.SetF0_48Safe(newContent, false);
        }
        public bool SetF0_48Safe(string newContent, bool exceptOnCut)
        {
            this.F0_48 = newContent;
            return false;
        }

        /// <summary>Variabilität Block 8 Anfang</summary>
        public virtual string F0_49
        {
            get;
            set;
        }
        public bool SetF0_49Safe(string newContent)
        {
            return this.SetF0_49Safe(newContent, false);
        }
        public bool SetF0_49Safe(string newContent, bool exceptOnCut)
        {
            this.F0_49 = newContent;
            return false;
        }

        /// <summary>Variabilität Block 8 Ende, Graphik End Monat</summary>
        public virtual string F0_50
        {
            get;
            set;
        }
        public bool SetF0_50Safe(string newContent)
        {
            return this.SetF0_50Safe(newContent, false);
        }
        public bool SetF0_50Safe(string newContent, bool exceptOnCut)
        {
            this.F0_50 = newContent;
            return false;
        }

        /// <summary>Variabilität Block 8 Ende, Graphik End Jahr</summary>
        public virtual string F0_51
        {
            get;
            set;
        }
        public bool SetF0_51Safe(string newContent)
        {
            return this.SetF0_51Safe(newContent, false);
        }
        public bool SetF0_51Safe(string newContent, bool exceptOnCut)
        {
            this.F0_51 = newContent;
            return false;
        }

        /// <summary>Zins Variabilität Block 8</summary>
        public virtual string F0_52
        {
            get;
            set;
        }
        public bool SetF0_52Safe(string newContent)
        {
            return this.SetF0_52Safe(newContent, false);
        }
        /// <summary>
        /// This ends the run of string-typed block values; F0_53, which follows, is a nullable
        /// double again.
        /// </summary>
        public bool SetF0_52Safe(string newContent, bool exceptOnCut)
        {
            this.F0_52 = newContent;
            return false;
        }

        /// <summary>Marker: 1..4 (Marktplatz)</summary>
        public virtual Nullable<double> F0_53
        {
            get;
            set;
        }

        /// <summary>Allgemeiner Marker, 5 für KWG</summary>
        public virtual Nullable<double> F0_54
        {
            get;
            set;
        }

        /// <summary>Marker A..F für auschließlich Tilgungsdarlehen mit angemessener Tilgung</summary>
        public virtual Nullable<double> F0_55
        {
            get;
            set;
        }

        /// <summary>Marker "03" Hypothekenabwicklung</summary>
        public virtual Nullable<double> F0_56
        {
            get;
            set;
        }

        /// <summary>Marker Kundenkreis</summary>
        public virtual Nullable<double> F0_57
        {
            get;
            set;
        }

        /// <summary>Bereitstellungsdauer in Calender Tagen! (Nicht nach 365!)  ab Angebotsdatum</summary>
        public virtual Nullable<double> F0_58
        {
            get;
            set;
        }

        /// <summary>für KWG</summary>
        public virtual Nullable<double> F0_59
        {
            get;
            set;
        }

        /// <summary>für KWG</summary>
        public virtual Nullable<double> F0_60
        {
            get;
            set;
        }

        /// <summary>500! für KWG</summary>
        public virtual Nullable<double> F0_61
        {
            get;
            set;
        }

        /// <summary>für KWG, INI-Datei hat immer Tage (182 beim anlegen von Tarifen)</summary>
        public virtual Nullable<double> F0_62
        {
            get;
            set;
        }

        /// <summary>für KWG (5)</summary>
        public virtual Nullable<double> F0_63
        {
            get;
            set;
        }

        /// <summary>für KWG (1)</summary>
        public virtual Nullable<double> F0_64
        {
            get;
            set;
        }

        /// <summary>für KWG</summary>
        public virtual Nullable<double> F0_65
        {
            get;
            set;
        }

        /// <summary>für KWG, INI-Datei hat immer Monate (24 beim anlegen von Tarifen)</summary>
        public virtual Nullable<double> F0_66
        {
            get;
            set;
        }

        /// <summary>Marker für asysmetrische Effektivzinsrechnung, wird parallel zu F0_16 benutzt</summary>
        public virtual string F0_67
        {
            get;
            set;
        }
        public bool SetF0_67Safe(string newContent)
        {
            return this.SetF0_67Safe(newContent, false);
        }
        public bool SetF0_67Safe(string newContent, bool exceptOnCut)
        {
            this.F0_67 = newContent;
            return false;
        }

        /// <summary>Eintragende Stelle? Wird in der Beleihung der Tarife benutz aus  ._idx0</summary>
        public virtual string F0_68
        {
            get;
            set;
        }
        public bool SetF0_68Safe(string newContent)
        {
            return this.SetF0_68Safe(newContent, false);
        }
        /// <summary>
        /// F0_68 and F0_69 are strings while F0_70 to F0_78 are nullable doubles, so Copy handles
        /// them differently even though their summaries share one naming pattern.
        /// </summary>
        public bool SetF0_68Safe(string newContent, bool exceptOnCut)
        {
            this.F0_68 = newContent;
            return false;
        }

        /// <summary>aus ._idx1</summary>
        public virtual string F0_69
        {
            get;
            set;
        }
        public bool SetF0_69Safe(string newContent)
        {
            return this.SetF0_69Safe(newContent, false);
        }
        public bool SetF0_69Safe(string newContent, bool exceptOnCut)
        {
            this.F0_69 = newContent;
            return false;
        }

        /// <summary>aus ._idx2</summary>
        public virtual Nullable<double> F0_70
        {
            get;
            set;
        }

        /// <summary>aus ._idx3</summary>
        public virtual Nullable<double> F0_71
        {
            get;
            set;
        }

        /// <summary>aus ._idx4</summary>
        public virtual Nullable<double> F0_72
        {
            get;
            set;
        }

        /// <summary>aus ._idx5</summary>
        public virtual Nullable<double> F0_73
        {
            get;
            set;
        }

        /// <summary>
        /// Has no summary; it is a nullable double like its neighbours F0_70 to F0_78 and is
        /// assigned directly in Copy.
        /// </summary>
        public virtual Nullable<double> F0_74
        {
            get;
            set;
        }

        /// <summary>aus ._idx7</summary>
        public virtual Nullable<double> F0_75
        {
            get;
            set;
        }

        /// <summary>aus ._idx8</summary>
        public virtual Nullable<double> F0_76
        {
            get;
            set;
        }

        /// <summary>aus ._idx9</summary>
        public virtual Nullable<double> F0_77
        {
            get;
            set;
        }

        /// <summary>aus ._idx10</summary>
        public virtual Nullable<double> F0_78
        {
            get;
            set;
        }

        /// <summary>aus ._idx11</summary>
        public virtual string F0_79
        {
            get;
            set;
        }
        /// <summary>
        /// F0_79 to F0_82 are strings again after the nullable run F0_70 to F0_78, and each of
        /// their setter pairs behaves like the others.
        /// </summary>
        public bool SetF0_79Safe(string newContent)
        {
            return this.SetF0_79Safe(newContent, false);
        }
        public bool SetF0_79Safe(string newContent, bool exceptOnCut)
        {
            this.F0_79 = newContent;
            return false;
        }

        /// <summary>aus ._idx12</summary>
        public virtual string F0_80
        {
            get;
            set;
        }
        public bool SetF0_80Safe(string newContent)
        {
            return this.SetF0_80Safe(newContent, false);
        }
        public bool SetF0_80Safe(string newContent, bool exceptOnCut)
        {
            this.F0_80 = newContent;
            return false;
        }

        /// <summary>aus ._idx13</summary>
        public virtual string F0_81
        {
            get;
            set;
        }
        public bool SetF0_81Safe(string newContent)
        {
            return this.SetF0_81Safe(newContent, false);
        }
        public bool SetF0_81Safe(string newContent, bool exceptOnCut)
        {
            this.F0_81 = newContent;
            return false;
        }

        /// <summary>aus ._idx14</summary>
        public virtual string F0_82
        {
            get;
            set;
        }
        public bool SetF0_82Safe(string newContent)
        {
            return this.SetF0_82Safe(newContent, false);
        }
        /// <summary>
        /// Last of the string setters; Copy calls it right before copying Index.
        /// </summary>
        public bool SetF0_82Safe(string newContent, bool exceptOnCut)
        {
            this.F0_82 = newContent;
            return false;
        }

        /// <summary>
        /// Non-nullable, so it defaults to 0 and cannot express absence; Copy overwrites the
        /// destination's value with the source's.
        /// </summary>
        public virtual int Index
        {
            get;
            set;
        }

        /// <summary>
        /// Holds an array reference. Copy assigns the reference, so afterwards both objects share
        /// one array, and changing its bytes through either one shows in the other.
        /// </summary>
        public virtual byte[] SSMA_TimeStamp
        {
            get;
            set;
        }

        /// <summary>
        /// Copies with exceptOnCut false. It throws ArgumentNullException before writing anything
        /// when either argument is null.
        /// </summary>
        public static void Copy(IHypoTarifePlain source, IHypoTarifePlain destination)
        {
            HypoTarifePlain.Copy(source, destination, false);
        }
        /// <summary>
        /// Overwrites every property of destination with the source's value, in declaration order,
        /// working only through IHypoTarifePlain, so any two implementations can be paired. The
        /// source is only read, through its getters.
        /// </summary>
        public static void Copy(IHypoTarifePlain source, IHypoTarifePlain destination, bool exceptOnCut)
        {
            // Both checks run before the first write, so a null argument leaves destination
            // unchanged: Copy(null, d) throws with ParamName "source", and Copy(s, null) throws
            // with "destination".
            if (source == null) throw new ArgumentNullException(nameof (source));
            if (destination == null) throw new ArgumentNullException(nameof (destination));
            // String properties go through the destination's Set...Safe methods rather than direct
            // assignment, so the destination's implementation decides how each value is stored and
            // receives exceptOnCut. The bool each call returns is ignored, so Copy moves on to the
            // next field whatever it reports; with this class as destination, every string lands
            // unchanged.
            destination.SetF0_1Safe(source.F0_1, exceptOnCut);
            destination.SetF0_2Safe(source.F0_2, exceptOnCut);
            destination.SetF0_3Safe(source.F0_3, exceptOnCut);
            destination.SetF0_4Safe(source.F0_4, exceptOnCut);
            destination.SetF0_5Safe(source.F0_5, exceptOnCut);
            destination.SetF0_6Safe(source.F0_6, exceptOnCut);
            destination.SetF0_7Safe(source.F0_7, exceptOnCut);
            destination.SetF0_8Safe(source.F0_8, exceptOnCut);
            destination.SetF0_9Safe(source.F0_9, exceptOnCut);
            // Nullable doubles are assigned directly, so null stays null, and a value such as 3.5
            // arrives as 3.5 with no conversion or rounding.
            destination.F0_10 = source.F0_10;
            destination.F0_11 = source.F0_11;
            destination.F0_12 = source.F0_12;
            destination.SetF0_13Safe(source.F0_13, exceptOnCut);
            destination.F0_14 = source.F0_14;
            destination.SetF0_15Safe(source.F0_15, exceptOnCut);
            destination.SetF0_16Safe(source.F0_16, exceptOnCut);
            destination.F0_17 = source.F0_17;
            destination.SetF0_18Safe(source.F0_18, exceptOnCut);
            destination.F0_19 = source.F0_19;
            destination.SetF0_20Safe(source.F0_20, exceptOnCut);
            destination.F0_21 = source.F0_21;
            destination.F0_22 = source.F0_22;
            destination.F0_23 = source.F0_23;
            destination.F0_24 = source.F0_24;
            destination.SetF0_25Safe(source.F0_25, exceptOnCut);
            destination.F0_26 = source.F0_26;
            destination.F0_27 = source.F0_27;
            destination.F0_28 = source.F0_28;
            destination.F0_29 = source.F0_29;
            destination.SetF0_30Safe(source.F0_30, exceptOnCut);
            destination.SetF0_31Safe(source.F0_31, exceptOnCut);
            destination.F0_32 = source.F0_32;
            destination.F0_33 = source.F0_33;
            destination.F0_34 = source.F0_34;
            destination.SetF0_35Safe(source.F0_35, exceptOnCut);
            destination.SetF0_36Safe(source.F0_36, exceptOnCut);
            // F0_37 to F0_52 are all strings, so this whole run goes through setters, unlike the
            // matching numeric fields of blocks 1 to 5 above.
            destination.SetF0_37Safe(source.F0_37, exceptOnCut);
            destination.SetF0_38Safe(source.F0_38, exceptOnCut);
            destination.SetF0_39Safe(source.F0_39, exceptOnCut);
            destination.SetF0_40Safe(source.F0_40, exceptOnCut);
            destination.SetF0_41Safe(source.F0_41, exceptOnCut);
            destination.SetF0_42Safe(source.F0_42, exceptOnCut);
            destination.SetF0_43Safe(source.F0_43, exceptOnCut);
            destination.SetF0_44Safe(source.F0_44, exceptOnCut);
            destination.SetF0_45Safe(source.F0_45, exceptOnCut);
            destination.SetF0_46Safe(source.F0_46, exceptOnCut);
            destination.SetF0_47Safe(source.F0_47, exceptOnCut);
            destination.SetF0_48Safe(source.F0_48, exceptOnCut);
            destination.SetF0_49Safe(source.F0_49, exceptOnCut);
            destination.SetF0_50Safe(source.F0_50, exceptOnCut);
            destination.SetF0_51Safe(source.F0_51, exceptOnCut);
            destination.SetF0_52Safe(source.F0_52, exceptOnCut);
            // F0_53 to F0_66 are nullable doubles and are copied straight across, null included.
            destination.F0_53 = source.F0_53;
            destination.F0_54 = source.F0_54;
            destination.F0_55 = source.F0_55;
            destination.F0_56 = source.F0_56;
            destination.F0_57 = source.F0_57;
            destination.F0_58 = source.F0_58;
            destination.F0_59 = source.F0_59;
            destination.F0_60 = source.F0_60;
            destination.F0_61 = source.F0_61;
            destination.F0_62 = source.F0_62;
            destination.F0_63 = source.F0_63;
            destination.F0_64 = source.F0_64;
            destination.F0_65 = source.F0_65;
            destination.F0_66 = source.F0_66;
            destination.SetF0_67Safe(source.F0_67, exceptOnCut);
            destination.SetF0_68Safe(source.F0_68, exceptOnCut);
            destination.SetF0_69Safe(source.F0_69, exceptOnCut);
            destination.F0_70 = source.F0_70;
            destination.F0_71 = source.F0_71;
            destination.F0_72 = source.F0_72;
            destination.F0_73 = source.F0_73;
            destination.F0_74 = source.F0_74;
            destination.F0_75 = source.F0_75;
            destination.F0_76 = source.F0_76;
            destination.F0_77 = source.F0_77;
            destination.F0_78 = source.F0_78;
            destination.SetF0_79Safe(source.F0_79, exceptOnCut);
            destination.SetF0_80Safe(source.F0_80, exceptOnCut);
            destination.SetF0_81Safe(source.F0_81, exceptOnCut);
            destination.SetF0_82Safe(source.F0_82, exceptOnCut);
            // With Index and the timestamp copied, the destination matches the source in every
            // property this class declares.
            destination.Index = source.Index;
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
            // The as-cast yields null when the destination does not implement IPocoBase, and then
            // nothing more happens. Otherwise ResetDependendSets runs once, after all values above
            // are written, so it sees the fully copied state.
            var o = destination as DatabaseAccess.UnitOfWorkInterfaces.IPocoBase;
   if (o != null)
       o.ResetDependendSets();
        }
    }
}
