/*
 * Implements the callbacks that the LT5Banking component calls when it needs user input during
 * banking: PIN entry, a chip card prompt, key file selection and TAN entry. PIN requests are moved
 * onto the WPF dispatcher thread before the dialog opens, and the busy state is paused while it is
 * open. TAN requests go to a static delegate that other code assigns; when none is set, the answer
 * is true. Several other callbacks are unsupported and throw NotSupportedException.
 */
using System;
using System.Windows;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.LetsTradeInterface.Dialogs;
using Rendazo.Utils.Interfaces;
using LT5Banking.Callback;

namespace Rendazo.MeinGeld.Services.LetsTradeInterface
{
/// <summary>
/// Callbacks für LETS-Trade (Die Schnittstelle um aus dem Programm über Letstrade auf Konten zuzugreifen)
/// </summary>
[CLSCompliant(false)]
public class LetsTradeCallback : MarshalByRefObject, ILTCallback, IDisposable
   {
   /// <summary>
   /// With no lease expiry, the remoting proxy held by the component stays valid for as long as the
   /// process runs.
   /// </summary>
   public override object InitializeLifetimeService()
       {
       // return null to live "forever"
       return null;
       }

   public bool QueryPin(IQueryPinArgs e)
      {
      // The component may call from a worker thread, but the dialog needs the UI thread, so the
      // call is invoked there synchronously and its result is awaited.
      if (Application.Current.Dispatcher.CheckAccess())
         return DoQueryPin(e);
      return Application.Current.Dispatcher.Invoke(() => DoQueryPin(e));
      }

   private static bool DoQueryPin(IQueryPinArgs e)
      {
      try
         {
         // The push here and the pop in finally keep the busy-state stack balanced even if the
         // dialog throws.
         DataProviderContainer.Resolve<IBusyStateProvider>().Push(BusyState.Stopped);

         var pin = PinDialogViewModel.ShowDialog(e);
         // A null PIN means the user cancelled.
         if (pin == null)
            {
            e.Aborted = true;
            return false;
            }
         e.Pin = pin;
         return true;
         }
      finally
         {
         DataProviderContainer.Resolve<IBusyStateProvider>().Pop(BusyState.Stopped);
         }
      }


   public bool QueryChipcard(IQueryChipcardArgs args)
      {
       // Only Cancel stops the request; any other result returns true.
       if (HinweisProvider.Show(HinweisKonstanten.HHBCIChipkarteFuerKontoEinlegen, args.AccountName) ==
            HinweisResult.Cancel)
          {
             args.Cancelled = true;
             return false;
          }
      return true;
      }

   public bool QueryKeyFile(IQueryKeyFileArgs args)
      {
       // Account may be null, so the hint then receives a null account name.
       if (HinweisProvider.Show(HinweisKonstanten.HSchluesseldateiNichtGefunden, args.Account?.ProgramAccountName) == HinweisResult.Cancel)
          {
              args.Path = string.Empty;
              return false;
          }

       string path = FileDialog.OpenFile("KEY-Datein (.key)|*.key|RDH-Datein (.rdh)|*.rdh|FST-Datein (.fst)|*.fst|Alle Dateien (*.*)|*.*", "KeyFile");

       args.Path = path;
       return true;
      }

   public bool LoadTechDb(out string techDb)
      {
      throw new NotSupportedException();
      }

   /// <summary>
   /// Fragt die TAN beim gerade laufenden Auftrag-senden-Dialog ab; ohne ihn bleibt es bei der Antwort der Komponente.
   /// </summary>
   public static Func<IQueryTanArgs, bool> TanAbfrage { get; set; }

   public bool QueryTan(IQueryTanArgs args)
      {
      // A TAN is filled in only if the delegate sets one.
      return TanAbfrage?.Invoke(args) ?? true;
      }

   public bool QueryNewPin(IQueryPinArgs args)
      {
      throw new NotSupportedException();
      }

   public bool QueryAnswer(IQueryAnswerArgs args)
      {
      throw new NotSupportedException();
      }

   public bool NewTanList(IQueryNewTanListArgs args)
      {
      throw new NotSupportedException();
      }

   public bool ProxyAuthentification(IProxyAuthentification args)
      {
      throw new NotSupportedException();
      }

   public bool ChipcardContactSetup(IChipcardContactSetupArgs args)
      {
      throw new NotSupportedException();
      }

   public void Dispose()
      {
       this.Dispose(true);
       GC.SuppressFinalize(this);
       }

   /// <summary>
   /// There is nothing to release here; derived classes can add cleanup.
   /// </summary>
   protected virtual void Dispose(bool disposing)
      {
      }
   } // LetsTradeCallback
} // Rendazo.MeinGeld.Services.LetsTradeInterface
