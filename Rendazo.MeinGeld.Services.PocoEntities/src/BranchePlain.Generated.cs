namespace Rendazo.MeinGeld.Services.PocoEntities {
    using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;
    using System;
    
    
    /// <summary>
    /// Data Entity
    /// </summary>
    /// <remarks>
    /// <list type="bullet">
    /// <item> Written:
    ///      <list type="bullet">
    ///         <item>2021-03-06 22:59:25 - .NET Framework 4.7.2</item>
    ///      </list>
    ///      </item>
    /// <item> Last modified:
    ///      <list type="bullet">
    ///         <item>2021-03-06 22:59:25 - .NET Framework 4.7.2</item>
    ///      </list>
    ///      </item>
    /// </list>
    /// </remarks>
    public class BranchePlain : IBranchePlain {
        #region Properties
        
        /// <summary>
        /// There are no comments for BrancheID in the schema.
        /// </summary>
        public virtual int BrancheID { get; set; }

        /// <summary>
        /// This field is marked as optional in the schema.
        /// </summary>
        public virtual string Kuerzel { get; set; }

        /// <summary>
        /// Sets the Content <paramref name="newContent"/> safely to this property. 
        /// Any extra characters from <paramref name="newContent"/> will be cut off. 
        /// Returns false if no cut of has occured.
        /// </summary>
        public bool SetKuerzelSafe(string newContent)
        {
            return SetKuerzelSafe(newContent, false);
        }

        /// <summary>
        /// Sets the Content <paramref name="newContent"/> safely to this property. 
        /// Any extra characters from <paramref name="newContent"/> will be cut off. 
        /// Returns false if no cut of has occured. 
        /// Throws a <see cref="StringPropertyToLongException"/> exception if <paramref name="exceptOnCut"/> is set
        /// and a cut would be neccessary
        /// </summary>
        public bool SetKuerzelSafe(string newContent, bool exceptOnCut)
        {
            // The plain class has no length limit, so nothing is ever cut and the exceptOnCut flag
            // is ignored.
            Kuerzel = newContent;
            return false;
        }
        /// <summary>
        /// Kurze Identifikation
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// Sets the Content <paramref name="newContent"/> safely to this property. 
        /// Any extra characters from <paramref name="newContent"/> will be cut off. 
        /// Returns false if no cut of has occured.
        /// </summary>
        public bool SetNameSafe(string newContent)
        {
            return SetNameSafe(newContent, false);
        }

        /// <summary>
        /// Sets the Content <paramref name="newContent"/> safely to this property. 
        /// Any extra characters from <paramref name="newContent"/> will be cut off. 
        /// Returns false if no cut of has occured. 
        /// Throws a <see cref="StringPropertyToLongException"/> exception if <paramref name="exceptOnCut"/> is set
        /// and a cut would be neccessary
        /// </summary>
        public bool SetNameSafe(string newContent, bool exceptOnCut)
        {
            // No truncation here; false is always returned.
            Name = newContent;
            return false;
        }

        /// <summary>
        /// Timestamp des MS-SQL-Servers
        /// </summary>
        public virtual byte[] SSMA_TimeStamp { get; set; }
        #endregion
        #region Copy
        /// <summary>
        /// Copies all properties from one instance to another
        /// </summary>
        public static void Copy(IBranchePlain source, IBranchePlain destination)
        {
            Copy(source, destination, false);
        }

        /// <summary>
        /// Copies all properties from one instance to another. If <paramref name="exceptOnCut" /> is set, it will
        /// throw an exception on the data are to large
        /// </summary>
        public static void Copy(IBranchePlain source, IBranchePlain destination, bool exceptOnCut)
        {
            if (source == null) {
                throw new ArgumentNullException("source");
            }
            if (destination == null) {
                throw new ArgumentNullException("destination");
            }
            // The ID is assigned directly, but both text fields go through the Safe setters, so a
            // POCO destination may cut them or throw when exceptOnCut is set.
            destination.BrancheID = source.BrancheID;
            destination.SetKuerzelSafe(source.Kuerzel, exceptOnCut);
            destination.SetNameSafe(source.Name, exceptOnCut);
            // The timestamp array reference is shared between source and destination.
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
            // Optional
            var entity = destination as IPocoBase;
            // Only a destination that is also an IPocoBase gets its cached sets cleared, so it
            // will reload linked records.
            if (entity != null) { entity.ResetDependendSets(); }
        }
        #endregion
    }
}
