// Prism 5 stand-in: Microsoft.Practices.Prism.Regions.IRegionManager, RegionManager and
// IRegionCollection (Microsoft.Practices.Prism.Composition.dll). The start adds its regions by code
// (no region adapters): the collection of regions, looked up by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>
    /// Holds the regions of the program's windows, by name.
    /// </summary>
    public interface IRegionManager
    {
        /// <summary>
        /// The regions known to this manager.
        /// </summary>
        IRegionCollection Regions { get; }
    }

    /// <summary>
    /// Regions by name.
    /// </summary>
    public interface IRegionCollection : IEnumerable<IRegion>
    {
        /// <summary>
        /// The region called <paramref name="regionName"/>; a KeyNotFoundException if there is none.
        /// </summary>
        IRegion this[string regionName] { get; }

        /// <summary>
        /// Adds a region; its name must be set and not yet used.
        /// </summary>
        void Add(IRegion region);

        /// <summary>
        /// True if a region of that name was added.
        /// </summary>
        bool ContainsRegionWithName(string regionName);
    }

    /// <summary>
    /// Holds the regions of the program's windows, by name.
    /// </summary>
    public class RegionManager : IRegionManager
    {
        /// <inheritdoc />
        public IRegionCollection Regions { get; } = new RegionCollection();

        private sealed class RegionCollection : IRegionCollection
        {
            private readonly List<IRegion> _regions = new List<IRegion>();

            public IRegion this[string regionName]
            {
                get
                {
                    var region = _regions.FirstOrDefault(r => r.Name == regionName);
                    if (region == null)
                    {
                        throw new KeyNotFoundException($"The region manager does not contain the region '{regionName}'.");
                    }

                    return region;
                }
            }

            public void Add(IRegion region)
            {
                if (region == null)
                {
                    throw new ArgumentNullException(nameof(region));
                }

                if (string.IsNullOrEmpty(region.Name))
                {
                    throw new InvalidOperationException("A region needs a name before it is added to the region manager.");
                }

                if (ContainsRegionWithName(region.Name))
                {
                    throw new ArgumentException($"A region named '{region.Name}' is already registered.");
                }

                _regions.Add(region);
            }

            public bool ContainsRegionWithName(string regionName)
            {
                return _regions.Any(r => r.Name == regionName);
            }

            public IEnumerator<IRegion> GetEnumerator()
            {
                return _regions.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
