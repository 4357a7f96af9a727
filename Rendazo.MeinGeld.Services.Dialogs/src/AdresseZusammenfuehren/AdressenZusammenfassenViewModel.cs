/*
 * Merges several addresses into one chosen target address. The constructor preselects the first
 * address and the user may change Target. Ok_Execute then points every other address at the target
 * and collapses the target's duplicate bank connections. It deletes the other addresses and the
 * duplicates in one save of the default unit of work. A failed save is logged, rolled back with
 * CancelEdit and reported.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.Services.Base.BaseViewModel;
using Rendazo.MeinGeld.Services.Hinweise;
using Rendazo.MeinGeld.Services.PocoEntities;
using Rendazo.Utils.Classes;
using Rendazo.Utils.Interfaces;

namespace Rendazo.MeinGeld.Services.Dialogs.AdresseZusammenfuehren
{
  public class AdressenZusammenfassenViewModel : DialogBaseViewModel
  {
    public AdressenZusammenfassenViewModel(IList<Adresse> source)
    {
      Source = source;
      // Null when the list is empty, which makes Ok_Execute return without doing anything.
      Target = Source.FirstOrDefault();
    }

    public IList<Adresse> Source { get; }
    private Adresse _target;

    public Adresse Target
    {
      get { return _target; }
      set
      {
        if (_target != value)
        {
          _target = value;
          OnPropertyChanged();
        }
      }
    }

    public override void Ok_Execute(Window obj)
    {
      if (Target == null)
        return;

      // Paired with the Pop in finally, so the busy state is released even if a step before the
      // save throws.
      DataProviderContainer.Resolve<IBusyStateProvider>().Push(default(BusyState));
      try
      {
        // Every address except the target is merged away; an entry with the target's ID is never
        // deleted.
        var toDelete = Source.Where(a => a.AdresseID != Target.AdresseID).ToList();

        foreach (var adresse in toDelete)
          adresse.SetNewAdresse(Target);

        // Runs after the SetNewAdresse calls, on whatever connections the target holds at that
        // point.
        FuehreBankverbindungenZusammen(Target.BankverbindungSet.ToList());

        Target.UpdateAlsEmpfaengerVerwenden(false);

        foreach (var adresse in toDelete)
          DataProviderContainer.DefaultUnitOfWork.GetRepository<Adresse>().Delete(adresse);

        try
        {
          DataProviderContainer.DefaultUnitOfWork.Save();
        }
        catch (System.Exception e)
        {
          DefaultLogging.Log(e);
          DataProviderContainer.DefaultUnitOfWork.CancelEdit();
          HinweisProvider.Show(HinweisKonstanten.HFehlerBeiAdressenZusammenfuehren);
        }

        // Also reached after a failed save, so the dialog closes in both cases.
        base.Ok_Execute(obj);
      }
      finally
      {
        DataProviderContainer.Resolve<IBusyStateProvider>().Pop(default(BusyState));
      }
    }

    private void FuehreBankverbindungenZusammen(List<Bankverbindung> bankverbindungen)
    {
      if (!bankverbindungen.Any())
        return;

      List<Bankverbindung> toDeleteBv = new List<Bankverbindung>();

      // The nested grouping yields groups whose members agree on BLZ, Kontonummer, BIC and IBAN.
      // For example, with three connections where two match in all four values, this gives one
      // group of two and one group of one.
      var blzBankverbindungen = bankverbindungen.GroupBy(bv => bv.BLZ).ToList();
      foreach (var bvBlzGroup in blzBankverbindungen)
      {
        var kontonummerBV = bvBlzGroup.GroupBy(bv => bv.Kontonummer).ToList();
        foreach (var bvKontonummerGroup in kontonummerBV)
        {
          var bicBV = bvKontonummerGroup.GroupBy(bv => bv.BIC).ToList();
          foreach (var bvBicGroup in bicBV)
          {
            var ibanBv = bvBicGroup.GroupBy(bv => bv.IBAN).ToList();
            foreach (var bvGroupIban in ibanBv)
              FuehreBankverbindungenZusammen(bvGroupIban, toDeleteBv);
          }
        }
      }

      // The collected duplicates are deleted only after every group has been processed.
      DeleteBVs(toDeleteBv);
    }
    
    private void FuehreBankverbindungenZusammen(IGrouping<string, Bankverbindung> groupBv, List<Bankverbindung> toDeleteBv)
    {
      if (groupBv.Count() < 2)
        return;

      // The first connection of each group survives. The others hand their receiver flag and
      // online names to it and are queued for deletion.
      var firstBV = groupBv.First();

      foreach (var bv in groupBv)
      {
        if (bv == firstBV)
          continue;

        if (bv.AlsEmpfaengerVerwenden == true)
          firstBV.AlsEmpfaengerVerwenden = true;

        foreach (var onlineName in bv.OnlineNameSet.ToList())
        {
          // A name is moved only if the survivor has none equal to it ignoring case. For example,
          // "Giro" stays behind when "giro" already exists and is deleted along with its
          // connection.
          if (firstBV.OnlineNameSet.All(on => string.Compare(on.Name, onlineName.Name, true) != 0))
            onlineName.Bankverbindung = firstBV;
        }

        toDeleteBv.Add(bv);
      }
    }

    private static void DeleteBVs(IEnumerable<Bankverbindung> toDeleteBv)
    {
      var repo = DataProviderContainer.DefaultUnitOfWork.GetRepository<Bankverbindung>();

      foreach (var bv in toDeleteBv)
        repo.Delete(bv);
    }
  }
}
