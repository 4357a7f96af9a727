using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Common;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.Utils.Classes; 

namespace Rendazo.MeinGeld.Services.PocoEntities
{
   public partial class Hypoth : HypothBase, Rendazo.MeinGeld.Services.PocoEntitiesInterfaces.IBaustein, IHypothPlain
   {   
      #region Collection-Navigation Properties
      // **** Collection-Navigation Properties ****
      private void PreloadHypothSonders(List<HypothSonder> liste)
      {
         // Builds the detail collection from a preloaded list; the handler is attached only after
         // Load, so the preloaded items do not run FixupHypothSonders and their Hypoth
         // back-reference is left as the preload set it.
         FixupCollection<HypothSonder> fixupCollection = new FixupCollection<HypothSonder>();
         fixupCollection.Load(liste, false, true, liste.Count);
         fixupCollection.CollectionChanged += FixupHypothSonders;
         // Assigning the backing field directly skips the property setter and any fixup it would
         // run on the whole set.
         _hypothSonders = fixupCollection;
      }

      /// <returns>Anzahl geladener Datensätze</returns>
      public static int PreloadHypothSonders(IUnitOfWork unitOfWork)
      {
         // Loads masters and details in one pass and matches them by HypothID; details with a null
         // HypothID are filtered out by DetailMasterKeyNotNull and get no master. EqualFunc and
         // GreaterFunc compare master ids with detail keys, which suggests both sides are walked
         // in ascending key order.
         return new PreloadDataAndNavProps<Hypoth, HypothSonder, int?>()
         {
            UnitOfWork = unitOfWork,
            NameMaster = "Hypoth",
            NameDetail = "HypothSonder",
            NameOfSet = "HypothSonders",
            DetailMasterKey = detail => detail.HypothID,
            EqualFunc = (master, detail) => master.GetId() == detail.HypothID,
            GreaterFunc = (master, detail) => master.GetId() > detail.HypothID,
            DetailMasterKeyNotNull = detail => detail.HypothID != null,
            SetNavPropFunc = (master, detail) => { detail.PreloadHypoth = master; },
            SetNavPropSetFunc = (master, details) => { master.PreloadHypothSonders(details); }
         }.PreloadNavigationProperties();
      }
      #endregion

   
      #region PreloadAll
      /// <summary>
      /// Preloads all Navigation-Sets
      /// </summary>
      public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
      {
         // Preloads both child sets for every Hypoth; each call runs its own preload pass.
         PreloadHypothFoerders(unitOfWork);
         PreloadHypothSonders(unitOfWork);
      }
      #endregion

      /// <summary>
      /// Fixes-up changes to <see cref="FPlanMaster"/><br></br>
      /// Removing the current object from old collection, adding it to new collection and updating FK
      /// </summary>
      /// <param name="previousValue">This value will be passed in from code generated in partial class of entity type <see cref="FPlanMaster"/></param>
      protected void FixupFPlanMaster(FPlanMaster previousValue)
      {
         // The entity is first taken out of the old plan's collection so it never sits in two
         // plans at once. HypothsNotNull is checked so that an unloaded collection is not created
         // just to remove an item.
         if (previousValue != null && previousValue.HypothsNotNull)
            previousValue.Hypoths.Remove(this);
         if (FPlanMaster != null)
         {
            // The foreign key is written only when it differs, so an unchanged key causes no extra
            // edit or change notification.
            FPlanMaster.Hypoths.Add(this);
            if (FPlanID != FPlanMaster.FPlanMasterID)
               FPlanID = FPlanMaster.FPlanMasterID;
         }
         else if (!_settingFK)
            FPlanID = null;
      }

