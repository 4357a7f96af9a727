/*
 * Supplies the read-mostly, display-oriented side of a booking entity: derived amounts, dates,
 * texts and category names that grids, trees and property editors bind to. Linked records are
 * collected into one flat list, with single references first and then the items of each child set.
 * Split bookings are handled by looking at their SplittBuchungSet children: a value is passed up
 * when every child agrees, and a placeholder or null is used when they differ. Amount setters keep
 * the foreign-currency and home-currency values in step through the exchange rate Kurs. Several
 * getters cache their result in fields (short purpose text, recipient, process list) and reuse it
 * on later reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Text.RegularExpressions;
using Rendazo.BankingAdapter;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntities.BankGeparsterUmsatz;
using Rendazo.MeinGeld.Services.PocoEntities.Contracts;
using Rendazo.MeinGeld.Services.PocoEntities.Extensions;
using Rendazo.MeinGeld.Services.PocoEntities.HelperClasses;
using Rendazo.MeinGeld.Services.PocoEntities.Interface;
using Rendazo.MeinGeld.Services.PocoEntities.StaticHelpers;
using Rendazo.MeinGeld.Services.PocoEntities.SubscriberArgs;
using Rendazo.Utils.Classes;
using EnumsNET;
using UI.Controls.Extensions;
using UI.Controls.UndoRedo;
using Action = System.Action;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    public partial class Buchung
    {
        /// <summary>
        /// Lists the records tied to this booking. Parents yields the single references,
        /// Children yields the child sets, and All yields both, with references
        /// first.
        /// </summary>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, Boolean skipNullSets)
        {
            // A new list is built on every call, so callers may change the result without
            // affecting the entity.
            var linkedEntities = new List<ILinkedEntity>();
            // A reference is added only when its foreign key is set. The category entries are the
            // exception: they test the loaded Kategorie objects instead, so a KategorieID without
            // a loaded object is left out.
            if (type == LinkedEntityType.All || type == LinkedEntityType.Parents)
            {
                if (AdresseID != null)
                {
                    linkedEntities.Add(new LinkedEntity
                    {
                        Entity = Adresse,
                        IsSet = false,
                        Name = "Adresse",
                        Id = AdresseID,
                        IdName = CFieldAdresseID
                    });
                }

                if (SplittID != null)
                {
                    linkedEntities.Add(new LinkedEntity
                    {
                        Entity = SplittHauptBuchung,
                        IsSet = false,
                        Name = "SplittHauptBuchung",
                        Id = SplittID,
                        IdName = CFieldSplittID
                    });
                }
                if (ErinnerungID != null)
                {
                    linkedEntities.Add(new LinkedEntity
                    {
                        Entity = Erinnerung,
                        IsSet = false,
                        Name = "Erinnerung",
                        Id = ErinnerungID,
                        IdName = CFieldErinnerungID
                    });
                }
                if (GegenkontoID != null)
                {
                    linkedEntities.Add(new LinkedEntity
                    {
                        Entity = GegenKonto,
                        IsSet = false,
                        Name = "GegenKonto",
                        Id = GegenkontoID,
                        IdName = CFieldGegenkontoID
                    });
                }
                // The test is on the navigation object, not on KategorieID1, so the Id field of
                // the entry comes from the key while inclusion depends on whether the object is
                // present.
                if (Kategorie1 != null)
                {
                    linkedEntities.Add(new LinkedEntity
                    {
                        Entity = Kategorie1,
                        IsSet = false,
                        Name = "Kategorie1",
                        Id = KategorieID1,
                        IdName = CFieldKategorieID1
                    });
                }
                if (Kategorie2 != null)
                {
                    linkedEntities.Add(new LinkedEntity
                    {
                        Entity = Kategorie2,
                        IsSet = false,
                        Name = "Kategorie2",
                        Id = KategorieID2,
                        IdName = CFieldKategorieID2
                    });
                }
                if (Kategorie3 != null)
                {
                    linkedEntities.Add(new LinkedEntity
                    {
                        Entity = Kategorie3,
                        IsSet = false,
                        Name = "Kategorie3",
                        Id = KategorieID3,
                        IdName = CFieldKategorieID3
                    });
                }
                if (Kategorie4 != null)
                {
                    linkedEntities.Add(new LinkedEntity
                    {
                        Entity = Kategorie4,
                        IsSet = false,
                        Name = "Kategorie4",
                        Id = KategorieID4,
                        IdName = CFieldKategorieID4
                    });
                }
                if (Kategorie5 != null)
                {
                    linkedEntities.Add(new LinkedEntity
                    {
                        Entity = Kategorie5,
                        IsSet = false,
                        Name = "Kategorie5",
                        Id = KategorieID5,
                        IdName = CFieldKategorieID5
                    });
                }
                if (KennzeichnungID != null)
                {
                    linkedEntities.Add(new LinkedEntity
                    {
                        Entity = Kennzeichnung,
                        IsSet = false,
                        Name = "Kennzeichnung",
                        Id = KennzeichnungID,
                        IdName = CFieldKennzeichnungID
                    });
                }
                if (KontoID != null)
                {
                    linkedEntities.Add(new LinkedEntity
                    {
                        Entity = Konto,
                        IsSet = false,
                        Name = "Konto",
                        Id = KontoID,
                        IdName = CFieldKontoID
                    });
                }
                if (TerminID != null)
                {
                    linkedEntities.Add(new LinkedEntity
                    {
                        Entity = Termin,
                        IsSet = false,
                        Name = "Termin",
                        Id = TerminID,
                        IdName = CFieldTerminID
                    });
                }
                if (VertragID != null)
                {
                    linkedEntities.Add(new LinkedEntity
                    {
                        Entity = Vertrag,
                        IsSet = false,
                        Name = "Vertrag",
                        Id = VertragID,
                        IdName = CFieldVertragID
                    });
                }
                if (GegenBuchungID != null)
                {
                    linkedEntities.Add(new LinkedEntity
                    {
                        Entity = GegenBuchung,
                        IsSet = false,
                        Name = "GegenBuchung",
                        Id = GegenBuchungID,
                        IdName = CFieldGegenBuchungID
                    });
                }
            }
            // Child entries carry only the entity and the set name. Id and IdName stay unset, and
            // IsSet marks them as collection members.
            if (type == LinkedEntityType.All || type == LinkedEntityType.Children)
            {

                // With skipNullSets true, a set is enumerated only if its backing field already
                // holds a collection. With false, the public property is read even when the field
                // is still null.
                if (_ausgangskorbSet != null || !skipNullSets)
                {
                    foreach (Ausgangskorb item in this.AusgangskorbSet)
                    {
                        linkedEntities.Add(new LinkedEntity
                        {
                            Entity = item,
                            IsSet = true,
                            Name = "AusgangskorbSet"
                        });
                    }
                }

                if (_carMaKostenerfassungSet != null || !skipNullSets)
                {
                    foreach (CarMaKostenerfassung item in this.CarMaKostenerfassungSet)
                    {
                        linkedEntities.Add(new LinkedEntity
                        {
                            Entity = item,
                            IsSet = true,
                            Name = "CarMaKostenerfassungSet"
                        });
                    }
                }

                if (_splittBuchungSet != null || !skipNullSets)
                {
                    foreach (Buchung item in this.SplittBuchungSet)
                    {
                        linkedEntities.Add(new LinkedEntity
                        {
                            Entity = item,
                            IsSet = true,
                            Name = "SplittBuchungSet"
                        });
                    }
                }

                if (_depotOrderSet != null || !skipNullSets)
                {
                    foreach (DepotOrder item in this.DepotOrderSet)
                    {
                        linkedEntities.Add(new LinkedEntity
                        {
                            Entity = item,
                            IsSet = true,
                            Name = "DepotOrderSet"
                        });
                    }
                }

                if (_dokumentZuordnungSet != null || !skipNullSets)
                {
                    foreach (DokumentZuordnung item in this.DokumentZuordnungSet)
                    {
                        linkedEntities.Add(new LinkedEntity
                        {
                            Entity = item,
                            IsSet = true,
                            Name = "DokumentZuordnungSet"
                        });
                    }
                }

                if (_vDAutoBenzinSet != null || !skipNullSets)
                {
                    foreach (VDAutoBenzin item in this.VDAutoBenzinSet)
                    {
                        linkedEntities.Add(new LinkedEntity
                        {
                            Entity = item,
                            IsSet = true,
                            Name = "VDAutoBenzinSet"
                        });
                    }
                }
            }
            // Order of the result: the references in the order tested above, then the items of
            // each child set in the order the sets are read.
            return linkedEntities;
        }

        private readonly StringBuilder _kategorieNamenSb = new();
        private DeleteUmbuchungResults _deleteUmbuchungResult = DeleteUmbuchungResults.Cancel;

        /// <summary>
        /// New bookings start with both dates at MinPocoDate, a rate of 1, ManuellErwartet on, and
        /// Buchungstyp set to the given value.
        /// </summary>
        public Buchung()
        {
            _buchungstyp = 3;
            _valuta = MinPocoDate;
            _buchungsdatum = MinPocoDate;
            _manuellErwartet = true;
            // A rate of 1 is the starting point for the BetragBuchung and
            // BetragHauswaehrungBuchung conversions until a real rate is set.
            _kurs = 1M;
        }


        /// <summary>
        /// Returns the purpose text shortened by the first regex in vwz_rules that matches. The
        /// result is computed once and then served from _verwendungszweckKurz while
        /// _vwzKurzBerechnet is set. If no rule matches, or the purpose is empty, the full
        /// Verwendungszweck is returned.
        /// </summary>
        public string VerwendungszweckKurz
        {
            get
            {
                if (!_vwzKurzBerechnet)
                {
                    try
                    {
                        // The cache is cleared first, so a pass without a match, or one that
                        // throws, leaves null and the getter falls back to the full text.
                        _verwendungszweckKurz = null;
                        if (!string.IsNullOrEmpty(Verwendungszweck))
                        {
                            // Rules are tried in list order and the loop stops at the first
                            // success, so earlier rules take priority over later ones.
                            foreach (var regexEntry in vwz_rules)
                            {
                                var m = regexEntry.regex.Match(Verwendungszweck);
                                if (m.Success)
                                {
                                    // The rule's matchID group supplies the text. Single-line
                                    // rules remove both CRLF and bare LF breaks, while other rules
                                    // keep the group exactly as matched.
                                    _verwendungszweckKurz = regexEntry.singeLine ? m.Groups[regexEntry.matchID].Value.Replace("\r\n", "").Replace("\n", "") : m.Groups[regexEntry.matchID].Value;
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        DefaultLogging.Log(e);
                    }

                    // The flag is set even after an exception, so a failing rule is logged once
                    // and not run again on every read.
                    _vwzKurzBerechnet = true;
                }

                return _verwendungszweckKurz ?? Verwendungszweck;
            }
        }

        private bool _verwendungszweckDirty = true;



        public string VertragBezeichnung
        {
            get { return Vertrag?.Bezeichnung; }
        }

        public object GehaltsrechnerTyp { get; set; }


        public string ValutaDisplayText
        {
            get
            {
                return DateForGridHelper.GetDateStringForBuchungsgrid(Valuta, this.Buchungstyp);
            }
        }

        public string BuchungsdatumDisplayText
        {
            get
            {
                return DateForGridHelper.GetDateStringForBuchungsgrid(Buchungsdatum, this.Buchungstyp);
            }
        }

        public string AuswertungsdatumDisplayText
        {
            get
            {
                return DateForGridHelper.GetDateStringForBuchungsgrid(Auswertungsdatum, this.Buchungstyp);
            }
        }


        /// <summary>
        /// Falls back to the valuta day when no separate evaluation date is stored, so by default
        /// evaluation follows valuta.
        /// </summary>
        public DateTime Auswertungsdatum
        {
            get
            {
                if (AuswDate != null)
                {
                    return AuswDate.Value;
                }
                return ValutaDate;
            }
            set
            {
                // Only the date part is stored, and only if it lies after MinPocoDate and differs
                // from the valuta day. Setting it to the valuta day or to MinPocoDate clears
                // AuswDate, and the getter then follows Valuta again.
                if (value > MinPocoDate && value.Date != ValutaDate)
                {
                    AuswDate = value.Date;
                }
                else
                {
                    AuswDate = null;
                }
                // Both the property and its display text are announced, so grid columns bound to
                // either one refresh.
                base.OnPropertyChanged((string)null, nameof(Auswertungsdatum));
                RaisePropertyChanged(nameof(AuswertungsdatumDisplayText));
            }
        }


        /// <summary>
        /// Drops the time of day, so the comparison in the Auswertungsdatum setter is made per
        /// calendar day.
        /// </summary>
        public DateTime ValutaDate
        {
            get { return Valuta.Date; }
        }


        public DateTime BuchungsdatumDate
        {
            get { return Buchungsdatum.Date; }
        }

        public static string FixkostenTextTrue
        {
            get { return "fixe Kosten "; }
        }

        public static string FixkostenTextFalse
        {
            get { return "variable Kosten"; }
        }

        public string FixkostenText
        {
            get
            {
                return GetFixkostenText(Fixkosten);
            }
        }

        public static string GetFixkostenText(bool fix)
        {
            if (!fix)
            {
                return FixkostenTextFalse;
            }

            return FixkostenTextTrue;
        }

        /// <summary>
        /// For a split booking with children, this gives the children's shared Fixkosten value, or
        /// null when they differ. For example, children true, true and false form two groups, so
        /// the result is null. For any other booking it is the booking's own flag.
        /// </summary>
        public bool? FixkostenWithSplit
        {
            get
            {
                if (IsSplitKategorie && SplitCount > 0)
                {
                    if (SplittBuchungSet.GroupBy(s => s.Fixkosten).Count() == 1)
                    {
                        return SplittBuchungSet[0].Fixkosten;
                    }
                    return null;
                }
                else
                {
                    return Fixkosten;
                }
            }
        }



        #region ITreeViewItem
        public long TreeviewKeyField
        {
            get { return BuchungID; }
        }

        /// <summary>
        /// A split child points to its main booking through SplittID. A booking without SplittID
        /// reports 0, which places it at the top level of the tree.
        /// </summary>
        public long TreeviewParentId
        {
            get { return this.SplittID ?? 0; }
        }
        #endregion

        public Int32 ID
        {
            get { return BuchungID; }
        }


        public bool IstAutomatischeGegenbuchung
        {
            get { return false; }
        }


        public bool IsDepotBuchung
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Setting the foreign amount also recomputes the home-currency amount from Kurs.
        /// </summary>
        public decimal BetragBuchung
        {
            get { return _betrag; }
            set
            {
                // The check is against the backing field, so setting the current value skips the
                // conversion and leaves BetragHauswaehrung unchanged.
                if (_betrag != value)
                {
                    this.Betrag = value;
                    BetragHauswaehrung = WaehrungsCalculatorPublishArgs.ConvertFremdwaehrungToHauswaehrung(Betrag, Kurs);
                }
            }
        }
        /// <summary>
        /// This mirrors BetragBuchung: setting the home amount derives Betrag through the reverse
        /// conversion with the same Kurs.
        /// </summary>
        public decimal BetragHauswaehrungBuchung
        {
            get { return _betragHauswaehrung; }
            set
            {
                if (_betragHauswaehrung != value)
                {
                    this.BetragHauswaehrung = value;
                    Betrag = WaehrungsCalculatorPublishArgs.ConvertHauswaehrungToFremdwaehrung(BetragHauswaehrung, Kurs);
                }
            }
        }

        /// <summary>
        /// Only strictly negative amounts count as expenses, so a zero amount is not an expense.
        /// </summary>
        public bool Ausgabe
        {
            get { return Betrag < 0; }
        }


        /// <summary>
        /// The recipient is found lazily. All recipients of this unit of work are loaded, and the
        /// first whose address has the same AdresseID is cached. If none is found the field stays
        /// null, and the search runs again on the next read.
        /// </summary>
        public virtual Empfaenger EmpfaengerObject
        {
            get
            {
                if (_empfaengerObject == null)
                {
                    if (AdresseID != null)
                    {
                        var empfs = PocoEntities.Empfaenger.GetCollection(new GetCollectionParameter(UnitOfWork));
                        _empfaengerObject = empfs.FirstOrDefault(e => e.Adresse != null && e.Adresse.AdresseID == AdresseID);
                    }
                }

                return _empfaengerObject;
            }
            set
            {
                _empfaengerObject = value;
                if (_empfaengerObject != null)
                {
                    if (_empfaengerObject.Adresse != null)
                    {
                        // An address from the same unit of work is assigned directly. Otherwise
                        // only its key is copied and FixupAdresse(null) is called, so the object
                        // from the other unit of work is not attached here.
                        if (EmpfaengerObject.Adresse.UnitOfWork == UnitOfWork)
                        {
                            Adresse = EmpfaengerObject.Adresse;
                        }
                        else
                        {
                            AdresseID = _empfaengerObject.Adresse.AdresseID;
                            FixupAdresse(null);
                        }
                    }
                    else
                    {
                        Adresse = null;
                    }
                    SetEmpfaengerSafe(_empfaengerObject.Name);


                    // The account fields are copied only when both IBAN and BIC are filled. If
                    // either is missing, the previous EmpfKontonummer and EmpfBLZ stay as they
                    // were.
                    if (!string.IsNullOrEmpty(_empfaengerObject.IBAN) && !string.IsNullOrEmpty(_empfaengerObject.BIC))
                    {
                        // The IBAN and BIC go into the account fields only when the pair passes
                        // IsSepa and the recipient has UseSepafileds. Otherwise the classic
                        // Kontonummer and Blz are used.
                        if (_empfaengerObject.IBAN.IsSepa(_empfaengerObject.BIC) && _empfaengerObject.UseSepafileds)
                        {
                            SetEmpfKontonummerSafe(_empfaengerObject.IBAN);
                            this.EmpfBLZ = _empfaengerObject.BIC;
                        }
                        else
                        {
                            SetEmpfKontonummerSafe(_empfaengerObject.Kontonummer);
                            this.EmpfBLZ = _empfaengerObject.Blz;
                        }
                    }
                }
                // Change is announced even when null was assigned, in which case none of the
                // linked fields above are touched.
                base.OnPropertyChanged((string)null, nameof(EmpfaengerObject));
            }
        }
        public int SplitCount { get { return SplittBuchungSet.Count; } }

        /// <summary>
        /// Receives whatever is assigned to MwstAmount, so that the computed property can still be
        /// written by bindings.
        /// </summary>
        protected object Dummy { get; private set; }
        /// <summary>
        /// Same rule as FixkostenWithSplit: the children's shared VAT rate, or null when the
        /// children's rates differ.
        /// </summary>
        public decimal? MwstSatzWithSplits
        {
            get
            {
                if (IsSplitKategorie && SplitCount > 0)
                {
                    if (SplittBuchungSet.GroupBy(s => s.MWSTSatz).Count() == 1)
                    {
                        return SplittBuchungSet[0].MWSTSatz;
                    }
                    return null;
                }
                else
                {
                    return MWSTSatz;
                }
            }
        }
        /// <summary>
        /// A split booking reports the sum of its children's VAT amounts, not VAT computed on its
        /// own Betrag.
        /// </summary>
        public decimal MwstAmountWithSplits
        {
            get
            {
                if (IsSplitKategorie && SplitCount > 0)
                {
                    decimal a = 0;
                    foreach (var splitBuchung in SplittBuchungSet)
                    {
                        a += splitBuchung.MwstAmount;
                    }
                    return a;
                }
                else
                {
                    return MwstAmount;
                }
            }
        }
        /// <summary>
        /// Gives the VAT contained in the gross Betrag. For Betrag 119 at rate 19, 119 × 19 / 119 =
        /// 19. For -119 the result is -19, so the sign follows the amount. A rate of zero or less
        /// gives 0.
        /// </summary>
        public decimal MwstAmount
        {
            get
            {
                if (MWSTSatz <= 0)
                {
                    return 0;
                }
                return Betrag * MWSTSatz / (100 + MWSTSatz);
            }
            // The value goes only into Dummy. The getter keeps computing from Betrag and MWSTSatz,
            // so an assignment has no effect on the result.
            set
            {
                Dummy = value;
            }
        }

        /// <summary>
        /// The same gross-to-VAT formula as MwstAmount, applied to the home-currency amount.
        /// </summary>
        public decimal MWSTHauswaehrung
        {
            get
            {
                if (MWSTSatz <= 0)
                {
                    return 0;
                }
                return BetragHauswaehrung * MWSTSatz / (100 + MWSTSatz);
            }
        }

        /// <summary>
        /// Gross minus contained VAT. With the example above, 119 − 19 = 100.
        /// </summary>
        public decimal Netto
        {
            get
            {
                return Betrag - MwstAmount;
            }
        }

        public decimal NettoHauswaehrung
        {
            get
            {
                return BetragHauswaehrung - MWSTHauswaehrung;
            }
        }

        /// <summary>
        /// Splits the signed amount into two columns. For Betrag -50, Haben is 0 and Soll is -50;
        /// Soll keeps the minus sign. An amount of zero appears in neither column.
        /// </summary>
        public decimal Haben
        {
            get
            {
                return Betrag > 0 ? Betrag : 0;
            }
        }

        public decimal HabenHauswaehrung
        {
            get
            {
                return BetragHauswaehrung > 0 ? BetragHauswaehrung : 0;
            }
        }

        public decimal Soll
        {
            get
            {
                return Betrag < 0 ? Betrag : 0;
            }
        }

        public decimal SollHauswaehrung
        {
            get
            {
                return BetragHauswaehrung < 0 ? BetragHauswaehrung : 0;
            }
        }

        /// <summary>
        /// An empty string, not null, when no account is loaded, which keeps grid text columns free
        /// of null values.
        /// </summary>
        public string Kontoname
        {
            get
            {
                return Konto == null ? String.Empty : Konto.Kontoname;
            }
        }

        public AbgleichErrorTypes AbgleichError { get; set; }

        /// <summary>
        /// Built from Vorgang by SetVorgangCollection on the first read, then served from
        /// _vorgangCollection.
        /// </summary>
        public List<string> VorgangCollection
        {
            get { return _vorgangCollection ??= SetVorgangCollection(Vorgang); }
        }

        /// <summary>
        /// Only Environment.NewLine is replaced by a space. Where that is CRLF, a bare LF stays in
        /// the text, unlike in the single-line regex rules, which strip both.
        /// </summary>
        public string VerwendungszweckOhneUmbrueche
        {
            get
            {
                return string.IsNullOrEmpty(Verwendungszweck) ? string.Empty : Verwendungszweck.Replace(Environment.NewLine, ' '.ToString());
            }
        }

        public string VerwendungszweckKurzOhneUmbrueche
        {
            get
            {
                return string.IsNullOrEmpty(VerwendungszweckKurz) ? string.Empty : VerwendungszweckKurz.Replace(Environment.NewLine, ' '.ToString());
            }
        }

        #region Implementation of IMergeable

        /// <summary>
        /// A booking counts as a transfer exactly when a counter account key is set, whether or not
        /// the counter booking itself exists.
        /// </summary>
        public bool IsUmbuchung
        {
            get
            {
                return GegenkontoID != null;
            }
        }


        /// <summary>
        /// The interface exposes the amount as nullable, but this entity always supplies a value.
        /// </summary>
        Decimal? IMergeable.Betrag
        {
            get { return Betrag; }
        }

        /// <summary>
        /// False when no account is loaded.
        /// </summary>
        public bool IsPunktebuchung
        {
            get
            {
                return Konto?.IsPunktekonto ?? false;
            }
        }

        public string GegenbuchungKontoName
        {
            get
            {
                return !IsUmbuchung || GegenKonto == null ? String.Empty : GegenKonto.Kontoname;
            }
        }


        /// <summary>
        /// Picks the first non-empty text in this order: recipient, purpose, first category name
        /// (only when KategorieID1 is not 0), and finally the account name.
        /// </summary>
        public string AnstehendeZahlungenString
        {
            get
            {
                if (!string.IsNullOrEmpty(Empfaenger))
                {
                    return Empfaenger;
                }
                else if (!string.IsNullOrEmpty(Verwendungszweck))
                {
                    return Verwendungszweck;
                }
                else if (KategorieID1 != 0)
                {
                    return Kategoriename;
                }
                return Kontoname;
            }
        }

        /// <summary>
        /// These two properties separate transfers whose counter booking is loaded from transfers
        /// where GegenBuchung is null.
        /// </summary>
        public bool IsUmbuchungWithGegenbuchung
        {
            get { return this.IsUmbuchung && this.GegenBuchung != null; }
        }
        public bool IsUmbuchungWithoutGegenbuchung
        {
            get { return this.IsUmbuchung && this.GegenBuchung == null; }
        }

        /// <summary>
        /// A transfer without a first-level category shows the fixed text "Umbuchung" in place of
        /// an empty category name.
        /// </summary>
        public string KategorienameWithUmbuchung
        {
            get
            {
                return this.IsUmbuchung && KategorieID1 == 0 ? "Umbuchung" : Kategoriename;
            }
        }

        public string Kategoriename
        {
            get { return Kategorie1Name; }
        }

        /// <summary>
        /// For a split booking with children, grouping is done by the Kategorie1 object. If all
        /// children share one, its name is used ("" when that category is null). If they differ,
        /// "Splitbuchung" is shown. Non-split bookings use their own category, or "" when there is
        /// none.
        /// </summary>
        public string Kategorie1Name
        {
            get
            {
                return (IsSplitKategorie && SplitCount > 0) ? (SplittBuchungSet.GroupBy(s => s.Kategorie1).Count() == 1) ? SplittBuchungSet[0].Kategorie1?.Kategoriename ?? "" : "Splitbuchung" : Kategorie1?.Kategoriename ?? "";
            }
        }

        public string Kategorie2Name
        {
            get
            {
                return (IsSplitKategorie && SplitCount > 0) ? (SplittBuchungSet.GroupBy(s => s.Kategorie2).Count() == 1) ? SplittBuchungSet[0].Kategorie2?.Kategoriename ?? "" : "Splitbuchung" : Kategorie2?.Kategoriename ?? "";
            }
        }
        public string Kategorie3Name
        {
            get
            {
                return (IsSplitKategorie && SplitCount > 0) ? (SplittBuchungSet.GroupBy(s => s.Kategorie3).Count() == 1) ? SplittBuchungSet[0].Kategorie3?.Kategoriename ?? "" : "Splitbuchung" : Kategorie3?.Kategoriename ?? "";
            }
        }
        public string Kategorie4Name
        {
            get
            {
                return (IsSplitKategorie && SplitCount > 0) ? (SplittBuchungSet.GroupBy(s => s.Kategorie4).Count() == 1) ? SplittBuchungSet[0].Kategorie4?.Kategoriename ?? "" : "Splitbuchung" : Kategorie4?.Kategoriename ?? "";
            }
        }
        public string Kategorie5Name
        {
            get
            {
                return (IsSplitKategorie && SplitCount > 0) ? (SplittBuchungSet.GroupBy(s => s.Kategorie5).Count() == 1) ? SplittBuchungSet[0].Kategorie5?.Kategoriename ?? "" : "Splitbuchung" : Kategorie5?.Kategoriename ?? "";
            }
        }

        /// <summary>
        /// Follows the same split rule as Kategorie1Name but returns FullKategoriename in place of
        /// the short name.
        /// </summary>
        public string Kategorie1Fullname
        {
            get
            {
                return (IsSplitKategorie && SplitCount > 0) ? (SplittBuchungSet.GroupBy(s => s.Kategorie1).Count() == 1) ? SplittBuchungSet[0].Kategorie1?.FullKategoriename ?? "" : "Splitbuchung" : Kategorie1?.FullKategoriename ?? "";
            }
        }

        public string Kategorie2Fullname
        {
            get
            {
                return (IsSplitKategorie && SplitCount > 0) ? (SplittBuchungSet.GroupBy(s => s.Kategorie2).Count() == 1) ? SplittBuchungSet[0].Kategorie2?.FullKategoriename ?? "" : "Splitbuchung" : Kategorie2?.FullKategoriename ?? "";
            }
        }
        public string Kategorie3Fullname
        {
            get
            {
                return (IsSplitKategorie && SplitCount > 0) ? (SplittBuchungSet.GroupBy(s => s.Kategorie3).Count() == 1) ? SplittBuchungSet[0].Kategorie3?.FullKategoriename ?? "" : "Splitbuchung" : Kategorie3?.FullKategoriename ?? "";
            }
        }
        public string Kategorie4Fullname
        {
            get
            {
                return (IsSplitKategorie && SplitCount > 0) ? (SplittBuchungSet.GroupBy(s => s.Kategorie4).Count() == 1) ? SplittBuchungSet[0].Kategorie4?.FullKategoriename ?? "" : "Splitbuchung" : Kategorie4?.FullKategoriename ?? "";
            }
        }
        public string Kategorie5Fullname
        {
            get
            {
                return (IsSplitKategorie && SplitCount > 0) ? (SplittBuchungSet.GroupBy(s => s.Kategorie5).Count() == 1) ? SplittBuchungSet[0].Kategorie5?.FullKategoriename ?? "" : "Splitbuchung" : Kategorie5?.FullKategoriename ?? "";
            }
        }

        #region Categorie Properties

        /// <summary>
        /// The setter assigns Kategorie1 first and then hands the newly assigned category to
        /// SetCategoryRelatedData. The false argument is passed as given, and the change is then
        /// announced under this property's name.
        /// </summary>
        public Kategorie KategorieForPropertyGrid
        {
            get { return Kategorie1; }
            set
            {
                this.Kategorie1 = value;
                SetCategoryRelatedData(Kategorie1, false);
                base.OnPropertyChanged((string)null, nameof(KategorieForPropertyGrid));
            }
        }

        /// <summary>
        /// liefert die Id der Kategorie zum Baumtyp
        /// </summary>
        public int KategorieIdZuBaum(Baum baum)
        {
            // A missing tree gives 0. Otherwise the lookup is delegated to the overload that takes
            // the tree's TreeEnum.
            return (baum == null) ? 0 : KategorieIdZuBaum(baum.TreeEnum);
        }
        #endregion
        #endregion

        private DateTime _lastValuta = DateTime.Today;
    } // of Buchung
}
