/*
 * Asks for the data-vault password and opens the vault through IDatentresorService, as a dialog
 * step with neither a PIN nor a TAN. Senden resolves the service from the container. If password
 * saving is off and nothing was entered, it falls back to CommonConsts.PrivatePassword. It then
 * obtains a return code and continues with base.Senden only when that code is 0. Non-zero codes
 * are turned into error messages unless the user cancelled. SaveTresorPin stores the entered
 * password in the service and turns password saving on.
 */
using System;
using System.Threading.Tasks;
using Rendazo.MeinGeld.LetsTrade.Constanten;
using Rendazo.MeinGeld.LetsTrade.Contracts.LT5Types;
using Rendazo.MeinGeld.Services.Base.Consts;
using Rendazo.MeinGeld.Services.Configurations.Einstellungen;
using Rendazo.MeinGeld.Services.Interfaces;
using LT5Banking.Response;
using Microsoft.Practices.Unity;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface.AuftagSendenDialog.Auftraege
{
	public class OpenTresor : AuftragBase
	{
		private String _dtPin;
		/// <summary>
		/// Set by Cancel and read only after a failed open.
		/// </summary>
		private Boolean _canceled;

		/// <summary>
		/// There is no account, so null is passed as the Konto.
		/// </summary>
		public OpenTresor() : base(null, TransactionType.Unknown)
		{
			Bezeichnung = "Tresorkennwort eingeben";
		}

		public override String DefaultButtonContent => "Öffnen";

		public override Boolean IsTanOrder => false;

		public override Boolean IsNumPadActive => false;


		public override Boolean ShowSaveTresorPin => true;

		public String DtPin
		{
			get { return _dtPin; }
			set
			{
				// PropertyChanged is raised only when the value really changes.
				if (value != _dtPin)
				{
					_dtPin = value;
					OnPropertyChanged(null, nameof(DtPin));
				}
			}
		}

		public override String PinBezeichnung => "Kennwort";

		/// <summary>
		/// A positive value skips OpenDt and is used as its return code. Zero or below means OpenDt
		/// is called.
		/// </summary>
		public Int32 OpenDtError { get; set; }

		public override void Cancel()
		{
			_canceled = true;
			base.Cancel();
		}

		public override Boolean IsPinOrder => false;

		protected override Task<TransactionResult> Senden()
		{
			try
			{
				IDatentresorService datentresor = Container.Resolve<IDatentresorService>();
				// Example: with SaveDTPassword false and DtPin empty, DtPin becomes
				// CommonConsts.PrivatePassword, which also raises PropertyChanged.
				if (!ProgrammEinstellungen.SaveDTPassword && String.IsNullOrEmpty(DtPin))
				{
					DtPin = CommonConsts.PrivatePassword;
				}
				Int32 retVal;
				if (OpenDtError > 0)
				{
					retVal = OpenDtError;
				}
				else
				{
					retVal = datentresor.OpenDt(DtPin);
				}
				if (retVal == 0)
				{
					ResultString = "Tresor geöffnet";
					return base.Senden();

				}
				// Cancellation is checked only after a non-zero code, so it replaces the error
				// message.
				if (_canceled)
				{
					return SetOpenTresorCancelConfigurations();
				}
				// Code 1 reports the missing vault file with its path, code 4 a wrong password,
				// and any other code a generic exception.
				switch (retVal)
				{
					case 1:
						return HandleErrorAsync(new BaseResponseImpl
						{
							Message = $"Die Datentresordatei \"{datentresor.GetDatentresorDatei()}\" konnte nicht gefunden werden!{Environment.NewLine}Die richtige Datentresordatei können Sie unter \"Einstellungen -> Programmeinstellungen -> Datentresor\" hinterlegen.",
							TransactionResult = TransactionConst.Fehler
						});
					case 4:
						return HandleErrorAsync(new BaseResponseImpl
						{
							Message = $"Das Kennwort für die Datentresordatei \"{datentresor.GetDatentresorDatei()}\" ist falsch!",
							TransactionResult = TransactionConst.Fehler
						});
					default:
						return HandleExceptionAsync(new Exception("Datentresor konnte nicht geöffnet werden."));
				}
			}
			catch (Exception e)
			{
				// Exceptions from resolving or opening are returned through HandleExceptionAsync
				// rather than thrown.
				return HandleExceptionAsync(e);
			}
		}

		public void SaveTresorPin()
		{
			// The password is handed to the service before the setting is switched on.
			Container.Resolve<IDatentresorService>().SetPassword(DtPin);
			ProgrammEinstellungen.SaveDTPassword = true;
		}
	}
}
