/*
 * Describes the columns of the grid in the Umbuchung booking list. The constructor registers the
 * settings under the key "UmbuchungSettings", and InitColumns builds one GridSettingItemV2 per
 * column, stores it in its own property and appends it to Columns. Each column is tied to a
 * constant from UmbuchungSettingsTags, passed both to the constructor and as ColumnId. The five
 * category columns exist only when the license allows the EDVKategorien feature; otherwise their
 * properties stay null. Each property setter raises a change notification only when a different
 * item is assigned.
 */
using Rendazo.MeinGeld.Services.BaseClasses;
using DevExpress.Data;

namespace Rendazo.MeinGeld.Services.Dialogs.UmbuchungDialog
{
	/// <summary>
	/// Einstellungen Umbuchungs-Buchungsliste
	/// </summary>
	public class UmbuchungSettings  : SettingsBaseV2
	{

        /// <summary>
        /// The string passed to the base constructor is the key these settings are known by, so
        /// changing it separates them from anything already stored under the old key.
        /// </summary>
        public UmbuchungSettings() : base("UmbuchungSettings")
        {

        }

        /// <summary>
        /// Columns are appended in the order the tags are numbered, 0 to 10, so Columns' index
        /// matches the tag while all columns are present. base.InitColumns runs last, so it sees
        /// the complete list.
        /// </summary>
        protected override void InitColumns()
        {
            // This is the only column given a DefaultSortIndex and DefaultSortOrder, making
            // Konto/Valuta ascending the single default sort.
            KontonameValuta = new GridSettingItemV2("Konto/Valuta", true, UmbuchungSettingsTags.KontonameValuta)
            {
                PropertyName = "KontonameValuta",
                ColumnId = UmbuchungSettingsTags.KontonameValuta,
                CanSort = true,
                DefaultSortIndex = 0,
                DefaultSortOrder = ColumnSortOrder.Ascending
            };
            Columns.Add(KontonameValuta);

            // Like the columns after it, this one sets no default sort, but CanSort stays true so
            // the user can still sort by it.
            InhaberEmpfaenger = new GridSettingItemV2("Inhaber/Empfänger", true, UmbuchungSettingsTags.InhaberEmpfaenger)
            {
                PropertyName = "InhaberEmpfaenger",
                ColumnId = UmbuchungSettingsTags.InhaberEmpfaenger,
                CanSort = true
            };
            Columns.Add(InhaberEmpfaenger);

            KontonummerIban = new GridSettingItemV2("Kontonummer/Iban", true, UmbuchungSettingsTags.KontonummerIban)
            {
                PropertyName = "KontonummerIban",
                ColumnId = UmbuchungSettingsTags.KontonummerIban,
                CanSort = true
            };
            Columns.Add(KontonummerIban);

            BlzBic = new GridSettingItemV2("BLZ/BIC", true, UmbuchungSettingsTags.BlzBic)
            {
                PropertyName = "BlzBic",
                ColumnId = UmbuchungSettingsTags.BlzBic,
                CanSort = true
            };
            Columns.Add(BlzBic);

            Typ = new GridSettingItemV2("Typ/Verwendungszweck", true, UmbuchungSettingsTags.Typ)
            {
                PropertyName = "Typ",
                ColumnId = UmbuchungSettingsTags.Typ,
                CanSort = true
            };
            Columns.Add(Typ);

            Betrag = new GridSettingItemV2("Betrag", true, UmbuchungSettingsTags.Betrag)
            {
                PropertyName = "Betrag",
                ColumnId = UmbuchungSettingsTags.Betrag,
                CanSort = true
            };
            Columns.Add(Betrag);

            // Kategorien     
            if (LicenseAccess.LicenseService.ProduktConfig.Features.IsAllowed(LicenseAccess.BasicFeatures.EDVKategorien))
            {
                // PropertyName here is "KategorieID1", not the property name Kategorie1, so the
                // string used for this column differs from the property's own name.
                Kategorie1 = new GridSettingItemV2("Kategorie", true, UmbuchungSettingsTags.Kategorie1)
                {
                    PropertyName = "KategorieID1",
                    ColumnId = UmbuchungSettingsTags.Kategorie1,
                    CanSort = true
                };
                Columns.Add(Kategorie1);

                // Kategorie2 to Kategorie5 pass false as the second constructor argument, while
                // every column above passes true.
                Kategorie2 = new GridSettingItemV2("Steuer", false, UmbuchungSettingsTags.Kategorie2)
                {
                    PropertyName = "KategorieID2",
                    ColumnId = UmbuchungSettingsTags.Kategorie2,
                    CanSort = true
                };
                Columns.Add(Kategorie2);

                Kategorie3 = new GridSettingItemV2("Frei1", false, UmbuchungSettingsTags.Kategorie3)
                {
                    PropertyName = "KategorieID3",
                    ColumnId = UmbuchungSettingsTags.Kategorie3,
                    CanSort = true
                };
                Columns.Add(Kategorie3);

                Kategorie4 = new GridSettingItemV2("Frei2", false, UmbuchungSettingsTags.Kategorie4)
                {
                    PropertyName = "KategorieID4",
                    ColumnId = UmbuchungSettingsTags.Kategorie4,
                    CanSort = true
                };
                Columns.Add(Kategorie4);

                Kategorie5 = new GridSettingItemV2("Frei3", false, UmbuchungSettingsTags.Kategorie5)
                {
                    PropertyName = "KategorieID5",
                    ColumnId = UmbuchungSettingsTags.Kategorie5,
                    CanSort = true
                };
                Columns.Add(Kategorie5);
            }
            
            // Calling the base method after the last Columns.Add means any base handling of the
            // list covers the optional category columns as well.
            base.InitColumns();
        }

