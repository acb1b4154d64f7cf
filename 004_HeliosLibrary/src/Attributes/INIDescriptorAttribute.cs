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

        public String Section { get; set; }

        public String IniName { get; set; }

        public Int32 IniIndex { get; set; }
    }
}
