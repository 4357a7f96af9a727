// ReSharper disable All
using System.Linq;
using System.Collections.Generic;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
using Rendazo.MeinGeld.DatabaseAccess.RepositoryInterfaces;
using System.Diagnostics.CodeAnalysis;

namespace Rendazo.MeinGeld.Services.PocoEntities
{
    /// <summary>
    /// The Poco entity that references some navigation properties by using the
    /// underlying loading functionality of the PocoBase class
    /// </summary>
    public partial class KeywordVertragstyp : KeywordVertragstypBase, IKeywordVertragstypPlain
    {
        #region navigation property variable and property

        // the backing variables for the navigation properties
        private Vertragstyp _vertragstyp;
        private bool lockVertragstyp;

        /// <summary>
        /// Represents the Vertragstyp navigation property and
        /// performs lazy loading on access
        /// </summary>
        public virtual Vertragstyp Vertragstyp
        {
            get
            {
                // Reloads when nothing is cached or the cached object no longer matches the key;
                // the lock stops a load while the setter is running, and without a unit of work
                // the cached value is returned as is.
                if (!lockVertragstyp && UnitOfWork != null && (_vertragstyp == null || _vertragstyp.VertragstypID != VertragstypID))
                {
                    if (VertragstypID == null)
                    {
                        _vertragstyp = null;
                        return null;
                    }

                    // Which object comes back, and whether it can be null for an unknown id,
                    // depends on the repository.
                    _vertragstyp = GetRepository<Vertragstyp>().GetById((int)VertragstypID);
                }

                return _vertragstyp;
            }
            set
            {
                // The old value is read through the getter, which may load it, so the fixup can
                // remove this row from the right collection.
                var lValue = Vertragstyp;
                if (lValue != value)
                {
                    try
                    {
                        // The lock keeps the getter from reloading while _vertragstyp and the key
                        // are out of step during the fixup.
                        lockVertragstyp = true;
                        BeginEdit<KeywordVertragstyp>("");
                        _vertragstyp = value;
                        FixupVertragstyp(lValue);
                        OnPropertyChanged(null, nameof(Vertragstyp));
                    }
                    finally
                    {
                        lockVertragstyp = false;
                    }
                }
            }
        }

        /// <summary>
        /// the preloaded Vertragstyp navigation property value without loading
        /// </summary>
        public Vertragstyp PreloadVertragstyp
        {
            // Returns or sets the cached object directly, with no loading, no edit tracking and no
            // fixup, so a caller can fill it in batches.
            get
            {
                return _vertragstyp;
            }
            set
            {
                _vertragstyp = value;
            }
        }


        // the backing variables for the navigation properties
        private Keyword _keyword;
        private bool lockKeyword;

        /// <summary>
        /// Represents the Keyword navigation property and
        /// performs lazy loading on access
        /// </summary>
        public virtual Keyword Keyword
        {
            get
            {
                // Reloads when nothing is cached or the cached object no longer matches the key;
                // the lock stops a load while the setter is running, and without a unit of work
                // the cached value is returned as is.
                if (!lockKeyword && UnitOfWork != null && (_keyword == null || _keyword.KeywordID != KeywordID))
                {
                    if (KeywordID == null)
                    {
                        _keyword = null;
                        return null;
                    }

                    _keyword = GetRepository<Keyword>().GetById((int)KeywordID);
                }

                return _keyword;
            }
            set
            {
                // The old value is read through the getter, which may load it, so the fixup can
                // remove this row from the right collection.
                var lValue = Keyword;
                if (lValue != value)
                {
                    try
                    {
                        // The lock keeps the getter from reloading while _keyword and the key are
                        // out of step during the fixup.
                        lockKeyword = true;
                        BeginEdit<KeywordVertragstyp>("");
                        _keyword = value;
                        FixupKeyword(lValue);
                        OnPropertyChanged(null, nameof(Keyword));
                    }
                    finally
                    {
                        lockKeyword = false;
                    }
                }
            }
        }

