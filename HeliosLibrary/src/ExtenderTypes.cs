/*
 * Public string constants for device and extender type identifiers, which callers use instead of
 * typing the literal text. Each value is the constant's own name, apart from Extender9135181E,
 * whose value ends with a period.
 */
namespace HeliosLibrary
{
    public static class ExtenderTypes
    {
        public const string Device9137111_C_E = "Device9137111_C_E";
        public const string Device9137111_C_KE = "Device9137111_C_KE";
        public const string Device9137131_C_E = "Device9137131_C_E";
        public const string Device9137131_C_KE = "Device9137131_C_KE";
        public const string Device9137160_C_KDE = "Device9137160_C_KDE";
        public const string Device9137161_C_KE = "Device9137161_C_KE";
        public const string Device9137161_C_E = "Device9137161_C_E";

        public const string Extender9135181E = "Extender9135181E.";
        public const string Extender9135182E = "Extender9135182E";
        public const string Extender9135310E = "Extender9135310E";
    }

}
