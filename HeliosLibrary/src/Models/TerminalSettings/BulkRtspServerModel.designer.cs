namespace HeliosLibrary.Models.TerminalSettings {
    #pragma warning disable 627
    public class BulkRtspServerModel : BaseTerminalSettingsModel {
        private bool? _Enabled;
        private string _AuthorizedClientAddress;
        private bool _AuthorizedClientAddressChanged;
        private BulkRtspServerAudioModel _Audio;
        private BulkRtspServerVideoModel _Video;
        public bool? Enabled {
            get {
                System.Nullable<bool> e = this._Enabled;
                return e;
            }
            set {
                BulkRtspServerModel i = this;
                PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<System.Nullable<bool>> e;
                PostSharp.Aspects.Arguments g = PostSharp.Aspects.Arguments.Empty;
                e = new PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<System.Nullable<bool>>(((object)(i)), g);
                e.TypedBinding = BulkRtspServerModel.EnabledBinding.singleton;
                e.TypedValue = value;
                ((PostSharp.Aspects.LocationInterceptionArgs)(e)).LocationName = "Enabled";
                BulkRtspServerModel.Aspects.EnabledAspect.OnSetValue(((PostSharp.Aspects.LocationInterceptionArgs)(e)));
            }
        }
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.IgnoreNullsAttribute()]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.StringLengthValidatorAttribute(0, 255)]
        [HeliosLibrary.Models.Validation.Validators._db_validator_ipaddr_null(HeliosLibrary.Models.Validation.Cardinality.AllowNull)]
        public string AuthorizedClientAddress {
            get {
                string e = this._AuthorizedClientAddress;
                return e;
            }
            set {
                BulkRtspServerModel i = this;
                PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<string> e;
                PostSharp.Aspects.Arguments g = PostSharp.Aspects.Arguments.Empty;
                e = new PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<string>(((object)(i)), g);
                e.TypedBinding = BulkRtspServerModel.AuthorizedClientAddressBinding.singleton;
                e.TypedValue = value;
                ((PostSharp.Aspects.LocationInterceptionArgs)(e)).LocationName = "AuthorizedClientAddress";
                BulkRtspServerModel.Aspects.AuthorizedClientAddressAspect.OnSetValue(((PostSharp.Aspects.LocationInterceptionArgs)(e)));
            }
        }
        public BulkRtspServerAudioModel Audio {
            get {
                BulkRtspServerAudioModel e = this._Audio;
                return e;
            }
            set {
                BulkRtspServerModel i = this;
                PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<BulkRtspServerAudioModel> e;
                PostSharp.Aspects.Arguments g = PostSharp.Aspects.Arguments.Empty;
                e = new PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<BulkRtspServerAudioModel>(((object)(i)), g);
                e.TypedBinding = BulkRtspServerModel.AudioBinding.singleton;
                e.TypedValue = value;
                ((PostSharp.Aspects.LocationInterceptionArgs)(e)).LocationName = "Audio";
                BulkRtspServerModel.Aspects.AudioAspect.OnSetValue(((PostSharp.Aspects.LocationInterceptionArgs)(e)));
            }
        }
        public BulkRtspServerVideoModel Video {
            get {
                BulkRtspServerVideoModel e = this._Video;
                return e;
            }
            set {
                BulkRtspServerModel i = this;
                PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<BulkRtspServerVideoModel> e;
                PostSharp.Aspects.Arguments g = PostSharp.Aspects.Arguments.Empty;
                e = new PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<BulkRtspServerVideoModel>(((object)(i)), g);
                e.TypedBinding = BulkRtspServerModel.VideoBinding.singleton;
                e.TypedValue = value;
                ((PostSharp.Aspects.LocationInterceptionArgs)(e)).LocationName = "Video";
                BulkRtspServerModel.Aspects.VideoAspect.OnSetValue(((PostSharp.Aspects.LocationInterceptionArgs)(e)));
            }
        }
        public void CopyData(System.Collections.Generic.IEnumerable<RtspServerModel> targets) {
            foreach (RtspServerModel t in targets) {
                this.CopyData(t);
            }
        }
        public void CopyData(RtspServerModel target) {
            if (this.Enabled.HasValue) {
                target.Enabled = this.Enabled.Value;
            }
            if (this._AuthorizedClientAddressChanged) {
                target.AuthorizedClientAddress = this.AuthorizedClientAddress;
            }
            if ((this.Audio != null)) {
                this.Audio.CopyData(target.Audio);
            }
            if ((this.Video != null)) {
                this.Video.CopyData(target.Video);
            }
        }
        public void Import(RtspServerModel import) {
            this.Import(new System.Collections.Generic.List<RtspServerModel>(new RtspServerModel[] {
                        import}));
        }
        public void Import(System.Collections.Generic.List<RtspServerModel> import) {
            if (((import == null) 
                        || (import.Count == 0))) {
                return;
            }
            this._Targets.AddRange(import);
            this.MergeValues(this._Targets);
        }
        public void MergeValues(System.Collections.Generic.List<RtspServerModel> collection) {
            if (((collection == null) 
                        || (collection.Count == 0))) {
                return;
            }
            this._Targets = collection;
            System.Nullable<bool> enabled = new System.Nullable<bool>(collection[0].Enabled);
            for (int i = 1; (i < collection.Count); i = (i + 1)) {
                if ((enabled.Value != collection[i].Enabled)) {
                    enabled = default(System.Nullable<bool>);
                    break;
                }
            }
            this.Enabled = enabled;
            string authorizedClientAddress = collection[0].AuthorizedClientAddress;
            for (int i = 1; (i < collection.Count); i = (i + 1)) {
                if ((authorizedClientAddress != collection[i].AuthorizedClientAddress)) {
                    authorizedClientAddress = default(string);
                    break;
                }
            }
            this.AuthorizedClientAddress = authorizedClientAddress;
            System.Collections.Generic.List<RtspServerAudioModel> audios = new System.Collections.Generic.List<RtspServerAudioModel>();
            foreach (RtspServerModel item in collection) {
                audios.Add(item.Audio);
            }
            this.Audio.MergeValues(audios);
            System.Collections.Generic.List<RtspServerVideoModel> videos = new System.Collections.Generic.List<RtspServerVideoModel>();
            foreach (RtspServerModel item in collection) {
                videos.Add(item.Video);
            }
            this.Video.MergeValues(videos);
        }
        public void Remove(RtspServerModel instance) {
            this._Targets.Remove(instance);
            this.MergeValues(this._Targets);
        }
        private System.Collections.Generic.List<RtspServerModel> _Targets = new System.Collections.Generic.List<RtspServerModel>();
        public BulkRtspServerModel() {
            this.Audio = new BulkRtspServerAudioModel {
                Terminal = this.Terminal
            };
            this.Video = new BulkRtspServerVideoModel {
                Terminal = this.Terminal
            };
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        internal sealed class Aspects {
            internal static PostSharp.Reflection.LocationInfo EnabledLocation;
            internal static readonly BridaRex.Notification.NotifyAttribute EnabledAspect;
            internal static PostSharp.Reflection.LocationInfo AuthorizedClientAddressLocation;
            internal static readonly BridaRex.Notification.NotifyAttribute AuthorizedClientAddressAspect;
            internal static PostSharp.Reflection.LocationInfo AudioLocation;
            internal static readonly BridaRex.Notification.NotifyAttribute AudioAspect;
            internal static PostSharp.Reflection.LocationInfo VideoLocation;
            internal static readonly BridaRex.Notification.NotifyAttribute VideoAspect;
            static Aspects() {
                Aspects.EnabledLocation = new PostSharp.Reflection.LocationInfo(typeof(BulkRtspServerModel).GetProperty("Enabled", (System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
                Aspects.AuthorizedClientAddressLocation = new PostSharp.Reflection.LocationInfo(typeof(BulkRtspServerModel).GetProperty("AuthorizedClientAddress", (System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
                Aspects.AudioLocation = new PostSharp.Reflection.LocationInfo(typeof(BulkRtspServerModel).GetProperty("Audio", (System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
                Aspects.VideoLocation = new PostSharp.Reflection.LocationInfo(typeof(BulkRtspServerModel).GetProperty("Video", (System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
                Aspects.EnabledAspect = ((BridaRex.Notification.NotifyAttribute)(b.aspects1[721]));
                Aspects.AuthorizedClientAddressAspect = ((BridaRex.Notification.NotifyAttribute)(b.aspects1[722]));
                Aspects.AudioAspect = ((BridaRex.Notification.NotifyAttribute)(b.aspects1[723]));
                Aspects.VideoAspect = ((BridaRex.Notification.NotifyAttribute)(b.aspects1[724]));
            }
        }
        private sealed class EnabledBinding : PostSharp.Aspects.Internals.LocationBinding<System.Nullable<bool>> {
            [System.Diagnostics.DebuggerNonUserCode()]
            private EnabledBinding() {
            }
            public static BulkRtspServerModel.EnabledBinding singleton = new BulkRtspServerModel.EnabledBinding();
            public override System.Nullable<bool> GetValue(ref object instance, PostSharp.Aspects.Arguments index, object aspectArgs) {
                System.Nullable<bool> value = ((BulkRtspServerModel)(instance))._Enabled;
                return value;
            }
            public override void SetValue(ref object instance, PostSharp.Aspects.Arguments index, System.Nullable<bool> value, object aspectArgs) {
                BulkRtspServerModel target = ((BulkRtspServerModel)(instance));
                System.Nullable<bool> value_cast = value;
                target._Enabled = value_cast;
                if (value_cast.HasValue) {
                    foreach (RtspServerModel t in target._Targets) {
                        t.Enabled = value_cast.Value;
                    }
                }
            }
        }
        private sealed class AuthorizedClientAddressBinding : PostSharp.Aspects.Internals.LocationBinding<string> {
            [System.Diagnostics.DebuggerNonUserCode()]
            private AuthorizedClientAddressBinding() {
            }
            public static BulkRtspServerModel.AuthorizedClientAddressBinding singleton = new BulkRtspServerModel.AuthorizedClientAddressBinding();
            public override string GetValue(ref object instance, PostSharp.Aspects.Arguments index, object aspectArgs) {
                string value = ((BulkRtspServerModel)(instance))._AuthorizedClientAddress;
                return value;
            }
            public override void SetValue(ref object instance, PostSharp.Aspects.Arguments index, string value, object aspectArgs) {
                BulkRtspServerModel target = ((BulkRtspServerModel)(instance));
                string value_cast = value;
                target._AuthorizedClientAddress = value_cast;
                target._AuthorizedClientAddressChanged = !(value_cast == null);
                if ((value_cast != null)) {
                    foreach (RtspServerModel t in target._Targets) {
                        t.AuthorizedClientAddress = value_cast;
                    }
                }
            }
        }
        private sealed class AudioBinding : PostSharp.Aspects.Internals.LocationBinding<BulkRtspServerAudioModel> {
            [System.Diagnostics.DebuggerNonUserCode()]
            private AudioBinding() {
            }
            public static BulkRtspServerModel.AudioBinding singleton = new BulkRtspServerModel.AudioBinding();
            public override BulkRtspServerAudioModel GetValue(ref object instance, PostSharp.Aspects.Arguments index, object aspectArgs) {
                BulkRtspServerAudioModel value = ((BulkRtspServerModel)(instance))._Audio;
                return value;
            }
            public override void SetValue(ref object instance, PostSharp.Aspects.Arguments index, BulkRtspServerAudioModel value, object aspectArgs) {
                BulkRtspServerModel target = ((BulkRtspServerModel)(instance));
                BulkRtspServerAudioModel value_cast = value;
                target._Audio = value_cast;
                if ((value_cast != null)) {
                    foreach (RtspServerModel t in target._Targets) {
                        target.Audio.CopyData(t.Audio);
                    }
                }
            }
        }
        private sealed class VideoBinding : PostSharp.Aspects.Internals.LocationBinding<BulkRtspServerVideoModel> {
            [System.Diagnostics.DebuggerNonUserCode()]
            private VideoBinding() {
            }
            public static BulkRtspServerModel.VideoBinding singleton = new BulkRtspServerModel.VideoBinding();
            public override void SetValue(ref object instance, PostSharp.Aspects.Arguments index, BulkRtspServerVideoModel value, object aspectArgs) {
                BulkRtspServerModel target = ((BulkRtspServerModel)(instance));
                BulkRtspServerVideoModel value_cast = value;
                target._Video = value_cast;
                if ((value_cast != null)) {
                    foreach (RtspServerModel t in target._Targets) {
                        target.Video.CopyData(t.Video);
                    }
                }
            }
            public override BulkRtspServerVideoModel GetValue(ref object instance, PostSharp.Aspects.Arguments index, object aspectArgs) {
                BulkRtspServerVideoModel value = ((BulkRtspServerModel)(instance))._Video;
                return value;
            }
        }
    }
    #pragma warning restore 627
}
