using System;
using System.Collections.Generic;

namespace LicenseClientLibrary
{
    /// <summary>
    /// Represent license interface. It provide immutable values.
    /// </summary>
    public interface IReadableProductLicense : IDateValidable
    {
        String Description { get; }

        /// <summary>
        /// Each feature in this list carries its own date bounds through IDateValidable.
        /// </summary>
        List<IReadableProductFeature> FeaturesList { get; }

        Guid LID { get; }

        String OwnerName { get; }
    }
}
