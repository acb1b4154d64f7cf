/*
 * Base class for terminal settings models. Enums lazily creates a TerminalEnums instance in a
 * static field, so every settings object shares one, and the property is left out of XML
 * serialization.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Xml.Serialization;
using HeliosLibrary.Models.Validation.Validators;
using BraviRo;
using System.Windows;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BaseTerminalSettingsModel : ModelBase
    {
        [XmlIgnore]
        public TerminalEnums Enums { get { if (_Enums == null) { _Enums = new TerminalEnums(); } return _Enums; } }
        internal TerminalModel Terminal;
        private static TerminalEnums _Enums;
    }
}
