/*
 * Maps the five [stream_video] INI keys onto typed integer or boolean properties, each int with an
 * inclusive range check and each with a default, and copies them between instances. The
 * constructor assigns the same numbers the Default attributes carry. CopyData overwrites every
 * property of the target, either once or for each model in a list.
 */
using BridaRex.Notification;
using HeliosLibrary.Attributes;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using PostSharp.Reflection;
using System.Collections.Generic;

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// This class need to be used with The following INI File:
    /// [stream_video]
    /// enable=1
    /// codec=1
    /// framerate=1
    /// resolution=2
    /// bitrate=4
    /// </summary>
    public class RtspServerVideoModel : BaseTerminalSettingsModel
    {
        #region Public Methods

        [Default(true)]
        [INIDescriptor("stream_video", "enable", 0)]
        public bool Enabled { get; set; }
        
        /// <summary>
        /// Inclusive on both ends: codes 0 through 4 pass, 5 fails.
        /// </summary>
        [RangeValidator(0, RangeBoundaryType.Inclusive, 4, RangeBoundaryType.Inclusive)]
        [INIDescriptor("stream_video", "codec", 1)]
        [Default(1)]
        public int Codec { get; set; }

        [Default(1)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 2, RangeBoundaryType.Inclusive)]
        [INIDescriptor("stream_video", "framerate", 2)]
        public int Framerate { get; set; }
        
        [Default(2)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
        [INIDescriptor("stream_video", "resolution", 3)]
        public int Resolution { get; set; }

        [RangeValidator(0, RangeBoundaryType.Inclusive, 8, RangeBoundaryType.Inclusive)]
        [INIDescriptor("stream_video", "bitrate", 4)]
        [Default(4)]
        public int Bitrate { get; set; }

        /// <summary>
        /// Runs the single-target overload for each item in list order; a null list or a null item
        /// raises NullReferenceException.
        /// </summary>
        public void CopyData(List<RtspServerVideoModel> targets)
        {
            foreach (RtspServerVideoModel target in targets)
            {
                CopyData(target);
            }
        }

        /// <summary>
        /// Any new property must be added here too, or copies leave the target's value unchanged.
        /// </summary>
        public void CopyData(RtspServerVideoModel target)
        {
            target.Enabled = this.Enabled;
            target.Codec = this.Codec;
            target.Framerate = this.Framerate;
            target.Resolution = this.Resolution;
            target.Bitrate = this.Bitrate;
        }

        #endregion Public Methods

        #region Constructor

        /// <summary>
        /// Keep these in step with the Default attributes above; for example Resolution starts at
        /// 2, inside its 0 to 3 range.
        /// </summary>
        public RtspServerVideoModel()
        {
            Enabled = true;
            Codec = 1;
            Framerate = 1;
            Resolution = 2;
            Bitrate = 4;
        }

        #endregion Constructor
    }
}
