using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using Rendazo.MeinGeld.Services.Base;
using Rendazo.MeinGeld.Services.Base.Enums;
using Rendazo.MeinGeld.Services.Base.Helper;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces;
using Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.Finanzierung;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
	public class Leben : LebenBase, IBaustein, ILebenPlain
	{
		private IKreditLebenObject _lebensKredit;

		protected virtual LebensFoerder CreateLebensFoerder()
		{
			// the main magic create the LebensFoerderRepository using the UnitOfWork
			if (UnitOfWork != null)
			{
				return UnitOfWork.CreateObject<LebensFoerder>();
			}
			else
			{
				// we have no UnitOfWork
				return new LebensFoerder(); // we have no UnitOfWork - create it directly
			}
		}

		protected virtual void DeleteLebensFoerder()
		{
			// the main magic get the LebensFoerderRepository using the UnitOfWork
			IEntityRepository<LebensFoerder> repository = null;

			if (UnitOfWork != null)
			{
				repository = UnitOfWork.GetRepository<LebensFoerder>();
			}

			// ToList takes a copy first, because setting Leben to null on an entry can change the
			// collection being walked.
			foreach (LebensFoerder item in LebensFoerders.ToList())
			{
				// The back reference is cleared even without a repository. The entry is then only
				// detached, not deleted.
				item.Leben = null;

				if (repository != null)
				{
					// For 1:n
					repository.Delete(item);
				}
			}
		}

		#region IBaustein Members

		/// <summary>
		/// Returns the LebensID from the db.
		/// </summary>
		/// <returns>Primary key.</returns>
		public int BausteinID
		{
			get
			{
				return LebensID;
			}
		}

		#endregion IBaustein Members

		#region ILebenPlain Members

		/// <summary>
		/// Returns the IKreditLebenObject for the loan and caches this for possible later read accesses.
		/// </summary>
		public IKreditLebenObject LVKredit
		{
			get
			{
				// The cached object is returned without looking at the poco again. Call Reset
				// after editing fields if the calculation has to see the changes.
				if (_lebensKredit != null)
				{
					return _lebensKredit;
				}

				// Stored amounts are scaled by the global factor. Reading divides by it and
				// writing multiplies by it, so a stored 200000 with factor 2 reaches the
				// calculation as 100000 and goes back as 200000. Rates, percentages and counts are
				// not scaled.
				double Faktor = FinanzGlobals.GlobalUFaktor; // Nur die Poco-Klasse und die Darlehensklassen dürfen/müssen mit dem Faktor rechnen

				_lebensKredit = new KreditLebenObject("LV");
				try
				{

				_lebensKredit.Bezeichnung = this.Bezeichnung;
				_lebensKredit.LebenData.Bezeichnung = this.Bezeichnung;
				_lebensKredit.DBIndex = this.LebensID;

				_lebensKredit.LebenData.Insitut = this.Institut;

				// LebenData
				_lebensKredit.LebenData.Verwendungszweck = this.Verwendungszweck;
				// The casts of the nullable columns throw InvalidOperationException if any of them
				// is null. All these fields must be set before this getter is read.
				_lebensKredit.LebenData.NominalBetrag = (double)this.NominalBetrag / Faktor;
				_lebensKredit.LebenData.NominalZins = (double)this.NominalZins;
				_lebensKredit.LebenData.DatumAuszahlung = FinanzUtils.NoTime((DateTime)this.DatumAuszahlung);
				_lebensKredit.LebenData.LaufZeit = (int)this.LaufZeit;
				_lebensKredit.LebenData.DatumVertragEnde = FinanzUtils.NoTime((DateTime)this.DatumVertragEnde);
				_lebensKredit.LebenData.DatumStart = FinanzUtils.NoTime((DateTime)this.DatumStart);
				_lebensKredit.LebenData.VMNTermin = (TBuchungsArt)this.VMNTermin;
				_lebensKredit.LebenData.Termin = (TBuchungsIntervall)this.Termin;
				_lebensKredit.LebenData.ZinsFestSchreibung = (int)this.ZinsFestSchreibung;
				_lebensKredit.LebenData.ZinsNachFest = (double)this.ZinsNachFest;

				_lebensKredit.LebenData.BeitragsBetrag = (double)this.BeitragsBetrag / Faktor;
				_lebensKredit.LebenData.BeitragZahlungen = (TBuchungsIntervall)this.BeitragZahlungen;
				_lebensKredit.LebenData.BeitragDynJahre = (int)this.DynJahre;
				_lebensKredit.LebenData.BeitragDynProz = (double)this.DynProzent;
				_lebensKredit.LebenData.BeitragSofort = (double)this.BeitragSofort / Faktor;

				_lebensKredit.LebenData.DatumBeitragVon = FinanzUtils.NoTime((DateTime)this.DatumBetragVon);
				_lebensKredit.LebenData.DatumBeitragBis = FinanzUtils.NoTime((DateTime)this.DatumBetragBis);

				_lebensKredit.LebenData.DisagioDEM = (double)this.DisagioDEM / Faktor;
				_lebensKredit.LebenData.DisagioProz = (double)this.DisagioProz;
				_lebensKredit.LebenData.DisagioMitFinanziert = (bool)this.DisagioMitFinanz;

				_lebensKredit.LebenData.KontengebMitFin = (bool)this.KontengebMitFin;
				_lebensKredit.LebenData.KontoFuehrungsgebuehr = (double)this.KontoFuehrungsgebuehr / Faktor;

				_lebensKredit.LebenData.KreditgebMitFinanz = (bool)this.KreditgebMitFinanz;
				_lebensKredit.LebenData.KreditGebuehrDEM = (double)this.KreditGebuehrDEM / Faktor;
				_lebensKredit.LebenData.KreditGebuehrProz = (double)this.KreditGebuehrProz;

				_lebensKredit.LebenData.BereitstellungsZinsen = (double)this.BereitstellungsZinsen;
				_lebensKredit.LebenData.ZinsfreieMonate = (int)this.ZinsfreieMonate;

				_lebensKredit.LebenData.TeilZuschlag = (double)this.TeilZuschlag;
				_lebensKredit.LebenData.TeilZinsZuschlag = (double)this.TeilZinsZuschlag;

				_lebensKredit.LebenData.Abloesung = (bool)this.Abloesung;
				_lebensKredit.LebenData.AblDBIndex = (int)this.AbloeseDBID;
				_lebensKredit.LebenData.AblTyp = (int)this.AbloeseTyp;

				if (this.Infos != null) _lebensKredit.LebenData.InFos = this.Infos.ToCharArray();
				if (this.Notizen != null)
					_lebensKredit.LebenData.Notizen = this.Notizen;
				_lebensKredit.LebenData.BereitZinsAt = (bool)this.BereitZinsAt;

				// Förderplan
				foreach (LebensFoerder f in this.LebensFoerders)
				{
					TFoerderZahlung FZ = new TFoerderZahlung(null);

					FZ.rTFoerderung.WohnPraem = (double)f.WohnPraem;
					FZ.rTFoerderung.Jahr = FinanzUtils.NoTime((DateTime)f.Jahr);
					FZ.rTFoerderung.sComment = f.sComment;
					_lebensKredit.LebenData.TeilZahlungListe.Add(FZ);

				}

				// The repayment plans are built once, from the values copied above, and cached
				// with the object. A later change to this poco is not seen here until Reset clears
				// the cache.
				_lebensKredit.BuildHypos();// Tilgungspläne erstellen
				return _lebensKredit;
				}
				catch
				{
					_lebensKredit = null;
					throw;
				}
			}

			set
			{
				double Faktor = FinanzGlobals.GlobalUFaktor; // Nur die Poco-Klasse und die Darlehensklassen dürfen/müssen mit dem Faktor rechnen

				// The assigned object becomes the cache as it is, so a later read returns this
				// same instance and does not rebuild from the stored fields.
				_lebensKredit = value;

				// The name is cut to 100 characters rather than rejected, so a longer name from
				// the calculation never throws here.
				this.SetBezeichnungSafe(_lebensKredit.LebenData.Bezeichnung);

				this.Institut = _lebensKredit.LebenData.Insitut;

				// LebenData
				this.Verwendungszweck = _lebensKredit.LebenData.Verwendungszweck;
				this.NominalBetrag = (decimal)_lebensKredit.LebenData.NominalBetrag * (decimal)Faktor;
				this.NominalZins = (decimal)_lebensKredit.LebenData.NominalZins;
				this.DatumAuszahlung = FinanzUtils.NoTime(_lebensKredit.LebenData.DatumAuszahlung);
				this.LaufZeit = _lebensKredit.LebenData.LaufZeit;
				this.DatumVertragEnde = FinanzUtils.NoTime(_lebensKredit.LebenData.DatumVertragEnde);
				this.DatumStart = FinanzUtils.NoTime(_lebensKredit.LebenData.DatumStart);
				this.VMNTermin = (int)_lebensKredit.LebenData.VMNTermin;
				this.Termin = (int)_lebensKredit.LebenData.Termin;
				this.ZinsFestSchreibung = _lebensKredit.LebenData.ZinsFestSchreibung;
				this.ZinsNachFest = (decimal)_lebensKredit.LebenData.ZinsNachFest;

				this.BeitragsBetrag = (decimal)_lebensKredit.LebenData.BeitragsBetrag * (decimal)Faktor;
				this.BeitragZahlungen = (int)_lebensKredit.LebenData.BeitragZahlungen;
				this.DynJahre = _lebensKredit.LebenData.BeitragDynJahre;
				this.DynProzent = (decimal)_lebensKredit.LebenData.BeitragDynProz;
				this.BeitragSofort = (decimal)_lebensKredit.LebenData.BeitragSofort * (decimal)Faktor;

				this.DatumBetragVon = FinanzUtils.NoTime(_lebensKredit.LebenData.DatumBeitragVon);
				this.DatumBetragBis = FinanzUtils.NoTime(_lebensKredit.LebenData.DatumBeitragBis);

				this.DisagioDEM = (decimal)_lebensKredit.LebenData.DisagioDEM * (decimal)Faktor;
				this.DisagioProz = (decimal)_lebensKredit.LebenData.DisagioProz;
				this.DisagioMitFinanz = _lebensKredit.LebenData.DisagioMitFinanziert;

				this.KontengebMitFin = _lebensKredit.LebenData.KontengebMitFin;
				this.KontoFuehrungsgebuehr = (decimal)_lebensKredit.LebenData.KontoFuehrungsgebuehr * (decimal)Faktor;

				this.KreditgebMitFinanz = _lebensKredit.LebenData.KreditgebMitFinanz;
				this.KreditGebuehrDEM = (decimal)_lebensKredit.LebenData.KreditGebuehrDEM * (decimal)Faktor;
				this.KreditGebuehrProz = (decimal)_lebensKredit.LebenData.KreditGebuehrProz;

				this.BereitstellungsZinsen = (decimal)_lebensKredit.LebenData.BereitstellungsZinsen;
				this.ZinsfreieMonate = _lebensKredit.LebenData.ZinsfreieMonate;

				this.TeilZuschlag = (decimal)_lebensKredit.LebenData.TeilZuschlag;
				this.TeilZinsZuschlag = (decimal)_lebensKredit.LebenData.TeilZinsZuschlag;

				this.Abloesung = _lebensKredit.LebenData.Abloesung;
				this.AbloeseDBID = (int)_lebensKredit.LebenData.AblDBIndex;
				this.AbloeseTyp = (int)_lebensKredit.LebenData.AblTyp;

				// A null in the calculation object is stored as an empty string, never as null.
				this.Infos = "";
				if (_lebensKredit.LebenData.InFos != null)
					this.Infos = new string(_lebensKredit.LebenData.InFos);
				this.Notizen = "";
				if (_lebensKredit.LebenData.Notizen != null)
					this.Notizen = _lebensKredit.LebenData.Notizen;
				this.BereitZinsAt = _lebensKredit.LebenData.BereitZinsAt;

				// Förderplan
				LebensFoerder f;
				// The yearly entries are replaced, not merged. All existing entries are detached,
				// and deleted if there is a unit of work, before the new list is added, so writing
				// the same object twice never duplicates rows.
				this.DeleteLebensFoerder();  // alte löschen
				foreach (TFoerderZahlung FZ in _lebensKredit.LebenData.TeilZahlungListe)
				{
					f = CreateLebensFoerder();

					f.WohnPraem = (decimal)FZ.rTFoerderung.WohnPraem;
					f.Jahr = FinanzUtils.NoTime(FZ.rTFoerderung.Jahr);
					f.sComment = FZ.rTFoerderung.sComment;

					this.LebensFoerders.Add(f);
				}
			}
		}

		/// <summary>
		/// Returns "Lebensversicherungsdarlehen"
		/// </summary>
		public string Baustein
		{
			get
			{
				return EnumHelper.ConvertEnumToString(Kreditbaustein.Lebensversicherung);
			}
		}

		/// <summary>
		/// Returns the amount of the loan.
		/// </summary>
		public decimal Darlehensbetrag
		{
			get
			{
				// A missing amount counts as 0. The result is given unscaled, in the same units as
				// the calculation object.
				return (NominalBetrag ?? 0) / (decimal)FinanzGlobals.GlobalUFaktor;
			}
		}

		/// <summary>
		/// Returns the date the loan begins. 
		/// The DatumStart of the poco.
		/// </summary>
		public DateTime Vom
		{
			get
			{
				// A missing start date is shown as today.
				return (DateTime)(DatumStart ?? DateTime.Today);
			}
		}

		public BausteinType KreditType
		{
			get
			{
				return BausteinType.Lebensversicherung;
			}
		}

		/// <summary>
		/// Returns the hypo. 
		/// </summary>
		public IHypo Kredit
		{
			get
			{
				return LVKredit.LVKredit;
			}
		}
		public void Remove()
		{
			// This throws if there is no unit of work.
			UnitOfWork.GetRepository<Leben>().Delete(this);
		}

		public void Reset()
		{
			// The next read of LVKredit rebuilds everything from the current fields.
			_lebensKredit = null;
		}
		#endregion ILebenPlain Members

		/// <summary>
		/// Finally cleanup the poco. Deletes the relationships 1:1, 1:n, n:m, n:1. 
		/// </summary>
		protected override void DoBeforeDelete()
		{
			DeleteLebensFoerder();

			base.DoBeforeDelete();
		}

		/// <summary>
		/// Checks whether the object has id or zero id (auto-increment).
		/// </summary>
		/// <returns>true, if it has an id; otherwise false.</returns>
		public override bool HasId()
		{
			// Leben T_Leben
			return (IsNew == false) || (_lebensID > 0);
		}

		/// <summary>
		/// Returns the primary key.
		/// </summary>
		/// <returns>Primary key</returns>
		public override int GetId()
		{
			return LebensID;
		}

		/// <summary>
		/// Define the rows in the database table Leben.
		/// </summary>
		#region property fields

		private int _lebensID;
		/// <summary>
		/// The tables primary key. 
		/// </summary>
		public virtual int LebensID
		{
			get
			{
				// A new entity gets its id the first time this is read and then keeps it. Two new
				// instances can therefore differ by id before they are saved.
				if (IsNew && (_lebensID <= 0))
				{
					_lebensID = GetNextId(_lebensID);
				}

				return _lebensID;
			}
			set
			{
				if (_lebensID != value)
				{
					BeginEdit<Leben>("LebensID");
					_lebensID = value;
					OnPropertyChanged(null, "LebensID");
				}
			}
		}

		private int? _fPlanID;
		public virtual int? FPlanID
		{
			// Nullable field access
			get { return _fPlanID; }
			set
			{
				try
				{
					// This flag tells FixupFPlanMaster not to clear FPlanID while the foreign key
					// itself is being changed. The finally block resets it even if the change
					// throws.
					_settingFK = true;

					if (_fPlanID != value)
					{
						BeginEdit<Leben>("FPlanID");

						// A cached master with another id is dropped, so the next read of
						// FPlanMaster loads the one matching the new key.
						if (FPlanMaster != null && FPlanMaster.FPlanMasterID != value)
						{
							FPlanMaster = null;
						}

						_fPlanID = value;

						OnPropertyChanged(null, "FPlanID");
					}
				}
				finally
				{
					_settingFK = false;
				}
			}

		}
		// FPlanID

		private string _bezeichnung;
		public const int CBezeichnungMaxLength = 100;
		/// <summary>
		/// DB: varchar - size: 100
		/// </summary>
		public virtual string Bezeichnung
		{
			get { return _bezeichnung; }
			set { if (_bezeichnung != value)
					{
                        BeginEdit<Leben>("Bezeichnung");
						CheckStringLength(BezeichnungMaxLength, ref value, "Bezeichnung");
						_bezeichnung = value;
                        OnPropertyChanged(null, "Bezeichnung");
					}
            }
		}
		
		public int BezeichnungMaxLength
		{
			get
			{
				return 100;
			}
		}

		/// <summary>
		/// Assign a string and cuts it, if neccessary. Returns true if cut happened, otherwise false.
		/// CBezeichnungMaxLength - It is not checked, if this exceeds the max. allowed bytes for the string!
		/// </summary>
		public bool SetBezeichnungSafe(string newContent)
		{
			return SetBezeichnungSafe(newContent, false);
		}

		/// <summary>
		/// Assign a string and cut it, if neccessary. Returns true if cut happened, otherwise false.
		/// CBezeichnungMaxLength - It is not checked, if this exceeds the max. allowed bytes for the string!
		/// </summary>
		/// <param name="newContent">New Bezeichnung</param>
		/// <param name="exceptOnCut">If true, an exception is thrown, otherwise not.</param>
		/// <exception cref="StringPropertyToLongException"/>
		public bool SetBezeichnungSafe(string newContent, bool exceptOnCut)
		{
			bool cut;
			string result = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CBezeichnungMaxLength, out cut);
	        
			if (cut && exceptOnCut)
			{
				// PropertyName is given the current Bezeichnung value, not the property name, and
				// is read before the new value is assigned.
				throw new StringPropertyToLongException(){PropertyName = Bezeichnung, MaxLength = CBezeichnungMaxLength};
			}
        
			Bezeichnung = result;
			return cut;
		}

		private string _institut;
		public const int CInstitutMaxLength = 50;
		/// <summary>
		/// DB: varchar - size: 50
		/// </summary>
		public virtual string Institut
		{
			get { return _institut; }
			set { if (_institut != value)
					{
                        BeginEdit<Leben>("Institut");
						CheckStringLength(InstitutMaxLength, ref value, "Institut");
						_institut = value;
                        OnPropertyChanged(null, "Institut");
					}
            }
		}
		
		public int InstitutMaxLength
		{
			get
			{
				return 50;
			}
		}

		/// <summary>
		/// Assign a string and cuts it, if neccessary. Returns true if cut happened, otherwise false.
		/// CInstitutMaxLength - It is not checked, if this exceeds the max. allowed bytes for the string!
		/// </summary>
		public bool SetInstitutSafe(string newContent)
		{
			return SetInstitutSafe(newContent, false);
		}

		/// <summary>
		/// Assign a string and cut it, if neccessary. Returns true if cut happened, otherwise false.
		/// CInstitutMaxLength - It is not checked, if this exceeds the max. allowed bytes for the string!
		/// </summary>
		/// <param name="newContent">New Institut</param>
		/// <param name="exceptOnCut">If true, an exception is thrown, otherwise not.</param>
		/// <exception cref="StringPropertyToLongException"/>
		public bool SetInstitutSafe(string newContent, bool exceptOnCut)
		{
			bool cut;
			string result = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CInstitutMaxLength, out cut);
	        
			if (cut && exceptOnCut)
			{
				throw new StringPropertyToLongException(){PropertyName = Institut, MaxLength = CInstitutMaxLength};
			}
        
			Institut = result;
			return cut;
		}

		private decimal? _nominalBetrag;
		public virtual decimal? NominalBetrag
		{
			// Nullable field access
			get { return _nominalBetrag; }
			set { if (_nominalBetrag != value)
					{
                        BeginEdit<Leben>("NominalBetrag");
						_nominalBetrag = value;
                        OnPropertyChanged(null, "NominalBetrag");
					}
            }
		}
		// NominalBetrag

		private decimal? _nominalZins;
		public virtual decimal? NominalZins
		{
			// Nullable field access
			get { return _nominalZins; }
			set { if (_nominalZins != value)
					{
                        BeginEdit<Leben>("NominalZins");
						_nominalZins = value;
                        OnPropertyChanged(null, "NominalZins");
					}
            }
		}
		// NominalZins

		private DateTime? _datumAuszahlung;
		public virtual DateTime? DatumAuszahlung
		{
			// Nullable field access
			get { return _datumAuszahlung; }
			// A stored value equal to DateTime.MinValue always goes through again, so it gets
			// clamped even when the same value is assigned. Dates outside MinPocoDate to
			// MaxPocoDate are pulled to the nearest bound, and null is kept.
			set { if (_datumAuszahlung == DateTime.MinValue || _datumAuszahlung != value)
					{
                        BeginEdit<Leben>("DatumAuszahlung");
						if (value != null)
						{
							if (value < PocoBase.MinPocoDate)
							{
								value = PocoBase.MinPocoDate;
							}
							else if (value > PocoBase.MaxPocoDate)
							{
								value = PocoBase.MaxPocoDate; 
							}
						}
						_datumAuszahlung = value;
                        OnPropertyChanged(null, "DatumAuszahlung");
					}
            }
		}
		// DatumAuszahlung

		private int? _laufZeit;
		public virtual int? LaufZeit
		{
			// Nullable field access
			get { return _laufZeit; }
			set { if (_laufZeit != value)
					{
                        BeginEdit<Leben>("LaufZeit");
						_laufZeit = value;
                        OnPropertyChanged(null, "LaufZeit");
					}
            }
		}
		// LaufZeit

		private DateTime? _datumVertragEnde;
		public virtual DateTime? DatumVertragEnde
		{
			// Nullable field access
			get { return _datumVertragEnde; }
			set { if (_datumVertragEnde == DateTime.MinValue || _datumVertragEnde != value)
					{
                        BeginEdit<Leben>("DatumVertragEnde");
						if (value != null)
						{
							if (value < PocoBase.MinPocoDate)
							{
								value = PocoBase.MinPocoDate;
							}
							else if (value > PocoBase.MaxPocoDate)
							{
								value = PocoBase.MaxPocoDate; 
							}
						}
						_datumVertragEnde = value;
                        OnPropertyChanged(null, "DatumVertragEnde");
					}
            }
		}
		// DatumVertragEnde

		private DateTime? _datumStart;
		public virtual DateTime? DatumStart
		{
			// Nullable field access
			get { return _datumStart; }
			set { if (_datumStart == DateTime.MinValue || _datumStart != value)
					{
                        BeginEdit<Leben>("DatumStart");
						if (value != null)
						{
							if (value < PocoBase.MinPocoDate)
							{
								value = PocoBase.MinPocoDate;
							}
							else if (value > PocoBase.MaxPocoDate)
							{
								value = PocoBase.MaxPocoDate; 
							}
						}
						_datumStart = value;
                        OnPropertyChanged(null, "DatumStart");
					}
            }
		}
		// DatumStart

		private int? _vMNTermin;
		public virtual int? VMNTermin
		{
			// Nullable field access
			get { return _vMNTermin; }
			set { if (_vMNTermin != value)
					{
                        BeginEdit<Leben>("VMNTermin");
						_vMNTermin = value;
                        OnPropertyChanged(null, "VMNTermin");
					}
            }
		}
		// VMNTermin

		private int? _termin;
		public virtual int? Termin
		{
			// Nullable field access
			get { return _termin; }
			set { if (_termin != value)
					{
                        BeginEdit<Leben>("Termin");
						_termin = value;
                        OnPropertyChanged(null, "Termin");
					}
            }
		}
		// Termin

		private int? _zinsFestSchreibung;
		public virtual int? ZinsFestSchreibung
		{
			// Nullable field access
			get { return _zinsFestSchreibung; }
			set { if (_zinsFestSchreibung != value)
					{
                        BeginEdit<Leben>("ZinsFestSchreibung");
						_zinsFestSchreibung = value;
                        OnPropertyChanged(null, "ZinsFestSchreibung");
					}
            }
		}
		// ZinsFestSchreibung

		private decimal? _beitragsBetrag;
		public virtual decimal? BeitragsBetrag
		{
			// Nullable field access
			get { return _beitragsBetrag; }
			set { if (_beitragsBetrag != value)
					{
                        BeginEdit<Leben>("BeitragsBetrag");
						_beitragsBetrag = value;
                        OnPropertyChanged(null, "BeitragsBetrag");
					}
            }
		}
		// BeitragsBetrag

		private int? _beitragZahlungen;
		public virtual int? BeitragZahlungen
		{
			// Nullable field access
			get { return _beitragZahlungen; }
			set { if (_beitragZahlungen != value)
					{
                        BeginEdit<Leben>("BeitragZahlungen");
						_beitragZahlungen = value;
                        OnPropertyChanged(null, "BeitragZahlungen");
					}
            }
		}
		// BeitragZahlungen

		private DateTime? _datumBetragVon;
		public virtual DateTime? DatumBetragVon
		{
			// Nullable field access
			get { return _datumBetragVon; }
			set { if (_datumBetragVon == DateTime.MinValue || _datumBetragVon != value)
					{
                        BeginEdit<Leben>("DatumBetragVon");
						if (value != null)
						{
							if (value < PocoBase.MinPocoDate)
							{
								value = PocoBase.MinPocoDate;
							}
							else if (value > PocoBase.MaxPocoDate)
							{
								value = PocoBase.MaxPocoDate; 
							}
						}
						_datumBetragVon = value;
                        OnPropertyChanged(null, "DatumBetragVon");
					}
            }
		}
		// DatumBetragVon

		private DateTime? _datumBetragBis;
		public virtual DateTime? DatumBetragBis
		{
			// Nullable field access
			get { return _datumBetragBis; }
			set { if (_datumBetragBis == DateTime.MinValue || _datumBetragBis != value)
					{
                        BeginEdit<Leben>("DatumBetragBis");
						if (value != null)
						{
							if (value < PocoBase.MinPocoDate)
							{
								value = PocoBase.MinPocoDate;
							}
							else if (value > PocoBase.MaxPocoDate)
							{
								value = PocoBase.MaxPocoDate; 
							}
						}
						_datumBetragBis = value;
                        OnPropertyChanged(null, "DatumBetragBis");
					}
            }
		}
		// DatumBetragBis

		private decimal? _disagioDEM;
		public virtual decimal? DisagioDEM
		{
			// Nullable field access
			get { return _disagioDEM; }
			set { if (_disagioDEM != value)
					{
                        BeginEdit<Leben>("DisagioDEM");
						_disagioDEM = value;
                        OnPropertyChanged(null, "DisagioDEM");
					}
            }
		}
		// DisagioDEM

		private decimal? _disagioProz;
		public virtual decimal? DisagioProz
		{
			// Nullable field access
			get { return _disagioProz; }
			set { if (_disagioProz != value)
					{
                        BeginEdit<Leben>("DisagioProz");
						_disagioProz = value;
                        OnPropertyChanged(null, "DisagioProz");
					}
            }
		}
		// DisagioProz

		private bool? _disagioMitFinanz;
		public virtual bool? DisagioMitFinanz
		{
			// Nullable field access
			get { return _disagioMitFinanz; }
			set { if (_disagioMitFinanz != value)
					{
                        BeginEdit<Leben>("DisagioMitFinanz");
						_disagioMitFinanz = value;
                        OnPropertyChanged(null, "DisagioMitFinanz");
					}
            }
		}
		// DisagioMitFinanz

		private bool? _kontengebMitFin;
		public virtual bool? KontengebMitFin
		{
			// Nullable field access
			get { return _kontengebMitFin; }
			set { if (_kontengebMitFin != value)
					{
                        BeginEdit<Leben>("KontengebMitFin");
						_kontengebMitFin = value;
                        OnPropertyChanged(null, "KontengebMitFin");
					}
            }
		}
		// KontengebMitFin

		private decimal? _kontoFuehrungsgebuehr;
		public virtual decimal? KontoFuehrungsgebuehr
		{
			// Nullable field access
			get { return _kontoFuehrungsgebuehr; }
			set { if (_kontoFuehrungsgebuehr != value)
					{
                        BeginEdit<Leben>("KontoFuehrungsgebuehr");
						_kontoFuehrungsgebuehr = value;
                        OnPropertyChanged(null, "KontoFuehrungsgebuehr");
					}
            }
		}
		// KontoFuehrungsgebuehr

		private bool? _kreditgebMitFinanz;
		public virtual bool? KreditgebMitFinanz
		{
			// Nullable field access
			get { return _kreditgebMitFinanz; }
			set { if (_kreditgebMitFinanz != value)
					{
                        BeginEdit<Leben>("KreditgebMitFinanz");
						_kreditgebMitFinanz = value;
                        OnPropertyChanged(null, "KreditgebMitFinanz");
					}
            }
		}
		// KreditgebMitFinanz

		private decimal? _kreditGebuehrDEM;
		public virtual decimal? KreditGebuehrDEM
		{
			// Nullable field access
			get { return _kreditGebuehrDEM; }
			set { if (_kreditGebuehrDEM != value)
					{
                        BeginEdit<Leben>("KreditGebuehrDEM");
						_kreditGebuehrDEM = value;
                        OnPropertyChanged(null, "KreditGebuehrDEM");
					}
            }
		}
		// KreditGebuehrDEM

		private decimal? _kreditGebuehrProz;
		public virtual decimal? KreditGebuehrProz
		{
			// Nullable field access
			get { return _kreditGebuehrProz; }
			set { if (_kreditGebuehrProz != value)
					{
                        BeginEdit<Leben>("KreditGebuehrProz");
						_kreditGebuehrProz = value;
                        OnPropertyChanged(null, "KreditGebuehrProz");
					}
            }
		}
		// KreditGebuehrProz

		private decimal? _bereitstellungsZinsen;
		public virtual decimal? BereitstellungsZinsen
		{
			// Nullable field access
			get { return _bereitstellungsZinsen; }
			set { if (_bereitstellungsZinsen != value)
					{
                        BeginEdit<Leben>("BereitstellungsZinsen");
						_bereitstellungsZinsen = value;
                        OnPropertyChanged(null, "BereitstellungsZinsen");
					}
            }
		}
		// BereitstellungsZinsen

		private int? _zinsfreieMonate;
		public virtual int? ZinsfreieMonate
		{
			// Nullable field access
			get { return _zinsfreieMonate; }
			set { if (_zinsfreieMonate != value)
					{
                        BeginEdit<Leben>("ZinsfreieMonate");
						_zinsfreieMonate = value;
                        OnPropertyChanged(null, "ZinsfreieMonate");
					}
            }
		}
		// ZinsfreieMonate

		private decimal? _teilZuschlag;
		public virtual decimal? TeilZuschlag
		{
			// Nullable field access
			get { return _teilZuschlag; }
			set { if (_teilZuschlag != value)
					{
                        BeginEdit<Leben>("TeilZuschlag");
						_teilZuschlag = value;
                        OnPropertyChanged(null, "TeilZuschlag");
					}
            }
		}
		// TeilZuschlag

		private decimal? _teilZinsZuschlag;
		public virtual decimal? TeilZinsZuschlag
		{
			// Nullable field access
			get { return _teilZinsZuschlag; }
			set { if (_teilZinsZuschlag != value)
					{
                        BeginEdit<Leben>("TeilZinsZuschlag");
						_teilZinsZuschlag = value;
                        OnPropertyChanged(null, "TeilZinsZuschlag");
					}
            }
		}
		// TeilZinsZuschlag

		private bool? _abloesung;
		public virtual bool? Abloesung
		{
			// Nullable field access
			get { return _abloesung; }
			set { if (_abloesung != value)
					{
                        BeginEdit<Leben>("Abloesung");
						_abloesung = value;
                        OnPropertyChanged(null, "Abloesung");
					}
            }
		}
		// Abloesung

		private int? _abloeseDBID;
		public virtual int? AbloeseDBID
		{
			// Nullable field access
			get { return _abloeseDBID; }
			set { if (_abloeseDBID != value)
					{
                        BeginEdit<Leben>("AbloeseDBID");
						_abloeseDBID = value;
                        OnPropertyChanged(null, "AbloeseDBID");
					}
            }
		}
		// AbloeseDBID

		private int? _abloeseTyp;
		public virtual int? AbloeseTyp
		{
			// Nullable field access
			get { return _abloeseTyp; }
			set { if (_abloeseTyp != value)
					{
                        BeginEdit<Leben>("AbloeseTyp");
						_abloeseTyp = value;
                        OnPropertyChanged(null, "AbloeseTyp");
					}
            }
		}
		// AbloeseTyp

		private string _verwendungszweck;
		public const int CVerwendungszweckMaxLength = 255;
		/// <summary>
		/// DB: varchar - size: 255
		/// </summary>
		public virtual string Verwendungszweck
		{
			get { return _verwendungszweck; }
			set { if (_verwendungszweck != value)
					{
                        BeginEdit<Leben>("Verwendungszweck");
						CheckStringLength(VerwendungszweckMaxLength, ref value, "Verwendungszweck");
						_verwendungszweck = value;
                        OnPropertyChanged(null, "Verwendungszweck");
					}
            }
		}
		
		public int VerwendungszweckMaxLength
		{
			get
			{
				return 255;
			}
		}

		/// <summary>
		/// Assign a string and cuts it, if neccessary. Returns true if cut happened, otherwise false.
		/// CVerwendungszweckMaxLength - It is not checked, if this exceeds the max. allowed bytes for the string!
		/// </summary>
		public bool SetVerwendungszweckSafe(string newContent)
		{
			return SetVerwendungszweckSafe(newContent, false);
		}

		/// <summary>
		/// Assign a string and cut it, if neccessary. Returns true if cut happened, otherwise false.
		/// CVerwendungszweckMaxLength - It is not checked, if this exceeds the max. allowed bytes for the string!
		/// </summary>
		/// <param name="newContent">New Verwendungszweck</param>
		/// <param name="exceptOnCut">If true, an exception is thrown, otherwise not.</param>
		/// <exception cref="StringPropertyToLongException"/>
		public bool SetVerwendungszweckSafe(string newContent, bool exceptOnCut)
		{
			bool cut;
			string result = Rendazo.Utils.Classes.Utils.CutStringToLength(newContent, CVerwendungszweckMaxLength, out cut);
	        
			if (cut && exceptOnCut)
			{
				throw new StringPropertyToLongException(){PropertyName = Verwendungszweck, MaxLength = CVerwendungszweckMaxLength};
			}
        
			Verwendungszweck = result;
			return cut;
		}

		private string _infos;
		/// <summary>
		/// DB: varchar - size: 2147483647
		/// </summary>
		public virtual string Infos
		{
			get { return _infos; }
			set { if (_infos != value)
					{
                        BeginEdit<Leben>("Infos");
						_infos = value;
                        OnPropertyChanged(null, "Infos");
					}
            }
		}
		
		/// <summary>
		/// Assigns a string. No need to cut it (nchar based). Returns always false.
		/// </summary>
		public bool SetInfosSafe(string newContent)
		{
			return SetInfosSafe(newContent, false);
		}

		/// <summary>
		/// Assignes a string. No need to cut it (nchar based). Returns always false.
		/// </summary>
		/// <param name="newContent">New Infos</param>
		/// <param name="exceptOnCut">Not used (no checking performed)</param>
		public bool SetInfosSafe(string newContent, bool exceptOnCut)
		{
			Infos = newContent;
			return false;
		}

		private string _notizen;
		/// <summary>
		/// DB: varchar - size: 2147483647
		/// </summary>
		public virtual string Notizen
		{
			get { return _notizen; }
			set { if (_notizen != value)
					{
                        BeginEdit<Leben>("Notizen");
						_notizen = value;
                        OnPropertyChanged(null, "Notizen");
					}
            }
		}
		
		/// <summary>
		/// Assigns a string. No need to cut it (nchar based). Returns always false.
		/// </summary>
		public bool SetNotizenSafe(string newContent)
		{
			return SetNotizenSafe(newContent, false);
		}

		/// <summary>
		/// Assignes a string. No need to cut it (nchar based). Returns always false.
		/// </summary>
		/// <param name="newContent">New Notizen</param>
		/// <param name="exceptOnCut">Not used (no checking performed)</param>
		public bool SetNotizenSafe(string newContent, bool exceptOnCut)
		{
			Notizen = newContent;
			return false;
		}

		private bool? _bereitZinsAt;
		public virtual bool? BereitZinsAt
		{
			// Nullable field access
			get { return _bereitZinsAt; }
			set { if (_bereitZinsAt != value)
					{
                        BeginEdit<Leben>("BereitZinsAt");
						_bereitZinsAt = value;
                        OnPropertyChanged(null, "BereitZinsAt");
					}
            }
		}
		// BereitZinsAt

		private decimal? _zinsNachFest;
		public virtual decimal? ZinsNachFest
		{
			// Nullable field access
			get { return _zinsNachFest; }
			set { if (_zinsNachFest != value)
					{
                        BeginEdit<Leben>("ZinsNachFest");
						_zinsNachFest = value;
                        OnPropertyChanged(null, "ZinsNachFest");
					}
            }
		}
		// ZinsNachFest

		private int? _dynJahre;
		public virtual int? DynJahre
		{
			// Nullable field access
			get { return _dynJahre; }
			set { if (_dynJahre != value)
					{
                        BeginEdit<Leben>("DynJahre");
						_dynJahre = value;
                        OnPropertyChanged(null, "DynJahre");
					}
            }
		}
		// DynJahre

		private decimal? _dynProzent;
		public virtual decimal? DynProzent
		{
			// Nullable field access
			get { return _dynProzent; }
			set { if (_dynProzent != value)
					{
                        BeginEdit<Leben>("DynProzent");
						_dynProzent = value;
                        OnPropertyChanged(null, "DynProzent");
					}
            }
		}
		// DynProzent

		private decimal? _beitragSofort;
		public virtual decimal? BeitragSofort
		{
			// Nullable field access
			get { return _beitragSofort; }
			set { if (_beitragSofort != value)
					{
                        BeginEdit<Leben>("BeitragSofort");
						_beitragSofort = value;
                        OnPropertyChanged(null, "BeitragSofort");
					}
            }
		}
		// BeitragSofort

		private byte[] _sSMA_TimeStamp;
		public virtual byte[] SSMA_TimeStamp
		{
			get { return _sSMA_TimeStamp; }
			// Byte arrays are compared by their contents, so an equal copy of the row version does
			// not mark the entity as edited.
			set { if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(_sSMA_TimeStamp, value))
					{
                        BeginEdit<Leben>("SSMA_TimeStamp");
						_sSMA_TimeStamp = value;
                        OnPropertyChanged(null, "SSMA_TimeStamp");
					}
            }
		}
		#endregion property fields

		public const string CFieldLebensID = "LebensID";
		
		public const string CFieldFPlanID = "FPlanID";
		
		public const string CFieldBezeichnung = "Bezeichnung";
		
		public const string CFieldInstitut = "Institut";
		
		public const string CFieldNominalBetrag = "NominalBetrag";
		
		public const string CFieldNominalZins = "NominalZins";
		
		public const string CFieldDatumAuszahlung = "DatumAuszahlung";
		
		public const string CFieldLaufZeit = "LaufZeit";
		
		public const string CFieldDatumVertragEnde = "DatumVertragEnde";
		
		public const string CFieldDatumStart = "DatumStart";
		
		public const string CFieldVMNTermin = "VMNTermin";
		
		public const string CFieldTermin = "Termin";
		
		public const string CFieldZinsFestSchreibung = "ZinsFestSchreibung";
		
		public const string CFieldBeitragsBetrag = "BeitragsBetrag";
		
		public const string CFieldBeitragZahlungen = "BeitragZahlungen";
		
		public const string CFieldDatumBetragVon = "DatumBetragVon";
		
		public const string CFieldDatumBetragBis = "DatumBetragBis";
		
		public const string CFieldDisagioDEM = "DisagioDEM";
		
		public const string CFieldDisagioProz = "DisagioProz";
		
		public const string CFieldDisagioMitFinanz = "DisagioMitFinanz";
		
		public const string CFieldKontengebMitFin = "KontengebMitFin";
		
		public const string CFieldKontoFuehrungsgebuehr = "KontoFuehrungsgebuehr";
		
		public const string CFieldKreditgebMitFinanz = "KreditgebMitFinanz";
		
		public const string CFieldKreditGebuehrDEM = "KreditGebuehrDEM";
		
		public const string CFieldKreditGebuehrProz = "KreditGebuehrProz";
		
		public const string CFieldBereitstellungsZinsen = "BereitstellungsZinsen";
		
		public const string CFieldZinsfreieMonate = "ZinsfreieMonate";
		
		public const string CFieldTeilZuschlag = "TeilZuschlag";
		
		public const string CFieldTeilZinsZuschlag = "TeilZinsZuschlag";
		
		public const string CFieldAbloesung = "Abloesung";
		
		public const string CFieldAbloeseDBID = "AbloeseDBID";
		
		public const string CFieldAbloeseTyp = "AbloeseTyp";
		
		public const string CFieldVerwendungszweck = "Verwendungszweck";
		
		public const string CFieldInfos = "Infos";
		
		public const string CFieldNotizen = "Notizen";
		
		public const string CFieldBereitZinsAt = "BereitZinsAt";
		
		public const string CFieldZinsNachFest = "ZinsNachFest";
		
		public const string CFieldDynJahre = "DynJahre";
		
		public const string CFieldDynProzent = "DynProzent";
		
		public const string CFieldBeitragSofort = "BeitragSofort";
		
		public const string CFieldSSMA_TimeStamp = "SSMA_TimeStamp";
		

		#region Navigation properties (only single value)

		private bool lockFPlanMaster;
		private FPlanMaster _fPlanMaster;

		#endregion Navigation properties (only single value)

		/// <summary>
		/// Holds a FixupCollection of LebensFoerder entities. The FK is the LebensID, which forms the (1:n) relation.
		/// </summary>
		private FixupCollection<LebensFoerder> _lebensFoerders;

		private bool _settingFK;

		public static int IdxLebensID

          {
               get;
               private set;
          }
		
		public static int IdxFPlanID

          {
               get;
               private set;
          }
		
		public static int IdxBezeichnung

          {
               get;
               private set;
          }
		
		public static int IdxInstitut

          {
               get;
               private set;
          }
		
		public static int IdxNominalBetrag

          {
               get;
               private set;
          }
		
		public static int IdxNominalZins

          {
               get;
               private set;
          }
		
		public static int IdxDatumAuszahlung

          {
               get;
               private set;
          }
		
		public static int IdxLaufZeit

          {
               get;
               private set;
          }
		
		public static int IdxDatumVertragEnde

          {
               get;
               private set;
          }
		
		public static int IdxDatumStart

          {
               get;
               private set;
          }
		
		public static int IdxVMNTermin

          {
               get;
               private set;
          }
		
		public static int IdxTermin

          {
               get;
               private set;
          }
		
		public static int IdxZinsFestSchreibung

          {
               get;
               private set;
          }
		
		public static int IdxBeitragsBetrag

          {
               get;
               private set;
          }
		
		public static int IdxBeitragZahlungen

          {
               get;
               private set;
          }
		
		public static int IdxDatumBetragVon

          {
               get;
               private set;
          }
		
		public static int IdxDatumBetragBis

          {
               get;
               private set;
          }
		
		public static int IdxDisagioDEM

          {
               get;
               private set;
          }
		
		public static int IdxDisagioProz

          {
               get;
               private set;
          }
		
		public static int IdxDisagioMitFinanz

          {
               get;
               private set;
          }
		
		public static int IdxKontengebMitFin

          {
               get;
               private set;
          }
		
		public static int IdxKontoFuehrungsgebuehr

          {
               get;
               private set;
          }
		
		public static int IdxKreditgebMitFinanz

          {
               get;
               private set;
          }
		
		public static int IdxKreditGebuehrDEM

          {
               get;
               private set;
          }
		
		public static int IdxKreditGebuehrProz

          {
               get;
               private set;
          }
		
		public static int IdxBereitstellungsZinsen

          {
               get;
               private set;
          }
		
		public static int IdxZinsfreieMonate

          {
               get;
               private set;
          }
		
		public static int IdxTeilZuschlag

          {
               get;
               private set;
          }
		
		public static int IdxTeilZinsZuschlag

          {
               get;
               private set;
          }
		
		public static int IdxAbloesung

          {
               get;
               private set;
          }
		
		public static int IdxAbloeseDBID

          {
               get;
               private set;
          }
		
		public static int IdxAbloeseTyp

          {
               get;
               private set;
          }
		
		public static int IdxVerwendungszweck

          {
               get;
               private set;
          }
		
		public static int IdxInfos

          {
               get;
               private set;
          }
		
		public static int IdxNotizen

          {
               get;
               private set;
          }
		
		public static int IdxBereitZinsAt

          {
               get;
               private set;
          }
		
		public static int IdxZinsNachFest

          {
               get;
               private set;
          }
		
		public static int IdxDynJahre

          {
               get;
               private set;
          }
		
		public static int IdxDynProzent

          {
               get;
               private set;
          }
		
		public static int IdxBeitragSofort

          {
               get;
               private set;
          }
		
		public static int IdxSSMA_TimeStamp

          {
               get;
               private set;
          }
		

		/// <summary>
		/// Holds the dictionary of all database column names and its ordinals.
		/// </summary>
		public static Dictionary<string, int> CFieldIdxDict
          {
               get;
               private set;
          }

		#region CreatePoco

		/// <summary>
		/// Create a poco from the concrete type (Poco class). To be used for copying.
		/// </summary>
		/// <returns>New poco instance (Poco).</returns>
		protected override PocoBase CreatePoco()
		{
			return new Leben();
		}

		/// <summary>
		/// Restores the state of the instance by assigning _state and performing other necessary actions.
		/// </summary>
		public override void RestorePocoState()
		{
			base.RestorePocoState();
			//Navigation (single) properties
			_fPlanMaster = null;

			// navigation sets
			_lebensFoerders = null;
		}

		#endregion CreatePoco

		#region RowVersion (DB: rowversion, timestamp)

		protected override UInt64 GetRowVersion()
		{
			// The rowversion bytes are converted to a number, which the base class uses for
			// concurrency checks.
			return ConvertByteArrayToUInt64(SSMA_TimeStamp);
		}

		protected override void SetRowVersion(UInt64 rowVersion)
		{
			SSMA_TimeStamp = ConvertUInt64ToByteArray(rowVersion);
		}

		#endregion RowVersion (DB: rowversion, timestamp)


		/// <summary>
		/// Is called if from 1:n the n side should be deleted. The 1:n property should be deleted,
		/// before the 1 side calls the Delete method of the respective repository, otherwise the foreign
		/// key should be constrained to not null and delete action to no action.
		/// </summary>
		public override void ResetDependendSets()
		{
			base.ResetDependendSets();
			FPlanMaster fPlanMaster = FPlanMaster;
			if (fPlanMaster != null)
			{
				// The plan's cached Lebens collection is dropped, so it reloads without this
				// entity.
				fPlanMaster.ResetLebens();
			}
		}

		/// <summary>
		/// Copy the content of the instance to the destination.
		/// </summary>
		/// <param name="destination">Used as copy target.</param>
		public override void CopyTo(IPocoBase destination)
		{
			Leben typedDestination = destination as Leben;

			// Only the scalar fields are copied. The navigation caches and the calculation cache
			// are left unchanged on the destination.
			if (!(destination is Leben))
			{
				throw new InvalidCastException();
			}

			typedDestination._lebensID = _lebensID;
			typedDestination._fPlanID = _fPlanID;
			typedDestination._bezeichnung = _bezeichnung;
			typedDestination._institut = _institut;
			typedDestination._nominalBetrag = _nominalBetrag;
			typedDestination._nominalZins = _nominalZins;
			typedDestination._datumAuszahlung = _datumAuszahlung;
			typedDestination._laufZeit = _laufZeit;
			typedDestination._datumVertragEnde = _datumVertragEnde;
			typedDestination._datumStart = _datumStart;
			typedDestination._vMNTermin = _vMNTermin;
			typedDestination._termin = _termin;
			typedDestination._zinsFestSchreibung = _zinsFestSchreibung;
			typedDestination._beitragsBetrag = _beitragsBetrag;
			typedDestination._beitragZahlungen = _beitragZahlungen;
			typedDestination._datumBetragVon = _datumBetragVon;
			typedDestination._datumBetragBis = _datumBetragBis;
			typedDestination._disagioDEM = _disagioDEM;
			typedDestination._disagioProz = _disagioProz;
			typedDestination._disagioMitFinanz = _disagioMitFinanz;
			typedDestination._kontengebMitFin = _kontengebMitFin;
			typedDestination._kontoFuehrungsgebuehr = _kontoFuehrungsgebuehr;
			typedDestination._kreditgebMitFinanz = _kreditgebMitFinanz;
			typedDestination._kreditGebuehrDEM = _kreditGebuehrDEM;
			typedDestination._kreditGebuehrProz = _kreditGebuehrProz;
			typedDestination._bereitstellungsZinsen = _bereitstellungsZinsen;
			typedDestination._zinsfreieMonate = _zinsfreieMonate;
			typedDestination._teilZuschlag = _teilZuschlag;
			typedDestination._teilZinsZuschlag = _teilZinsZuschlag;
			typedDestination._abloesung = _abloesung;
			typedDestination._abloeseDBID = _abloeseDBID;
			typedDestination._abloeseTyp = _abloeseTyp;
			typedDestination._verwendungszweck = _verwendungszweck;
			typedDestination._infos = _infos;
			typedDestination._notizen = _notizen;
			typedDestination._bereitZinsAt = _bereitZinsAt;
			typedDestination._zinsNachFest = _zinsNachFest;
			typedDestination._dynJahre = _dynJahre;
			typedDestination._dynProzent = _dynProzent;
			typedDestination._beitragSofort = _beitragSofort;
			typedDestination._sSMA_TimeStamp = _sSMA_TimeStamp;
		}

		#region Field Ordinals

		/// <summary>
		/// Initializes the dictionary with the respective database table column name and its ordinal (that is the index, provided by a reader). 
		/// </summary>
		/// <param name="reader">Initialized reader (command executed, after IDataReader::Read()). 
		/// Usually not needed, but added to be consitent with the concrete type.</param>
		protected override void InitFieldIdxDict(DbDataReader reader)
		{
			// The ordinals are static and are read only from the first reader. Every later reader
			// must return the columns in the same order. The cleanup delegate clears only the
			// dictionary, so the Idx values stay set.
			if (CFieldIdxDict != null)
			{
				// Dictionary already initialized.
				return;
			}

			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			// Use class cleanup at a central location here. Set a delegate to cleanup the dictionary.
			PocoBase.CleanupList.Add(delegate { CFieldIdxDict = null; });
			CFieldIdxDict = new Dictionary<string, int>();

			IdxLebensID = reader.GetOrdinal(CFieldLebensID);
			CFieldIdxDict.Add(CFieldLebensID, IdxLebensID);
			
			IdxFPlanID = reader.GetOrdinal(CFieldFPlanID);
			CFieldIdxDict.Add(CFieldFPlanID, IdxFPlanID);
			
			IdxBezeichnung = reader.GetOrdinal(CFieldBezeichnung);
			CFieldIdxDict.Add(CFieldBezeichnung, IdxBezeichnung);
			
			IdxInstitut = reader.GetOrdinal(CFieldInstitut);
			CFieldIdxDict.Add(CFieldInstitut, IdxInstitut);
			
			IdxNominalBetrag = reader.GetOrdinal(CFieldNominalBetrag);
			CFieldIdxDict.Add(CFieldNominalBetrag, IdxNominalBetrag);
			
			IdxNominalZins = reader.GetOrdinal(CFieldNominalZins);
			CFieldIdxDict.Add(CFieldNominalZins, IdxNominalZins);
			
			IdxDatumAuszahlung = reader.GetOrdinal(CFieldDatumAuszahlung);
			CFieldIdxDict.Add(CFieldDatumAuszahlung, IdxDatumAuszahlung);
			
			IdxLaufZeit = reader.GetOrdinal(CFieldLaufZeit);
			CFieldIdxDict.Add(CFieldLaufZeit, IdxLaufZeit);
			
			IdxDatumVertragEnde = reader.GetOrdinal(CFieldDatumVertragEnde);
			CFieldIdxDict.Add(CFieldDatumVertragEnde, IdxDatumVertragEnde);
			
			IdxDatumStart = reader.GetOrdinal(CFieldDatumStart);
			CFieldIdxDict.Add(CFieldDatumStart, IdxDatumStart);
			
			IdxVMNTermin = reader.GetOrdinal(CFieldVMNTermin);
			CFieldIdxDict.Add(CFieldVMNTermin, IdxVMNTermin);
			
			IdxTermin = reader.GetOrdinal(CFieldTermin);
			CFieldIdxDict.Add(CFieldTermin, IdxTermin);
			
			IdxZinsFestSchreibung = reader.GetOrdinal(CFieldZinsFestSchreibung);
			CFieldIdxDict.Add(CFieldZinsFestSchreibung, IdxZinsFestSchreibung);
			
			IdxBeitragsBetrag = reader.GetOrdinal(CFieldBeitragsBetrag);
			CFieldIdxDict.Add(CFieldBeitragsBetrag, IdxBeitragsBetrag);
			
			IdxBeitragZahlungen = reader.GetOrdinal(CFieldBeitragZahlungen);
			CFieldIdxDict.Add(CFieldBeitragZahlungen, IdxBeitragZahlungen);
			
			IdxDatumBetragVon = reader.GetOrdinal(CFieldDatumBetragVon);
			CFieldIdxDict.Add(CFieldDatumBetragVon, IdxDatumBetragVon);
			
			IdxDatumBetragBis = reader.GetOrdinal(CFieldDatumBetragBis);
			CFieldIdxDict.Add(CFieldDatumBetragBis, IdxDatumBetragBis);
			
			IdxDisagioDEM = reader.GetOrdinal(CFieldDisagioDEM);
			CFieldIdxDict.Add(CFieldDisagioDEM, IdxDisagioDEM);
			
			IdxDisagioProz = reader.GetOrdinal(CFieldDisagioProz);
			CFieldIdxDict.Add(CFieldDisagioProz, IdxDisagioProz);
			
			IdxDisagioMitFinanz = reader.GetOrdinal(CFieldDisagioMitFinanz);
			CFieldIdxDict.Add(CFieldDisagioMitFinanz, IdxDisagioMitFinanz);
			
			IdxKontengebMitFin = reader.GetOrdinal(CFieldKontengebMitFin);
			CFieldIdxDict.Add(CFieldKontengebMitFin, IdxKontengebMitFin);
			
			IdxKontoFuehrungsgebuehr = reader.GetOrdinal(CFieldKontoFuehrungsgebuehr);
			CFieldIdxDict.Add(CFieldKontoFuehrungsgebuehr, IdxKontoFuehrungsgebuehr);
			
			IdxKreditgebMitFinanz = reader.GetOrdinal(CFieldKreditgebMitFinanz);
			CFieldIdxDict.Add(CFieldKreditgebMitFinanz, IdxKreditgebMitFinanz);
			
			IdxKreditGebuehrDEM = reader.GetOrdinal(CFieldKreditGebuehrDEM);
			CFieldIdxDict.Add(CFieldKreditGebuehrDEM, IdxKreditGebuehrDEM);
			
			IdxKreditGebuehrProz = reader.GetOrdinal(CFieldKreditGebuehrProz);
			CFieldIdxDict.Add(CFieldKreditGebuehrProz, IdxKreditGebuehrProz);
			
			IdxBereitstellungsZinsen = reader.GetOrdinal(CFieldBereitstellungsZinsen);
			CFieldIdxDict.Add(CFieldBereitstellungsZinsen, IdxBereitstellungsZinsen);
			
			IdxZinsfreieMonate = reader.GetOrdinal(CFieldZinsfreieMonate);
			CFieldIdxDict.Add(CFieldZinsfreieMonate, IdxZinsfreieMonate);
			
			IdxTeilZuschlag = reader.GetOrdinal(CFieldTeilZuschlag);
			CFieldIdxDict.Add(CFieldTeilZuschlag, IdxTeilZuschlag);
			
			IdxTeilZinsZuschlag = reader.GetOrdinal(CFieldTeilZinsZuschlag);
			CFieldIdxDict.Add(CFieldTeilZinsZuschlag, IdxTeilZinsZuschlag);
			
			IdxAbloesung = reader.GetOrdinal(CFieldAbloesung);
			CFieldIdxDict.Add(CFieldAbloesung, IdxAbloesung);
			
			IdxAbloeseDBID = reader.GetOrdinal(CFieldAbloeseDBID);
			CFieldIdxDict.Add(CFieldAbloeseDBID, IdxAbloeseDBID);
			
			IdxAbloeseTyp = reader.GetOrdinal(CFieldAbloeseTyp);
			CFieldIdxDict.Add(CFieldAbloeseTyp, IdxAbloeseTyp);
			
			IdxVerwendungszweck = reader.GetOrdinal(CFieldVerwendungszweck);
			CFieldIdxDict.Add(CFieldVerwendungszweck, IdxVerwendungszweck);
			
			IdxInfos = reader.GetOrdinal(CFieldInfos);
			CFieldIdxDict.Add(CFieldInfos, IdxInfos);
			
			IdxNotizen = reader.GetOrdinal(CFieldNotizen);
			CFieldIdxDict.Add(CFieldNotizen, IdxNotizen);
			
			IdxBereitZinsAt = reader.GetOrdinal(CFieldBereitZinsAt);
			CFieldIdxDict.Add(CFieldBereitZinsAt, IdxBereitZinsAt);
			
			IdxZinsNachFest = reader.GetOrdinal(CFieldZinsNachFest);
			CFieldIdxDict.Add(CFieldZinsNachFest, IdxZinsNachFest);
			
			IdxDynJahre = reader.GetOrdinal(CFieldDynJahre);
			CFieldIdxDict.Add(CFieldDynJahre, IdxDynJahre);
			
			IdxDynProzent = reader.GetOrdinal(CFieldDynProzent);
			CFieldIdxDict.Add(CFieldDynProzent, IdxDynProzent);
			
			IdxBeitragSofort = reader.GetOrdinal(CFieldBeitragSofort);
			CFieldIdxDict.Add(CFieldBeitragSofort, IdxBeitragSofort);
			
			IdxSSMA_TimeStamp = reader.GetOrdinal(CFieldSSMA_TimeStamp);
			CFieldIdxDict.Add(CFieldSSMA_TimeStamp, IdxSSMA_TimeStamp);
		}

		/// <summary>
		/// Gets the concrete dictionary.
		/// </summary>
		/// <returns>The dictionary.</returns>
		protected override Dictionary<string, int> GetFieldIdxDict()
		{
			return CFieldIdxDict;
		}

		/// <summary>
		/// Loads the fields from the column's values.
		/// </summary>
		/// <param name="reader">Initialized reader (command executed, after IDataReader::Read()).</param>
		protected override void InternalLoadDataFromReader(DbDataReader reader)
		{
			if (CFieldIdxDict == null)
			{
				InitFieldIdxDict(reader);
			}

			PocoDataReader pocoReader = new PocoDataReader(reader);
			pocoReader.SetValue(ref _lebensID, IdxLebensID);
			pocoReader.SetValue(ref _fPlanID, IdxFPlanID);
			pocoReader.SetValue(ref _bezeichnung, IdxBezeichnung);
			pocoReader.SetValue(ref _institut, IdxInstitut);
			pocoReader.SetValue(ref _nominalBetrag, IdxNominalBetrag);
			pocoReader.SetValue(ref _nominalZins, IdxNominalZins);
			pocoReader.SetValue(ref _datumAuszahlung, IdxDatumAuszahlung);
			pocoReader.SetValue(ref _laufZeit, IdxLaufZeit);
			pocoReader.SetValue(ref _datumVertragEnde, IdxDatumVertragEnde);
			pocoReader.SetValue(ref _datumStart, IdxDatumStart);
			pocoReader.SetValue(ref _vMNTermin, IdxVMNTermin);
			pocoReader.SetValue(ref _termin, IdxTermin);
			pocoReader.SetValue(ref _zinsFestSchreibung, IdxZinsFestSchreibung);
			pocoReader.SetValue(ref _beitragsBetrag, IdxBeitragsBetrag);
			pocoReader.SetValue(ref _beitragZahlungen, IdxBeitragZahlungen);
			pocoReader.SetValue(ref _datumBetragVon, IdxDatumBetragVon);
			pocoReader.SetValue(ref _datumBetragBis, IdxDatumBetragBis);
			pocoReader.SetValue(ref _disagioDEM, IdxDisagioDEM);
			pocoReader.SetValue(ref _disagioProz, IdxDisagioProz);
			pocoReader.SetValue(ref _disagioMitFinanz, IdxDisagioMitFinanz);
			pocoReader.SetValue(ref _kontengebMitFin, IdxKontengebMitFin);
			pocoReader.SetValue(ref _kontoFuehrungsgebuehr, IdxKontoFuehrungsgebuehr);
			pocoReader.SetValue(ref _kreditgebMitFinanz, IdxKreditgebMitFinanz);
			pocoReader.SetValue(ref _kreditGebuehrDEM, IdxKreditGebuehrDEM);
			pocoReader.SetValue(ref _kreditGebuehrProz, IdxKreditGebuehrProz);
			pocoReader.SetValue(ref _bereitstellungsZinsen, IdxBereitstellungsZinsen);
			pocoReader.SetValue(ref _zinsfreieMonate, IdxZinsfreieMonate);
			pocoReader.SetValue(ref _teilZuschlag, IdxTeilZuschlag);
			pocoReader.SetValue(ref _teilZinsZuschlag, IdxTeilZinsZuschlag);
			pocoReader.SetValue(ref _abloesung, IdxAbloesung);
			pocoReader.SetValue(ref _abloeseDBID, IdxAbloeseDBID);
			pocoReader.SetValue(ref _abloeseTyp, IdxAbloeseTyp);
			pocoReader.SetValue(ref _verwendungszweck, IdxVerwendungszweck);
			pocoReader.SetValue(ref _infos, IdxInfos);
			pocoReader.SetValue(ref _notizen, IdxNotizen);
			pocoReader.SetValue(ref _bereitZinsAt, IdxBereitZinsAt);
			pocoReader.SetValue(ref _zinsNachFest, IdxZinsNachFest);
			pocoReader.SetValue(ref _dynJahre, IdxDynJahre);
			pocoReader.SetValue(ref _dynProzent, IdxDynProzent);
			pocoReader.SetValue(ref _beitragSofort, IdxBeitragSofort);
			pocoReader.SetValue(ref _sSMA_TimeStamp, IdxSSMA_TimeStamp);
		}

		#endregion Field Ordinals

		#region Navigation lists

		// The methods (ResetLebensFoerders, get_LebensFoerders, FixupLebensFoerders) just below are for a 1:n (*:1) relation

		// The following methods below are 1:n (*:1)
		/// <summary>
		/// Resets the backing field of the navigation property _lebensFoerders.
		/// </summary>
		public void ResetLebensFoerders()
		{
			_lebensFoerders = null;
		}

		/// <summary>
		/// Returns true, if the navigation collection _lebensFoerders is already instantiated.
		/// </summary>
		public bool LebensFoerdersNotNull
		{
			get
			{
				return _lebensFoerders != null;
			}
		}

		// The methods (Preload, ResetLebensFoerders, get_LebensFoerders, FixupLebensFoerders) just below are for a 1:n (*:1) relation

		/// <summary>
		/// Gets the navigation collection _lebensFoerders. Creates the collection if neccessary, loads all related entities from the database, 
		/// fixes up existing entries in both directions.
		/// </summary>
		public virtual FixupCollection<LebensFoerder> LebensFoerders
		{
			get
			{
				if (_lebensFoerders == null)
				{
					FixupCollection<LebensFoerder> lebensFoerders = new FixupCollection<LebensFoerder>();

					if (UnitOfWork != null)
					{
						// get the repository
						IEntityRepository<LebensFoerder> repository = GetRepository<LebensFoerder>();

						if (HasId())
						{
							// Select all related rows by the FK.
							int id = GetId();
							// Saved rows are matched by foreign key alone. Unsaved rows still have
							// LebensID 0, so they are matched by their back reference instead.
							List<LebensFoerder> all = repository.Where(item => item.LebensID == id).ToList();

							// Fix up all loaded objects (aggregated m:n Load method)
							lebensFoerders.Load(all, true, true, all.Count);
						}
						else
						{
							// Select all related rows that are not yet saved.
							List<LebensFoerder> all = repository.Where(item => item.LebensID == 0 && item.Leben == this).ToList();

							// Fix up all loaded objects (aggregated m:n Load method)
							lebensFoerders.Load(all, true, true, all.Count);
						}
					}

					// Register an event handler used for fixup
					lebensFoerders.CollectionChanged += FixupLebensFoerders;
					_lebensFoerders = lebensFoerders;
				}

				return _lebensFoerders;
			}
		}

		#endregion Navigation lists

		#region Navigation properties (single valued)

		/// <summary>
		/// Gets/sets the navigation property fPlanMaster (1:n)Holds the corresponding FPlanMasterRepository object. A pocoobject is referencd by its FK. 
		/// This property is for the n side.
		/// </summary>
		public virtual FPlanMaster FPlanMaster
		{
			// 1:1, 1:n. For 1:1 one variant: n side fixup with 1:1 fixup.
			get
			{
				// Reloads from the repository only when the cached master is missing or no longer
				// matches FPlanID. The lock stops the setter's own read of this property from
				// reloading while it swaps values.
				if ((lockFPlanMaster == false) && (UnitOfWork != null) && ((_fPlanMaster == null) || (_fPlanMaster.FPlanMasterID != FPlanID)))
				{
					if (FPlanID == null)
					{
						this._fPlanMaster = null;
						return null;
					}
					else
					{
						int id = FPlanID.GetValueOrDefault();
						_fPlanMaster = GetRepository<FPlanMaster>().GetById(id);
					}
				}

				return _fPlanMaster;
			}

			set
			{
				// This reads through the getter, so it can load the current master from the
				// repository before it is replaced.
				FPlanMaster previousValue = this.FPlanMaster;
				if ((object)previousValue != (object)value)
				{
					lockFPlanMaster = true;
					try
					{
						BeginEdit<Leben>("");

						// apply
						_fPlanMaster = value;

						// fixup
						FixupFPlanMaster(previousValue);
						OnPropertyChanged(null, "FPlanMaster");
					}
					finally
					{
						lockFPlanMaster = false;
					}
				}
			}
		}

		public FPlanMaster PreloadFPlanMaster
		{
			get
			{
				return _fPlanMaster;

			}
			set
			{
				_fPlanMaster = value;

			}
		}

		#endregion Navigation properties (single valued)

		#region Preload and explicit load for navigation sets

		private void PreloadLebensFoerders(List<LebensFoerder> liste)
		{
			// Fix up all loaded objects (aggregated m:n Load method)
			var lebensFoerders = new FixupCollection<LebensFoerder>();
			// In this case the entries are loaded with a different first flag than in the lazy
			// getter, because preloading counts on the initial select having already done the
			// fixup.
			lebensFoerders.Load(liste, false, true, liste.Count);

			// Register an event handler used for fixup
			lebensFoerders.CollectionChanged += FixupLebensFoerders;
			_lebensFoerders = lebensFoerders;
		}

		/// <summary>
		/// Preloads all related entities for the navigation set LebensFoerders. Returns the number of loaded entities.
		/// Preloading assumes that fixup for the navigation sets is performed by the initial select.
		/// Note: Don't instantiate a poco object outside of a unit of work (IUnitOfWork).
		/// </summary>
		/// <param name="unitOfWork">The unit of work controlling the database (connection, transactions etc.).</param>
		/// <returns>The number of preloaded (LebensFoerder) entities related to this type (Leben).</returns>
		public static int PreloadLebensFoerders(IUnitOfWork unitOfWork)
		{
			PreloadDataAndNavProps<Leben, LebensFoerder, int?> preloadData = new PreloadDataAndNavProps<Leben, LebensFoerder, int?>();
			preloadData.UnitOfWork = unitOfWork;
			preloadData.NameMaster = "Leben";
			preloadData.NameDetail = "LebensFoerder";
			preloadData.NameOfSet = "LebensFoerders";
			preloadData.DetailMasterKey = (LebensFoerder detail) => detail.LebensID;

			preloadData.EqualFunc = (master, detail) => master.GetId() == detail.LebensID;
			// The greater-than comparison implies that masters and details are walked in key
			// order, as in a merge.
			preloadData.GreaterFunc = (master, detail) => master.GetId() > detail.LebensID;
			preloadData.DetailMasterKeyNotNull = (detail) => detail.LebensID != null;
			preloadData.SetNavPropFunc = (master, detail) => detail.PreloadLeben = master;
			preloadData.SetNavPropSetFunc = (master, details) => master.PreloadLebensFoerders(details);

			return preloadData.PreloadNavigationProperties();
		}

		/// <summary>
		/// Preloads data and sets all navigation sets in the Poco class Leben.
		/// </summary>
		public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
		{
			Leben.PreloadLebensFoerders(unitOfWork);
		}

		#endregion Preload and explicit load for navigation sets

		#region Fixup navigation properties

		/// <summary>
		/// The methods below are used for fixup (get_Details and FixupFPlanMaster). The 1:1 and 1:n handling is quite similar.
		/// </summary>
		protected void FixupFPlanMaster(FPlanMaster previousValue)
		{
			if (previousValue != null && previousValue.LebensNotNull)
			{
				previousValue.Lebens.Remove(this);
			}

			if (this.FPlanMaster != null)
			{
				this.FPlanMaster.Lebens.Add(this);

				// The foreign key follows the assigned master. Setting FPlanID here clears the
				// master only when the ids differ, and they match at this point.
				if (FPlanID != this.FPlanMaster.FPlanMasterID)
				{
					FPlanID = this.FPlanMaster.FPlanMasterID;
				}
			}
			else if (!_settingFK)
			{
				FPlanID = null;
			}
		}

		private void FixupLebensFoerders(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				// Items added to the collection get their back reference set here, so adding
				// through the list alone links an entry.
				foreach (LebensFoerder item in e.NewItems)
				{
					item.Leben = this;
				}
			}

			if (e.OldItems != null)
			{
				foreach (LebensFoerder item in e.OldItems)
				{
					// Only a back reference that still points here is cleared, so an entry that
					// has already moved to another owner stays linked to it.
					if (item.Leben == this)
					{
						item.Leben = null;
					}
				}
			}
		}

		#endregion Fixup navigation properties

		/// <summary>
		/// Is called if the poco is to be added to the repository. 
		/// </summary>
		public override void AddToRepository()
		{
			if (UnitOfWork != null) // We have the poco in memory, but not into the repository
			{
				IEntityRepository<Leben> repository = GetRepository<Leben>();
				if (repository != null)
				{
					repository.Add(this);
				}
			}
		}

		/// <summary>
		/// Is called before the poco is deleted, e.g. from the repository. 
		/// </summary>
		public override void UpdateNavPropsOnDelete()
		{
			base.UpdateNavPropsOnDelete();

			// single			
			FPlanMaster = null;

			// sets
			if (LebensFoerdersNotNull)
			{
				// Only a collection that is already loaded is emptied, so deleting does not load
				// entries from the database.
				foreach (LebensFoerder item in LebensFoerders.ToList())
				{
					LebensFoerders.Remove(item);
				}
			}
		}

		/// <summary>
		/// Returns the related entities for the navigation properties (single and sets). Useful for EF like entities graph traversal, yet not accesses the database. 
		/// </summary>
		/// <param name="type">Retrieve single or sets (only if not null) or both. For complete traversal the both value should be used.</param>
		/// <param name="skipNullSets">True: Sets, that are already null (not instantiadet) will be skipped. False: Sets will be instantiated.</param>
		/// <returns>Enumeration of related entities.</returns>
		public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
		{
			var ret = new List<ILinkedEntity>();

			// single relationships (well related…)
			if ((type == LinkedEntityType.All) || (type == LinkedEntityType.Parents))
			{
				// The master is listed only when the foreign key is set, and reading it can load
				// it from the repository.
				if (FPlanID != null)
				{
					ret.Add(new LinkedEntity { Entity = this.FPlanMaster, IsSet = false, Name = "FPlanMaster", Id = this.FPlanID, IdName = CFieldFPlanID });
				}
			}

			// sets (name collections)
			if ((type == LinkedEntityType.All) || (type == LinkedEntityType.Children))
			{
				// If skipNullSets is false, reading LebensFoerders can create the set and query
				// the repository.
				if (_lebensFoerders != null || !skipNullSets)
				{
					foreach (var item in this.LebensFoerders)
					{
						ret.Add(new LinkedEntity { Entity = item, IsSet = true, Name = "LebensFoerders" });
					}
				}
			}

			return ret;
		}
	}
}
