/*
 * Presents one editable set of auto-update settings on behalf of a list of AutoUpdateModel
 * targets. Import adds targets, and MergeValues rebuilds the shown values. The TFTP server address
 * keeps a value only when every target agrees, and the three sub-models merge their own parts.
 * Each property setter hands its value to a notify aspect together with a binding object. That
 * binding's SetValue stores the field and, for a non-null value, writes it straight into every
 * current target. CopyData pushes the held values into other models, skipping an address that was
 * left null.
 */
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Collections.Generic;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkAutoUpdateModel : BaseTerminalSettingsModel
    {
        #region Settings Fields
        /// <summary>
        /// Backing store for TftpServerAddress, written only by TftpServerAddressBinding.SetValue;
        /// null after a merge means the targets disagreed.
        /// </summary>
        private string _TftpServerAddress;
        /// <summary>
        /// True only while the last stored address is non-null; CopyData uses it to decide whether
        /// to overwrite a target's address.
        /// </summary>
        private bool _TftpServerAddressChanged;
        private BulkAutoUpdateFirmwareModel _Firmware;
        private BulkAutoUpdateConfigurationModel _Configuration;
        private BulkAutoUpdateDisplayDataModel _DisplayData;
          /// <summary>
          /// IgnoreNulls lets a null address, the merged state for targets that differ, pass
          /// validation; any other value must be 0 to 255 characters long.
          /// </summary>
          [_db_validator_domain_name(Cardinality.AllowNull), IgnoreNulls]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidator(0, 255)]
        public string TftpServerAddress
        {
            // Reads the field directly; in this class only the setters go through the notify
            // aspect.
            get
            {
                string e = GetTftpServerAddress();
                return e;
            }
            set
            {
                // Packs this instance, the new value and the shared binding into interception args
                // for the notify aspect; the field changes only when the aspect's OnSetValue calls
                // through to TftpServerAddressBinding.SetValue.
                BulkAutoUpdateModel i = this;
                PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<string> e;
                PostSharp.Aspects.Arguments g = PostSharp.Aspects.Arguments.Empty;
                e            = new PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<string>((object)i, g);
                e.TypedBinding  = BulkAutoUpdateModel.TftpServerAddressBinding.singleton;
                e.TypedValue    = value;
                ((PostSharp.Aspects.LocationInterceptionArgs)e).LocationName = "TftpServerAddress";
                NotifyAspects.TftpServerAddressNotify.OnSetValue((PostSharp.Aspects.LocationInterceptionArgs)e);
            }
        }

        public BulkAutoUpdateFirmwareModel Firmware
        {
            get
            {
                BulkAutoUpdateFirmwareModel e = GetFirmware();
                return e;
            }
            set
            {
                // Same routing as TftpServerAddress; FirmwareBinding.SetValue does the store and
                // pushes the new sub-model's data into each target.
                BulkAutoUpdateModel i = this;
                PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<BulkAutoUpdateFirmwareModel> e;
                PostSharp.Aspects.Arguments g = PostSharp.Aspects.Arguments.Empty;
                e            = new PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<BulkAutoUpdateFirmwareModel>((object)i, g);
                e.TypedBinding  = BulkAutoUpdateModel.FirmwareBinding.singleton;
                e.TypedValue    = value;
                ((PostSharp.Aspects.LocationInterceptionArgs)e).LocationName = "Firmware";
                NotifyAspects.FirmwareNotify.OnSetValue((PostSharp.Aspects.LocationInterceptionArgs)e);
            }
        }

        public BulkAutoUpdateConfigurationModel Configuration
        {
            get
            {
                BulkAutoUpdateConfigurationModel e = GetConfiguration();
                return e;
            }
            set
            {
                BulkAutoUpdateModel i = this;
                PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<BulkAutoUpdateConfigurationModel> e;
                PostSharp.Aspects.Arguments g = PostSharp.Aspects.Arguments.Empty;
                e            = new PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<BulkAutoUpdateConfigurationModel>((object)i, g);
                e.TypedBinding  = BulkAutoUpdateModel.ConfigurationBinding.singleton;
                e.TypedValue    = value;
                ((PostSharp.Aspects.LocationInterceptionArgs)e).LocationName = "Configuration";
                NotifyAspects.ConfigurationNotify.OnSetValue((PostSharp.Aspects.LocationInterceptionArgs)e);
            }
        }

        public BulkAutoUpdateDisplayDataModel DisplayData
        {
            get
            {
                BulkAutoUpdateDisplayDataModel e = GetDisplayData();
                return e;
            }
            set
            {
                BulkAutoUpdateModel i = this;
                PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<BulkAutoUpdateDisplayDataModel> e;
                PostSharp.Aspects.Arguments g = PostSharp.Aspects.Arguments.Empty;
                e            = new PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<BulkAutoUpdateDisplayDataModel>((object)i, g);
                e.TypedBinding  = BulkAutoUpdateModel.DisplayDataBinding.singleton;
                e.TypedValue    = value;
                ((PostSharp.Aspects.LocationInterceptionArgs)e).LocationName = "DisplayData";
                NotifyAspects.DisplayDataNotify.OnSetValue((PostSharp.Aspects.LocationInterceptionArgs)e);
            }
        }
        #endregion

        #region Merge Functions

        /// <summary>
        /// Applies the single-target CopyData to each target in order; a null sequence throws from
        /// the foreach.
        /// </summary>
        public void CopyData(IEnumerable<AutoUpdateModel> targets)
        {
            foreach (AutoUpdateModel target in targets)
                CopyData(target);
        }

        /// <summary>
        /// Only the address is gated by the changed flag. After a merge of differing addresses it
        /// is null and the flag false, so each target keeps its own. The sub-models are copied
        /// whenever they are non-null.
        /// </summary>
        public void CopyData(AutoUpdateModel target)
        {
            if (_TftpServerAddressChanged)
                target.TftpServerAddress = TftpServerAddress;
            if (Firmware != null)
                Firmware.CopyData(target.Firmware);
            if (Configuration != null)
                Configuration.CopyData(target.Configuration);
            if (DisplayData != null)
                DisplayData.CopyData(target.DisplayData);
        }
        #endregion

        #region Bulk Editing Import Functions
        /// <summary>
        /// Targets being edited. It is initialized here because the bindings' SetValue loops run
        /// from the constructor's setters, and they need an empty list rather than null.
        /// </summary>
        private List<AutoUpdateModel> _Targets = new List<AutoUpdateModel>();
        /// <summary>
        /// Wraps a single model in a one-element list and merges it together with any earlier
        /// imports.
        /// </summary>
        public void Import(AutoUpdateModel import)
        {
            Import(new List<AutoUpdateModel>() { import });
        }
        /// <summary>
        /// Appends to the existing targets and re-merges the whole list, so importing [A] and then
        /// [B] shows only values common to both A and B. A null or empty list leaves both the
        /// targets and the shown values unchanged.
        /// </summary>
        public void Import(List<AutoUpdateModel> import)
        {
            if (import == null || import.Count == 0)
            {
                return;
            }
            this._Targets.AddRange(import);
            this.MergeValues(this._Targets);
        }
        /// <summary>
        /// Keeps the given list object itself as the target list, so later Import and Remove calls
        /// change the caller's list. The address is merged here, while each sub-model merges its
        /// own values from the matching part of every target.
        /// </summary>
        public void MergeValues(List<AutoUpdateModel> collection)
        {
            if (collection == null || collection.Count == 0)
            {
                return;
            }
            this._Targets = collection;
            {
                // Starts from the first target's address and drops to null at the first
                // disagreement: "x","x","y" gives null, while "x","x" gives "x".
                string value = collection[0].TftpServerAddress;
                for (int i = 1; i < collection.Count; i++)
                {
                    if (value != collection[i].TftpServerAddress)
                    {
                        value = null;
                        break;
                    }
                }
               // Goes through the setter. A common non-null value is written back to every target
               // (unchanged) and sets the changed flag, while null clears the flag and writes
               // nothing.
               TftpServerAddress = value;
            }
            {
                // Collects each target's Firmware in target order; the shown Firmware sub-model
                // performs the merge, so it must be non-null at this point.
                var values = new List<AutoUpdateFirmwareModel>();
                foreach (AutoUpdateModel item in collection)
                    values.Add(item.Firmware);
                Firmware.MergeValues(values);
            }
            {
                var values = new List<AutoUpdateConfigurationModel>();
                foreach (AutoUpdateModel item in collection)
                    values.Add(item.Configuration);
                Configuration.MergeValues(values);
            }
            {
                var values = new List<AutoUpdateDisplayDataModel>();
                foreach (AutoUpdateModel item in collection)
                    values.Add(item.DisplayData);
                DisplayData.MergeValues(values);
            }
        }
        /// <summary>
        /// Only drops the instance from the list, and an instance not in the list is ignored. Shown
        /// values stay as last merged until MergeValues runs again, and later setters no longer
        /// write to the removed model.
        /// </summary>
        public void Remove(AutoUpdateModel instance)
        {
            this._Targets.Remove(instance);
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Each sub-model goes through its property setter, so the bindings run while _Targets is
        /// still empty and no target is touched. Terminal is read from the base class at this
        /// point.
        /// </summary>
        public BulkAutoUpdateModel()
        {
            Firmware             = new BulkAutoUpdateFirmwareModel() { Terminal = Terminal };
            Configuration         = new BulkAutoUpdateConfigurationModel() { Terminal = Terminal };
            DisplayData           = new BulkAutoUpdateDisplayDataModel() { Terminal = Terminal };
        }
        #endregion

        private string GetTftpServerAddress()
        {
            return _TftpServerAddress;
        }

        private BulkAutoUpdateFirmwareModel GetFirmware()
        {
            return _Firmware;
        }

        private BulkAutoUpdateConfigurationModel GetConfiguration()
        {
            return _Configuration;
        }

        private BulkAutoUpdateDisplayDataModel GetDisplayData()
        {
            return _DisplayData;
        }

        /// <summary>
        /// Holds one reflected location and one notify aspect per property, shared by all
        /// instances; the property setters above read these static fields.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        internal sealed class NotifyAspects
        {
            internal static PostSharp.Reflection.LocationInfo TftpServerAddressLocation;

            internal static readonly BridaRex.Notification.NotifyAttribute TftpServerAddressNotify;

            internal static PostSharp.Reflection.LocationInfo FirmwareLocation;

            internal static readonly BridaRex.Notification.NotifyAttribute FirmwareNotify;

            internal static PostSharp.Reflection.LocationInfo ConfigurationLocation;

            internal static readonly BridaRex.Notification.NotifyAttribute ConfigurationNotify;

            internal static PostSharp.Reflection.LocationInfo DisplayDataLocation;

            internal static readonly BridaRex.Notification.NotifyAttribute DisplayDataNotify;

            /// <summary>
            /// Runs once before any field is first used. The lookup uses DeclaredOnly, Instance and
            /// Public, so only properties declared on this class match, and the readonly notify
            /// fields are assigned only here.
            /// </summary>
            static NotifyAspects()
            {
                BulkAutoUpdateModel.NotifyAspects.TftpServerAddressLocation = new PostSharp.Reflection.LocationInfo(typeof(BulkAutoUpdateModel).GetProperty("TftpServerAddress", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public));
                BulkAutoUpdateModel.NotifyAspects.FirmwareLocation = new PostSharp.Reflection.LocationInfo(typeof(BulkAutoUpdateModel).GetProperty("Firmware", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public));
                BulkAutoUpdateModel.NotifyAspects.ConfigurationLocation = new PostSharp.Reflection.LocationInfo(typeof(BulkAutoUpdateModel).GetProperty("Configuration", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public));
                BulkAutoUpdateModel.NotifyAspects.DisplayDataLocation = new PostSharp.Reflection.LocationInfo(typeof(BulkAutoUpdateModel).GetProperty("DisplayData", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public));
                BulkAutoUpdateModel.NotifyAspects.TftpServerAddressNotify = (BridaRex.Notification.NotifyAttribute)b.aspects1[790];
                BulkAutoUpdateModel.NotifyAspects.FirmwareNotify = (BridaRex.Notification.NotifyAttribute)b.aspects1[791];
                BulkAutoUpdateModel.NotifyAspects.ConfigurationNotify = (BridaRex.Notification.NotifyAttribute)b.aspects1[792];
                BulkAutoUpdateModel.NotifyAspects.DisplayDataNotify = (BridaRex.Notification.NotifyAttribute)b.aspects1[793];
            }
        }

        /// <summary>
        /// Performs the real get and set of TftpServerAddress for the notify aspect; one stateless
        /// shared instance serves every model.
        /// </summary>
        private sealed class TftpServerAddressBinding : PostSharp.Aspects.Internals.LocationBinding<string>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            private TftpServerAddressBinding()
            {
            }
            public static readonly BulkAutoUpdateModel.TftpServerAddressBinding singleton = new BulkAutoUpdateModel.TftpServerAddressBinding();
            public override string GetValue(ref object instance, PostSharp.Aspects.Arguments index, object aspectArgs)
            {
                string            e = ((BulkAutoUpdateModel)instance).GetTftpServerAddress();
                return e;
            }

            public override void SetValue(ref object instance, PostSharp.Aspects.Arguments index, string value, object aspectArgs)
            {
                BulkAutoUpdateModel            e = (BulkAutoUpdateModel)instance;
                string g = value;
                e._TftpServerAddress = g;
                // Recomputed on each store, so writing null after a value resets the flag and
                // CopyData stops forwarding the address.
                e._TftpServerAddressChanged = (g != null);
                // Null means the targets have no common value and is never pushed, so targets keep
                // their own addresses. A non-null value overwrites every target, including when
                // MergeValues writes the shared value back.
                if (g != null)
                {
                    foreach (AutoUpdateModel item in e._Targets)
                    {
                        item.TftpServerAddress = g;
                    }
                }
            }
        }

        private sealed class FirmwareBinding : PostSharp.Aspects.Internals.LocationBinding<BulkAutoUpdateFirmwareModel>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            private FirmwareBinding()
            {
            }
            public static readonly BulkAutoUpdateModel.FirmwareBinding singleton = new BulkAutoUpdateModel.FirmwareBinding();
            public override BulkAutoUpdateFirmwareModel GetValue(ref object instance, PostSharp.Aspects.Arguments index, object aspectArgs)
            {
                BulkAutoUpdateFirmwareModel            e = ((BulkAutoUpdateModel)instance).GetFirmware();
                return e;
            }

            public override void SetValue(ref object instance, PostSharp.Aspects.Arguments index, BulkAutoUpdateFirmwareModel value, object aspectArgs)
            {
                BulkAutoUpdateModel            e = (BulkAutoUpdateModel)instance;
                BulkAutoUpdateFirmwareModel g = value;
                e._Firmware = g;
                // A null sub-model is stored, but nothing is pushed. Otherwise the newly stored
                // sub-model, read back through the Firmware getter, copies its data into each
                // target's Firmware following its own CopyData rules.
                if (g != null)
                {
                    foreach (AutoUpdateModel item in e._Targets)
                    {
                        e.Firmware.CopyData(item.Firmware);
                    }
                }
            }
        }

        private sealed class ConfigurationBinding : PostSharp.Aspects.Internals.LocationBinding<BulkAutoUpdateConfigurationModel>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            private ConfigurationBinding()
            {
            }
            public static readonly BulkAutoUpdateModel.ConfigurationBinding singleton = new BulkAutoUpdateModel.ConfigurationBinding();
            public override BulkAutoUpdateConfigurationModel GetValue(ref object instance, PostSharp.Aspects.Arguments index, object aspectArgs)
            {
                BulkAutoUpdateConfigurationModel            e = ((BulkAutoUpdateModel)instance).GetConfiguration();
                return e;
            }

            public override void SetValue(ref object instance, PostSharp.Aspects.Arguments index, BulkAutoUpdateConfigurationModel value, object aspectArgs)
            {
                BulkAutoUpdateModel            e = (BulkAutoUpdateModel)instance;
                BulkAutoUpdateConfigurationModel g = value;
                e._Configuration = g;
                // Same rule as Firmware: a non-null Configuration copies itself into each target's
                // Configuration, while null is stored without pushing.
                if (g != null)
                {
                    foreach (AutoUpdateModel item in e._Targets)
                    {
                        e.Configuration.CopyData(item.Configuration);
                    }
                }
            }
        }

        private sealed class DisplayDataBinding : PostSharp.Aspects.Internals.LocationBinding<BulkAutoUpdateDisplayDataModel>
        {
            [System.Diagnostics.DebuggerNonUserCode]
            private DisplayDataBinding()
            {
            }
            public static readonly BulkAutoUpdateModel.DisplayDataBinding singleton = new BulkAutoUpdateModel.DisplayDataBinding();
            public override BulkAutoUpdateDisplayDataModel GetValue(ref object instance, PostSharp.Aspects.Arguments index, object aspectArgs)
            {
                BulkAutoUpdateDisplayDataModel            e = ((BulkAutoUpdateModel)instance).GetDisplayData();
                return e;
            }

            public override void SetValue(ref object instance, PostSharp.Aspects.Arguments index, BulkAutoUpdateDisplayDataModel value, object aspectArgs)
            {
                BulkAutoUpdateModel            e = (BulkAutoUpdateModel)instance;
                BulkAutoUpdateDisplayDataModel g = value;
                e._DisplayData = g;
                // Same rule as Firmware: a non-null DisplayData copies itself into each target's
                // DisplayData, while null is stored without pushing.
                if (g != null)
                {
                    foreach (AutoUpdateModel item in e._Targets)
                    {
                        e.DisplayData.CopyData(item.DisplayData);
                    }
                }
            }
        }
    }
}
