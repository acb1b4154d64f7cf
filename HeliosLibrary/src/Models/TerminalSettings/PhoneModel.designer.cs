namespace HeliosLibrary.Models.TerminalSettings {
    #pragma warning disable 627
    public class PhoneModel : BaseTerminalSettingsModel {
        private PhoneSipModel _Sip;
        private PhoneRtpModel _Rtp;
        private PhoneAudioModel _Audio;
        private PhoneDtmfModel _Dtmf;
        private PhoneVideoModel _Video;
        private PhoneCallsModel _Calls;
        public PhoneSipModel Sip {
            get {
                PhoneSipModel e = this._Sip;
                return e;
            }
            set {
                PhoneModel i = this;
                PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<PhoneSipModel> e;
                PostSharp.Aspects.Arguments g = PostSharp.Aspects.Arguments.Empty;
                e = new PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<PhoneSipModel>(((object)(i)), g);
                e.TypedBinding = PhoneModel.SipBinding.singleton;
                e.TypedValue = value;
                ((PostSharp.Aspects.LocationInterceptionArgs)(e)).LocationName = "Sip";
                PhoneModel.Aspects.SipAspect.OnSetValue(((PostSharp.Aspects.LocationInterceptionArgs)(e)));
            }
        }
        public PhoneRtpModel Rtp {
            get {
                PhoneRtpModel e = this._Rtp;
                return e;
            }
            set {
                PhoneModel i = this;
                PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<PhoneRtpModel> e;
                PostSharp.Aspects.Arguments g = PostSharp.Aspects.Arguments.Empty;
                e = new PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<PhoneRtpModel>(((object)(i)), g);
                e.TypedBinding = PhoneModel.RtpBinding.singleton;
                e.TypedValue = value;
                ((PostSharp.Aspects.LocationInterceptionArgs)(e)).LocationName = "Rtp";
                PhoneModel.Aspects.RtpAspect.OnSetValue(((PostSharp.Aspects.LocationInterceptionArgs)(e)));
            }
        }
        public PhoneAudioModel Audio {
            get {
                PhoneAudioModel e = this._Audio;
                return e;
            }
            set {
                PhoneModel i = this;
                PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<PhoneAudioModel> e;
                PostSharp.Aspects.Arguments g = PostSharp.Aspects.Arguments.Empty;
                e = new PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<PhoneAudioModel>(((object)(i)), g);
                e.TypedBinding = PhoneModel.AudioBinding.singleton;
                e.TypedValue = value;
                ((PostSharp.Aspects.LocationInterceptionArgs)(e)).LocationName = "Audio";
                PhoneModel.Aspects.AudioAspect.OnSetValue(((PostSharp.Aspects.LocationInterceptionArgs)(e)));
            }
        }
        public PhoneDtmfModel Dtmf {
            get {
                PhoneDtmfModel e = this._Dtmf;
                return e;
            }
            set {
                PhoneModel i = this;
                PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<PhoneDtmfModel> e;
                PostSharp.Aspects.Arguments g = PostSharp.Aspects.Arguments.Empty;
                e = new PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<PhoneDtmfModel>(((object)(i)), g);
                e.TypedBinding = PhoneModel.DtmfBinding.singleton;
                e.TypedValue = value;
                ((PostSharp.Aspects.LocationInterceptionArgs)(e)).LocationName = "Dtmf";
                PhoneModel.Aspects.DtmfAspect.OnSetValue(((PostSharp.Aspects.LocationInterceptionArgs)(e)));
            }
        }
        public PhoneVideoModel Video {
            get {
                PhoneVideoModel e = this._Video;
                return e;
            }
            set {
                PhoneModel i = this;
                PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<PhoneVideoModel> e;
                PostSharp.Aspects.Arguments g = PostSharp.Aspects.Arguments.Empty;
                e = new PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<PhoneVideoModel>(((object)(i)), g);
                e.TypedBinding = PhoneModel.VideoBinding.singleton;
                e.TypedValue = value;
                ((PostSharp.Aspects.LocationInterceptionArgs)(e)).LocationName = "Video";
                PhoneModel.Aspects.VideoAspect.OnSetValue(((PostSharp.Aspects.LocationInterceptionArgs)(e)));
            }
        }
        public PhoneCallsModel Calls {
            get {
                PhoneCallsModel e = this._Calls;
                return e;
            }
            set {
                PhoneModel i = this;
                PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<PhoneCallsModel> e;
                PostSharp.Aspects.Arguments g = PostSharp.Aspects.Arguments.Empty;
                e = new PostSharp.Aspects.Internals.LocationInterceptionArgsImpl<PhoneCallsModel>(((object)(i)), g);
                e.TypedBinding = PhoneModel.CallsBinding.singleton;
                e.TypedValue = value;
                ((PostSharp.Aspects.LocationInterceptionArgs)(e)).LocationName = "Calls";
                PhoneModel.Aspects.CallsAspect.OnSetValue(((PostSharp.Aspects.LocationInterceptionArgs)(e)));
            }
        }
        public void CopyData(System.Collections.Generic.List<PhoneModel> targets) {
            foreach (PhoneModel t in targets) {
                this.CopyData(t);
            }
        }
        public void CopyData(PhoneModel target) {
            this.Sip.CopyData(target.Sip);
            this.Rtp.CopyData(target.Rtp);
            this.Audio.CopyData(target.Audio);
            this.Dtmf.CopyData(target.Dtmf);
            this.Video.CopyData(target.Video);
            this.Calls.CopyData(target.Calls);
        }
        public PhoneModel() {
            this.Sip = new PhoneSipModel {
                Terminal = this.Terminal
            };
            this.Rtp = new PhoneRtpModel {
                Terminal = this.Terminal
            };
            this.Audio = new PhoneAudioModel {
                Terminal = this.Terminal
            };
            this.Dtmf = new PhoneDtmfModel {
                Terminal = this.Terminal
            };
            this.Video = new PhoneVideoModel {
                Terminal = this.Terminal
            };
            this.Calls = new PhoneCallsModel {
                Terminal = this.Terminal
            };
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        internal sealed class Aspects {
            internal static PostSharp.Reflection.LocationInfo SipLocation;
            internal static readonly BridaRex.Notification.NotifyAttribute SipAspect;
            internal static PostSharp.Reflection.LocationInfo RtpLocation;
            internal static readonly BridaRex.Notification.NotifyAttribute RtpAspect;
            internal static PostSharp.Reflection.LocationInfo AudioLocation;
            internal static readonly BridaRex.Notification.NotifyAttribute AudioAspect;
            internal static PostSharp.Reflection.LocationInfo DtmfLocation;
            internal static readonly BridaRex.Notification.NotifyAttribute DtmfAspect;
            internal static PostSharp.Reflection.LocationInfo VideoLocation;
            internal static readonly BridaRex.Notification.NotifyAttribute VideoAspect;
            internal static PostSharp.Reflection.LocationInfo CallsLocation;
            internal static readonly BridaRex.Notification.NotifyAttribute CallsAspect;
            static Aspects() {
                Aspects.SipLocation = new PostSharp.Reflection.LocationInfo(typeof(PhoneModel).GetProperty("Sip", (System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
                Aspects.RtpLocation = new PostSharp.Reflection.LocationInfo(typeof(PhoneModel).GetProperty("Rtp", (System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
                Aspects.AudioLocation = new PostSharp.Reflection.LocationInfo(typeof(PhoneModel).GetProperty("Audio", (System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
                Aspects.DtmfLocation = new PostSharp.Reflection.LocationInfo(typeof(PhoneModel).GetProperty("Dtmf", (System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
                Aspects.VideoLocation = new PostSharp.Reflection.LocationInfo(typeof(PhoneModel).GetProperty("Video", (System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
                Aspects.CallsLocation = new PostSharp.Reflection.LocationInfo(typeof(PhoneModel).GetProperty("Calls", (System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)));
                Aspects.SipAspect = ((BridaRex.Notification.NotifyAttribute)(b.aspects1[176]));
                Aspects.RtpAspect = ((BridaRex.Notification.NotifyAttribute)(b.aspects1[177]));
                Aspects.AudioAspect = ((BridaRex.Notification.NotifyAttribute)(b.aspects1[178]));
                Aspects.DtmfAspect = ((BridaRex.Notification.NotifyAttribute)(b.aspects1[179]));
                Aspects.VideoAspect = ((BridaRex.Notification.NotifyAttribute)(b.aspects1[180]));
                Aspects.CallsAspect = ((BridaRex.Notification.NotifyAttribute)(b.aspects1[181]));
            }
        }
        private sealed class SipBinding : PostSharp.Aspects.Internals.LocationBinding<PhoneSipModel> {
            [System.Diagnostics.DebuggerNonUserCode()]
            private SipBinding() {
            }
            public static PhoneModel.SipBinding singleton = new PhoneModel.SipBinding();
            public override void SetValue(ref object instance, PostSharp.Aspects.Arguments index, PhoneSipModel value, object aspectArgs) {
                PhoneModel target = ((PhoneModel)(instance));
                PhoneSipModel value_cast = value;
                target._Sip = value_cast;
            }
            public override PhoneSipModel GetValue(ref object instance, PostSharp.Aspects.Arguments index, object aspectArgs) {
                PhoneSipModel value = ((PhoneModel)(instance))._Sip;
                return value;
            }
        }
        private sealed class RtpBinding : PostSharp.Aspects.Internals.LocationBinding<PhoneRtpModel> {
            [System.Diagnostics.DebuggerNonUserCode()]
            private RtpBinding() {
            }
            public static PhoneModel.RtpBinding singleton = new PhoneModel.RtpBinding();
            public override void SetValue(ref object instance, PostSharp.Aspects.Arguments index, PhoneRtpModel value, object aspectArgs) {
                PhoneModel target = ((PhoneModel)(instance));
                PhoneRtpModel value_cast = value;
                target._Rtp = value_cast;
            }
            public override PhoneRtpModel GetValue(ref object instance, PostSharp.Aspects.Arguments index, object aspectArgs) {
                PhoneRtpModel value = ((PhoneModel)(instance))._Rtp;
                return value;
            }
        }
        private sealed class AudioBinding : PostSharp.Aspects.Internals.LocationBinding<PhoneAudioModel> {
            [System.Diagnostics.DebuggerNonUserCode()]
            private AudioBinding() {
            }
            public static PhoneModel.AudioBinding singleton = new PhoneModel.AudioBinding();
            public override PhoneAudioModel GetValue(ref object instance, PostSharp.Aspects.Arguments index, object aspectArgs) {
                PhoneAudioModel value = ((PhoneModel)(instance))._Audio;
                return value;
            }
            public override void SetValue(ref object instance, PostSharp.Aspects.Arguments index, PhoneAudioModel value, object aspectArgs) {
                PhoneModel target = ((PhoneModel)(instance));
                PhoneAudioModel value_cast = value;
                target._Audio = value_cast;
            }
        }
        private sealed class DtmfBinding : PostSharp.Aspects.Internals.LocationBinding<PhoneDtmfModel> {
            [System.Diagnostics.DebuggerNonUserCode()]
            private DtmfBinding() {
            }
            public static PhoneModel.DtmfBinding singleton = new PhoneModel.DtmfBinding();
            public override void SetValue(ref object instance, PostSharp.Aspects.Arguments index, PhoneDtmfModel value, object aspectArgs) {
                PhoneModel target = ((PhoneModel)(instance));
                PhoneDtmfModel value_cast = value;
                target._Dtmf = value_cast;
            }
            public override PhoneDtmfModel GetValue(ref object instance, PostSharp.Aspects.Arguments index, object aspectArgs) {
                PhoneDtmfModel value = ((PhoneModel)(instance))._Dtmf;
                return value;
            }
        }
        private sealed class VideoBinding : PostSharp.Aspects.Internals.LocationBinding<PhoneVideoModel> {
            [System.Diagnostics.DebuggerNonUserCode()]
            private VideoBinding() {
            }
            public static PhoneModel.VideoBinding singleton = new PhoneModel.VideoBinding();
            public override PhoneVideoModel GetValue(ref object instance, PostSharp.Aspects.Arguments index, object aspectArgs) {
                PhoneVideoModel value = ((PhoneModel)(instance))._Video;
                return value;
            }
            public override void SetValue(ref object instance, PostSharp.Aspects.Arguments index, PhoneVideoModel value, object aspectArgs) {
                PhoneModel target = ((PhoneModel)(instance));
                PhoneVideoModel value_cast = value;
                target._Video = value_cast;
            }
        }
        private sealed class CallsBinding : PostSharp.Aspects.Internals.LocationBinding<PhoneCallsModel> {
            [System.Diagnostics.DebuggerNonUserCode()]
            private CallsBinding() {
            }
            public static PhoneModel.CallsBinding singleton = new PhoneModel.CallsBinding();
            public override PhoneCallsModel GetValue(ref object instance, PostSharp.Aspects.Arguments index, object aspectArgs) {
                PhoneCallsModel value = ((PhoneModel)(instance))._Calls;
                return value;
            }
            public override void SetValue(ref object instance, PostSharp.Aspects.Arguments index, PhoneCallsModel value, object aspectArgs) {
                PhoneModel target = ((PhoneModel)(instance));
                PhoneCallsModel value_cast = value;
                target._Calls = value_cast;
            }
        }
    }
    #pragma warning restore 627
}
