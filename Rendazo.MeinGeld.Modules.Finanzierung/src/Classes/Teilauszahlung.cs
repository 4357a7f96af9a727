/*
 * Represents one partial loan disbursement whose share is kept both as a percentage of Summe and
 * as an absolute amount, and each setter updates the other. A valid change to the percentage
 * raises Recalculate so the owner can rebalance, and the delete command raises it with Delete set.
 * The date is clamped between a minimum and a maximum.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.Practices.Prism.Commands;

namespace Rendazo.MeinGeld.Modules.Finanzierung.Classes
{
	public class Teilauszahlung : INotifyPropertyChanged
	{
		private DateTime _datum;
		private DateTime _datumMin;
		private DateTime _datumMax;
		private double _prozent;
		private double _betrag;
		private string _bemerkung;

		public event EventHandler<TeilauszahlungEventArgs> Recalculate;

		public DateTime Datum
		{
			get { return _datum; }
			set
			{
				if (value == _datum)
					return;

				_datum = value;

				if (_datum < _datumMin)
					_datum = _datumMin;
				if (_datum > _datumMax)
					_datum = _datumMax;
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

				if (_datum < _datumMin)
					Datum = _datumMin;
			}
		}

		public DateTime DatumMax
		{
			get { return _datumMax; }
			set
			{
				if (_datumMax == value)
					return;
				_datumMax = value;

				if (_datum > _datumMax)
					Datum = _datumMax;
			}
		}
		public double Prozent
		{
			get { return _prozent; }
			set
			{
				if (_prozent.Equals(value) || value < 0) return;
				_prozent = value;
				if (_prozent > 100)
					_prozent = 100;

				// Example: Summe 200000 and Prozent 25 give Betrag 50000. That setter computes 25
				// back, which matches and ends the mutual update.
				Betrag = Summe * _prozent / 100;

				if (Recalculate != null)
					Recalculate.Invoke(this, new TeilauszahlungEventArgs());
				OnPropertyChanged("Prozent");
			}
		}

		public double Betrag
		{
			get { return _betrag; }
			set
			{
				// Negative amounts are ignored without notice. Betrag notifies only after Prozent
				// has been recomputed and has raised Recalculate.
				if (_betrag.Equals(value) || value < 0) return;
				_betrag = value;
				Prozent = ((value * 100) / Summe);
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

		public double Summe { get; set; }

		public DelegateCommand<Teilauszahlung> LoescheTeilauszahlungCommand { get; set; }

		public Teilauszahlung(double summe, double prozent)
		{
			// Set first because _datumMax starts at DateTime.MinValue, which would otherwise clamp
			// every later date down to that value.
			DatumMax = new DateTime(2100,1,1);

			// Summe must be set before Prozent, which derives Betrag from it. A starting prozent
			// of 0 equals the default, so Betrag stays 0 and Recalculate is not raised.
			Summe = summe;
			Prozent = prozent;
			LoescheTeilauszahlungCommand = new DelegateCommand<Teilauszahlung>(LoescheTeilauszahlung, CanLoescheTeilauszahlung);
		}

		private bool CanLoescheTeilauszahlung(Teilauszahlung arg)
		{
			// A disbursement of exactly 100 percent cannot be deleted.
			return (!Prozent.Equals(100.0));
		}

		private void LoescheTeilauszahlung(Teilauszahlung obj)
		{
			if (Recalculate != null)
				Recalculate.Invoke(this, new TeilauszahlungEventArgs { Delete = true });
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
