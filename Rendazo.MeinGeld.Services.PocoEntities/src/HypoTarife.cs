using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Runtime.InteropServices;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Classes.Extensions;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;

// ReSharper disable once CheckNamespace
namespace Rendazo.MeinGeld.Services.PocoEntities
{
	using Utils = Rendazo.Utils.Classes.Utils;

	/// <summary>
	///     Die Klasse ist für die Tabelle 'HypoTarife' zuständig. <br />
	///     Generiert: 01.10.2025 15:01:58.
	/// </summary>
	public class HypoTarife : HypoTarifeBase, IHypoTarifePlain
	{
		#region private member

		private IHypoKonditionen _hypoKonditionen;

		private string _f0_1;

		public const int CF0_1MaxLength = 255;

		private string _f0_2;

		public const int CF0_2MaxLength = 50;

		private string _f0_3;

		public const int CF0_3MaxLength = 30;

		private string _f0_4;

		public const int CF0_4MaxLength = 30;

		private string _f0_5;

		public const int CF0_5MaxLength = 150;

		private string _f0_6;

		public const int CF0_6MaxLength = 150;

		private string _f0_7;

		private string _f0_8;

		public const int CF0_8MaxLength = 10;

		private string _f0_9;

		public const int CF0_9MaxLength = 1;

		private double? _f0_10;

		private double? _f0_11;

		private double? _f0_12;

		private string _f0_13;

		public const int CF0_13MaxLength = 200;

		private double? _f0_14;

		private string _f0_15;

		public const int CF0_15MaxLength = 200;

		private string _f0_16;

		public const int CF0_16MaxLength = 50;

		private double? _f0_17;

		private string _f0_18;

		public const int CF0_18MaxLength = 50;

		private double? _f0_19;

		private string _f0_20;

		public const int CF0_20MaxLength = 50;

		private double? _f0_21;

		private double? _f0_22;

		private double? _f0_23;

		private double? _f0_24;

		private string _f0_25;

		public const int CF0_25MaxLength = 50;

		private double? _f0_26;

		private double? _f0_27;

		private double? _f0_28;

		private double? _f0_29;

		private string _f0_30;

		public const int CF0_30MaxLength = 20;

		private string _f0_31;

		public const int CF0_31MaxLength = 20;

		private double? _f0_32;

		private double? _f0_33;

		private double? _f0_34;

		private string _f0_35;

		public const int CF0_35MaxLength = 200;

		private string _f0_36;

		public const int CF0_36MaxLength = 1;

		private string _f0_37;

		public const int CF0_37MaxLength = 1;

		private string _f0_38;

		public const int CF0_38MaxLength = 1;

		private string _f0_39;

		public const int CF0_39MaxLength = 1;

		private string _f0_40;

		public const int CF0_40MaxLength = 1;

		private string _f0_41;

		private string _f0_42;

		public const int CF0_42MaxLength = 1;

		private string _f0_43;

		public const int CF0_43MaxLength = 1;

		private string _f0_44;

		public const int CF0_44MaxLength = 1;

		private string _f0_45;

		public const int CF0_45MaxLength = 1;

		private string _f0_46;

		private string _f0_47;

		public const int CF0_47MaxLength = 1;

		private string _f0_48;

		public const int CF0_48MaxLength = 1;

		private string _f0_49;

		public const int CF0_49MaxLength = 1;

		private string _f0_50;

		private string _f0_51;

		public const int CF0_51MaxLength = 255;

		private string _f0_52;

		public const int CF0_52MaxLength = 255;

		private double? _f0_53;

		private double? _f0_54;

		private double? _f0_55;

		private double? _f0_56;

		private double? _f0_57;

		private double? _f0_58;

		private double? _f0_59;

		private double? _f0_60;

		private double? _f0_61;

		private double? _f0_62;

		private double? _f0_63;

		private double? _f0_64;

		private double? _f0_65;

		private double? _f0_66;

		private string _f0_67;

		public const int CF0_67MaxLength = 255;

		private string _f0_68;

		private string _f0_69;

		private double? _f0_70;

		private double? _f0_71;

		private double? _f0_72;

		private double? _f0_73;

		private double? _f0_74;

		private double? _f0_75;

		private double? _f0_76;

		private double? _f0_77;

		private double? _f0_78;

		private string _f0_79;

		public const int CF0_79MaxLength = 1;

		private string _f0_80;

		public const int CF0_80MaxLength = 150;

		private string _f0_81;

		public const int CF0_81MaxLength = 1;

		private string _f0_82;

		public const int CF0_82MaxLength = 1;

		private int _index;
		private byte[] _sSMA_TimeStamp;

		#endregion private member

		#region public consts

		/// <summary>
		///     Feldname für F0_1.
		/// </summary>
		public const string CFieldF0_1 = "F0_1";

		/// <summary>
		///     Feldname für F0_2.
		/// </summary>
		public const string CFieldF0_2 = "F0_2";

		/// <summary>
		///     Feldname für F0_3.
		/// </summary>
		public const string CFieldF0_3 = "F0_3";

		/// <summary>
		///     Feldname für F0_4.
		/// </summary>
		public const string CFieldF0_4 = "F0_4";

		/// <summary>
		///     Feldname für F0_5.
		/// </summary>
		public const string CFieldF0_5 = "F0_5";

		/// <summary>
		///     Feldname für F0_6.
		/// </summary>
		public const string CFieldF0_6 = "F0_6";

		/// <summary>
		///     Feldname für F0_7.
		/// </summary>
		public const string CFieldF0_7 = "F0_7";

		/// <summary>
		///     Feldname für F0_8.
		/// </summary>
		public const string CFieldF0_8 = "F0_8";

		/// <summary>
		///     Feldname für F0_9.
		/// </summary>
		public const string CFieldF0_9 = "F0_9";

		/// <summary>
		///     Feldname für F0_10.
		/// </summary>
		public const string CFieldF0_10 = "F0_10";

		/// <summary>
		///     Feldname für F0_11.
		/// </summary>
		public const string CFieldF0_11 = "F0_11";

		/// <summary>
		///     Feldname für F0_12.
		/// </summary>
		public const string CFieldF0_12 = "F0_12";

		/// <summary>
		///     Feldname für F0_13.
		/// </summary>
		public const string CFieldF0_13 = "F0_13";

		/// <summary>
		///     Feldname für F0_14.
		/// </summary>
		public const string CFieldF0_14 = "F0_14";

		/// <summary>
		///     Feldname für F0_15.
		/// </summary>
		public const string CFieldF0_15 = "F0_15";

		/// <summary>
		///     Feldname für F0_16.
		/// </summary>
		public const string CFieldF0_16 = "F0_16";

		/// <summary>
		///     Feldname für F0_17.
		/// </summary>
		public const string CFieldF0_17 = "F0_17";

		/// <summary>
		///     Feldname für F0_18.
		/// </summary>
		public const string CFieldF0_18 = "F0_18";

		/// <summary>
		///     Feldname für F0_19.
		/// </summary>
		public const string CFieldF0_19 = "F0_19";

		/// <summary>
		///     Feldname für F0_20.
		/// </summary>
		public const string CFieldF0_20 = "F0_20";

		/// <summary>
		///     Feldname für F0_21.
		/// </summary>
		public const string CFieldF0_21 = "F0_21";

		/// <summary>
		///     Feldname für F0_22.
		/// </summary>
		public const string CFieldF0_22 = "F0_22";

		/// <summary>
		///     Feldname für F0_23.
		/// </summary>
		public const string CFieldF0_23 = "F0_23";

		/// <summary>
		///     Feldname für F0_24.
		/// </summary>
		public const string CFieldF0_24 = "F0_24";

		/// <summary>
		///     Feldname für F0_25.
		/// </summary>
		public const string CFieldF0_25 = "F0_25";

		/// <summary>
		///     Feldname für F0_26.
		/// </summary>
		public const string CFieldF0_26 = "F0_26";

		/// <summary>
		///     Feldname für F0_27.
		/// </summary>
		public const string CFieldF0_27 = "F0_27";

		/// <summary>
		///     Feldname für F0_28.
		/// </summary>
		public const string CFieldF0_28 = "F0_28";

		/// <summary>
		///     Feldname für F0_29.
		/// </summary>
		public const string CFieldF0_29 = "F0_29";

		/// <summary>
		///     Feldname für F0_30.
		/// </summary>
		public const string CFieldF0_30 = "F0_30";

		/// <summary>
		///     Feldname für F0_31.
		/// </summary>
		public const string CFieldF0_31 = "F0_31";

		/// <summary>
		///     Feldname für F0_32.
		/// </summary>
		public const string CFieldF0_32 = "F0_32";

		/// <summary>
		///     Feldname für F0_33.
		/// </summary>
		public const string CFieldF0_33 = "F0_33";

		/// <summary>
		///     Feldname für F0_34.
		/// </summary>
		public const string CFieldF0_34 = "F0_34";

		/// <summary>
		///     Feldname für F0_35.
		/// </summary>
		public const string CFieldF0_35 = "F0_35";

		/// <summary>
		///     Feldname für F0_36.
		/// </summary>
		public const string CFieldF0_36 = "F0_36";

		/// <summary>
		///     Feldname für F0_37.
		/// </summary>
		public const string CFieldF0_37 = "F0_37";

		/// <summary>
		///     Feldname für F0_38.
		/// </summary>
		public const string CFieldF0_38 = "F0_38";

		/// <summary>
		///     Feldname für F0_39.
		/// </summary>
		public const string CFieldF0_39 = "F0_39";

		/// <summary>
		///     Feldname für F0_40.
		/// </summary>
		public const string CFieldF0_40 = "F0_40";

		/// <summary>
		///     Feldname für F0_41.
		/// </summary>
		public const string CFieldF0_41 = "F0_41";

		/// <summary>
		///     Feldname für F0_42.
		/// </summary>
		public const string CFieldF0_42 = "F0_42";

		/// <summary>
		///     Feldname für F0_43.
		/// </summary>
		public const string CFieldF0_43 = "F0_43";

		/// <summary>
		///     Feldname für F0_44.
		/// </summary>
		public const string CFieldF0_44 = "F0_44";

		/// <summary>
		///     Feldname für F0_45.
		/// </summary>
		public const string CFieldF0_45 = "F0_45";

		/// <summary>
		///     Feldname für F0_46.
		/// </summary>
		public const string CFieldF0_46 = "F0_46";

		/// <summary>
		///     Feldname für F0_47.
		/// </summary>
		public const string CFieldF0_47 = "F0_47";

		/// <summary>
		///     Feldname für F0_48.
		/// </summary>
		public const string CFieldF0_48 = "F0_48";

		/// <summary>
		///     Feldname für F0_49.
		/// </summary>
		public const string CFieldF0_49 = "F0_49";

		/// <summary>
		///     Feldname für F0_50.
		/// </summary>
		public const string CFieldF0_50 = "F0_50";

		/// <summary>
		///     Feldname für F0_51.
		/// </summary>
		public const string CFieldF0_51 = "F0_51";

		/// <summary>
		///     Feldname für F0_52.
		/// </summary>
		public const string CFieldF0_52 = "F0_52";

		/// <summary>
		///     Feldname für F0_53.
		/// </summary>
		public const string CFieldF0_53 = "F0_53";

		/// <summary>
		///     Feldname für F0_54.
		/// </summary>
		public const string CFieldF0_54 = "F0_54";

		/// <summary>
		///     Feldname für F0_55.
		/// </summary>
		public const string CFieldF0_55 = "F0_55";

		/// <summary>
		///     Feldname für F0_56.
		/// </summary>
		public const string CFieldF0_56 = "F0_56";

		/// <summary>
		///     Feldname für F0_57.
		/// </summary>
		public const string CFieldF0_57 = "F0_57";

		/// <summary>
		///     Feldname für F0_58.
		/// </summary>
		public const string CFieldF0_58 = "F0_58";

		/// <summary>
		///     Feldname für F0_59.
		/// </summary>
		public const string CFieldF0_59 = "F0_59";

		/// <summary>
		///     Feldname für F0_60.
		/// </summary>
		public const string CFieldF0_60 = "F0_60";

		/// <summary>
		///     Feldname für F0_61.
		/// </summary>
		public const string CFieldF0_61 = "F0_61";

		/// <summary>
		///     Feldname für F0_62.
		/// </summary>
		public const string CFieldF0_62 = "F0_62";

		/// <summary>
		///     Feldname für F0_63.
		/// </summary>
		public const string CFieldF0_63 = "F0_63";

		/// <summary>
		///     Feldname für F0_64.
		/// </summary>
		public const string CFieldF0_64 = "F0_64";

		/// <summary>
		///     Feldname für F0_65.
		/// </summary>
		public const string CFieldF0_65 = "F0_65";

		/// <summary>
		///     Feldname für F0_66.
		/// </summary>
		public const string CFieldF0_66 = "F0_66";

		/// <summary>
		///     Feldname für F0_67.
		/// </summary>
		public const string CFieldF0_67 = "F0_67";

		/// <summary>
		///     Feldname für F0_68.
		/// </summary>
		public const string CFieldF0_68 = "F0_68";

		/// <summary>
		///     Feldname für F0_69.
		/// </summary>
		public const string CFieldF0_69 = "F0_69";

		/// <summary>
		///     Feldname für F0_70.
		/// </summary>
		public const string CFieldF0_70 = "F0_70";

		/// <summary>
		///     Feldname für F0_71.
		/// </summary>
		public const string CFieldF0_71 = "F0_71";

		/// <summary>
		///     Feldname für F0_72.
		/// </summary>
		public const string CFieldF0_72 = "F0_72";

