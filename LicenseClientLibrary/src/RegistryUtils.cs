/*
 * Records GUIDs as value names with empty data under a fixed key in the current user's registry
 * hive, opened or created once by the static constructor. Writing the same GUID again reuses its
 * value name.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
namespace LicenseClientLibrary
{
    internal static class RegistryUtils
    {
        private const string HeliosRegistry = @"SOFTWARE\JALRINIA\quabeRio IP Manager";

        private static RegistryKey _Registry;

        static RegistryUtils()
        {
            _Registry = Registry.CurrentUser.CreateSubKey(HeliosRegistry);
        }

        internal static List<Guid> ReadGuids()
        {
            List<Guid> result = new List<Guid>();
            foreach (string val in _Registry.GetValueNames())
            {
                Guid guid = new Guid();
                // A single value name that is not a GUID fails the whole read rather than being
                // skipped.
                if (!Guid.TryParse(val, out guid))
                {
                    throw new ApplicationException("License storage corrupted!");
                }
                result.Add(guid);
            }
            return result;
        }

        internal static void WriteGuid(Guid guid)
        {
            _Registry.SetValue(guid.ToString(), string.Empty);
        }
    }
}
