/*
 * Builds, for a Konto, the list of entities it is linked to as LinkedEntity records, and keeps
 * lookup data used by the rest of the partial class. GetLinkedEntities reads two kinds of state:
 * the key and navigation properties for single references, and for each dependent collection both
 * its private backing field, which decides whether it is included, and its public property, which
 * is enumerated. Each call builds a new list, so a caller changing the result does not change the
 * account. The table of property names per AccountType is built once per instance, when the object
 * is created.
 */
namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using System;
    using System.Collections.Generic;
    using Rendazo.Banking.Adapter.Interfaces;
    using Rendazo.Utils.Classes;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using Rendazo.MeinGeld.LetsTrade.Constanten;
    using Rendazo.MeinGeld.LetsTrade.Contracts;
    using Rendazo.MeinGeld.Services.PocoEntities.Interface;
    using Rendazo.MeinGeld.Services.PocoInterfaces;

    public partial class Konto : KontoBase, IPrognoseKonto, IPocoWithDocument, IBankAccount, IKontoPlain
    {
        /// <summary>
        /// Fügt der Liste LinkedEntities hinzu
        /// </summary>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            // The list is never null, only possibly empty. References come first, each carrying
            // its key in Id and the key's field constant in IdName; items of dependent collections
            // follow with IsSet true and no key. All fills both parts, Parents only the first,
            // Children only the second; a value matching none of these gives an empty list.
            var list = new List<ILinkedEntity>();
            // References are added in a fixed order: Adresse, Adresse2, Erinnerung, FPlanMaster,
            // TilgungsKategorie, ZinsKategorie, Kennzeichnung, GegenKonto, Kontotyp, Waehrung,
            // Contact. Code that reads entries by position depends on this order.
            if (type == LinkedEntityType.All || type == LinkedEntityType.Parents)
            {
                // This entry is gated on the loaded Adresse object, not on its key: when Adresse
                // is null nothing is added, whatever AdresseID holds, and when it is set the
                // entry's Id is taken from AdresseID.
                if (Adresse != null)
                {
                    list.Add(new LinkedEntity
                            {
                                Entity = Adresse,
                                IsSet = false,
                                Name = "Adresse",
                                Id = AdresseID,
                                IdName = CFieldAdresseID
                            });
                }
                // From here each reference is gated on its nullable key alone. The entry is added
                // as soon as the key has a value, and Entity is whatever the navigation property
                // returns at that moment, so an entry can carry an Id and a null Entity.
                if (AdresseID2.HasValue)
                {
                    list.Add(new LinkedEntity
                            {
                                Entity = Adresse2,
                                IsSet = false,
                                Name = "Adresse2",
                                Id = AdresseID2,
                                IdName = CFieldAdresseID2
                            });
                }
                if (ErinnerungID.HasValue)
                {
                    list.Add(new LinkedEntity
                            {
                                Entity = Erinnerung,
                                IsSet = false,
                                Name = "Erinnerung",
                                Id = ErinnerungID,
                                IdName = CFieldErinnerungID
                            });
                }
                // Only the key counts: an FPlanMaster object assigned while FPlanMasterID is still
                // null is not reported, and a stale object left behind a set key is reported with
                // that key.
                if (FPlanMasterID.HasValue)
                {
                    list.Add(new LinkedEntity
                            {
                                Entity = FPlanMaster,
                                IsSet = false,
                                Name = "FPlanMaster",
                                Id = FPlanMasterID,
                                IdName = CFieldFPlanMasterID
                            });
                }
                // Name carries the navigation property's spelling (TilgungsKategorie), while
                // IdName carries the key field constant (CFieldTilgungskategorieID). The two
                // differ in casing here, and likewise for ZinsKategorie and GegenKonto, so code
                // matching by name must use the right one.
                if (TilgungskategorieID.HasValue)
                {
                    list.Add(new LinkedEntity
                            {
                                Entity = TilgungsKategorie,
                                IsSet = false,
                                Name = "TilgungsKategorie",
                                Id = TilgungskategorieID,
                                IdName = CFieldTilgungskategorieID
                            });
                }
                if (ZinskategorieID.HasValue)
                {
                    list.Add(new LinkedEntity
                            {
                                Entity = ZinsKategorie,
                                IsSet = false,
                                Name = "ZinsKategorie",
                                Id = ZinskategorieID,
                                IdName = CFieldZinskategorieID
                            });
                }
                if (KennzeichnungID.HasValue)
                {
                    list.Add(new LinkedEntity
                            {
                                Entity = Kennzeichnung,
                                IsSet = false,
                                Name = "Kennzeichnung",
                                Id = KennzeichnungID,
                                IdName = CFieldKennzeichnungID
                            });
                }
                if (GegenkontoID.HasValue)
                {
                    list.Add(new LinkedEntity
                            {
                                Entity = GegenKonto,
                                IsSet = false,
                                Name = "GegenKonto",
                                Id = GegenkontoID,
                                IdName = CFieldGegenkontoID
                            });
                }
                // Like Adresse, Kontotyp is gated on the loaded object rather than on KontotypID,
                // so an account whose type object is not set has no Kontotyp entry.
                if (Kontotyp != null)
                {
                    list.Add(new LinkedEntity
                            {
                                Entity = Kontotyp,
                                IsSet = false,
                                Name = "Kontotyp",
                                Id = KontotypID,
                                IdName = CFieldKontotypID
                            });
                }
                if (WaehrungID.HasValue)
                {
                    list.Add(new LinkedEntity
                            {
                                Entity = Waehrung,
                                IsSet = false,
                                Name = "Waehrung",
                                Id = WaehrungID,
                                IdName = CFieldWaehrungID
                            });
                }
                if (ContactID.HasValue)
                {
                    list.Add(new LinkedEntity
                            {
                                Entity = Contact,
                                IsSet = false,
                                Name = "Contact",
                                Id = ContactID,
                                IdName = CFieldContactID
                            });
                }
            }
            // skipNullSets only affects this block; the references above are included or left out
            // by their keys or objects, whatever its value.
            if (type == LinkedEntityType.All || type == LinkedEntityType.Children)
            {
                // The test reads the backing field, but the loop reads the property. With
                // skipNullSets true, a collection whose field is still null is left out entirely;
                // with false, the property is read for every set. Example: skipNullSets true,
                // _ausgangskorbSet null and _bSEBuchungSet holding 2 items give 2 BSEBuchungSet
                // entries and none for AusgangskorbSet.
                if (_ausgangskorbSet != null || !skipNullSets)
                {
                    // Each item becomes its own entry under the collection's property name, so an
                    // empty collection adds nothing and leaves no mark of that set in the list.
                    foreach (var item in AusgangskorbSet)
                    {
                        list.Add(new LinkedEntity {Entity = item, IsSet = true, Name = "AusgangskorbSet"});
                    }
                }
                if (_bSEBuchungSet != null || !skipNullSets)
                {
                    foreach (var item in BSEBuchungSet)
                    {
                        list.Add(new LinkedEntity {Entity = item, IsSet = true, Name = "BSEBuchungSet"});
                    }
                }
                // Nothing removes duplicates across collections: an object held in both
                // BuchungGegenKontoIDSet and BuchungKontoIDSet yields two entries, told apart only
                // by Name. The TerminZu sets below behave the same way.
                if (_buchungGegenKontoIDSet != null || !skipNullSets)
                {
                    foreach (var item in BuchungGegenKontoIDSet)
                    {
                        list.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "BuchungGegenKontoIDSet" });
                    }
                }
                if (_buchungKontoIDSet != null || !skipNullSets)
                {
                    foreach (var item in BuchungKontoIDSet)
                    {
                        list.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "BuchungKontoIDSet" });
                    }
                }
                if (_depotOrderSet != null || !skipNullSets)
                {
                    foreach (var item in DepotOrderSet)
                    {
                        list.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "DepotOrderSet" });
                    }
                }
                if (_dokumentZuordnungSet != null || !skipNullSets)
                {
                    foreach (var item in DokumentZuordnungSet)
                    {
                        list.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "DokumentZuordnungSet" });
                    }
                }
                if (_vertragZuordnungSet != null || !skipNullSets)
                {
                    foreach (var item in VertragZuordnungSet)
                    {
                        list.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "VertragZuordnungSet" });
                    }
                }
                // GegenKontoSet is a collection reported under Children, while GegenKonto above is
                // a single reference reported under Parents. A Children request returns the first
                // without the second, and a Parents request the reverse.
                if (_gegenKontoSet != null || !skipNullSets)
                {
                    foreach (var item in GegenKontoSet)
                    {
                        list.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "GegenKontoSet" });
                    }
                }
                if (_screenParserSet != null || !skipNullSets)
                {
                    foreach (var item in ScreenParserSet)
                    {
                        list.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "ScreenParserSet" });
                    }
                }
                if (_steuerschaetzerSet != null || !skipNullSets)
                {
                    foreach (var item in SteuerschaetzerSet)
                    {
                        list.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "SteuerschaetzerSet" });
                    }
                }
                if (_terminZuGegenKontoIDSet != null || !skipNullSets)
                {
                    foreach (var item in TerminZuGegenKontoIDSet)
                    {
                        list.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "TerminZuGegenKontoIDSet" });
                    }
                }
                if (_terminZuKontoIDSet != null || !skipNullSets)
                {
                    foreach (var item in TerminZuKontoIDSet)
                    {
                        list.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "TerminZuKontoIDSet" });
                    }
                }
                if (_depotOrderVerrechnungskonten != null || !skipNullSets)
                {
                    foreach (var item in DepotOrderVerrechnungskonten)
                    {
                        list.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "DepotOrderVerrechnungskonten" });
                    }
                }
                if (_bestandsdepotOrderSet != null || !skipNullSets)
                {
                    foreach (var item in BestandsdepotOrderSet)
                    {
                        list.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "BestandsdepotOrderSet" });
                    }
                }
                if (_sepaBankseitigeEmpfaengerSet != null || !skipNullSets)
                {
                    foreach (var item in SepaBankseitigeEmpfaengerSet)
                    {
                        list.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "SepaBankseitigeEmpfaengerSet" });
                    }
                }
            }
            // Entries of one collection are contiguous and follow that collection's own
            // enumeration order.
            return list;
        }

        #region private class attributes

        /// <summary>
        /// Maps each listed AccountType to property names given as plain strings, so renaming a
        /// property is not caught by the compiler and needs updating here by hand. Some types map
        /// to an empty list, while an AccountType missing from the table has no key at all; the
        /// dictionary indexer throws KeyNotFoundException for it, and TryGetValue returns false.
        /// readonly only fixes the reference: the dictionary and its lists can still be changed,
        /// and as an instance field each Konto builds its own copy.
        /// </summary>
        private readonly Dictionary<AccountType, List<string>> NotVisiblePropertiesForKontoType = new Dictionary<AccountType, List<string>>
        {
            {
                AccountType.Einlagen, new List<string>
                {
                    "Kategorie",
                    "KreditAnlageBetrag",
                    "Vertragsabschluss",
                    "Laufzeit",
                    "Auszahlung",
                    "Laufenderbetrag"
                }
            },
            {
                AccountType.Prämiensparvertrag, new List<string>
                {
                    "Kategorie",
                    "KreditAnlageBetrag",
                    "Vertragsabschluss",
                    "Laufzeit",
                    "Auszahlung",
                    "Laufenderbetrag"
                }
            },
            {
                AccountType.Online, new List<string>
                {
                    "BLZ",
                    "Bankname",
                    "OnlineZugang",
                    "Freistellungssumme"
                }
            },
            {
                AccountType.Neue_Mitte, new List<string>
                {
                    "Kategorie",
                    "KreditAnlageBetrag",
                    "Vertragsabschluss",
                    "Laufzeit",
                    "Auszahlung",
                    "Laufenderbetrag"
                }
            },
            {
                AccountType.Interne_Verrechnung, new List<string>()
            },
            {
                AccountType.Sicht, new List<string>
                {
                    "Dispolimit",
                    "Dispozins",
                    "KreditAnlageBetrag",
                    "Vertragsabschluss",
                    "Laufzeit",
                    "Auszahlung",
                    "Laufenderbetrag"
                }
            },
            {
                AccountType.Dispokredit, new List<string>
                {
                    "Dispolimit",
                    "Dispozins",
                    "SollZins",
                    "Kontofuehrungsgebuehr",
                    "Laufenderbetrag",
                    "Auszahlung"
                }
            },
            {
                AccountType.Annuitätendarlehen, new List<string>
                {
                    "KreditAnlageBetrag",
                    "Dispolimit",
                    "Dispozins",
                    "Vertragsabschluss",
                    "Laufzeit",
                    "Laufenderbetrag",
                    "Auszahlung"
                }
            },
            {
                AccountType.Ratenkredit, new List<string>()
            },
            {
                AccountType.Ausgaben, new List<string>
                {
                    "Kategorie",
                    "KreditAnlageBetrag",
                    "Dispolimit",
                    "Dispozins",
                    "KreditAnlageBetrag",
                    "SollZins",
                    "Kontofuehrungsgebuehr",
                    "MwstVorgabe"
                }
            },
            {
                AccountType.Einzahlungen, new List<string>()
            },
            {
                AccountType.Investition, new List<string>
                {
                    "Kategorie",
                    "KreditAnlageBetrag",
                    "Vertragsabschluss",
                    "Laufzeit",
                    "Auszahlung",
                    "Laufenderbetrag"
                }
            },
            {
                AccountType.Sachanlagen, new List<string>()
            },
            {
                AccountType.Bausparvertrag, new List<string>
                {
                    "BLZ",
                    "Bankname",
                    "OnlineZugang",
                    "Freistellungssumme"
                }
            },
            {
                AccountType.Verbindlichkeit, new List<string>
                {
                    "BLZ",
                    "Bankname",
                    "OnlineZugang",
                    "Freistellungssumme"
                }
            },
            {
                AccountType.EprobtesKonto, new List<string>
                {
                    "BLZ",
                    "Bankname",
                    "OnlineZugang"
                }
            },
            {
                AccountType.Rechnungen, new List<string>
                {
                    "BLZ",
                    "Bankname",
                    "OnlineZugang",
                    "Freistellungssumme"
                }
            },
            {
                AccountType.Vorsorgekonto, new List<string>
                {
                    "Freistellungssumme"
                }
            }
        };

        #endregion

        #region Events

        /// <summary>
        /// Holds the handlers for KontonameUngelesenChanged in a RendazoWeakDelegate rather than a
        /// plain event field; readonly, so the holder itself is never replaced.
        /// </summary>
        private readonly RendazoWeakDelegate<EventHandler<EventArgs>> _kontonameUngelesenChanged = new RendazoWeakDelegate<EventHandler<EventArgs>>();

        #endregion

        /// <summary>
        /// Holds 0.00001M, not 0. Being static, it is shared by all Konto instances.
        /// </summary>
        private static readonly decimal ZERO = 0.00001M;
    }
}