		/// <summary>
		///     Feldname für F0_73.
		/// </summary>
		public const string CFieldF0_73 = "F0_73";

		/// <summary>
		///     Feldname für F0_74.
		/// </summary>
		public const string CFieldF0_74 = "F0_74";

		/// <summary>
		///     Feldname für F0_75.
		/// </summary>
		public const string CFieldF0_75 = "F0_75";

		/// <summary>
		///     Feldname für F0_76.
		/// </summary>
		public const string CFieldF0_76 = "F0_76";

		/// <summary>
		///     Feldname für F0_77.
		/// </summary>
		public const string CFieldF0_77 = "F0_77";

		/// <summary>
		///     Feldname für F0_78.
		/// </summary>
		public const string CFieldF0_78 = "F0_78";

		/// <summary>
		///     Feldname für F0_79.
		/// </summary>
		public const string CFieldF0_79 = "F0_79";

		/// <summary>
		///     Feldname für F0_80.
		/// </summary>
		public const string CFieldF0_80 = "F0_80";

		/// <summary>
		///     Feldname für F0_81.
		/// </summary>
		public const string CFieldF0_81 = "F0_81";

		/// <summary>
		///     Feldname für F0_82.
		/// </summary>
		public const string CFieldF0_82 = "F0_82";

		/// <summary>
		///     Feldname für Index.
		/// </summary>
		public const string CFieldIndex = "Index";

		/// <summary>
		///     Feldname für SSMA_TimeStamp.
		/// </summary>
		public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";

		#endregion public consts

		#region public properties

		#region non db properties

		#region non PocoEntities

		/// <summary>
		///     Gets the HypoKonditionen.
		///     Constructed in here
		/// </summary>
		public IHypoKonditionen HypoKonditionen
		{
			// HypoKonditionen is built once, on the first read, and then cached. Later edits to
			// the fields are not reflected in it.
			get
			{
				if (_hypoKonditionen != null)
				{
					return _hypoKonditionen;
				}

				// The field must be set before CalcZinsKonditionen runs, because that method
				// writes into it and reads back through this property.
				_hypoKonditionen = new HypoKonditionen();
				try
				{
					CalcZinsKonditionen();
				}
				catch
				{
					_hypoKonditionen = null;
					throw;
				}

				return _hypoKonditionen;
			}
		}

		#endregion

		#endregion

		#region Properties

		/// <summary>
		///     Gets or sets the F0_1 of the HypoTarife.
		/// </summary>
		public virtual string F0_1
		{
			get => _f0_1;
			set
			{
				if (_f0_1 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_1);
					// CheckStringLength gets the value by ref, so it may shorten the value before
					// it is stored. The change check above still compares the untrimmed value.
					CheckStringLength(F0_1MaxLength, ref value, CFieldF0_1);
					_f0_1 = value;
					OnPropertyChanged(null, CFieldF0_1);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_1
		/// </summary>
		public int F0_1MaxLength => CF0_1MaxLength;

		public bool SetF0_1Safe(string newContent) => SetF0_1Safe(newContent, false);

		/// <summary>
		/// Cuts the input to 255 characters and returns whether anything was lost. With exceptOnCut
		/// it throws instead, before any change is made. The exception's PropertyName is set to the
		/// current value of F0_1, not to the field name.
		/// </summary>
		public bool SetF0_1Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_1MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_1, MaxLength = CF0_1MaxLength };
			}

			F0_1 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_2 of the HypoTarife.
		/// </summary>
		public virtual string F0_2
		{
			get => _f0_2;
			set
			{
				if (_f0_2 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_2);
					CheckStringLength(F0_2MaxLength, ref value, CFieldF0_2);
					_f0_2 = value;
					OnPropertyChanged(null, CFieldF0_2);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_2
		/// </summary>
		public int F0_2MaxLength => CF0_2MaxLength;

		public bool SetF0_2Safe(string newContent) => SetF0_2Safe(newContent, false);

		public bool SetF0_2Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_2MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_2, MaxLength = CF0_2MaxLength };
			}

			F0_2 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_3 of the HypoTarife.
		/// </summary>
		public virtual string F0_3
		{
			get => _f0_3;
			set
			{
				if (_f0_3 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_3);
					CheckStringLength(F0_3MaxLength, ref value, CFieldF0_3);
					_f0_3 = value;
					OnPropertyChanged(null, CFieldF0_3);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_3
		/// </summary>
		public int F0_3MaxLength => CF0_3MaxLength;

		public bool SetF0_3Safe(string newContent) => SetF0_3Safe(newContent, false);

		public bool SetF0_3Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_3MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_3, MaxLength = CF0_3MaxLength };
			}

			F0_3 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_4 of the HypoTarife.
		/// </summary>
		public virtual string F0_4
		{
			get => _f0_4;
			set
			{
				if (_f0_4 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_4);
					CheckStringLength(F0_4MaxLength, ref value, CFieldF0_4);
					_f0_4 = value;
					OnPropertyChanged(null, CFieldF0_4);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_4
		/// </summary>
		public int F0_4MaxLength => CF0_4MaxLength;

		public bool SetF0_4Safe(string newContent) => SetF0_4Safe(newContent, false);

		public bool SetF0_4Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_4MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_4, MaxLength = CF0_4MaxLength };
			}

			F0_4 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_5 of the HypoTarife.
		/// </summary>
		public virtual string F0_5
		{
			get => _f0_5;
			set
			{
				if (_f0_5 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_5);
					CheckStringLength(F0_5MaxLength, ref value, CFieldF0_5);
					_f0_5 = value;
					OnPropertyChanged(null, CFieldF0_5);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_5
		/// </summary>
		public int F0_5MaxLength => CF0_5MaxLength;

		public bool SetF0_5Safe(string newContent) => SetF0_5Safe(newContent, false);

		public bool SetF0_5Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_5MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_5, MaxLength = CF0_5MaxLength };
			}

			F0_5 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_6 of the HypoTarife.
		/// </summary>
		public virtual string F0_6
		{
			get => _f0_6;
			set
			{
				if (_f0_6 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_6);
					CheckStringLength(F0_6MaxLength, ref value, CFieldF0_6);
					_f0_6 = value;
					OnPropertyChanged(null, CFieldF0_6);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_6
		/// </summary>
		public int F0_6MaxLength => CF0_6MaxLength;

		public bool SetF0_6Safe(string newContent) => SetF0_6Safe(newContent, false);

		public bool SetF0_6Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_6MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_6, MaxLength = CF0_6MaxLength };
			}

			F0_6 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_7 of the HypoTarife.
		/// </summary>
		public virtual string F0_7
		{
			get => _f0_7;
			set
			{
				if (_f0_7 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_7);
					_f0_7 = value;
					OnPropertyChanged(null, CFieldF0_7);
				}
			}
		}

		public bool SetF0_7Safe(string newContent) => SetF0_7Safe(newContent, false);

		/// <summary>
		/// F0_7 has no length limit, so this always assigns the value and returns false.
		/// exceptOnCut is ignored.
		/// </summary>
		public bool SetF0_7Safe(string newContent, bool exceptOnCut)
		{
			F0_7 = newContent;
			return false;
		}

		/// <summary>
		///     Gets or sets the F0_8 of the HypoTarife.
		/// </summary>
		public virtual string F0_8
		{
			get => _f0_8;
			set
			{
				if (_f0_8 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_8);
					CheckStringLength(F0_8MaxLength, ref value, CFieldF0_8);
					_f0_8 = value;
					OnPropertyChanged(null, CFieldF0_8);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_8
		/// </summary>
		public int F0_8MaxLength => CF0_8MaxLength;

		public bool SetF0_8Safe(string newContent) => SetF0_8Safe(newContent, false);

		public bool SetF0_8Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_8MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_8, MaxLength = CF0_8MaxLength };
			}

			F0_8 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_9 of the HypoTarife.
		/// </summary>
		public virtual string F0_9
		{
			get => _f0_9;
			set
			{
				if (_f0_9 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_9);
					CheckStringLength(F0_9MaxLength, ref value, CFieldF0_9);
					_f0_9 = value;
					OnPropertyChanged(null, CFieldF0_9);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_9
		/// </summary>
		public int F0_9MaxLength => CF0_9MaxLength;

		public bool SetF0_9Safe(string newContent) => SetF0_9Safe(newContent, false);

		public bool SetF0_9Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_9MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_9, MaxLength = CF0_9MaxLength };
			}

