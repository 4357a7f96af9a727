namespace Rendazo.MeinGeld.Services.PocoEntities
{
    using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Data.Common;
    using System.Linq;
    using System.Linq.Expressions;
    
    public partial class DokumentOrdner : IDokumentOrdnerPlain
    {                                           
        #region generation of navigation properties and navigation sets
        #region navigation 1:n Dokument_in_Ordner (master), generation for detail DokumentInOrdner
        
        private FixupCollection<DokumentInOrdner> _dokumentInOrdners;
    
        /// <summary>
        /// removes the loaded instance from the navigation property and forces the next access to load the reference new from the database
        /// </summary>
        public void ResetDokumentInOrdners()
        {
            _dokumentInOrdners = null;
        } 
        
        /// <summary>
        /// determines whether DokumentInOrdners is not null
        /// </summary>
        public bool DokumentInOrdnersNotNull
        {
            get { return this._dokumentInOrdners != null; }
        }
        
        /// <summary>
        /// gets DokumentInOrdners 
        /// </summary>
        /// <remarks>
        /// master is DokumentOrdner, the detail (element) is DokumentInOrdner<br/>
        /// </remarks>
        public virtual FixupCollection<DokumentInOrdner> DokumentInOrdners 
        {
            get 
            {
                if(this._dokumentInOrdners == null)
                {
                    FixupCollection<DokumentInOrdner> items = new FixupCollection<DokumentInOrdner>();
                    // A folder with an id loads its links by id; a new folder without one only
                    // gets links that still have DokumentOrdnerID 0 and point to this object.
                    if (this.UnitOfWork != null && this.HasId())
                    {
                        IEntityRepository<DokumentInOrdner> repos = (IEntityRepository<DokumentInOrdner>)this.GetRepository<DokumentInOrdner>();
                        int id = this.GetId();
                        List<DokumentInOrdner> rows = repos.Where<DokumentInOrdner>(item => item.DokumentOrdnerID == id).ToList();
                        // Links loaded here are marked unchanged, so they are not treated as edits
                        // to save.
                        items.Load(rows, true, true, rows.Count);
                    }

                    if (this.UnitOfWork != null && this.HasId() == false)
                    {
                        IEntityRepository<DokumentInOrdner> repos = (IEntityRepository<DokumentInOrdner>)this.GetRepository<DokumentInOrdner>();
                        List<DokumentInOrdner> rows = repos.Where<DokumentInOrdner>(item => item.DokumentOrdnerID == 0 && item.DokumentOrdner == this).ToList();
                        items.Load(rows, true, true, rows.Count);
                    }
                    // The handler is attached after loading, so Load does not go through the fixup
                    // again.
                    items.CollectionChanged += this.FixupDokumentInOrdners;
                    this._dokumentInOrdners = items;
                }
                return this._dokumentInOrdners;
            }
        }
                
        
        /// <summary>
        /// der Unit-Of-work holt die Liste aller vom Typ DokumentInOrdner,                            
        /// danach wird diese der Liste DokumentInOrdners des relationsmässig bestimmtem Partner zugewiesen
        /// </summary>                
        private void PreloadDokumentInOrdners(List<DokumentInOrdner> liste)
        {
            FixupCollection<DokumentInOrdner> items = new FixupCollection<DokumentInOrdner>();                                                                   
            // Unlike the lazy load, preloaded items are not marked as unchanged.
            items.Load(liste, false, true, liste.Count);
            items.CollectionChanged += this.FixupDokumentInOrdners;
            this._dokumentInOrdners = items;
        }
        
        /// <summary>
        /// der Unit-Of-work des Datacontexts holt die Daten vom Typ DokumentInOrdner.                
        /// Diese werden zu den Mastern in den enstprechende Navigationssets zugewiesen (nur zu den Masterdaten vom Typ DokumentOrdner). 
        /// Der Name des Sets ist DokumentInOrdners. (Master: DokumentOrdner, Detail: DokumentInOrdner)
        /// </summary>        
        public static int PreloadDokumentInOrdners(IUnitOfWork unitOfWork)
        {
            // The equal and greater functions compare master ids with detail keys, which suggests
            // the preload pairs masters and details by walking both lists in key order.
            return new PreloadDataAndNavProps<DokumentOrdner, DokumentInOrdner, int?>()
            {
                UnitOfWork = unitOfWork, 
                NameMaster = nameof(DokumentOrdner), 
                NameDetail = nameof(DokumentInOrdner),
                NameOfSet = nameof(DokumentInOrdners),
                DetailMasterKey = (detail => detail.DokumentOrdnerID),
                EqualFunc = PreloadDataAndNavProps<DokumentOrdner, DokumentInOrdner, int?>.MasterKeyGreaterDetailMasterKey((master, detail) => { return master.GetId() == detail.DokumentOrdnerID; }),
                GreaterFunc = PreloadDataAndNavProps<DokumentOrdner, DokumentInOrdner, int?>.MasterKeyGreaterDetailMasterKey((master, detail) => { return master.GetId() > detail.DokumentOrdnerID; }),
                DetailMasterKeyNotNull = (detail => detail.DokumentOrdnerID != null),
                SetNavPropFunc = PreloadDataAndNavProps<DokumentOrdner, DokumentInOrdner, int?>.SetNavProp((master, detail) => { detail.PreloadDokumentOrdner = master; }),
                SetNavPropSetFunc = PreloadDataAndNavProps<DokumentOrdner, DokumentInOrdner, int?>.SetNavPropSet((master, details) => { master.PreloadDokumentInOrdners(details); }),
            }.PreloadNavigationProperties();            
        }
        #endregion
        #endregion
        
        #region static method
        /// <summary>
        /// PreLoads all datas of all fetched entity attributes and their navigation properties.
        /// </summary>        
        public static void PreloadDataAndAllNavigationSets(IUnitOfWork unitOfWork)
        {
            DokumentOrdner.PreloadDokumentInOrdners(unitOfWork);
        }
        #endregion  
        
        #region Fixup-Methods
        
        // Dokument_in_Ordner (master)
        private void FixupDokumentInOrdners(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (DokumentInOrdner item in e.NewItems)
                {
                    // Adding a link to the collection makes it point to this folder.
                    item.DokumentOrdner = this;
                }
            }
            if (e.OldItems != null)
            {
                foreach (DokumentInOrdner item in e.OldItems)
                {
                    // A removed link is only detached if it still points to this folder, so a link
                    // that has already been moved elsewhere keeps its new folder.
                    if (item.DokumentOrdner == this)
                    {
                        item.DokumentOrdner = null;
                    }
                }
            }
        }
        #endregion
        #region Repository-Methods
        
        /// <summary>
        /// Fügt eine Repositoryklasse hinzu
        /// </summary>
        public override void AddToRepository() 
        {
            if (this.UnitOfWork != null)
            {
                IEntityRepository<DokumentOrdner> entityRepos = (IEntityRepository<DokumentOrdner>)this.GetRepository<DokumentOrdner>();
                if (entityRepos != null)
                {
                    entityRepos.Add(this);
                }
            }
        }
        #endregion

        #region Cascade-Deletes
        public override void UpdateNavPropsOnDelete()
        {
            base.UpdateNavPropsOnDelete();
            // Only loaded links are removed, so deleting a folder does not trigger a load from the
            // database.
            if (this.DokumentInOrdnersNotNull == true)
            {
                // Works on a copy, because removing items from the collection while enumerating it
                // directly would throw.
                List<DokumentInOrdner> items = this.DokumentInOrdners.ToList();
                foreach (DokumentInOrdner dokumentInOrdner in items)
                {
                    this.DokumentInOrdners.Remove(dokumentInOrdner);
                }
            }
        }
        #endregion
        
        #region GetLinkedEntities()
        /// <summary>
        /// Returns a IEnumerable with all child objects. This is used to allow operations on all child objects, without having to known the exact name of the single child navigation properies.
        /// </summary>        
        /// <param name="type">
        /// Specifies the filter of child navigation properties:<br/>        
        /// Children = returns colections of childs of the type 1:n (master/details) or childs of the type 1:1 (master-master or detail-detail).<br/>
        /// Parents = returns references to parents with the type 1:n or references to parents with the type 1:1if it is the other end of a child-object with the the type 1:1<br/>
        /// All = returns all existing navigation properties.        
        /// </param>        
        /// <param name="skipNullSets">true = not loaded navigation properties of the type sets will not be initialized. default = false</param>
        /// <returns>enumerator with all child objects</returns>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type = LinkedEntityType.Children, bool skipNullSets = false)
        {
            List<ILinkedEntity> linkedEntities = new List<ILinkedEntity>();

            // This folder returns no parent links, so Parents always yields an empty list.
            if (type == LinkedEntityType.All || type == LinkedEntityType.Parents)
            {
            } // Parents

            if (type == LinkedEntityType.All || type == LinkedEntityType.Children)
            {
                // With skipNullSets false an unloaded set is loaded from the repository through
                // the DokumentInOrdners getter.
                if (this._dokumentInOrdners != null || skipNullSets == false)  // only if not is null OR all in all should be processed (delete operation needs all sets)
                {
                    foreach (DokumentInOrdner entity in this.DokumentInOrdners)
                    {
                        linkedEntities.Add(new LinkedEntity { Entity = entity, IsSet = true , Name = nameof(this.DokumentInOrdners)});
                    }
                }
            } // Children

            return linkedEntities;
        }

        #endregion

    }
}
