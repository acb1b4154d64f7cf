/*
 * Declares a public static class in LicenseClientLibrary with no members.
 */
using BraviRo;
using System.Security.Cryptography;
using System.Windows;
using System.IO.Compression;
namespace LicenseClientLibrary
{    
    public static class LicenseClientLibraryStringExtensionMethods
    {
        
    }
}
