// [NotifyINI]: a property setting
// of an INI section that notifies like [Notify]. The section, the flag and the Backer, BackerType,
// InitBackerValue and Modifier templates were read by a code generator that is not in this
// repository; they are kept as written and do not change what the setter does.
using System;

namespace BridaRex.Notification
{
    [Serializable]
    public sealed class NotifyINIAttribute : NotifyAttribute
    {
        public NotifyINIAttribute(string section, bool notify)
        {
        }

        public string Backer { get; set; }
        public string BackerType { get; set; }
        public string InitBackerValue { get; set; }
        public string Modifier { get; set; }
    }
}
