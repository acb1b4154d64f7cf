/*
 * Dates that LicenseClient checks for licenses and features, where a null date imposes no limit.
 */
using System;

namespace LicenseClientLibrary
{
    public interface IDateValidable
    {
        DateTime? Activated { get; }

        DateTime? Start { get; }

        DateTime? Expire { get; }

        /// <summary>
        /// ValidateDates counts these days from Activated, so Activated must then be set.
        /// </summary>
        Int32? ExpireDays { get; }
    }
}