			F0_9 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_10 of the HypoTarife.
		/// </summary>
		public virtual double? F0_10
		{
			get => _f0_10;
			set
			{
				var oldVal = _f0_10;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_10);
					_f0_10 = newVal;
					OnPropertyChanged(null, CFieldF0_10);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_11 of the HypoTarife.
		/// </summary>
		public virtual double? F0_11
		{
			get => _f0_11;
			set
			{
				var oldVal = _f0_11;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_11);
					_f0_11 = newVal;
					OnPropertyChanged(null, CFieldF0_11);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_12 of the HypoTarife.
		/// </summary>
		public virtual double? F0_12
		{
			get => _f0_12;
			set
			{
				var oldVal = _f0_12;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_12);
					_f0_12 = newVal;
					OnPropertyChanged(null, CFieldF0_12);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_13 of the HypoTarife.
		/// </summary>
		public virtual string F0_13
		{
			get => _f0_13;
			set
			{
				if (_f0_13 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_13);
					CheckStringLength(F0_13MaxLength, ref value, CFieldF0_13);
					_f0_13 = value;
					OnPropertyChanged(null, CFieldF0_13);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_13
		/// </summary>
		public int F0_13MaxLength => CF0_13MaxLength;

		public bool SetF0_13Safe(string newContent) => SetF0_13Safe(newContent, false);

		public bool SetF0_13Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_13MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_13, MaxLength = CF0_13MaxLength };
			}

			F0_13 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_14 of the HypoTarife.
		/// </summary>
		public virtual double? F0_14
		{
			get => _f0_14;
			set
			{
				var oldVal = _f0_14;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_14);
					_f0_14 = newVal;
					OnPropertyChanged(null, CFieldF0_14);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_15 of the HypoTarife.
		/// </summary>
		public virtual string F0_15
		{
			get => _f0_15;
			set
			{
				if (_f0_15 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_15);
					CheckStringLength(F0_15MaxLength, ref value, CFieldF0_15);
					_f0_15 = value;
					OnPropertyChanged(null, CFieldF0_15);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_15
		/// </summary>
		public int F0_15MaxLength => CF0_15MaxLength;

		public bool SetF0_15Safe(string newContent) => SetF0_15Safe(newContent, false);

		public bool SetF0_15Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_15MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_15, MaxLength = CF0_15MaxLength };
			}

			F0_15 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_16 of the HypoTarife.
		/// </summary>
		public virtual string F0_16
		{
			get => _f0_16;
			set
			{
				if (_f0_16 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_16);
					CheckStringLength(F0_16MaxLength, ref value, CFieldF0_16);
					_f0_16 = value;
					OnPropertyChanged(null, CFieldF0_16);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_16
		/// </summary>
		public int F0_16MaxLength => CF0_16MaxLength;

		public bool SetF0_16Safe(string newContent) => SetF0_16Safe(newContent, false);

		public bool SetF0_16Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_16MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_16, MaxLength = CF0_16MaxLength };
			}

			F0_16 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_17 of the HypoTarife.
		/// </summary>
		public virtual double? F0_17
		{
			get => _f0_17;
			set
			{
				var oldVal = _f0_17;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_17);
					_f0_17 = newVal;
					OnPropertyChanged(null, CFieldF0_17);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_18 of the HypoTarife.
		/// </summary>
		public virtual string F0_18
		{
			get => _f0_18;
			set
			{
				if (_f0_18 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_18);
					CheckStringLength(F0_18MaxLength, ref value, CFieldF0_18);
					_f0_18 = value;
					OnPropertyChanged(null, CFieldF0_18);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_18
		/// </summary>
		public int F0_18MaxLength => CF0_18MaxLength;

		public bool SetF0_18Safe(string newContent) => SetF0_18Safe(newContent, false);

		public bool SetF0_18Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_18MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_18, MaxLength = CF0_18MaxLength };
			}

			F0_18 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_19 of the HypoTarife.
		/// </summary>
		public virtual double? F0_19
		{
			get => _f0_19;
			set
			{
				var oldVal = _f0_19;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_19);
					_f0_19 = newVal;
					OnPropertyChanged(null, CFieldF0_19);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_20 of the HypoTarife.
		/// </summary>
		public virtual string F0_20
		{
			get => _f0_20;
			set
			{
				if (_f0_20 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_20);
					CheckStringLength(F0_20MaxLength, ref value, CFieldF0_20);
					_f0_20 = value;
					OnPropertyChanged(null, CFieldF0_20);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_20
		/// </summary>
		public int F0_20MaxLength => CF0_20MaxLength;

		public bool SetF0_20Safe(string newContent) => SetF0_20Safe(newContent, false);

		public bool SetF0_20Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_20MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_20, MaxLength = CF0_20MaxLength };
			}

			F0_20 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_21 of the HypoTarife.
		/// </summary>
		public virtual double? F0_21
		{
			get => _f0_21;
			set
			{
				var oldVal = _f0_21;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_21);
					_f0_21 = newVal;
					OnPropertyChanged(null, CFieldF0_21);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_22 of the HypoTarife.
		/// </summary>
		public virtual double? F0_22
		{
			get => _f0_22;
			set
			{
				var oldVal = _f0_22;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_22);
					_f0_22 = newVal;
					OnPropertyChanged(null, CFieldF0_22);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_23 of the HypoTarife.
		/// </summary>
		public virtual double? F0_23
		{
			get => _f0_23;
			set
			{
				var oldVal = _f0_23;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_23);
					_f0_23 = newVal;
					OnPropertyChanged(null, CFieldF0_23);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_24 of the HypoTarife.
		/// </summary>
		public virtual double? F0_24
		{
			get => _f0_24;
			set
			{
				var oldVal = _f0_24;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_24);
					_f0_24 = newVal;
					OnPropertyChanged(null, CFieldF0_24);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_25 of the HypoTarife.
		/// </summary>
		public virtual string F0_25
		{
			get => _f0_25;
			set
			{
				if (_f0_25 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_25);
					CheckStringLength(F0_25MaxLength, ref value, CFieldF0_25);
					_f0_25 = value;
					OnPropertyChanged(null, CFieldF0_25);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_25
		/// </summary>
		public int F0_25MaxLength => CF0_25MaxLength;

		public bool SetF0_25Safe(string newContent) => SetF0_25Safe(newContent, false);

		public bool SetF0_25Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_25MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_25, MaxLength = CF0_25MaxLength };
			}

			F0_25 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_26 of the HypoTarife.
		/// </summary>
		public virtual double? F0_26
		{
			get => _f0_26;
			set
			{
				var oldVal = _f0_26;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_26);
					_f0_26 = newVal;
					OnPropertyChanged(null, CFieldF0_26);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_27 of the HypoTarife.
		/// </summary>
		public virtual double? F0_27
		{
			get => _f0_27;
			set
			{
				var oldVal = _f0_27;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_27);
					_f0_27 = newVal;
					OnPropertyChanged(null, CFieldF0_27);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_28 of the HypoTarife.
		/// </summary>
		public virtual double? F0_28
		{
			get => _f0_28;
			set
			{
				var oldVal = _f0_28;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_28);
					_f0_28 = newVal;
					OnPropertyChanged(null, CFieldF0_28);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_29 of the HypoTarife.
		/// </summary>
		public virtual double? F0_29
		{
			get => _f0_29;
			set
			{
				var oldVal = _f0_29;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_29);
					_f0_29 = newVal;
					OnPropertyChanged(null, CFieldF0_29);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_30 of the HypoTarife.
		/// </summary>
		public virtual string F0_30
		{
			get => _f0_30;
			set
			{
				if (_f0_30 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_30);
					CheckStringLength(F0_30MaxLength, ref value, CFieldF0_30);
					_f0_30 = value;
					OnPropertyChanged(null, CFieldF0_30);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_30
		/// </summary>
		public int F0_30MaxLength => CF0_30MaxLength;

		public bool SetF0_30Safe(string newContent) => SetF0_30Safe(newContent, false);

		public bool SetF0_30Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_30MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_30, MaxLength = CF0_30MaxLength };
			}

			F0_30 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_31 of the HypoTarife.
		/// </summary>
		public virtual string F0_31
		{
			get => _f0_31;
			set
			{
				if (_f0_31 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_31);
					CheckStringLength(F0_31MaxLength, ref value, CFieldF0_31);
					_f0_31 = value;
					OnPropertyChanged(null, CFieldF0_31);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_31
		/// </summary>
		public int F0_31MaxLength => CF0_31MaxLength;

		public bool SetF0_31Safe(string newContent) => SetF0_31Safe(newContent, false);

		public bool SetF0_31Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_31MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_31, MaxLength = CF0_31MaxLength };
			}

			F0_31 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_32 of the HypoTarife.
		/// </summary>
		public virtual double? F0_32
		{
			get => _f0_32;
			set
			{
				var oldVal = _f0_32;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_32);
					_f0_32 = newVal;
					OnPropertyChanged(null, CFieldF0_32);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_33 of the HypoTarife.
		/// </summary>
		public virtual double? F0_33
		{
			get => _f0_33;
			set
			{
				var oldVal = _f0_33;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_33);
					_f0_33 = newVal;
					OnPropertyChanged(null, CFieldF0_33);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_34 of the HypoTarife.
		/// </summary>
		public virtual double? F0_34
		{
			get => _f0_34;
			set
			{
				var oldVal = _f0_34;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_34);
					_f0_34 = newVal;
					OnPropertyChanged(null, CFieldF0_34);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_35 of the HypoTarife.
		/// </summary>
		public virtual string F0_35
		{
			get => _f0_35;
			set
			{
				if (_f0_35 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_35);
					CheckStringLength(F0_35MaxLength, ref value, CFieldF0_35);
					_f0_35 = value;
					OnPropertyChanged(null, CFieldF0_35);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_35
		/// </summary>
		public int F0_35MaxLength => CF0_35MaxLength;

		public bool SetF0_35Safe(string newContent) => SetF0_35Safe(newContent, false);

		public bool SetF0_35Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_35MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_35, MaxLength = CF0_35MaxLength };
			}

			F0_35 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_36 of the HypoTarife.
		/// </summary>
		public virtual string F0_36
		{
			get => _f0_36;
			set
			{
				if (_f0_36 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_36);
					CheckStringLength(F0_36MaxLength, ref value, CFieldF0_36);
					_f0_36 = value;
					OnPropertyChanged(null, CFieldF0_36);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_36
		/// </summary>
		public int F0_36MaxLength => CF0_36MaxLength;

		public bool SetF0_36Safe(string newContent) => SetF0_36Safe(newContent, false);

		public bool SetF0_36Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_36MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_36, MaxLength = CF0_36MaxLength };
			}

			F0_36 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_37 of the HypoTarife.
		/// </summary>
		public virtual string F0_37
		{
			get => _f0_37;
			set
			{
				if (_f0_37 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_37);
					CheckStringLength(F0_37MaxLength, ref value, CFieldF0_37);
					_f0_37 = value;
					OnPropertyChanged(null, CFieldF0_37);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_37
		/// </summary>
		public int F0_37MaxLength => CF0_37MaxLength;

		public bool SetF0_37Safe(string newContent) => SetF0_37Safe(newContent, false);

		public bool SetF0_37Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_37MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_37, MaxLength = CF0_37MaxLength };
			}

			F0_37 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_38 of the HypoTarife.
		/// </summary>
		public virtual string F0_38
		{
			get => _f0_38;
			set
			{
				if (_f0_38 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_38);
					CheckStringLength(F0_38MaxLength, ref value, CFieldF0_38);
					_f0_38 = value;
					OnPropertyChanged(null, CFieldF0_38);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_38
		/// </summary>
		public int F0_38MaxLength => CF0_38MaxLength;

		public bool SetF0_38Safe(string newContent) => SetF0_38Safe(newContent, false);

		public bool SetF0_38Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_38MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_38, MaxLength = CF0_38MaxLength };
			}

			F0_38 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_39 of the HypoTarife.
		/// </summary>
		public virtual string F0_39
		{
			get => _f0_39;
			set
			{
				if (_f0_39 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_39);
					CheckStringLength(F0_39MaxLength, ref value, CFieldF0_39);
					_f0_39 = value;
					OnPropertyChanged(null, CFieldF0_39);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_39
		/// </summary>
		public int F0_39MaxLength => CF0_39MaxLength;

		public bool SetF0_39Safe(string newContent) => SetF0_39Safe(newContent, false);

		public bool SetF0_39Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_39MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_39, MaxLength = CF0_39MaxLength };
			}

			F0_39 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_40 of the HypoTarife.
		/// </summary>
		public virtual string F0_40
		{
			get => _f0_40;
			set
			{
				if (_f0_40 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_40);
					CheckStringLength(F0_40MaxLength, ref value, CFieldF0_40);
					_f0_40 = value;
					OnPropertyChanged(null, CFieldF0_40);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_40
		/// </summary>
		public int F0_40MaxLength => CF0_40MaxLength;

		public bool SetF0_40Safe(string newContent) => SetF0_40Safe(newContent, false);

		public bool SetF0_40Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_40MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_40, MaxLength = CF0_40MaxLength };
			}

			F0_40 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_41 of the HypoTarife.
		/// </summary>
		public virtual string F0_41
		{
			get => _f0_41;
			set
			{
				if (_f0_41 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_41);
					_f0_41 = value;
					OnPropertyChanged(null, CFieldF0_41);
				}
			}
		}

		public bool SetF0_41Safe(string newContent) => SetF0_41Safe(newContent, false);

		public bool SetF0_41Safe(string newContent, bool exceptOnCut)
		{
			F0_41 = newContent;
			return false;
		}

		/// <summary>
		///     Gets or sets the F0_42 of the HypoTarife.
		/// </summary>
		public virtual string F0_42
		{
			get => _f0_42;
			set
			{
				if (_f0_42 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_42);
					CheckStringLength(F0_42MaxLength, ref value, CFieldF0_42);
					_f0_42 = value;
					OnPropertyChanged(null, CFieldF0_42);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_42
		/// </summary>
		public int F0_42MaxLength => CF0_42MaxLength;

		public bool SetF0_42Safe(string newContent) => SetF0_42Safe(newContent, false);

		public bool SetF0_42Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_42MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_42, MaxLength = CF0_42MaxLength };
			}

			F0_42 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_43 of the HypoTarife.
		/// </summary>
		public virtual string F0_43
		{
			get => _f0_43;
			set
			{
				if (_f0_43 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_43);
					CheckStringLength(F0_43MaxLength, ref value, CFieldF0_43);
					_f0_43 = value;
					OnPropertyChanged(null, CFieldF0_43);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_43
		/// </summary>
		public int F0_43MaxLength => CF0_43MaxLength;

		public bool SetF0_43Safe(string newContent) => SetF0_43Safe(newContent, false);

		public bool SetF0_43Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_43MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_43, MaxLength = CF0_43MaxLength };
			}

			F0_43 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_44 of the HypoTarife.
		/// </summary>
		public virtual string F0_44
		{
			get => _f0_44;
			set
			{
				if (_f0_44 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_44);
					CheckStringLength(F0_44MaxLength, ref value, CFieldF0_44);
					_f0_44 = value;
					OnPropertyChanged(null, CFieldF0_44);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_44
		/// </summary>
		public int F0_44MaxLength => CF0_44MaxLength;

		public bool SetF0_44Safe(string newContent) => SetF0_44Safe(newContent, false);

		public bool SetF0_44Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_44MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_44, MaxLength = CF0_44MaxLength };
			}

			F0_44 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_45 of the HypoTarife.
		/// </summary>
		public virtual string F0_45
		{
			get => _f0_45;
			set
			{
				if (_f0_45 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_45);
					CheckStringLength(F0_45MaxLength, ref value, CFieldF0_45);
					_f0_45 = value;
					OnPropertyChanged(null, CFieldF0_45);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_45
		/// </summary>
		public int F0_45MaxLength => CF0_45MaxLength;

		public bool SetF0_45Safe(string newContent) => SetF0_45Safe(newContent, false);

		public bool SetF0_45Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_45MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_45, MaxLength = CF0_45MaxLength };
			}

			F0_45 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_46 of the HypoTarife.
		/// </summary>
		public virtual string F0_46
		{
			get => _f0_46;
			set
			{
				if (_f0_46 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_46);
					_f0_46 = value;
					OnPropertyChanged(null, CFieldF0_46);
				}
			}
		}

		public bool SetF0_46Safe(string newContent) => SetF0_46Safe(newContent, false);

		public bool SetF0_46Safe(string newContent, bool exceptOnCut)
		{
			F0_46 = newContent;
			return false;
		}

		/// <summary>
		///     Gets or sets the F0_47 of the HypoTarife.
		/// </summary>
		public virtual string F0_47
		{
			get => _f0_47;
			set
			{
				if (_f0_47 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_47);
					CheckStringLength(F0_47MaxLength, ref value, CFieldF0_47);
					_f0_47 = value;
					OnPropertyChanged(null, CFieldF0_47);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_47
		/// </summary>
		public int F0_47MaxLength => CF0_47MaxLength;

		public bool SetF0_47Safe(string newContent) => SetF0_47Safe(newContent, false);

		public bool SetF0_47Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_47MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_47, MaxLength = CF0_47MaxLength };
			}

			F0_47 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_48 of the HypoTarife.
		/// </summary>
		public virtual string F0_48
		{
			get => _f0_48;
			set
			{
				if (_f0_48 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_48);
					CheckStringLength(F0_48MaxLength, ref value, CFieldF0_48);
					_f0_48 = value;
					OnPropertyChanged(null, CFieldF0_48);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_48
		/// </summary>
		public int F0_48MaxLength => CF0_48MaxLength;

		public bool SetF0_48Safe(string newContent) => SetF0_48Safe(newContent, false);

		public bool SetF0_48Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_48MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_48, MaxLength = CF0_48MaxLength };
			}

			F0_48 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_49 of the HypoTarife.
		/// </summary>
		public virtual string F0_49
		{
			get => _f0_49;
			set
			{
				if (_f0_49 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_49);
					CheckStringLength(F0_49MaxLength, ref value, CFieldF0_49);
					_f0_49 = value;
					OnPropertyChanged(null, CFieldF0_49);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_49
		/// </summary>
		public int F0_49MaxLength => CF0_49MaxLength;

		public bool SetF0_49Safe(string newContent) => SetF0_49Safe(newContent, false);

		public bool SetF0_49Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_49MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_49, MaxLength = CF0_49MaxLength };
			}

			F0_49 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_50 of the HypoTarife.
		/// </summary>
		public virtual string F0_50
		{
			get => _f0_50;
			set
			{
				if (_f0_50 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_50);
					_f0_50 = value;
					OnPropertyChanged(null, CFieldF0_50);
				}
			}
		}

		public bool SetF0_50Safe(string newContent) => SetF0_50Safe(newContent, false);

		public bool SetF0_50Safe(string newContent, bool exceptOnCut)
		{
			F0_50 = newContent;
			return false;
		}

		/// <summary>
		///     Gets or sets the F0_51 of the HypoTarife.
		/// </summary>
		public virtual string F0_51
		{
			get => _f0_51;
			set
			{
				if (_f0_51 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_51);
					CheckStringLength(F0_51MaxLength, ref value, CFieldF0_51);
					_f0_51 = value;
					OnPropertyChanged(null, CFieldF0_51);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_51
		/// </summary>
		public int F0_51MaxLength => CF0_51MaxLength;

		public bool SetF0_51Safe(string newContent) => SetF0_51Safe(newContent, false);

		public bool SetF0_51Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_51MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_51, MaxLength = CF0_51MaxLength };
			}

			F0_51 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_52 of the HypoTarife.
		/// </summary>
		public virtual string F0_52
		{
			get => _f0_52;
			set
			{
				if (_f0_52 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_52);
					CheckStringLength(F0_52MaxLength, ref value, CFieldF0_52);
					_f0_52 = value;
					OnPropertyChanged(null, CFieldF0_52);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_52
		/// </summary>
		public int F0_52MaxLength => CF0_52MaxLength;

		public bool SetF0_52Safe(string newContent) => SetF0_52Safe(newContent, false);

		public bool SetF0_52Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_52MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_52, MaxLength = CF0_52MaxLength };
			}

			F0_52 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_53 of the HypoTarife.
		/// </summary>
		public virtual double? F0_53
		{
			get => _f0_53;
			set
			{
				var oldVal = _f0_53;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_53);
					_f0_53 = newVal;
					OnPropertyChanged(null, CFieldF0_53);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_54 of the HypoTarife.
		/// </summary>
		public virtual double? F0_54
		{
			get => _f0_54;
			set
			{
				var oldVal = _f0_54;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_54);
					_f0_54 = newVal;
					OnPropertyChanged(null, CFieldF0_54);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_55 of the HypoTarife.
		/// </summary>
		public virtual double? F0_55
		{
			get => _f0_55;
			set
			{
				var oldVal = _f0_55;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_55);
					_f0_55 = newVal;
					OnPropertyChanged(null, CFieldF0_55);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_56 of the HypoTarife.
		/// </summary>
		public virtual double? F0_56
		{
			get => _f0_56;
			set
			{
				var oldVal = _f0_56;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_56);
					_f0_56 = newVal;
					OnPropertyChanged(null, CFieldF0_56);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_57 of the HypoTarife.
		/// </summary>
		public virtual double? F0_57
		{
			get => _f0_57;
			set
			{
				var oldVal = _f0_57;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_57);
					_f0_57 = newVal;
					OnPropertyChanged(null, CFieldF0_57);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_58 of the HypoTarife.
		/// </summary>
		public virtual double? F0_58
		{
			get => _f0_58;
			set
			{
				var oldVal = _f0_58;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_58);
					_f0_58 = newVal;
					OnPropertyChanged(null, CFieldF0_58);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_59 of the HypoTarife.
		/// </summary>
		public virtual double? F0_59
		{
			get => _f0_59;
			set
			{
				var oldVal = _f0_59;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_59);
					_f0_59 = newVal;
					OnPropertyChanged(null, CFieldF0_59);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_60 of the HypoTarife.
		/// </summary>
		public virtual double? F0_60
		{
			get => _f0_60;
			set
			{
				var oldVal = _f0_60;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_60);
					_f0_60 = newVal;
					OnPropertyChanged(null, CFieldF0_60);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_61 of the HypoTarife.
		/// </summary>
		public virtual double? F0_61
		{
			get => _f0_61;
			set
			{
				var oldVal = _f0_61;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_61);
					_f0_61 = newVal;
					OnPropertyChanged(null, CFieldF0_61);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_62 of the HypoTarife.
		/// </summary>
		public virtual double? F0_62
		{
			get => _f0_62;
			set
			{
				var oldVal = _f0_62;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_62);
					_f0_62 = newVal;
					OnPropertyChanged(null, CFieldF0_62);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_63 of the HypoTarife.
		/// </summary>
		public virtual double? F0_63
		{
			get => _f0_63;
			set
			{
				var oldVal = _f0_63;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_63);
					_f0_63 = newVal;
					OnPropertyChanged(null, CFieldF0_63);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_64 of the HypoTarife.
		/// </summary>
		public virtual double? F0_64
		{
			get => _f0_64;
			set
			{
				var oldVal = _f0_64;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_64);
					_f0_64 = newVal;
					OnPropertyChanged(null, CFieldF0_64);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_65 of the HypoTarife.
		/// </summary>
		public virtual double? F0_65
		{
			get => _f0_65;
			set
			{
				var oldVal = _f0_65;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_65);
					_f0_65 = newVal;
					OnPropertyChanged(null, CFieldF0_65);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_66 of the HypoTarife.
		/// </summary>
		public virtual double? F0_66
		{
			get => _f0_66;
			set
			{
				var oldVal = _f0_66;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_66);
					_f0_66 = newVal;
					OnPropertyChanged(null, CFieldF0_66);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_67 of the HypoTarife.
		/// </summary>
		public virtual string F0_67
		{
			get => _f0_67;
			set
			{
				if (_f0_67 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_67);
					CheckStringLength(F0_67MaxLength, ref value, CFieldF0_67);
					_f0_67 = value;
					OnPropertyChanged(null, CFieldF0_67);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_67
		/// </summary>
		public int F0_67MaxLength => CF0_67MaxLength;

		public bool SetF0_67Safe(string newContent) => SetF0_67Safe(newContent, false);

		public bool SetF0_67Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_67MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_67, MaxLength = CF0_67MaxLength };
			}

			F0_67 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_68 of the HypoTarife.
		/// </summary>
		public virtual string F0_68
		{
			get => _f0_68;
			set
			{
				if (_f0_68 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_68);
					_f0_68 = value;
					OnPropertyChanged(null, CFieldF0_68);
				}
			}
		}

		public bool SetF0_68Safe(string newContent) => SetF0_68Safe(newContent, false);

		public bool SetF0_68Safe(string newContent, bool exceptOnCut)
		{
			F0_68 = newContent;
			return false;
		}

		/// <summary>
		///     Gets or sets the F0_69 of the HypoTarife.
		/// </summary>
		public virtual string F0_69
		{
			get => _f0_69;
			set
			{
				if (_f0_69 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_69);
					_f0_69 = value;
					OnPropertyChanged(null, CFieldF0_69);
				}
			}
		}

		public bool SetF0_69Safe(string newContent) => SetF0_69Safe(newContent, false);

		public bool SetF0_69Safe(string newContent, bool exceptOnCut)
		{
			F0_69 = newContent;
			return false;
		}

		/// <summary>
		///     Gets or sets the F0_70 of the HypoTarife.
		/// </summary>
		public virtual double? F0_70
		{
			get => _f0_70;
			set
			{
				var oldVal = _f0_70;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_70);
					_f0_70 = newVal;
					OnPropertyChanged(null, CFieldF0_70);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_71 of the HypoTarife.
		/// </summary>
		public virtual double? F0_71
		{
			get => _f0_71;
			set
			{
				var oldVal = _f0_71;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_71);
					_f0_71 = newVal;
					OnPropertyChanged(null, CFieldF0_71);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_72 of the HypoTarife.
		/// </summary>
		public virtual double? F0_72
		{
			get => _f0_72;
			set
			{
				var oldVal = _f0_72;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_72);
					_f0_72 = newVal;
					OnPropertyChanged(null, CFieldF0_72);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_73 of the HypoTarife.
		/// </summary>
		public virtual double? F0_73
		{
			get => _f0_73;
			set
			{
				var oldVal = _f0_73;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_73);
					_f0_73 = newVal;
					OnPropertyChanged(null, CFieldF0_73);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_74 of the HypoTarife.
		/// </summary>
		public virtual double? F0_74
		{
			get => _f0_74;
			set
			{
				var oldVal = _f0_74;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_74);
					_f0_74 = newVal;
					OnPropertyChanged(null, CFieldF0_74);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_75 of the HypoTarife.
		/// </summary>
		public virtual double? F0_75
		{
			get => _f0_75;
			set
			{
				var oldVal = _f0_75;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_75);
					_f0_75 = newVal;
					OnPropertyChanged(null, CFieldF0_75);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_76 of the HypoTarife.
		/// </summary>
		public virtual double? F0_76
		{
			get => _f0_76;
			set
			{
				var oldVal = _f0_76;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_76);
					_f0_76 = newVal;
					OnPropertyChanged(null, CFieldF0_76);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_77 of the HypoTarife.
		/// </summary>
		public virtual double? F0_77
		{
			get => _f0_77;
			set
			{
				var oldVal = _f0_77;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_77);
					_f0_77 = newVal;
					OnPropertyChanged(null, CFieldF0_77);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_78 of the HypoTarife.
		/// </summary>
		public virtual double? F0_78
		{
			get => _f0_78;
			set
			{
				var oldVal = _f0_78;
				var newVal = value;
				if (oldVal != newVal)
				{
					BeginEdit<HypoTarife>(CFieldF0_78);
					_f0_78 = newVal;
					OnPropertyChanged(null, CFieldF0_78);
				}
			}
		}

		/// <summary>
		///     Gets or sets the F0_79 of the HypoTarife.
		/// </summary>
		public virtual string F0_79
		{
			get => _f0_79;
			set
			{
				if (_f0_79 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_79);
					CheckStringLength(F0_79MaxLength, ref value, CFieldF0_79);
					_f0_79 = value;
					OnPropertyChanged(null, CFieldF0_79);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_79
		/// </summary>
		public int F0_79MaxLength => CF0_79MaxLength;

		public bool SetF0_79Safe(string newContent) => SetF0_79Safe(newContent, false);

		public bool SetF0_79Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_79MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_79, MaxLength = CF0_79MaxLength };
			}

			F0_79 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_80 of the HypoTarife.
		/// </summary>
		public virtual string F0_80
		{
			get => _f0_80;
			set
			{
				if (_f0_80 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_80);
					CheckStringLength(F0_80MaxLength, ref value, CFieldF0_80);
					_f0_80 = value;
					OnPropertyChanged(null, CFieldF0_80);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_80
		/// </summary>
		public int F0_80MaxLength => CF0_80MaxLength;

		public bool SetF0_80Safe(string newContent) => SetF0_80Safe(newContent, false);

		public bool SetF0_80Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_80MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_80, MaxLength = CF0_80MaxLength };
			}

			F0_80 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_81 of the HypoTarife.
		/// </summary>
		public virtual string F0_81
		{
			get => _f0_81;
			set
			{
				if (_f0_81 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_81);
					CheckStringLength(F0_81MaxLength, ref value, CFieldF0_81);
					_f0_81 = value;
					OnPropertyChanged(null, CFieldF0_81);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_81
		/// </summary>
		public int F0_81MaxLength => CF0_81MaxLength;

		public bool SetF0_81Safe(string newContent) => SetF0_81Safe(newContent, false);

		public bool SetF0_81Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_81MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_81, MaxLength = CF0_81MaxLength };
			}

			F0_81 = newS;
			return wasCut;
		}

		/// <summary>
		///     Gets or sets the F0_82 of the HypoTarife.
		/// </summary>
		public virtual string F0_82
		{
			get => _f0_82;
			set
			{
				if (_f0_82 != value)
				{
					BeginEdit<HypoTarife>(CFieldF0_82);
					CheckStringLength(F0_82MaxLength, ref value, CFieldF0_82);
					_f0_82 = value;
					OnPropertyChanged(null, CFieldF0_82);
				}
			}
		}

		/// <summary>
		///     Maximale Länge von F0_82
		/// </summary>
		public int F0_82MaxLength => CF0_82MaxLength;

		public bool SetF0_82Safe(string newContent) => SetF0_82Safe(newContent, false);

		public bool SetF0_82Safe(string newContent, bool exceptOnCut)
		{
			var newS = Utils.CutStringToLength(newContent, CF0_82MaxLength, out var wasCut);
			if (wasCut && exceptOnCut)
			{
				throw new StringPropertyToLongException { PropertyName = F0_82, MaxLength = CF0_82MaxLength };
			}

			F0_82 = newS;
			return wasCut;
		}

		/// <summary>
		/// A new entity counts as having an id only once _index is positive. Reading Index assigns
		/// one, so calling GetId makes HasId true.
		/// </summary>
		public override bool HasId() => !base.IsNew || (_index > 0);

		public override int GetId() => Index;

		/// <summary>
		///     Gets or sets the Index of the HypoTarife.
		/// </summary>
		public virtual int Index
		{
			get
			{
				// A new entity draws its next id the first time Index is read. After that the
				// value is fixed until it is set explicitly.
				if (_index <= 0 && base.IsNew)
				{
					_index = GetNextId(_index);
				}

				return _index;
			}
			set
			{
				if (_index != value)
				{
					BeginEdit<HypoTarife>(CFieldIndex);
					_index = value;
					OnPropertyChanged(null, CFieldIndex);
				}
			}
		}

		/// <summary>
		///     Gets or sets the SSMA_TimeStamp of the HypoTarife.
		/// </summary>
		public virtual byte[] SSMA_TimeStamp
		{
			get => _sSMA_TimeStamp;
			set
			{
				// The byte arrays are compared by content, so assigning an equal copy does not
				// start an edit or raise a change.
				if (!StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
				{
					BeginEdit<HypoTarife>(CFieldSSMA_TimeStamp);
					_sSMA_TimeStamp = value;
					OnPropertyChanged(null, CFieldSSMA_TimeStamp);
				}
			}
		}

		#endregion

		#endregion

		#region creators (methods)

		#region own

		private void CalcZinsKonditionen()
		{
			// Fees are scaled by the global euro rate only when the global unit factor is 1.
			// Otherwise the factor stays 1.0 and the amounts are used as stored.
			var fzAfak = FinanzGlobals.GlobalUFaktor.EqualsWithDelta(1.0d) ? FinanzGlobals.GlobalEUKurs : 1.0d;

			double[,] vdZinsen = new double[3, 12];

			#region FMHRec einlesen

			FMHRec fmhDaten;

			// F0_7 holds the packed rate record as a string. It is copied to unmanaged memory as
			// ANSI bytes and read back as an FMHRec, so each character is one byte of the binary
			// layout. The string must be at least as long as the structure, or the read runs past
			// the copied bytes.
			var ptr = Marshal.StringToHGlobalAnsi(F0_7);
			try
			{
				// The layout is 36 doubles, then 16 doubles, then one byte, packed in that order.
				// Reordering or resizing the FMHRec fields changes how every stored record is
				// read.
				fmhDaten = (FMHRec)Marshal.PtrToStructure(ptr, typeof(FMHRec));
			}
			catch
			{
				// If the structure can't be read, the buffer is freed and the error is passed on
				// to the caller.
				Marshal.FreeHGlobal(ptr);
				throw;
			}

			// The buffer is freed only once the structure has been copied out, because the double
			// arrays come from that memory.
			Marshal.FreeHGlobal(ptr);

			// The 36 table values fill the 3 x 12 grid row by row, so row i starts at element i *
			// 12. For example, element 14 lands in row 1, column 2. Only row 0 is used further
			// down.
			var shlArray = 0;
			for (var i = 0; i < 3; i++) // Kredit-Betrag Obergrenze
			{
				for (var j = 0; j < 12; j++) // 344 Zins-Termin Combi
				{
					vdZinsen[i, j] = fmhDaten.Zinstabelle[shlArray];
					shlArray++;
				}
			}

			#endregion

			// Beleihung and ZK both take the second Zinsgiltbis value.
			_hypoKonditionen.Beleihung = fmhDaten.Zinsgiltbis[1];
			_hypoKonditionen.Institut = F0_1;
			// F0_8 must parse as a date under the invariant culture, or Convert throws and the
			// lazy HypoKonditionen getter fails with it.
			_hypoKonditionen.ZDatum = Convert.ToDateTime(F0_8, CultureInfo.InvariantCulture);

			// This first block sets how often interest is paid (ZproJahr) and the payment timing
			// (ZTermin) from F0_18 and F0_19. F0_19 must have a value, or .Value throws. A mode
			// outside 0 to 6 leaves ZproJahr unset.
			var z_Modalitaet = Convert.ToInt32(F0_18, CultureInfo.InvariantCulture);
			var tage = Convert.ToInt32(F0_19.Value, CultureInfo.InvariantCulture);
			switch (z_Modalitaet)
			{
				case 0: case 2: case 4: _hypoKonditionen.ZproJahr = 12;
					break; // Monatszahlung
				case 1: case 3: _hypoKonditionen.ZproJahr = 4;
					break; // Quartalsweise
				case 5: _hypoKonditionen.ZproJahr = 2;
					break; // halbjährlich
				case 6: _hypoKonditionen.ZproJahr = 1;
					break; // jährlich				    
			}

			// Modes 2 and 3 count days back from the month end, so TagR is 30 minus the day. A day
			// of 29 gives 1, and 30 itself maps to "v". A result of 0 is raised to 1.
			switch (z_Modalitaet)
			{
				case 0: case 1: case 5: case 6: _hypoKonditionen.ZTermin = "n";
					break; // Nachschüssig
				case 2: case 3:
					switch (tage)
					{
						case 0: _hypoKonditionen.ZTermin = "n";
							break;
						case 1: case 30: _hypoKonditionen.ZTermin = "v";
							break;
						case 15: _hypoKonditionen.ZTermin = "m";
							break;
						default: _hypoKonditionen.ZTermin = "t";
							_hypoKonditionen.TagR = 30 - tage;
							if (_hypoKonditionen.TagR == 0)
							{
								_hypoKonditionen.TagR = 1;
							}

							break;
					}

					break; // Tageweise relativ zum Monatsende
				// Mode 4 counts days from the start of the month, so TagR is the day itself. For
				// example, day 10 gives TagR 10. Days 1, 15 and 30 map to "v", "m" and "n".
				case 4:
					switch (tage)
					{
						case 1: _hypoKonditionen.ZTermin = "v";
							break;
						case 15: _hypoKonditionen.ZTermin = "m";
							break;
						case 30: _hypoKonditionen.ZTermin = "n";
							break;
						default: _hypoKonditionen.ZTermin = "t";
							_hypoKonditionen.TagR = tage;
							if (_hypoKonditionen.TagR == 0)
							{
								_hypoKonditionen.TagR = 1;
							}

							break;
					}

					break; // Tageweise relativ zum Monatsbeginn
				default: _hypoKonditionen.ZTermin = "n";
					break; // Nachschüssig
			}

			// The same decoding is done again for the second schedule (VProjahr, VTermin, TagV)
			// from F0_53 and F0_54. Both must have values, or .Value throws.
			z_Modalitaet = Convert.ToInt32(F0_53.Value);
			tage = Convert.ToInt32(F0_54.Value);
			switch (z_Modalitaet)
			{
				case 0: case 2: case 4: _hypoKonditionen.VProjahr = 12;
					break; // Monatszahlung
				case 1: case 3: _hypoKonditionen.VProjahr = 4;
					break; // Quartalsweise
				case 5: _hypoKonditionen.VProjahr = 2;
					break; // halbjährlich
				case 6: _hypoKonditionen.VProjahr = 1;
					break; // jährlich				    
			}

			switch (z_Modalitaet)
			{
				case 0: case 1: case 5: case 6: _hypoKonditionen.VTermin = "n";
					break; // Nachschüssig
				case 2: case 3:
					switch (tage)
					{
						case 0: _hypoKonditionen.VTermin = "n";
							break;
						case 1: case 30: _hypoKonditionen.VTermin = "v";
							break;
						case 15: _hypoKonditionen.VTermin = "m";
							break;
						default: _hypoKonditionen.VTermin = "t";
							_hypoKonditionen.TagV = 30 - tage;
							if (_hypoKonditionen.TagV == 0)
							{
								_hypoKonditionen.TagV = 1;
							}

							break;
					}

					break; // Tageweise relativ zum Monatsende
				case 4:
					switch (tage)
					{
						case 1: _hypoKonditionen.VTermin = "v";
							break;
						case 15: _hypoKonditionen.VTermin = "m";
							break;
						case 30: _hypoKonditionen.VTermin = "n";
							break;
						default: _hypoKonditionen.VTermin = "t";
							_hypoKonditionen.TagV = tage;
							if (_hypoKonditionen.TagV == 0)
							{
								_hypoKonditionen.TagV = 1;
							}

							break;
					}

					break; // Tageweise relativ zum Monatsbeginn
				default: _hypoKonditionen.VTermin = "n";
					break; // Nachschüssig
			}

			// The third schedule uses F0_20 and F0_21 with its own numbering. Mode 1 copies the
			// interest frequency, so it depends on ZproJahr being set above. Any unknown mode
			// gives 0 payments per year.
			z_Modalitaet = Convert.ToInt32(F0_20, CultureInfo.InvariantCulture);
			tage = Convert.ToInt32(F0_21.Value, CultureInfo.InvariantCulture);
			switch (z_Modalitaet)
			{
				case 1: _hypoKonditionen.TProJahr = _hypoKonditionen.ZproJahr;
					break; // wie Zins
				case 2: case 4: case 6: _hypoKonditionen.TProJahr = 12;
					break; // Monatszahlung
				case 3: case 5: _hypoKonditionen.TProJahr = 4;
					break; // Quartalsweise
				case 7: _hypoKonditionen.TProJahr = 2;
					break; // halbjährlich
				case 8: _hypoKonditionen.TProJahr = 1;
					break; // jährlich				    
				default: _hypoKonditionen.TProJahr = 0;
					break;
			}

			switch (z_Modalitaet)
			{
				// In mode 1, TagT takes the raw day count, with 0 raised to 1. TTermin is forced
				// to "t" whatever the day.
				case 1: _hypoKonditionen.TTermin = "t";
					_hypoKonditionen.TagT = tage;
					if (_hypoKonditionen.TagT == 0)
					{
						_hypoKonditionen.TagT = 1;
					}

					break; // wie Zins
				case 0: case 2: case 3: case 7: case 8: _hypoKonditionen.TTermin = "n";
					break; // Nachschüssig
				case 4: case 5:
					switch (tage)
					{
						case 0: _hypoKonditionen.TTermin = "n";
							break;
						case 1: case 30: _hypoKonditionen.TTermin = "v";
							break;
						case 15: _hypoKonditionen.TTermin = "m";
							break;
						default: _hypoKonditionen.TTermin = "t";
							_hypoKonditionen.TagT = 30 - tage;
							if (_hypoKonditionen.TagT == 0)
							{
								_hypoKonditionen.TagT = 1;
							}

							break;
					}

					break; // Tageweise relativ zum Monatsende
				case 6:
					switch (tage)
					{
						case 1: _hypoKonditionen.TTermin = "v";
							break;
						case 15: _hypoKonditionen.TTermin = "m";
							break;
						case 30: _hypoKonditionen.TTermin = "n";
							break;
						default: _hypoKonditionen.TTermin = "t";
							_hypoKonditionen.TagT = tage;
							if (_hypoKonditionen.TagT == 0)
							{
								_hypoKonditionen.TagT = 1;
							}

							break;
					}

					break; // Tageweise relativ zum Monatsbeginn
				default: _hypoKonditionen.TTermin = "n";
					break; // Nachschüssig
			}

			// Each group of three columns in row 0 holds the nominal, payout and effective rate
			// for one term length: 5 years, 10 years, 15 years, then variable.
			_hypoKonditionen.NZ5 = vdZinsen[0, 0];
			_hypoKonditionen.AZ5 = vdZinsen[0, 1];
			_hypoKonditionen.EZ5 = vdZinsen[0, 2];
			_hypoKonditionen.NZ10 = vdZinsen[0, 3];
			_hypoKonditionen.AZ10 = vdZinsen[0, 4];
			_hypoKonditionen.EZ10 = vdZinsen[0, 5];
			_hypoKonditionen.NZ15 = vdZinsen[0, 6];
			_hypoKonditionen.AZ15 = vdZinsen[0, 7];
			_hypoKonditionen.EZ15 = vdZinsen[0, 8];
			_hypoKonditionen.NZV = vdZinsen[0, 9];
			_hypoKonditionen.AZV = vdZinsen[0, 10];
			_hypoKonditionen.EZV = vdZinsen[0, 11];

			// The 16 Zinsgiltbis values map by position to ZB, ZK, KR, then the ZB50..ZB100 bands
			// and the ZK45..ZK100 bands.
			_hypoKonditionen.ZB = fmhDaten.Zinsgiltbis[0];
			_hypoKonditionen.ZK = fmhDaten.Zinsgiltbis[1];
			_hypoKonditionen.KR = fmhDaten.Zinsgiltbis[2];
			_hypoKonditionen.ZB50 = fmhDaten.Zinsgiltbis[3];
			_hypoKonditionen.ZB60 = fmhDaten.Zinsgiltbis[4];
			_hypoKonditionen.ZB70 = fmhDaten.Zinsgiltbis[5];
			_hypoKonditionen.ZB80 = fmhDaten.Zinsgiltbis[6];
			_hypoKonditionen.ZB90 = fmhDaten.Zinsgiltbis[7];
			_hypoKonditionen.ZB100 = fmhDaten.Zinsgiltbis[8];
			_hypoKonditionen.ZK45 = fmhDaten.Zinsgiltbis[9];
			_hypoKonditionen.ZK50 = fmhDaten.Zinsgiltbis[10];
			_hypoKonditionen.ZK60 = fmhDaten.Zinsgiltbis[11];
			_hypoKonditionen.ZK70 = fmhDaten.Zinsgiltbis[12];
			_hypoKonditionen.ZK80 = fmhDaten.Zinsgiltbis[13];
			_hypoKonditionen.ZK90 = fmhDaten.Zinsgiltbis[14];
			_hypoKonditionen.ZK100 = fmhDaten.Zinsgiltbis[15];

			_hypoKonditionen.ZEH = fmhDaten.Zinserhoehung;

			_hypoKonditionen.Tel = F0_3;
			// F0_41, F0_46, F0_50 and F0_68 must not be null, or TrimEnd throws. Only the exact
			// spellings "<BR>" and "<br>" are removed.
			_hypoKonditionen.B1 = F0_41.TrimEnd().Replace("<BR>", "").Replace("<br>", "");
			_hypoKonditionen.B2 = F0_46.TrimEnd().Replace("<BR>", "").Replace("<br>", "");
			_hypoKonditionen.B3 = F0_50.TrimEnd().Replace("<BR>", "").Replace("<br>", "");
			_hypoKonditionen.B4 = F0_68.TrimEnd().Replace("<BR>", "").Replace("<br>", "");
			_hypoKonditionen.EMAIL = F0_5;
			_hypoKonditionen.FAX = F0_4;
			_hypoKonditionen.URL = F0_6;
			// F0_22, F0_28, F0_29, F0_26, F0_70 and F0_32 are read with .Value, so a null in any
			// of them throws here.
			_hypoKonditionen.KreditGeb = F0_22.Value;
			_hypoKonditionen.BereitZins = F0_28.Value;
			_hypoKonditionen.ZinsFrei = Convert.ToInt32(F0_29.Value);
			// ZinsFrei is turned into days by counting a month as 30 days and a week as 7. For
			// example, 3 months gives 90. Any other unit code leaves the number unchanged.
			if (F0_30 == "1") // Monate
			{
				_hypoKonditionen.ZinsFrei *= 30;
			}
			else if (F0_30 == "2") // Wochen
			{
				_hypoKonditionen.ZinsFrei *= 7;
			}

			// Both fee amounts are scaled by the currency factor set at the top.
			_hypoKonditionen.Wertermittlung = F0_26.Value * fzAfak;
			_hypoKonditionen.KontoGeb = F0_70.Value * fzAfak;

			// A stored 0 in F0_73 means the account fee is charged monthly, so it is multiplied by
			// 12 to give a yearly amount. For example, 5 becomes 60.
			if (F0_73.HasValue)
			{
				if (F0_73.Value.EqualsWithDelta(0.0d)) // dann Monatlich Abbuchen
				{
					_hypoKonditionen.KontoGeb *= 12;
				}
			}

			// TeilZuschlag is set only for a positive surcharge with unit code "0". Otherwise it
			// keeps its default.
			if (F0_32.Value > 0 && F0_31 == "0")
			{
				_hypoKonditionen.TeilZuschlag = F0_32.Value;
			}

			// The first nonzero flag among F0_75 to F0_78 picks the fixed-rate term, checked in
			// that order: 5 years, 10, 15, then variable. If none is set, Zins, Ausz, Effz and
			// ZBindung stay at their defaults.
			if (F0_75.HasValue && !F0_75.Value.EqualsWithDelta(0.0d))
			{
				// Zinsbindung 5 Jahre
				_hypoKonditionen.Zins = _hypoKonditionen.NZ5;
				_hypoKonditionen.Ausz = _hypoKonditionen.AZ5;
				_hypoKonditionen.Effz = _hypoKonditionen.EZ5;
				_hypoKonditionen.ZBindung = 5;
			}
			else if (F0_76.HasValue && !F0_76.Value.EqualsWithDelta(0.0d))
			{
				// Zinsbindung 10 Jahre
				_hypoKonditionen.Zins = _hypoKonditionen.NZ10;
				_hypoKonditionen.Ausz = _hypoKonditionen.AZ10;
				_hypoKonditionen.Effz = _hypoKonditionen.EZ10;
				_hypoKonditionen.ZBindung = 10;
			}
			else if (F0_77.HasValue && !F0_77.Value.EqualsWithDelta(0.0d))
			{
				// Zinsbindung 15 Jahre
				_hypoKonditionen.Zins = _hypoKonditionen.NZ15;
				_hypoKonditionen.Ausz = _hypoKonditionen.AZ15;
				_hypoKonditionen.Effz = _hypoKonditionen.EZ15;
				_hypoKonditionen.ZBindung = 15;
			}
			else if (F0_78.HasValue && !F0_78.Value.EqualsWithDelta(0.0d))
			{
				// Zinsbindung variabel
				_hypoKonditionen.KreditGeb = F0_71.Value;
				_hypoKonditionen.Zins = _hypoKonditionen.NZV;
				_hypoKonditionen.Ausz = _hypoKonditionen.AZV;
				_hypoKonditionen.Effz = _hypoKonditionen.EZV;
				_hypoKonditionen.ZBindung = 0;
			}

			var sDetail = "";
			var sMindkredit = "";
			var sStxt = "";

			var ctab = "\t";
			var crlf = "\r\n";
			// F0_16 "0" means small loans get a surcharge of F0_17 percent. Any other value means
			// they are refused. F0_14, F0_17 and F0_12 are read with .Value.
			if (F0_16 == "0")
			{
				sMindkredit = "Aufschlag für Darlehen unter:" + ctab + F0_14.Value + crlf +
					"von:" + ctab + ctab + F0_17.Value + "%" + crlf;
			}
			else
			{
				sMindkredit = "Darlehen unter" + ctab + F0_14.Value + " werden abgelehnt." + crlf;
			}

			// F0_36 values other than "0" and "1" leave the extra-repayment line empty.
			if (F0_36 == "0")
			{
				sStxt = "Sondertilgung generell möglich" + crlf;
			}
			else if (F0_36 == "1")
			{
				sStxt = "Sondertilgung generell nicht möglich" + crlf;
			}

			// This goes through the HypoKonditionen property instead of the field. Recursion is
			// avoided only because the getter stores the object before calling this method. Moving
			// that assignment after the call would loop forever.
			sDetail = "Aktualisiert am:" + ctab + HypoKonditionen.ZDatum.ToShortDateString() + ":" + crlf +
			    HypoKonditionen.Institut + crlf + crlf + "Ausgewiesen:" + ctab + HypoKonditionen.Effz + "% effektiv" +
				crlf + "Mindestdarlehen:" + ctab + F0_12.Value + crlf + sMindkredit + crlf + sStxt + crlf +
				"Anmerkung:" + HypoKonditionen.B1 + crlf + crlf + "Tel.:" + ctab + HypoKonditionen.Tel + crlf + "Fax: " +
				ctab + HypoKonditionen.FAX + crlf + crlf + "EMail:" + crlf + HypoKonditionen.EMAIL + crlf + "Internet:" +
				crlf + HypoKonditionen.URL + crlf + crlf + "Anmerkung zu KfW-Darlehen:" + crlf + HypoKonditionen.B2 +
				crlf + crlf + "Weitere Bemerkungen:" + crlf + HypoKonditionen.B4;

			HypoKonditionen.Details = sDetail;
		}

		#endregion own

		#region Fieldlength

		/// <summary>
		///     Index für F0_1
		/// </summary>
		public static int IdxF0_1 { get; private set; }

		/// <summary>
		///     Index für F0_2
		/// </summary>
		public static int IdxF0_2 { get; private set; }

		/// <summary>
		///     Index für F0_3
		/// </summary>
		public static int IdxF0_3 { get; private set; }

		/// <summary>
		///     Index für F0_4
		/// </summary>
		public static int IdxF0_4 { get; private set; }

		/// <summary>
		///     Index für F0_5
		/// </summary>
		public static int IdxF0_5 { get; private set; }

		/// <summary>
		///     Index für F0_6
		/// </summary>
		public static int IdxF0_6 { get; private set; }

		/// <summary>
		///     Index für F0_7
		/// </summary>
		public static int IdxF0_7 { get; private set; }

		/// <summary>
		///     Index für F0_8
		/// </summary>
		public static int IdxF0_8 { get; private set; }

		/// <summary>
		///     Index für F0_9
		/// </summary>
		public static int IdxF0_9 { get; private set; }

		/// <summary>
		///     Index für F0_10
		/// </summary>
		public static int IdxF0_10 { get; private set; }

		/// <summary>
		///     Index für F0_11
		/// </summary>
		public static int IdxF0_11 { get; private set; }

		/// <summary>
		///     Index für F0_12
		/// </summary>
		public static int IdxF0_12 { get; private set; }

		/// <summary>
		///     Index für F0_13
		/// </summary>
		public static int IdxF0_13 { get; private set; }

		/// <summary>
		///     Index für F0_14
		/// </summary>
		public static int IdxF0_14 { get; private set; }

		/// <summary>
		///     Index für F0_15
		/// </summary>
		public static int IdxF0_15 { get; private set; }

		/// <summary>
		///     Index für F0_16
		/// </summary>
		public static int IdxF0_16 { get; private set; }

		/// <summary>
		///     Index für F0_17
		/// </summary>
		public static int IdxF0_17 { get; private set; }

		/// <summary>
		///     Index für F0_18
		/// </summary>
		public static int IdxF0_18 { get; private set; }

		/// <summary>
		///     Index für F0_19
		/// </summary>
		public static int IdxF0_19 { get; private set; }

		/// <summary>
		///     Index für F0_20
		/// </summary>
		public static int IdxF0_20 { get; private set; }

		/// <summary>
		///     Index für F0_21
		/// </summary>
		public static int IdxF0_21 { get; private set; }

		/// <summary>
		///     Index für F0_22
		/// </summary>
		public static int IdxF0_22 { get; private set; }

		/// <summary>
		///     Index für F0_23
		/// </summary>
		public static int IdxF0_23 { get; private set; }

		/// <summary>
		///     Index für F0_24
		/// </summary>
		public static int IdxF0_24 { get; private set; }

		/// <summary>
		///     Index für F0_25
		/// </summary>
		public static int IdxF0_25 { get; private set; }

		/// <summary>
		///     Index für F0_26
		/// </summary>
		public static int IdxF0_26 { get; private set; }

		/// <summary>
		///     Index für F0_27
		/// </summary>
		public static int IdxF0_27 { get; private set; }

		/// <summary>
		///     Index für F0_28
		/// </summary>
		public static int IdxF0_28 { get; private set; }

		/// <summary>
		///     Index für F0_29
		/// </summary>
		public static int IdxF0_29 { get; private set; }

		/// <summary>
		///     Index für F0_30
		/// </summary>
		public static int IdxF0_30 { get; private set; }

		/// <summary>
		///     Index für F0_31
		/// </summary>
		public static int IdxF0_31 { get; private set; }

		/// <summary>
		///     Index für F0_32
		/// </summary>
		public static int IdxF0_32 { get; private set; }

		/// <summary>
		///     Index für F0_33
		/// </summary>
		public static int IdxF0_33 { get; private set; }

		/// <summary>
		///     Index für F0_34
		/// </summary>
		public static int IdxF0_34 { get; private set; }

		/// <summary>
		///     Index für F0_35
		/// </summary>
		public static int IdxF0_35 { get; private set; }

		/// <summary>
		///     Index für F0_36
		/// </summary>
		public static int IdxF0_36 { get; private set; }

		/// <summary>
		///     Index für F0_37
		/// </summary>
		public static int IdxF0_37 { get; private set; }

		/// <summary>
		///     Index für F0_38
		/// </summary>
		public static int IdxF0_38 { get; private set; }

		/// <summary>
		///     Index für F0_39
		/// </summary>
		public static int IdxF0_39 { get; private set; }

		/// <summary>
		///     Index für F0_40
		/// </summary>
		public static int IdxF0_40 { get; private set; }

		/// <summary>
		///     Index für F0_41
		/// </summary>
		public static int IdxF0_41 { get; private set; }

		/// <summary>
		///     Index für F0_42
		/// </summary>
		public static int IdxF0_42 { get; private set; }

		/// <summary>
		///     Index für F0_43
		/// </summary>
		public static int IdxF0_43 { get; private set; }

		/// <summary>
		///     Index für F0_44
		/// </summary>
		public static int IdxF0_44 { get; private set; }

		/// <summary>
		///     Index für F0_45
		/// </summary>
		public static int IdxF0_45 { get; private set; }

		/// <summary>
		///     Index für F0_46
		/// </summary>
		public static int IdxF0_46 { get; private set; }

		/// <summary>
		///     Index für F0_47
		/// </summary>
		public static int IdxF0_47 { get; private set; }

		/// <summary>
		///     Index für F0_48
		/// </summary>
		public static int IdxF0_48 { get; private set; }

		/// <summary>
		///     Index für F0_49
		/// </summary>
		public static int IdxF0_49 { get; private set; }

		/// <summary>
		///     Index für F0_50
		/// </summary>
		public static int IdxF0_50 { get; private set; }

		/// <summary>
		///     Index für F0_51
		/// </summary>
		public static int IdxF0_51 { get; private set; }

		/// <summary>
		///     Index für F0_52
		/// </summary>
		public static int IdxF0_52 { get; private set; }

		/// <summary>
		///     Index für F0_53
		/// </summary>
		public static int IdxF0_53 { get; private set; }

		/// <summary>
		///     Index für F0_54
		/// </summary>
		public static int IdxF0_54 { get; private set; }

		/// <summary>
		///     Index für F0_55
		/// </summary>
		public static int IdxF0_55 { get; private set; }

		/// <summary>
		///     Index für F0_56
		/// </summary>
		public static int IdxF0_56 { get; private set; }

		/// <summary>
		///     Index für F0_57
		/// </summary>
		public static int IdxF0_57 { get; private set; }

		/// <summary>
		///     Index für F0_58
		/// </summary>
		public static int IdxF0_58 { get; private set; }

		/// <summary>
		///     Index für F0_59
		/// </summary>
		public static int IdxF0_59 { get; private set; }

		/// <summary>
		///     Index für F0_60
		/// </summary>
		public static int IdxF0_60 { get; private set; }

		/// <summary>
		///     Index für F0_61
		/// </summary>
		public static int IdxF0_61 { get; private set; }

		/// <summary>
		///     Index für F0_62
		/// </summary>
		public static int IdxF0_62 { get; private set; }

		/// <summary>
		///     Index für F0_63
		/// </summary>
		public static int IdxF0_63 { get; private set; }

		/// <summary>
		///     Index für F0_64
		/// </summary>
		public static int IdxF0_64 { get; private set; }

		/// <summary>
		///     Index für F0_65
		/// </summary>
		public static int IdxF0_65 { get; private set; }

		/// <summary>
		///     Index für F0_66
		/// </summary>
		public static int IdxF0_66 { get; private set; }

		/// <summary>
		///     Index für F0_67
		/// </summary>
		public static int IdxF0_67 { get; private set; }

		/// <summary>
		///     Index für F0_68
		/// </summary>
		public static int IdxF0_68 { get; private set; }

		/// <summary>
		///     Index für F0_69
		/// </summary>
		public static int IdxF0_69 { get; private set; }

		/// <summary>
		///     Index für F0_70
		/// </summary>
		public static int IdxF0_70 { get; private set; }

		/// <summary>
		///     Index für F0_71
		/// </summary>
		public static int IdxF0_71 { get; private set; }

		/// <summary>
		///     Index für F0_72
		/// </summary>
		public static int IdxF0_72 { get; private set; }

		/// <summary>
		///     Index für F0_73
		/// </summary>
		public static int IdxF0_73 { get; private set; }

		/// <summary>
		///     Index für F0_74
		/// </summary>
		public static int IdxF0_74 { get; private set; }

		/// <summary>
		///     Index für F0_75
		/// </summary>
		public static int IdxF0_75 { get; private set; }

		/// <summary>
		///     Index für F0_76
		/// </summary>
		public static int IdxF0_76 { get; private set; }

		/// <summary>
		///     Index für F0_77
		/// </summary>
		public static int IdxF0_77 { get; private set; }

		/// <summary>
		///     Index für F0_78
		/// </summary>
		public static int IdxF0_78 { get; private set; }

		/// <summary>
		///     Index für F0_79
		/// </summary>
		public static int IdxF0_79 { get; private set; }

		/// <summary>
		///     Index für F0_80
		/// </summary>
		public static int IdxF0_80 { get; private set; }

		/// <summary>
		///     Index für F0_81
		/// </summary>
		public static int IdxF0_81 { get; private set; }

		/// <summary>
		///     Index für F0_82
		/// </summary>
		public static int IdxF0_82 { get; private set; }

		/// <summary>
		///     Index für Index
		/// </summary>
		public static int IdxIndex { get; private set; }

		/// <summary>
		///     Index für SSMA_TimeStamp
		/// </summary>
		public static int IdxSSMA_TimeStamp { get; private set; }

		/// <summary>
		///     Ein Dict welches zu einem FieldName den Index liefert.
		///     funktioniert erst wenn das erste mal die eine Abfrage gemacht wurde
		/// </summary>
		public static Dictionary<string, int> CFieldIdxDict { get; private set; }

		protected override Dictionary<string, int> GetFieldIdxDict() => CFieldIdxDict;

		/// <summary>
		/// The column ordinals are stored in static fields shared by all instances. They are filled
		/// from the first reader and assumed to hold for every later query. GetOrdinal throws if a
		/// column is missing.
		/// </summary>
		protected override void InitFieldIdxDict(DbDataReader reader)
		{
			if (CFieldIdxDict != null)
			{
				return;
			}

			if (reader == null)
			{
				throw new ArgumentNullException(nameof(reader));
			}

			// The registered cleanup resets the dictionary, so the ordinals are read again from
			// the next reader after a cleanup.
			CleanupList.Add(
				// ReSharper disable once ArrangeStaticMemberQualifier
				new PocoClassCleanup(() =>
					{
						CFieldIdxDict = null;
					}
				)
			);

			CFieldIdxDict = new Dictionary<string, int>();
			IdxF0_1 = reader.GetOrdinal(CFieldF0_1);
			CFieldIdxDict.Add(CFieldF0_1, IdxF0_1);
			IdxF0_2 = reader.GetOrdinal(CFieldF0_2);
			CFieldIdxDict.Add(CFieldF0_2, IdxF0_2);
			IdxF0_3 = reader.GetOrdinal(CFieldF0_3);
			CFieldIdxDict.Add(CFieldF0_3, IdxF0_3);
			IdxF0_4 = reader.GetOrdinal(CFieldF0_4);
			CFieldIdxDict.Add(CFieldF0_4, IdxF0_4);
			IdxF0_5 = reader.GetOrdinal(CFieldF0_5);
			CFieldIdxDict.Add(CFieldF0_5, IdxF0_5);
			IdxF0_6 = reader.GetOrdinal(CFieldF0_6);
			CFieldIdxDict.Add(CFieldF0_6, IdxF0_6);
			IdxF0_7 = reader.GetOrdinal(CFieldF0_7);
			CFieldIdxDict.Add(CFieldF0_7, IdxF0_7);
			IdxF0_8 = reader.GetOrdinal(CFieldF0_8);
			CFieldIdxDict.Add(CFieldF0_8, IdxF0_8);
			IdxF0_9 = reader.GetOrdinal(CFieldF0_9);
			CFieldIdxDict.Add(CFieldF0_9, IdxF0_9);
			IdxF0_10 = reader.GetOrdinal(CFieldF0_10);
			CFieldIdxDict.Add(CFieldF0_10, IdxF0_10);
			IdxF0_11 = reader.GetOrdinal(CFieldF0_11);
			CFieldIdxDict.Add(CFieldF0_11, IdxF0_11);
			IdxF0_12 = reader.GetOrdinal(CFieldF0_12);
			CFieldIdxDict.Add(CFieldF0_12, IdxF0_12);
			IdxF0_13 = reader.GetOrdinal(CFieldF0_13);
			CFieldIdxDict.Add(CFieldF0_13, IdxF0_13);
			IdxF0_14 = reader.GetOrdinal(CFieldF0_14);
			CFieldIdxDict.Add(CFieldF0_14, IdxF0_14);
			IdxF0_15 = reader.GetOrdinal(CFieldF0_15);
			CFieldIdxDict.Add(CFieldF0_15, IdxF0_15);
			IdxF0_16 = reader.GetOrdinal(CFieldF0_16);
			CFieldIdxDict.Add(CFieldF0_16, IdxF0_16);
			IdxF0_17 = reader.GetOrdinal(CFieldF0_17);
			CFieldIdxDict.Add(CFieldF0_17, IdxF0_17);
			IdxF0_18 = reader.GetOrdinal(CFieldF0_18);
			CFieldIdxDict.Add(CFieldF0_18, IdxF0_18);
			IdxF0_19 = reader.GetOrdinal(CFieldF0_19);
			CFieldIdxDict.Add(CFieldF0_19, IdxF0_19);
			IdxF0_20 = reader.GetOrdinal(CFieldF0_20);
			CFieldIdxDict.Add(CFieldF0_20, IdxF0_20);
			IdxF0_21 = reader.GetOrdinal(CFieldF0_21);
			CFieldIdxDict.Add(CFieldF0_21, IdxF0_21);
			IdxF0_22 = reader.GetOrdinal(CFieldF0_22);
			CFieldIdxDict.Add(CFieldF0_22, IdxF0_22);
			IdxF0_23 = reader.GetOrdinal(CFieldF0_23);
			CFieldIdxDict.Add(CFieldF0_23, IdxF0_23);
			IdxF0_24 = reader.GetOrdinal(CFieldF0_24);
			CFieldIdxDict.Add(CFieldF0_24, IdxF0_24);
			IdxF0_25 = reader.GetOrdinal(CFieldF0_25);
			CFieldIdxDict.Add(CFieldF0_25, IdxF0_25);
			IdxF0_26 = reader.GetOrdinal(CFieldF0_26);
			CFieldIdxDict.Add(CFieldF0_26, IdxF0_26);
			IdxF0_27 = reader.GetOrdinal(CFieldF0_27);
			CFieldIdxDict.Add(CFieldF0_27, IdxF0_27);
			IdxF0_28 = reader.GetOrdinal(CFieldF0_28);
			CFieldIdxDict.Add(CFieldF0_28, IdxF0_28);
			IdxF0_29 = reader.GetOrdinal(CFieldF0_29);
			CFieldIdxDict.Add(CFieldF0_29, IdxF0_29);
			IdxF0_30 = reader.GetOrdinal(CFieldF0_30);
			CFieldIdxDict.Add(CFieldF0_30, IdxF0_30);
			IdxF0_31 = reader.GetOrdinal(CFieldF0_31);
			CFieldIdxDict.Add(CFieldF0_31, IdxF0_31);
			IdxF0_32 = reader.GetOrdinal(CFieldF0_32);
			CFieldIdxDict.Add(CFieldF0_32, IdxF0_32);
			IdxF0_33 = reader.GetOrdinal(CFieldF0_33);
			CFieldIdxDict.Add(CFieldF0_33, IdxF0_33);
			IdxF0_34 = reader.GetOrdinal(CFieldF0_34);
			CFieldIdxDict.Add(CFieldF0_34, IdxF0_34);
			IdxF0_35 = reader.GetOrdinal(CFieldF0_35);
			CFieldIdxDict.Add(CFieldF0_35, IdxF0_35);
			IdxF0_36 = reader.GetOrdinal(CFieldF0_36);
			CFieldIdxDict.Add(CFieldF0_36, IdxF0_36);
			IdxF0_37 = reader.GetOrdinal(CFieldF0_37);
			CFieldIdxDict.Add(CFieldF0_37, IdxF0_37);
			IdxF0_38 = reader.GetOrdinal(CFieldF0_38);
			CFieldIdxDict.Add(CFieldF0_38, IdxF0_38);
			IdxF0_39 = reader.GetOrdinal(CFieldF0_39);
			CFieldIdxDict.Add(CFieldF0_39, IdxF0_39);
			IdxF0_40 = reader.GetOrdinal(CFieldF0_40);
			CFieldIdxDict.Add(CFieldF0_40, IdxF0_40);
			IdxF0_41 = reader.GetOrdinal(CFieldF0_41);
			CFieldIdxDict.Add(CFieldF0_41, IdxF0_41);
			IdxF0_42 = reader.GetOrdinal(CFieldF0_42);
			CFieldIdxDict.Add(CFieldF0_42, IdxF0_42);
			IdxF0_43 = reader.GetOrdinal(CFieldF0_43);
			CFieldIdxDict.Add(CFieldF0_43, IdxF0_43);
			IdxF0_44 = reader.GetOrdinal(CFieldF0_44);
			CFieldIdxDict.Add(CFieldF0_44, IdxF0_44);
			IdxF0_45 = reader.GetOrdinal(CFieldF0_45);
			CFieldIdxDict.Add(CFieldF0_45, IdxF0_45);
			IdxF0_46 = reader.GetOrdinal(CFieldF0_46);
			CFieldIdxDict.Add(CFieldF0_46, IdxF0_46);
			IdxF0_47 = reader.GetOrdinal(CFieldF0_47);
			CFieldIdxDict.Add(CFieldF0_47, IdxF0_47);
			IdxF0_48 = reader.GetOrdinal(CFieldF0_48);
			CFieldIdxDict.Add(CFieldF0_48, IdxF0_48);
			IdxF0_49 = reader.GetOrdinal(CFieldF0_49);
			CFieldIdxDict.Add(CFieldF0_49, IdxF0_49);
			IdxF0_50 = reader.GetOrdinal(CFieldF0_50);
			CFieldIdxDict.Add(CFieldF0_50, IdxF0_50);
			IdxF0_51 = reader.GetOrdinal(CFieldF0_51);
			CFieldIdxDict.Add(CFieldF0_51, IdxF0_51);
			IdxF0_52 = reader.GetOrdinal(CFieldF0_52);
			CFieldIdxDict.Add(CFieldF0_52, IdxF0_52);
			IdxF0_53 = reader.GetOrdinal(CFieldF0_53);
			CFieldIdxDict.Add(CFieldF0_53, IdxF0_53);
			IdxF0_54 = reader.GetOrdinal(CFieldF0_54);
			CFieldIdxDict.Add(CFieldF0_54, IdxF0_54);
			IdxF0_55 = reader.GetOrdinal(CFieldF0_55);
			CFieldIdxDict.Add(CFieldF0_55, IdxF0_55);
			IdxF0_56 = reader.GetOrdinal(CFieldF0_56);
			CFieldIdxDict.Add(CFieldF0_56, IdxF0_56);
			IdxF0_57 = reader.GetOrdinal(CFieldF0_57);
			CFieldIdxDict.Add(CFieldF0_57, IdxF0_57);
			IdxF0_58 = reader.GetOrdinal(CFieldF0_58);
			CFieldIdxDict.Add(CFieldF0_58, IdxF0_58);
			IdxF0_59 = reader.GetOrdinal(CFieldF0_59);
			CFieldIdxDict.Add(CFieldF0_59, IdxF0_59);
			IdxF0_60 = reader.GetOrdinal(CFieldF0_60);
			CFieldIdxDict.Add(CFieldF0_60, IdxF0_60);
			IdxF0_61 = reader.GetOrdinal(CFieldF0_61);
			CFieldIdxDict.Add(CFieldF0_61, IdxF0_61);
			IdxF0_62 = reader.GetOrdinal(CFieldF0_62);
			CFieldIdxDict.Add(CFieldF0_62, IdxF0_62);
			IdxF0_63 = reader.GetOrdinal(CFieldF0_63);
			CFieldIdxDict.Add(CFieldF0_63, IdxF0_63);
			IdxF0_64 = reader.GetOrdinal(CFieldF0_64);
			CFieldIdxDict.Add(CFieldF0_64, IdxF0_64);
			IdxF0_65 = reader.GetOrdinal(CFieldF0_65);
			CFieldIdxDict.Add(CFieldF0_65, IdxF0_65);
			IdxF0_66 = reader.GetOrdinal(CFieldF0_66);
			CFieldIdxDict.Add(CFieldF0_66, IdxF0_66);
			IdxF0_67 = reader.GetOrdinal(CFieldF0_67);
			CFieldIdxDict.Add(CFieldF0_67, IdxF0_67);
			IdxF0_68 = reader.GetOrdinal(CFieldF0_68);
			CFieldIdxDict.Add(CFieldF0_68, IdxF0_68);
			IdxF0_69 = reader.GetOrdinal(CFieldF0_69);
			CFieldIdxDict.Add(CFieldF0_69, IdxF0_69);
			IdxF0_70 = reader.GetOrdinal(CFieldF0_70);
			CFieldIdxDict.Add(CFieldF0_70, IdxF0_70);
			IdxF0_71 = reader.GetOrdinal(CFieldF0_71);
			CFieldIdxDict.Add(CFieldF0_71, IdxF0_71);
			IdxF0_72 = reader.GetOrdinal(CFieldF0_72);
			CFieldIdxDict.Add(CFieldF0_72, IdxF0_72);
			IdxF0_73 = reader.GetOrdinal(CFieldF0_73);
			CFieldIdxDict.Add(CFieldF0_73, IdxF0_73);
			IdxF0_74 = reader.GetOrdinal(CFieldF0_74);
			CFieldIdxDict.Add(CFieldF0_74, IdxF0_74);
			IdxF0_75 = reader.GetOrdinal(CFieldF0_75);
			CFieldIdxDict.Add(CFieldF0_75, IdxF0_75);
			IdxF0_76 = reader.GetOrdinal(CFieldF0_76);
			CFieldIdxDict.Add(CFieldF0_76, IdxF0_76);
			IdxF0_77 = reader.GetOrdinal(CFieldF0_77);
			CFieldIdxDict.Add(CFieldF0_77, IdxF0_77);
			IdxF0_78 = reader.GetOrdinal(CFieldF0_78);
			CFieldIdxDict.Add(CFieldF0_78, IdxF0_78);
			IdxF0_79 = reader.GetOrdinal(CFieldF0_79);
			CFieldIdxDict.Add(CFieldF0_79, IdxF0_79);
			IdxF0_80 = reader.GetOrdinal(CFieldF0_80);
			CFieldIdxDict.Add(CFieldF0_80, IdxF0_80);
			IdxF0_81 = reader.GetOrdinal(CFieldF0_81);
			CFieldIdxDict.Add(CFieldF0_81, IdxF0_81);
			IdxF0_82 = reader.GetOrdinal(CFieldF0_82);
			CFieldIdxDict.Add(CFieldF0_82, IdxF0_82);
			IdxIndex = reader.GetOrdinal(CFieldIndex);
			CFieldIdxDict.Add(CFieldIndex, IdxIndex);
			IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
			CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
		}

		#endregion

		#endregion

		/// <summary>
		/// The fields are written straight from the reader, skipping BeginEdit, the length checks
		/// and change events. Loading therefore does not mark the entity as edited.
		/// </summary>
		protected override void InternalLoadDataFromReader(DbDataReader reader)
		{
			if (CFieldIdxDict == null)
			{
				InitFieldIdxDict(reader);
			}

			// Each SetValue call relies on the static ordinals matching the columns of this
			// reader.
			var preader = new PocoDataReader(reader);
			preader.SetValue(ref _f0_1, IdxF0_1);
			preader.SetValue(ref _f0_2, IdxF0_2);
			preader.SetValue(ref _f0_3, IdxF0_3);
			preader.SetValue(ref _f0_4, IdxF0_4);
			preader.SetValue(ref _f0_5, IdxF0_5);
			preader.SetValue(ref _f0_6, IdxF0_6);
			preader.SetValue(ref _f0_7, IdxF0_7);
			preader.SetValue(ref _f0_8, IdxF0_8);
			preader.SetValue(ref _f0_9, IdxF0_9);
			preader.SetValue(ref _f0_10, IdxF0_10);
			preader.SetValue(ref _f0_11, IdxF0_11);
			preader.SetValue(ref _f0_12, IdxF0_12);
			preader.SetValue(ref _f0_13, IdxF0_13);
			preader.SetValue(ref _f0_14, IdxF0_14);
			preader.SetValue(ref _f0_15, IdxF0_15);
			preader.SetValue(ref _f0_16, IdxF0_16);
			preader.SetValue(ref _f0_17, IdxF0_17);
			preader.SetValue(ref _f0_18, IdxF0_18);
			preader.SetValue(ref _f0_19, IdxF0_19);
			preader.SetValue(ref _f0_20, IdxF0_20);
			preader.SetValue(ref _f0_21, IdxF0_21);
			preader.SetValue(ref _f0_22, IdxF0_22);
			preader.SetValue(ref _f0_23, IdxF0_23);
			preader.SetValue(ref _f0_24, IdxF0_24);
			preader.SetValue(ref _f0_25, IdxF0_25);
			preader.SetValue(ref _f0_26, IdxF0_26);
			preader.SetValue(ref _f0_27, IdxF0_27);
			preader.SetValue(ref _f0_28, IdxF0_28);
			preader.SetValue(ref _f0_29, IdxF0_29);
			preader.SetValue(ref _f0_30, IdxF0_30);
			preader.SetValue(ref _f0_31, IdxF0_31);
			preader.SetValue(ref _f0_32, IdxF0_32);
			preader.SetValue(ref _f0_33, IdxF0_33);
			preader.SetValue(ref _f0_34, IdxF0_34);
			preader.SetValue(ref _f0_35, IdxF0_35);
			preader.SetValue(ref _f0_36, IdxF0_36);
			preader.SetValue(ref _f0_37, IdxF0_37);
			preader.SetValue(ref _f0_38, IdxF0_38);
			preader.SetValue(ref _f0_39, IdxF0_39);
			preader.SetValue(ref _f0_40, IdxF0_40);
			preader.SetValue(ref _f0_41, IdxF0_41);
			preader.SetValue(ref _f0_42, IdxF0_42);
			preader.SetValue(ref _f0_43, IdxF0_43);
			preader.SetValue(ref _f0_44, IdxF0_44);
			preader.SetValue(ref _f0_45, IdxF0_45);
			preader.SetValue(ref _f0_46, IdxF0_46);
			preader.SetValue(ref _f0_47, IdxF0_47);
			preader.SetValue(ref _f0_48, IdxF0_48);
			preader.SetValue(ref _f0_49, IdxF0_49);
			preader.SetValue(ref _f0_50, IdxF0_50);
			preader.SetValue(ref _f0_51, IdxF0_51);
			preader.SetValue(ref _f0_52, IdxF0_52);
			preader.SetValue(ref _f0_53, IdxF0_53);
			preader.SetValue(ref _f0_54, IdxF0_54);
			preader.SetValue(ref _f0_55, IdxF0_55);
			preader.SetValue(ref _f0_56, IdxF0_56);
			preader.SetValue(ref _f0_57, IdxF0_57);
			preader.SetValue(ref _f0_58, IdxF0_58);
			preader.SetValue(ref _f0_59, IdxF0_59);
			preader.SetValue(ref _f0_60, IdxF0_60);
			preader.SetValue(ref _f0_61, IdxF0_61);
			preader.SetValue(ref _f0_62, IdxF0_62);
			preader.SetValue(ref _f0_63, IdxF0_63);
			preader.SetValue(ref _f0_64, IdxF0_64);
			preader.SetValue(ref _f0_65, IdxF0_65);
			preader.SetValue(ref _f0_66, IdxF0_66);
			preader.SetValue(ref _f0_67, IdxF0_67);
			preader.SetValue(ref _f0_68, IdxF0_68);
			preader.SetValue(ref _f0_69, IdxF0_69);
			preader.SetValue(ref _f0_70, IdxF0_70);
			preader.SetValue(ref _f0_71, IdxF0_71);
			preader.SetValue(ref _f0_72, IdxF0_72);
			preader.SetValue(ref _f0_73, IdxF0_73);
			preader.SetValue(ref _f0_74, IdxF0_74);
			preader.SetValue(ref _f0_75, IdxF0_75);
			preader.SetValue(ref _f0_76, IdxF0_76);
			preader.SetValue(ref _f0_77, IdxF0_77);
			preader.SetValue(ref _f0_78, IdxF0_78);
			preader.SetValue(ref _f0_79, IdxF0_79);
			preader.SetValue(ref _f0_80, IdxF0_80);
			preader.SetValue(ref _f0_81, IdxF0_81);
			preader.SetValue(ref _f0_82, IdxF0_82);
			preader.SetValue(ref _index, IdxIndex);
			preader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
		}

		/// <summary>
		/// Does nothing when no unit of work is attached.
		/// </summary>
		public override void AddToRepository()
		{
			if (UnitOfWork == null)
			{
				return;
			}

			var repo = GetRepository<HypoTarife>();
			repo?.Add(this);
		}

		public override void UpdateNavPropsOnDelete()
		{
			base.UpdateNavPropsOnDelete();
		}

		protected override PocoBase CreatePoco() => new HypoTarife();

		public override void RestorePocoState() => base.RestorePocoState();

		/// <summary>
		/// The 8-byte timestamp is turned into a ulong for the base class's row-version handling.
		/// </summary>
		protected override ulong GetRowVersion() => ConvertByteArrayToUInt64(SSMA_TimeStamp);

		protected override void SetRowVersion(ulong rowVersion) =>
			SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);

		public override void ResetDependendSets() => base.ResetDependendSets();

		/// <summary>
		/// Copies the backing fields directly, so no edit tracking or change events happen on the
		/// destination. The timestamp array is shared between both objects, not duplicated. The
		/// cached HypoKonditionen is not copied. Any type other than HypoTarife throws
		/// InvalidCastException.
		/// </summary>
		public override void CopyTo(IPocoBase destination)
		{
			if (!(destination is HypoTarife))
			{
				throw new InvalidCastException();
			}

			var dest = (HypoTarife)destination;
			dest._f0_1 = _f0_1;
			dest._f0_2 = _f0_2;
			dest._f0_3 = _f0_3;
			dest._f0_4 = _f0_4;
			dest._f0_5 = _f0_5;
			dest._f0_6 = _f0_6;
			dest._f0_7 = _f0_7;
			dest._f0_8 = _f0_8;
			dest._f0_9 = _f0_9;
			dest._f0_10 = _f0_10;
			dest._f0_11 = _f0_11;
			dest._f0_12 = _f0_12;
			dest._f0_13 = _f0_13;
			dest._f0_14 = _f0_14;
			dest._f0_15 = _f0_15;
			dest._f0_16 = _f0_16;
			dest._f0_17 = _f0_17;
			dest._f0_18 = _f0_18;
			dest._f0_19 = _f0_19;
			dest._f0_20 = _f0_20;
			dest._f0_21 = _f0_21;
			dest._f0_22 = _f0_22;
			dest._f0_23 = _f0_23;
			dest._f0_24 = _f0_24;
			dest._f0_25 = _f0_25;
			dest._f0_26 = _f0_26;
			dest._f0_27 = _f0_27;
			dest._f0_28 = _f0_28;
			dest._f0_29 = _f0_29;
			dest._f0_30 = _f0_30;
			dest._f0_31 = _f0_31;
			dest._f0_32 = _f0_32;
			dest._f0_33 = _f0_33;
			dest._f0_34 = _f0_34;
			dest._f0_35 = _f0_35;
			dest._f0_36 = _f0_36;
			dest._f0_37 = _f0_37;
			dest._f0_38 = _f0_38;
			dest._f0_39 = _f0_39;
			dest._f0_40 = _f0_40;
			dest._f0_41 = _f0_41;
			dest._f0_42 = _f0_42;
			dest._f0_43 = _f0_43;
			dest._f0_44 = _f0_44;
			dest._f0_45 = _f0_45;
			dest._f0_46 = _f0_46;
			dest._f0_47 = _f0_47;
			dest._f0_48 = _f0_48;
			dest._f0_49 = _f0_49;
			dest._f0_50 = _f0_50;
			dest._f0_51 = _f0_51;
			dest._f0_52 = _f0_52;
			dest._f0_53 = _f0_53;
			dest._f0_54 = _f0_54;
			dest._f0_55 = _f0_55;
			dest._f0_56 = _f0_56;
			dest._f0_57 = _f0_57;
			dest._f0_58 = _f0_58;
			dest._f0_59 = _f0_59;
			dest._f0_60 = _f0_60;
			dest._f0_61 = _f0_61;
			dest._f0_62 = _f0_62;
			dest._f0_63 = _f0_63;
			dest._f0_64 = _f0_64;
			dest._f0_65 = _f0_65;
			dest._f0_66 = _f0_66;
			dest._f0_67 = _f0_67;
			dest._f0_68 = _f0_68;
			dest._f0_69 = _f0_69;
			dest._f0_70 = _f0_70;
			dest._f0_71 = _f0_71;
			dest._f0_72 = _f0_72;
			dest._f0_73 = _f0_73;
			dest._f0_74 = _f0_74;
			dest._f0_75 = _f0_75;
			dest._f0_76 = _f0_76;
			dest._f0_77 = _f0_77;
			dest._f0_78 = _f0_78;
			dest._f0_79 = _f0_79;
			dest._f0_80 = _f0_80;
			dest._f0_81 = _f0_81;
			dest._f0_82 = _f0_82;
			dest._index = _index;
			dest._sSMA_TimeStamp = _sSMA_TimeStamp;
		}

		/// <summary>
		/// The layout must match the bytes stored in F0_7 exactly: sequential, with 36 and 16
		/// doubles followed by one byte.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct FMHRec
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 36)]
			public double[] Zinstabelle; // Zinsen Gesamt

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
			public double[] Zinsgiltbis; // Zinsen gelten für Beleihungen bis

			/// <summary>
			/// The single byte is the last field, after 52 doubles.
			/// </summary>
			[MarshalAs(UnmanagedType.I1)]
			public byte Zinserhoehung; // 0 = immer MGD, 1 = ggfs bei jedem Dartlehensnehmer anpassen
		}
	}
}
