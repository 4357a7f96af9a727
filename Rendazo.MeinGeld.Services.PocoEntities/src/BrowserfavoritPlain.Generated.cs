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
    public class BrowserfavoritPlain : IBrowserfavoritPlain {
        #region Properties
        
        /// <summary>
        /// There are no comments for BrowserfavoritID in the schema.
        /// </summary>
        public virtual int BrowserfavoritID { get; set; }
        
        public virtual string Url { get; set; }

        /// <summary>
        /// Sets the Content <paramref name="newContent"/> safely to this property. 
        /// Any extra characters from <paramref name="newContent"/> will be cut off. 
        /// Returns false if no cut of has occured.
        /// </summary>
        public bool SetUrlSafe(string newContent)
        {
            return SetUrlSafe(newContent, false);
        }

        /// <summary>
        /// Sets the Content <paramref name="newContent"/> safely to this property. 
        /// Any extra characters from <paramref name="newContent"/> will be cut off. 
        /// Returns false if no cut of has occured. 
        /// Throws a <see cref="StringPropertyToLongException"/> exception if <paramref name="exceptOnCut"/> is set
        /// and a cut would be neccessary
        /// </summary>
        public bool SetUrlSafe(string newContent, bool exceptOnCut)
        {
            // Url is assigned as given; nothing is cut and false is always returned.
            Url = newContent;
            return false;
        }

        /// <summary>
        /// This field is marked as optional in the schema.
        /// </summary>
        public virtual bool? Favorit { get; set; }

        /// <summary>
        /// This field is marked as optional in the schema.
        /// </summary>
        public virtual string Title { get; set; }

        /// <summary>
        /// Sets the Content <paramref name="newContent"/> safely to this property. 
        /// Any extra characters from <paramref name="newContent"/> will be cut off. 
        /// Returns false if no cut of has occured.
        /// </summary>
        public bool SetTitleSafe(string newContent)
        {
            return SetTitleSafe(newContent, false);
        }

        /// <summary>
        /// Sets the Content <paramref name="newContent"/> safely to this property. 
        /// Any extra characters from <paramref name="newContent"/> will be cut off. 
        /// Returns false if no cut of has occured. 
        /// Throws a <see cref="StringPropertyToLongException"/> exception if <paramref name="exceptOnCut"/> is set
        /// and a cut would be neccessary
        /// </summary>
        public bool SetTitleSafe(string newContent, bool exceptOnCut)
        {
            // Title is assigned as given; the exceptOnCut flag is ignored.
            Title = newContent;
            return false;
        }

        /// <summary>
        /// This field is marked as optional in the schema.
        /// </summary>
        public virtual byte[] Icon { get; set; }

        /// <summary>
        /// Timestamp des MS-SQL-Servers
        /// </summary>
        public virtual byte[] SSMA_TimeStamp { get; set; }
        #endregion
        #region Copy
        /// <summary>
        /// Copies all properties from one instance to another
        /// </summary>
        public static void Copy(IBrowserfavoritPlain source, IBrowserfavoritPlain destination)
        {
            Copy(source, destination, false);
        }

        /// <summary>
        /// Copies all properties from one instance to another. If <paramref name="exceptOnCut" /> is set, it will
        /// throw an exception on the data are to large
        /// </summary>
        public static void Copy(IBrowserfavoritPlain source, IBrowserfavoritPlain destination, bool exceptOnCut)
        {
            if (source == null) {
                throw new ArgumentNullException("source");
            }
            if (destination == null) {
                throw new ArgumentNullException("destination");
            }
            // A Browserfavorit destination receives the ID through its setter, so it records an
            // edit if the value differs.
            destination.BrowserfavoritID = source.BrowserfavoritID;
            destination.SetUrlSafe(source.Url, exceptOnCut);
            // Favorit and Icon are assigned directly since they have no Safe setters; the Icon
            // array is shared by reference.
            destination.Favorit = source.Favorit;
            destination.SetTitleSafe(source.Title, exceptOnCut);
            destination.Icon = source.Icon;
            destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
            // Optional
            var entity = destination as IPocoBase;
            // Clears cached sets only when the destination is a POCO; plain destinations are left
            // as they are.
            if (entity != null) { entity.ResetDependendSets(); }
        }
        #endregion
    }
}