      /// <summary>
      /// Fixes-up changes to <see cref="HypothFoerders"/><br></br>
      /// Sets new/emoved instances of <see cref="HypothFoerder"/> to the current object<br></br>
      /// If Fixup is on, Inverse deletes also removes reference and adds new instances to the collection
      /// </summary>
      private void FixupHypothFoerders(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
      {
         // Added items are pointed at this instance, which keeps the collection and each item's
         // Hypoth reference in step.
         if (e.NewItems != null)
         {
            foreach (var item in e.NewItems)
            {
               var asEntity = (HypothFoerder)item;
               asEntity.Hypoth = this;
            }
         }
         if (e.OldItems != null)
         {
            foreach (HypothFoerder item in e.OldItems)
            {
               // An item is detached only if it still points here; an item that has already been
               // moved to another Hypoth keeps its new parent.
               if (ReferenceEquals(item.Hypoth, this))
                  item.Hypoth = null;
            }
         }
      }

      /// <summary>
      /// Fixes-up changes to <see cref="HypothSonders"/><br></br>
      /// Sets new/emoved instances of <see cref="HypothSonder"/> to the current object<br></br>
      /// If Fixup is on, Inverse deletes also removes reference and adds new instances to the collection
      /// </summary>
      private void FixupHypothSonders(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
      {
         if (e.NewItems != null)
         {
            foreach (var item in e.NewItems)
            {
               var asEntity = (HypothSonder)item;
               // Same rule as for HypothFoerders: every added item gets this instance as its
               // Hypoth.
               asEntity.Hypoth = this;
            }
         }
         if (e.OldItems != null)
         {
            foreach (HypothSonder item in e.OldItems)
            {
               // Only items that still reference this instance are cleared, so reassigned items
               // are left alone.
               if (ReferenceEquals(item.Hypoth, this))
                  item.Hypoth = null;
            }
         }
      }

      /// <summary>
      /// Is called by new POCO to assign it to it's own Repository
      /// </summary>
      public override void AddToRepository()
      {
         if (UnitOfWork != null)
         {
            var repository = GetRepository<Hypoth>();
            if (repository != null)
               repository.Add(this);
         }
      }

      public override void UpdateNavPropsOnDelete()
      {
         base.UpdateNavPropsOnDelete();
         // Clearing the parent runs FixupFPlanMaster, which takes this entity out of the plan's
         // Hypoths collection.
         FPlanMaster = null;
         if (HypothFoerdersNotNull)
         { 
            // The loop walks a ToList snapshot because Remove changes the collection, and each
            // removal clears the child's Hypoth through the fixup handler.
            foreach (var item in HypothFoerders.ToList())
            {            
               HypothFoerders.Remove(item);               
            }
         }        
         if (HypothSondersNotNull)
         { 
            foreach (var item in HypothSonders.ToList())
            {            
               HypothSonders.Remove(item);               
            }
         }        
      }

      /// <summary>
      /// The parent is listed when FPlanID is set, even if FPlanMaster is not loaded yet (Entity
      /// may be null). With skipNullSets false, reading a set that has never been loaded goes
      /// through its property getter.
      /// </summary>
      public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
      {
         var listLinkedEntities = new List<ILinkedEntity>();
         if (type == LinkedEntityType.All || type == LinkedEntityType.Parents)
         {
            if (FPlanID != null)         
               listLinkedEntities.Add(new LinkedEntity() { Entity = FPlanMaster, IsSet = false, Name = "FPlanMaster", Id = FPlanID, IdName = "FPlanID" });            
         }
         if (type == LinkedEntityType.All || type == LinkedEntityType.Children)
         {
            // Reading through the property rather than the field, so a null field is handed to the
            // property getter.
            if (_hypothFoerders != null || !skipNullSets)
            {
               foreach (var item in HypothFoerders)
                  listLinkedEntities.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "HypothFoerders" });
            }
            if (_hypothSonders != null || !skipNullSets)
            {
               foreach (var item in HypothSonders)
                  listLinkedEntities.Add(new LinkedEntity() { Entity = item, IsSet = true, Name = "HypothSonders" });
            }
         }
         return listLinkedEntities;
      }

   }
}