		    /// <summary>Sortierung Grid, Konto/Valuta</summary>
        /// <remarks>
        /// Binding für GridSortierung
        /// </remarks>
        public GridSettingItemV2 KontonameValuta
        {
            get => _kontonameValuta;
            // Assigning the item it already holds raises no notification. The first argument to
            // OnPropertyChanged is null here, as in every property of this class.
            set
            {
                if (value != _kontonameValuta)
                {
                    _kontonameValuta = value;
                    OnPropertyChanged(null, nameof(KontonameValuta));
                }
            }
        }
        /// <summary>
        /// Null until InitColumns runs or a value is assigned through the property.
        /// </summary>
        private GridSettingItemV2 _kontonameValuta;

        /// <summary>Sortierung Grid, Inhaber/Empfänger</summary>
        /// <remarks>
        /// Binding für GridSortierung
        /// </remarks>
        public GridSettingItemV2 InhaberEmpfaenger
        {
            // Same pattern as KontonameValuta: the backing field is returned as is and may be null
            // before InitColumns has run.
            get => _inhaberEmpfaenger;
            set
            {
                if (value != _inhaberEmpfaenger)
                {
                    _inhaberEmpfaenger = value;
                    OnPropertyChanged(null, nameof(InhaberEmpfaenger));
                }
            }
        }
        /// <summary>
        /// Set once in InitColumns; changing it later through the property also raises the
        /// notification.
        /// </summary>
        private GridSettingItemV2 _inhaberEmpfaenger;

        /// <summary>Sortierung Grid, Kontonummer/Iban</summary>
        /// <remarks>
        /// Binding für GridSortierung
        /// </remarks>
        public GridSettingItemV2 KontonummerIban
        {
            get => _kontonummerIban;
            set
            {
                if (value != _kontonummerIban)
                {
                    _kontonummerIban = value;
                    OnPropertyChanged(null, nameof(KontonummerIban));
                }
            }
        }
        /// <summary>
        /// Set together with the other five basic columns, which InitColumns always creates.
        /// </summary>
        private GridSettingItemV2 _kontonummerIban;

        /// <summary>Sortierung Grid, BLZ/BIC</summary>
        /// <remarks>
        /// Binding für GridSortierung
        /// </remarks>
        public GridSettingItemV2 BlzBic
        {
            get => _blzBic;
            set
            {
                if (value != _blzBic)
                {
                    _blzBic = value;
                    OnPropertyChanged(null, nameof(BlzBic));
                }
            }
        }
        /// <summary>
        /// Holds the column item whose PropertyName is "BlzBic".
        /// </summary>
        private GridSettingItemV2 _blzBic;

        /// <summary>Sortierung Grid, Typ</summary>
        /// <remarks>
        /// Binding für GridSortierung
        /// </remarks>
        public GridSettingItemV2 Typ
        {
            // Backs the "Typ/Verwendungszweck" column, whose PropertyName is "Typ".
            get => _typ;
            set
            {
                if (value != _typ)
                {
                    _typ = value;
                    OnPropertyChanged(null, nameof(Typ));
                }
            }
        }
        private GridSettingItemV2 _typ;

