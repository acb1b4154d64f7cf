using System;
using System.Xml.Linq;

namespace LicenseClientLibrary
{
    /// <summary>
    /// Contains information about available product feature. This interface provides immutable properties.
    /// </summary>
    public interface IReadableProductFeature : IDateValidable
    {
        XElement DataXml { get; }

        String Description { get; }

        String FeatureName { get; }

        /// <summary>
        /// UserDataInfo is the only member here with a setter; the others are read-only.
        /// </summary>
        String UserDataInfo { get; set; }
    }
}
