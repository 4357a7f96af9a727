/*
 * Abstract base for the view models of one financing component (IBaustein) in a wizard. The
 * constructor stores the Unity container and the component, creates a DialogHelper and fills
 * InfoDictionary from an embedded help XML resource. OnGotFocus later uses that dictionary to put
 * help text into Info. Most properties raise PropertyChanged so the view can show or hide input
 * fields. Derived classes move data between the component and the view through the abstract
 * methods, and GetZahlungsdatum computes payment dates on the day-count scale used by FinanzUtils.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Rendazo.MeinGeld.Modules.Finanzierung.Classes;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;
using Microsoft.Practices.Unity;



namespace Rendazo.MeinGeld.Modules.Finanzierung.ViewModel
{
	public abstract class BausteinBaseViewModel : INotifyPropertyChanged
	{
		#region Events

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanged only when a handler is attached. It does not compare old and new
		/// values, so most setters below notify on every assignment.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			if ( PropertyChanged != null )
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		#endregion

		#region Properties

		private int _schritt;
		/// <summary>
		/// The constructor reads this virtual property. An override therefore runs before the
		/// derived constructor body and must not depend on fields that constructor sets.
		/// </summary>
		public virtual string FileName => "HypoHilfe.xml";
		public int Schritt
		{
			get { return _schritt; }
			set
			{
				_schritt = value;
				OnPropertyChanged("Schritt");
			}
		}
		public IBaustein Baustein { get; set; }
		public IUnityContainer Container { get; set; }
		public Dictionary<string, string> InfoDictionary { get; set; }

		public DialogHelper DialogHelper { get; set; }

		private string _info;

		public string Info
		{
			get { return _info; }
			set
			{
				_info = value;
				OnPropertyChanged("Info");
			}
		}

		private string _zinsdetails;

		public string Zinsdetails
		{
			get { return _zinsdetails; }
			set
			{
				// Unlike the other setters, this one skips notification when the value is
				// unchanged.
				if ( value != _zinsdetails )
				{
					_zinsdetails = value;
					OnPropertyChanged("Zinsdetails");
				}
			}
		}

		public int BezeichnungMaxLength { get; protected set; }

		private string _bezeichnung;

		public string Bezeichnung
		{
			get { return _bezeichnung; }
			set
			{
				_bezeichnung = value;
				OnPropertyChanged("Bezeichnung");
			}
		}

		/// <summary>
		/// Default list of loan purposes offered for selection. A setter may replace it, but it
		/// raises no change notification.
		/// </summary>
		private IEnumerable<string> _vwzCollection =
			new[] {"Kauf oder Neubau", "Umbau. Sanierung", "Umschuldung", "andere Zwecke"};

		public IEnumerable<string> VwzCollection
		{
			get { return _vwzCollection; }
			set { _vwzCollection = value; }
		}

		public string SelectedVwz { get; set; }

		public string Bank { get; set; }
		public string Tarif { get; set; }

		private bool _isvariabel;

		public bool IsVariabel
		{
			get { return _isvariabel; }
			set
			{
				_isvariabel = value;
				OnPropertyChanged("IsVariabel");
			}
		}

		private bool _isTarifVisible;

		public bool IsTarifVisible
		{
			get { return _isTarifVisible; }
			set
			{
				_isTarifVisible = value;
				OnPropertyChanged("IsTarifVisible");
			}
		}

		private bool _isZinskonditionenEinlesenVisible;

		public bool IsZinskonditionenEinlesenVisible
		{
			get { return _isZinskonditionenEinlesenVisible; }
			set
			{
				_isZinskonditionenEinlesenVisible = value;
				OnPropertyChanged("IsZinskonditionenEinlesenVisible");
			}
		}

		/// <summary>
		/// Visibility flags default to true, except Tarif, Zinskonditionen-Einlesen and endfällige
		/// Zinsverrechnung, which start false.
		/// </summary>
		private bool _isZinszahlungenVisible = true;

		public bool IsZinszahlungenVisible
		{
			get { return _isZinszahlungenVisible; }
			set
			{
				_isZinszahlungenVisible = value;
				OnPropertyChanged("IsZinszahlungenVisible");
			}
		}

		private bool _isEndfälligeZinsverrechnungVisible;

		public bool IsEndfälligeZinsverrechnungVisible
		{
			get { return _isEndfälligeZinsverrechnungVisible; }
			set
			{
				_isEndfälligeZinsverrechnungVisible = value;
				OnPropertyChanged("IsEndfälligeZinsverrechnungVisible");
			}
		}


		private bool _isHoeheDerErstenRateVisible = true;

		public bool IsHoeheDerErstenRateVisible
		{
			get { return _isHoeheDerErstenRateVisible; }
			set
			{
				_isHoeheDerErstenRateVisible = value;
				OnPropertyChanged("IsHoeheDerErstenRateVisible");
			}
		}


		private bool _isTilgFrei;
		private bool _isTilgungsdarlehen;

		public bool IsTilgFrei
		{
			get { return _isTilgFrei; }
			set
			{
				_isTilgFrei = value;
				OnPropertyChanged("IsTilgFrei");
			}
		}

		public bool IsTilgungsdarlehen
		{
			get { return _isTilgungsdarlehen; }
			set
			{
				_isTilgungsdarlehen = value;
				OnPropertyChanged("IsTilgungsdarlehen");
			}
		}


		private bool _isAlsAbschlagVisible = true;

		public bool IsAlsAbschlagVisible
		{
			get { return _isAlsAbschlagVisible; }
			set
			{
				_isAlsAbschlagVisible = value;
				OnPropertyChanged("IsAlsAbschlagVisible");
			}
		}

		private bool _isAnfangstilgungVisible = true;

		public bool IsAnfangstilgungVisible
		{
			get { return _isAnfangstilgungVisible; }
			set
			{
				_isAnfangstilgungVisible = value;
				OnPropertyChanged("IsAnfangstilgungVisible");
			}
		}

		private bool _isTilgungsfreiVisible = true;

		public bool IsTilgungsfreiVisible
		{
			get { return _isTilgungsfreiVisible; }
			set
			{
				_isTilgungsfreiVisible = value;
				OnPropertyChanged("IsTilgungsfreiVisible");
			}
		}

		private bool _isRateProMonatVisible = true;

		public bool IsRateProMonatVisible
		{
			get { return _isRateProMonatVisible; }
			set
			{
				_isRateProMonatVisible = value;
				OnPropertyChanged("IsRateProMonatVisible");
			}
		}


		private bool _isKritischerZinsDialogVisible = true;

		public bool IsKritischerZinsDialogVisible
		{
			get { return _isKritischerZinsDialogVisible; }
			set
			{
				_isKritischerZinsDialogVisible = value;
				OnPropertyChanged("IsKritischerZinsDialogVisible");
			}
		}

		private bool _isNominalzinsDialogVisible = true;

		public bool IsNominalzinsDialogVisible
		{
			get { return _isNominalzinsDialogVisible; }
			set
			{
				_isNominalzinsDialogVisible = value;
				OnPropertyChanged("IsNominalzinsDialogVisible");
			}
		}


		private bool _isWertermittlungskostenVisible = true;

		public bool IsWertermittlungskostenVisible
		{
			get { return _isWertermittlungskostenVisible; }
			set
			{
				_isWertermittlungskostenVisible = value;
				OnPropertyChanged("IsWertermittlungskostenVisible");
			}
		}


		private bool _isRestschuldversicherungVisible = true;

		public bool IsRestschuldversicherungVisible
		{
			get { return _isRestschuldversicherungVisible; }
			set
			{
				_isRestschuldversicherungVisible = value;
				OnPropertyChanged("IsRestschuldversicherungVisible");
			}
		}

		private bool _isSonstigeGebuehrenVisible = true;

		public bool IsSonstigeGebuehrenVisible
		{
			get { return _isSonstigeGebuehrenVisible; }
			set
			{
				_isSonstigeGebuehrenVisible = value;
				OnPropertyChanged("IsSonstigeGebuehrenVisible");
			}
		}

		#endregion

		#region consrt

		protected BausteinBaseViewModel(IUnityContainer container, IBaustein baustein)
		{
			Container = container;
			Baustein = baustein;

			IsZinskonditionenEinlesenVisible = false;

			DialogHelper = new DialogHelper(Container);

			string filename = FileName;

			// The resource name is the namespace prefix plus FileName. If no such resource exists,
			// GetManifestResourceStream returns null and XDocument.Load throws.
			using ( Stream xmlStream = Assembly.GetExecutingAssembly()
				.GetManifestResourceStream("Rendazo.MeinGeld.Modules.Finanzierung.Resources." + filename) )
			{
				var xDocument = System.Xml.Linq.XDocument.Load(xmlStream);
				InfoDictionary = new Dictionary<string, string>();
				foreach ( var xelement in xDocument.Descendants("Item") )
				{
					// Each Item's first attribute becomes the key and its text becomes the help
					// text. A repeated key makes Add throw. An Item with no attributes fails on
					// FirstAttribute.
					InfoDictionary.Add(xelement.FirstAttribute.Value, xelement.Value);
				}
			}
		}

		#endregion

		#region abstract Methods

		public abstract void Init(IBaustein baustein, string bezeichnung);
		public abstract void GetValues();
		public abstract void SetValues();
		public abstract void SetNotizen(string notizen);
		public abstract string GetNotizen();
		public abstract void SetKreditObject();

		#endregion

		#region publicMethods

		/// <summary>
		/// If the key is unknown, the current Info text stays as it is. A null parameter throws on
		/// ToString.
		/// </summary>
		public void OnGotFocus(object sender, EventArgs e, object parameter)
		{
			if ( InfoDictionary.ContainsKey(parameter.ToString()) )
			{
				Info = InfoDictionary[parameter.ToString()];
			}
		}

		/// <summary>
		/// By default every page may be left. Derived classes override this to validate before the
		/// wizard moves on.
		/// </summary>
		public virtual bool CheckMoveToNextPage(Page wizardPage)
		{
			return true;
		}

		#endregion

		/// <summary>
		/// Returns the earliest payment date that is not before datum. The sequence starts one year
		/// before datum's year, is shifted by an offset that depends on buchungsArt, and steps by
		/// an amount that depends on the interval.
		/// </summary>
		protected DateTime GetZahlungsdatum(DateTime datum, TBuchungsArt buchungsArt, TBuchungsIntervall intervall)
		{
			int BuchungsIntervall;
			switch ( intervall )
			{
				case TBuchungsIntervall.Jaehrlich:
					BuchungsIntervall = 1;
					break;

				case TBuchungsIntervall.HalbJaehrlich:
					BuchungsIntervall = 2;
					break;

				case TBuchungsIntervall.Quartal:
					BuchungsIntervall = 4;
					break;

				case TBuchungsIntervall.Monatlich:
					BuchungsIntervall = 12;
					break;

				// Daily bookings use the monthly count of 12.
				case TBuchungsIntervall.Tag:
					BuchungsIntervall = 12;
					break;

				// Any other interval is treated like Monatlich.
				default:
					BuchungsIntervall = 12;
					break;
			}

			// The step between payments: the day-count of one year split into BuchungsIntervall
			// parts.
			int Global360Day = FinanzGlobals.Global360 / BuchungsIntervall;

			int iDate = FinanzUtils.DateToInt(datum);
			int iJahr = 0;
			int iMonat = 0;
			int iTag = 0;
			// Only iJahr is used from the decoded parts. iMonat and iTag are filled but ignored.
			FinanzUtils.DecodeIntDate(iDate, out iJahr, out iMonat, out iTag);

			// Zahltag
			if ( buchungsArt == TBuchungsArt.Nachzahlung )
			{
				// For Nachzahlung the step is fixed at 30 whatever the interval, while its offset
				// below still scales with the interval.
				Global360Day = 30;
			}

			int Global360Offset = 0;
			switch ( buchungsArt )
			{
				case TBuchungsArt.Vorschuss:
					Global360Offset = 1;
					break;

				case TBuchungsArt.Nachzahlung:
					// The expression evaluates left to right in integer arithmetic. Quarterly
					// gives 12 / 4 = 3, then 3 * 30 = 90. Yearly gives 360.
					Global360Offset = 12 / BuchungsIntervall * 30;
					break;

				case TBuchungsArt.Tageskommune:

					// This is half the Nachzahlung offset. Quarterly gives 3 * 15 = 45 and yearly
					// gives 180. The default case below uses the same formula.
					Global360Offset = 12 / BuchungsIntervall * 15;

					break;
				case TBuchungsArt.Unregelmaessig:
					// With this offset the start value at the next step becomes
					// (iJahr-1)*Global360 + 30 + iDate - iJahr*Global360 - 30, which equals iDate
					// - Global360. That is datum shifted back exactly one year, and the loop then
					// walks forward from there.
					Global360Offset = iDate - iJahr * FinanzGlobals.Global360 - 30;
					break;

				default:
					Global360Offset = 12 / BuchungsIntervall * 15;
					break;
			}

			// The start point is 30 units into the year before datum's year, plus the offset. The
			// following while loop adds Global360Day until the value reaches iDate. A start that
			// already lies at or after iDate is returned unchanged.
			int iDateReturn = (iJahr - 1) * FinanzGlobals.Global360 + 30 + Global360Offset;

			while ( iDateReturn < iDate ) iDateReturn = iDateReturn + Global360Day;

			// The integer date is converted back with the FinanzUtils counterpart of DateToInt.
			return FinanzUtils.IntDateToDateTime(iDateReturn);
		}
	}
}
