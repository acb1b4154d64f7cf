using System;

namespace HeliosLibrary.Attributes
{
    public class INIDescriptorAttribute : Attribute
    {
        //constructors
        public INIDescriptorAttribute() {   }

        /// <summary>
        /// iniIndex gives the key's position within its section, for example 5 to 8 for the smtp
        /// keys.
        /// </summary>
        public INIDescriptorAttribute(String section, String iniName, Int32 iniIndex)
        {
            Section = section;
            IniName = iniName;
            IniIndex = iniIndex;
        }

        /// <summary>
        /// A value that has no key in the INI file (the state models): a null section or name
        /// counts as "", and the INI writer skips a property whose section is "".
        /// </summary>
        public INIDescriptorAttribute(String section, String iniName)
            : this(section ?? "", iniName ?? "", 0)
        {
        }

        /// <summary>
        /// The INI writer keeps no save flags: it writes every value it has a key for, which is
        /// what ALWAYS asks.
        /// </summary>
        public INIDescriptorAttribute(String section, String iniName, SAVE_FLAGS saveFlags)
            : this(section, iniName)
        {
        }

        public String Section { get; set; }

        public String IniName { get; set; }

        public Int32 IniIndex { get; set; }
    }

    /// <summary>
    /// When a value is saved; ALWAYS: on every write.
    /// </summary>
    public enum SAVE_FLAGS
    {
        ALWAYS
    }
}