        /// <summary>
        /// the preloaded Keyword navigation property value without loading
        /// </summary>
        public Keyword PreloadKeyword
        {
            // Returns or sets the cached object directly, with no loading, no edit tracking and no
            // fixup, so a caller can fill it in batches.
            get
            {
                return _keyword;
            }
            set
            {
                _keyword = value;
            }
        }

        #endregion

        #region fixup methods

        /// <summary>
        /// Keeps both sides in step: removes this row from the old Vertragstyp's collection, adds
        /// it to the new one, and copies the new id into the key.
        /// </summary>
        protected void FixupVertragstyp(Vertragstyp previousValue)
        {
            // Remove this instance from the navigation collection of the previous value.
            if (previousValue != null && previousValue.KeywordVertragstypsNotNull)
            {
                previousValue.KeywordVertragstyps.Remove(this);
            }

            if (this.Vertragstyp != null)
            {
                this.Vertragstyp.KeywordVertragstyps.Add(this);
                if (VertragstypID != this.Vertragstyp.VertragstypID)
                {
                    VertragstypID = this.Vertragstyp.VertragstypID;
                }
            }
            else if (!_settingFK)
            {
                VertragstypID = null;
            }
        }

        /// <summary>
        /// Keeps both sides in step: removes this row from the old Keyword's collection, adds it to
        /// the new one, and copies the new id into the key.
        /// </summary>
        protected void FixupKeyword(Keyword previousValue)
        {
            // Remove this instance from the navigation collection of the previous value.
            if (previousValue != null && previousValue.KeywordVertragstypsNotNull)
            {
                previousValue.KeywordVertragstyps.Remove(this);
            }

            if (this.Keyword != null)
            {
                this.Keyword.KeywordVertragstyps.Add(this);
                if (KeywordID != this.Keyword.KeywordID)
                {
                    KeywordID = this.Keyword.KeywordID;
                }
            }
            else if (!_settingFK)
            {
                KeywordID = null;
            }
        }

        /// <summary>
        /// Adds this Poco instance to its repository, if one is available in the UnitOfWork
        /// </summary>
        public override void AddToRepository()
        {
            // an entity can be without a repository in the unit of work ->
            // it is never persisted and should only be used for a short period of time
            // during e.g. expression evaluation
            if (UnitOfWork != null)
            {
                var lRepository = GetRepository<KeywordVertragstyp>();
                if (lRepository != null)
                {
                    lRepository.Add(this);
                }
            }
        }

        /// <summary>
        /// Updates navigation properties after the Poco instance was deleted
        /// </summary>
        public override void UpdateNavPropsOnDelete()
        {
            // Clearing both links removes the deleted row from the related collections and nulls
            // its keys through the fixups.
            base.UpdateNavPropsOnDelete();
            Vertragstyp = null;
            Keyword = null;
        }
        #endregion

        /// <summary>
        /// Prunes and categorizes linked entities.
        /// </summary>
        /// <param name="type">The entity type to return.</param>
        /// <param name="skipNullSets">Skop foreign key references that are not set on this instance.</param>
        /// <returns>The pruned list.</returns>
        public override IEnumerable<ILinkedEntity> GetLinkedEntities(LinkedEntityType type, bool skipNullSets)
        {
            var lRetList = new List<ILinkedEntity>();

            // Only foreign keys that are set are listed; Entity is read through the getter and may
            // load it. skipNullSets is not used here.
            if (type == LinkedEntityType.Parents || type == LinkedEntityType.All)
            {
                if (VertragstypID != null)
                {
                    lRetList.Add(
                        new LinkedEntity()
                            {
                                Entity = Vertragstyp, IsSet = false, Name = "Vertragstyp",
                                Id = VertragstypID, IdName = "VertragstypID"
                            });
                }
                if (KeywordID != null)
                {
                    lRetList.Add(
                        new LinkedEntity()
                            {
                                Entity = Keyword, IsSet = false, Name = "Keyword",
                                Id = KeywordID, IdName = "KeywordID"
                            });
                }
            }

            return lRetList;
        }
    }
}