        /// <summary>Sortierung Grid, Betrag</summary>
        /// <remarks>
        /// Binding für GridSortierung
        /// </remarks>
        public GridSettingItemV2 Betrag
        {
            get => _betrag;
            set
            {
                if (value != _betrag)
                {
                    _betrag = value;
                    OnPropertyChanged(null, nameof(Betrag));
                }
            }
        }
        /// <summary>
        /// Set without condition in InitColumns, unlike the category fields below.
        /// </summary>
        private GridSettingItemV2 _betrag;

        /// <summary>Sortierung Grid, Kategorie1</summary>
        /// <remarks>
        /// Binding für GridSortierung
        /// </remarks>
        public GridSettingItemV2 Kategorie1
        {
            // Returns null when EDVKategorien is not allowed, so callers must check it before use.
            get => _kategorie1;
            set
            {
                if (value != _kategorie1)
                {
                    _kategorie1 = value;
                    OnPropertyChanged(null, nameof(Kategorie1));
                }
            }
        }
        /// <summary>
        /// Remains null without the EDVKategorien feature.
        /// </summary>
        private GridSettingItemV2 _kategorie1;

        /// <summary>Sortierung Grid, Kategorie2</summary>
        /// <remarks>
        /// Binding für GridSortierung
        /// </remarks>
        public GridSettingItemV2 Kategorie2
        {
            get => _kategorie2;
            set
            {
                if (value != _kategorie2)
                {
                    _kategorie2 = value;
                    OnPropertyChanged(null, nameof(Kategorie2));
                }
            }
        }
        /// <summary>
        /// Remains null without the EDVKategorien feature; when created, it is the column headed
        /// "Steuer".
        /// </summary>
        private GridSettingItemV2 _kategorie2;

        /// <summary>Sortierung Grid, Kategorie3</summary>
        /// <remarks>
        /// Binding für GridSortierung
        /// </remarks>
        public GridSettingItemV2 Kategorie3
        {
            get => _kategorie3;
            set
            {
                if (value != _kategorie3)
                {
                    _kategorie3 = value;
                    OnPropertyChanged(null, nameof(Kategorie3));
                }
            }
        }
        /// <summary>
        /// Remains null without the EDVKategorien feature.
        /// </summary>
        private GridSettingItemV2 _kategorie3;

        /// <summary>Sortierung Grid, Kategorie4</summary>
        /// <remarks>
        /// Binding für GridSortierung
        /// </remarks>
        public GridSettingItemV2 Kategorie4
        {
            get => _kategorie4;
            set
            {
                if (value != _kategorie4)
                {
                    _kategorie4 = value;
                    OnPropertyChanged(null, nameof(Kategorie4));
                }
            }
        }
        /// <summary>
        /// Remains null without the EDVKategorien feature.
        /// </summary>
        private GridSettingItemV2 _kategorie4;

        /// <summary>Sortierung Grid, Kategorie5</summary>
        /// <remarks>
        /// Binding für GridSortierung
        /// </remarks>
        public GridSettingItemV2 Kategorie5
        {
            get => _kategorie5;
            set
            {
                if (value != _kategorie5)
                {
                    _kategorie5 = value;
                    OnPropertyChanged(null, nameof(Kategorie5));
                }
            }
        }
        /// <summary>
        /// Remains null without the EDVKategorien feature.
        /// </summary>
        private GridSettingItemV2 _kategorie5;

    }

    /// <summary>
    /// Column identifiers used as both the third constructor argument and the ColumnId. They run 0
    /// to 10 with no gaps, in the same order InitColumns adds the columns.
    /// </summary>
    public class UmbuchungSettingsTags
    {
        public const int KontonameValuta = 0;
        public const int InhaberEmpfaenger = 1;
        public const int KontonummerIban = 2;
        public const int BlzBic = 3;
        public const int Typ = 4;
        public const int Betrag = 5;
        /// <summary>
        /// Tags 6 to 10 are defined even when the category columns are not created, so they may
        /// have no matching column.
        /// </summary>
        public const int Kategorie1 = 6;
        public const int Kategorie2 = 7;
        public const int Kategorie3 = 8;
        public const int Kategorie4 = 9;
        public const int Kategorie5 = 10;
    }

}
