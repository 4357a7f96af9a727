/*
 * Holds one special repayment entry (date, amount, note, count, booking interval) for data
 * binding, raising PropertyChanged on edits. Its delete command does not remove the entry; it
 * raises Recalculate for the owner. The date is kept at or after a lower bound, and raising that
 * bound moves the date forward.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Rendazo.MeinGeld.Services.Base.Enums;
using Microsoft.Practices.Prism.Commands;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Classes
{
	public class Sondertilgung : INotifyPropertyChanged
	{
		private DateTime _datum;
		private DateTime _datumMin;
		private double _betrag;
		private string _bemerkung;
		private int _anzahl;
		private TBuchungsIntervall _periode;
		public event EventHandler<SondertilgungEventArgs> Recalculate;

		public DateTime Datum
		{
			get { return _datum; }
			set
			{
				// The check compares the requested value, not the clamped one. If the date already
				// sits at the minimum and an earlier date is set, it is clamped back to the same
				// minimum and still notifies.
				if (value == _datum)
					return;

				_datum = value;

				if (_datum < _datumMin)
					_datum = _datumMin;

				OnPropertyChanged("Datum");
			}
		}

		public DateTime DatumMin
		{
			get { return _datumMin; }
			set
			{
				if (_datumMin == value)
					return;
				_datumMin = value;

				// Goes through the Datum setter so listeners see the moved date; no notification
				// is raised for DatumMin itself.
				if (_datum < _datumMin)
					Datum = _datumMin;
			}
		}

		public double Betrag
		{
			get { return _betrag; }
			set
			{
				if (_betrag.Equals(value))
					return;
				_betrag = value;
				OnPropertyChanged("Betrag");
			}
		}

		public string Bemerkung
		{
			get { return _bemerkung; }
			set
			{
				_bemerkung = value;
				OnPropertyChanged("Bemerkung");
			}
		}

		public int Anzahl
		{
			get { return _anzahl; }
			set
			{
				_anzahl = value;
				OnPropertyChanged("Anzahl");
			}
		}

		public TBuchungsIntervall Periode
		{
			get { return _periode; }
			set
			{
				if (_periode == value)
					return;
				_periode = value;
				OnPropertyChanged("Periode");
			}
		}

		public DelegateCommand<Sondertilgung> LoescheSondertilgungCommand { get; set; }

		public Sondertilgung()
		{
			// DatumMin stays at DateTime.MinValue here, so today's date is never clamped.
			Anzahl = 1;
			Datum = DateTime.Today;
			
			LoescheSondertilgungCommand = new DelegateCommand<Sondertilgung>(LoescheSondertilgung, CanLoescheSondertilgung);
		}

		public Sondertilgung(DateTime aDate)
		{
			// The bound is set first. Since _datum starts at DateTime.MinValue, this already moves
			// it to aDate, and the next line then returns early.
			DatumMin = aDate;
			Datum = aDate;
			Anzahl = 1;

			LoescheSondertilgungCommand = new DelegateCommand<Sondertilgung>(LoescheSondertilgung, CanLoescheSondertilgung);
		}

		private bool CanLoescheSondertilgung(Sondertilgung arg)
		{
			return true;
		}

		private void LoescheSondertilgung(Sondertilgung obj)
		{
			// Only signals the owner with Delete set; nothing happens without a subscriber.
			if (Recalculate != null)
				Recalculate.Invoke(this, new SondertilgungEventArgs { Delete = true });
		}

		public event PropertyChangedEventHandler PropertyChanged;
		public void OnPropertyChanged(string name)
		{
			Debug.Assert(!string.IsNullOrEmpty(name));
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}
	}
}
