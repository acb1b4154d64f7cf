// [NotifyINI(section, notify)] marks a property of an INI section's settings model; its setter
// notifies as [Notify] does, whatever the section and the flag, which nothing reads. The Modifier
// and Backer templates of the bulk models say what their setters do, and OnSetValue does it.
using System;
using System.Collections;
using System.Reflection;
using System.Text.RegularExpressions;
using PostSharp.Aspects;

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

        /// <summary>
        /// Stores and notifies as [Notify] does, then acts on the templates. A Modifier such as
        /// "foreach(var t in @_Targets) t.X = #value.Value;" gives a value that is set (null means
        /// the targets differ) to property X of every item in the field _Targets. A Backer of
        /// BackerType bool with no Modifier is the flag that the value was set, as the bulk models
        /// written by hand keep it (_IpAddressChanged = _IpAddress != null).
        /// </summary>
        public override void OnSetValue(LocationInterceptionArgs args)
        {
            base.OnSetValue(args);
            const BindingFlags fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            if (Modifier == null)
            {
                if (BackerType == "bool")
                    args.Instance.GetType().GetField(Backer, fields).SetValue(args.Instance, args.Value != null);
                return;
            }
            if (args.Value == null)
                return;
            string targets = Regex.Match(Modifier, @"@(\w+)").Groups[1].Value;
            string property = Regex.Match(Modifier, @"t\.(\w+)\s*=").Groups[1].Value;
            foreach (object target in (IEnumerable)args.Instance.GetType().GetField(targets, fields).GetValue(args.Instance))
                target.GetType().GetProperty(property).SetValue(target, args.Value, null);
        }
    }
}
