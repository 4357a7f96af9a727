/*
 * Holds the same seven values as AuswertungNeu as plain auto-properties, with no change tracking
 * and no length limits. Its Set*Safe methods store the input unchanged, ignore exceptOnCut and
 * return false. The static Copy moves each value from one IAuswertungNeuPlain to another through
 * the interface. A destination such as AuswertungNeu therefore applies its own setters, truncation
 * and tracking.
 */
#pragma warning disable 1591
using System;
using Rendazo.MeinGeld.DatabaseAccess.UnitOfWorkInterfaces;

namespace Rendazo.MeinGeld.Services.PocoEntities
{   
    public class AuswertungNeuPlain : IAuswertungNeuPlain
    {
		#region Fields

		#endregion //Fields

        #region Properties

		public virtual int Id { get ; set ; }
		public virtual System.Guid ModelId { get ; set ; }
		public virtual string Group { get ; set ; }
		public bool SetGroupSafe(string newContent)
		{
			return SetGroupSafe(newContent, false);
		}
		public bool SetGroupSafe(string newContent, bool exceptOnCut)
		{			
			Group = newContent;
			return false;
		}

		public virtual string Name { get ; set ; }
		public bool SetNameSafe(string newContent)
		{
			return SetNameSafe(newContent, false);
		}
		public bool SetNameSafe(string newContent, bool exceptOnCut)
		{			
			Name = newContent;
			return false;
		}

		public virtual string Description { get ; set ; }
		public bool SetDescriptionSafe(string newContent)
		{
			return SetDescriptionSafe(newContent, false);
		}
		public bool SetDescriptionSafe(string newContent, bool exceptOnCut)
		{			
			Description = newContent;
			return false;
		}

		public virtual byte[] Data { get ; set ; }
		public virtual byte[] SSMA_TimeStamp { get ; set ; }

	
        #endregion //Properties
		
		#region Copy Methods

        /// <summary>
        /// This overload truncates silently rather than throwing, for destinations that shorten
        /// strings at all.
        /// </summary>
        public static void Copy(IAuswertungNeuPlain source, IAuswertungNeuPlain destination)
        {
			Copy(source, destination, false);
        }

        public static void Copy(IAuswertungNeuPlain source, IAuswertungNeuPlain destination, bool exceptOnCut)
        {			
            // Both arguments are checked before anything is written, so a null argument leaves the
            // destination untouched.
            if(source == null) throw new ArgumentNullException("source");
			if(destination == null) throw new ArgumentNullException("destination");
			
			destination.Id = source.Id;
			destination.ModelId = source.ModelId;
			// Strings go through the destination's Set*Safe methods. With exceptOnCut a cut value
			// may throw there, after Id and ModelId were already copied.
			destination.SetGroupSafe(source.Group, exceptOnCut);
			destination.SetNameSafe(source.Name, exceptOnCut);
			destination.SetDescriptionSafe(source.Description, exceptOnCut);
			// Byte arrays are copied by reference, so source and destination share them.
			destination.Data = source.Data;
			destination.SSMA_TimeStamp = source.SSMA_TimeStamp;
			// Only destinations that also implement IPocoBase get ResetDependendSets, and it runs
			// after all values are in place.
			var pocoBaseDest = destination as IPocoBase;
			if (pocoBaseDest != null)
			{
				pocoBaseDest.ResetDependendSets();
			}
        }

		#endregion //Copy Methods

		
	}
	
}
