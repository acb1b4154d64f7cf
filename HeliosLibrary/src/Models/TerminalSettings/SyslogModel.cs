/*
 * Holds a terminal's syslog settings: whether logging is on, the server address and the maximum
 * level. Every setter passes its value to a notify aspect, together with a binding whose SetValue
 * only stores the backing field. The getters read the fields directly. CopyData copies all three
 * values into other SyslogModel instances through their setters, so each target's notify aspects
 * receive every value.
 */
using HeliosLibrary.Attributes;
using HeliosLibrary.Models.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Collections.Generic;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class SyslogModel : BaseTerminalSettingsModel
    {
        #region Setting Fields
        /// <summary>
        /// Backing fields, written only by the matching binding's SetValue and read by the private
        /// getters below.
        /// </summary>
        private bool _Enabled;
        private string _ServerAddress;
        private int _Level;
        /// <summary>
        /// Both the Default attribute and the constructor give Enabled a starting value of false.
        /// </summary>
        [HeliosLibrary.Attributes.Default(false), INIDescriptor("syslog", "enable", 1)]
        public bool Enabled
        {
            get
            {
                bool e = GetEnabled();
                return e;
            }
            set
            {
                // Builds interception args naming this instance, the value and EnabledBinding; the
                // field is set only when the aspect calls through to EnabledBinding.SetValue.
                SyslogModel i = this;
                PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<bool> e;
                PostSharp.Aspects.Arguments g = PostSharp.Aspects.Arguments.Empty;
                e            = new PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<bool>((object)i, g);
                e.TypedBinding  = SyslogModel.EnabledBinding.singleton;
                e.TypedValue    = value;
                ((PostSharp.Aspects.LocationInterceptionArgs)e).LocationName = "Enabled";
                NotifyAspects.EnabledNotify.OnSetValue((PostSharp.Aspects.LocationInterceptionArgs)e);
            }
        }
        /// <summary>
        /// The empty-string default passes the 0 to 255 length check.
        /// </summary>
        [HeliosLibrary.Attributes.Default(""), _db_validator_ipaddr_null, INIDescriptor("syslog", "server_addr", 0)]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidator(0, 255)]
        public string ServerAddress
        {
            get
            {
                string e = GetServerAddress();
                return e;
            }
            set
            {
                SyslogModel i = this;
                PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<string> e;
                PostSharp.Aspects.Arguments g = PostSharp.Aspects.Arguments.Empty;
                e            = new PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<string>((object)i, g);
                e.TypedBinding  = SyslogModel.ServerAddressBinding.singleton;
                e.TypedValue    = value;
                ((PostSharp.Aspects.LocationInterceptionArgs)e).LocationName = "ServerAddress";
                NotifyAspects.ServerAddressNotify.OnSetValue((PostSharp.Aspects.LocationInterceptionArgs)e);
            }
        }
        /// <summary>
        /// Only values from 0 to 6 inclusive validate: 6 passes, while 7 and -1 fail. The Default
        /// attribute gives 3, while the constructor below starts at 0.
        /// </summary>
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeValidator(0, RangeBoundaryType.Inclusive, 6, RangeBoundaryType.Inclusive), HeliosLibrary.Attributes.Default(3), INIDescriptor("syslog", "max_level", 2)]
        public int Level
        {
            get
            {
                int e = GetLevel();
                return e;
            }
            set
            {
                SyslogModel i = this;
                PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<int> e;
                PostSharp.Aspects.Arguments g = PostSharp.Aspects.Arguments.Empty;
                e            = new PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<int>((object)i, g);
                e.TypedBinding  = SyslogModel.LevelBinding.singleton;
                e.TypedValue    = value;
                ((PostSharp.Aspects.LocationInterceptionArgs)e).LocationName = "Level";
                NotifyAspects.LevelNotify.OnSetValue((PostSharp.Aspects.LocationInterceptionArgs)e);
            }
        }
        #endregion

        #region Merge Functions

        /// <summary>
        /// Copies into each list entry in order; a null list throws from the foreach.
        /// </summary>
        public void CopyData(List<SyslogModel> targets)
        {
            foreach(SyslogModel target in targets)
                CopyData(target);
        }

        /// <summary>
        /// Copies every value without checks, so a null ServerAddress is copied as null. Each of
        /// the target's three setters runs, and with it that target's notify aspect.
        /// </summary>
        public void CopyData(SyslogModel target)
        {
            target.Enabled = this.Enabled;
            target.ServerAddress = this.ServerAddress;
            target.Level = this.Level;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Sets each field through its setter, so the notify aspects see the starting values; Level
        /// starts at 0, inside the validator's 0 to 6 range.
        /// </summary>
        public SyslogModel()
        {
            this.Enabled = false;
            this.ServerAddress = "";
            this.Level = 0;
        }

        #endregion

        private bool GetEnabled()
        {
            return _Enabled;
        }

        private string GetServerAddress()
        {
            return _ServerAddress;
        }

        private int GetLevel()
        {
            return _Level;
        }

        /// <summary>
        /// Holds one reflected location and one notify aspect per property, shared by every
        /// SyslogModel; the setters read these static fields.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        internal sealed class NotifyAspects
        {
            internal static PostSharp.Reflection.LocationInfo EnabledLocation;

            internal static readonly BridaRex.Notification.NotifyAttribute EnabledNotify;

            internal static PostSharp.Reflection.LocationInfo ServerAddressLocation;

            internal static readonly BridaRex.Notification.NotifyAttribute ServerAddressNotify;

            internal static PostSharp.Reflection.LocationInfo LevelLocation;

            internal static readonly BridaRex.Notification.NotifyAttribute LevelNotify;

            /// <summary>
            /// Runs once before first use. DeclaredOnly, Instance and Public restrict the lookup to
            /// properties declared on this class, and the readonly notify fields are assigned only
            /// here.
            /// </summary>
            static NotifyAspects()
            {
                SyslogModel.NotifyAspects.EnabledLocation = new PostSharp.Reflection.LocationInfo(typeof(SyslogModel).GetProperty("Enabled", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public));
                SyslogModel.NotifyAspects.ServerAddressLocation = new PostSharp.Reflection.LocationInfo(typeof(SyslogModel).GetProperty("ServerAddress", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public));
                SyslogModel.NotifyAspects.LevelLocation = new PostSharp.Reflection.LocationInfo(typeof(SyslogModel).GetProperty("Level", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public));
                SyslogModel.NotifyAspects.EnabledNotify = (BridaRex.Notification.NotifyAttribute)b.aspects1[248];
                SyslogModel.NotifyAspects.ServerAddressNotify = (BridaRex.Notification.NotifyAttribute)b.aspects1[249];
                SyslogModel.NotifyAspects.LevelNotify = (BridaRex.Notification.NotifyAttribute)b.aspects1[250];
            }
        }
        /// <summary>
        /// Stores and reads Enabled for the aspect with no effect beyond the field; one shared
        /// instance serves every model.
        /// </summary>
        private sealed class EnabledBinding : PostSharp.Aspects.Internals.LocationBinding<bool>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            private EnabledBinding()
            {
            }
            public static readonly SyslogModel.EnabledBinding singleton = new SyslogModel.EnabledBinding();
            public override void SetValue(ref object instance, PostSharp.Aspects.Arguments index, bool value, object aspectArgs)
            {
                SyslogModel            e = (SyslogModel)instance;
                bool g = value;
                e._Enabled = g;
            }

            public override bool GetValue(ref object instance, PostSharp.Aspects.Arguments index, object aspectArgs)
            {
                bool e = ((SyslogModel)instance).GetEnabled();
                return e;
            }
        }

        /// <summary>
        /// Stores and reads ServerAddress as given, with null kept as null; validation is left to
        /// the attributes on the property.
        /// </summary>
        private sealed class ServerAddressBinding : PostSharp.Aspects.Internals.LocationBinding<string>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            private ServerAddressBinding()
            {
            }
            public static readonly SyslogModel.ServerAddressBinding singleton = new SyslogModel.ServerAddressBinding();
            public override string GetValue(ref object instance, PostSharp.Aspects.Arguments index, object aspectArgs)
            {
                string            e = ((SyslogModel)instance).GetServerAddress();
                return e;
            }

            public override void SetValue(ref object instance, PostSharp.Aspects.Arguments index, string value, object aspectArgs)
            {
                SyslogModel            e = (SyslogModel)instance;
                string g = value;
                e._ServerAddress = g;
            }
        }

        /// <summary>
        /// Stores Level as given; the 0 to 6 range comes only from the validator attribute, so
        /// out-of-range values still reach the field.
        /// </summary>
        private sealed class LevelBinding : PostSharp.Aspects.Internals.LocationBinding<int>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            private LevelBinding()
            {
            }
            public static readonly SyslogModel.LevelBinding singleton = new SyslogModel.LevelBinding();
            public override int GetValue(ref object instance, PostSharp.Aspects.Arguments index, object aspectArgs)
            {
                int            e = ((SyslogModel)instance).GetLevel();
                return e;
            }

            public override void SetValue(ref object instance, PostSharp.Aspects.Arguments index, int value, object aspectArgs)
            {
                SyslogModel            e = (SyslogModel)instance;
                int g = value;
                e._Level = g;
            }
        }
    }
}
