/*
 * Holds a terminal's speaker settings: seven volume levels and a voice AGC flag, each tagged with
 * a default, a 0–12 inclusive range for volumes, and an INI section "spk", key and index. The
 * constructor assigns the same defaults in code. CopyData pushes this instance's values onto one
 * other model or onto each model in a list.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using HeliosLibrary.Attributes;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using BridaRex.Notification;

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// 스피커 설정
    /// </summary>
    public class SpeakerModel : BaseTerminalSettingsModel
    {
        #region 속성

        /// <summary>
        /// The volume properties all share the 0 to 12 inclusive range with default 6, and their
        /// third INIDescriptor argument runs 0 to 6 in declaration order, continuing to 7 for
        /// VoiceAgc.
        /// </summary>
        [Notify]
        [Default(6)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 12, RangeBoundaryType.Inclusive)]
        [INIDescriptor("spk", "master_volume", 0)]
        public int MasterVolume { get; set; }

        [Notify]
        [Default(6)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 12, RangeBoundaryType.Inclusive)]
        [INIDescriptor("spk", "audio_volume", 1)]
        public int VoiceVolume { get; set; }

        [Notify]
        [Default(6)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 12, RangeBoundaryType.Inclusive)]
        [INIDescriptor("spk", "key_beep_volume", 2)]
        public int KeyBeepVolume { get; set; }

        [Notify]
        [Default(6)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 12, RangeBoundaryType.Inclusive)]
        [INIDescriptor("spk", "warning_volume", 3)]
        public int WarnBeepVolume { get; set; }

        [Notify]
        [Default(6)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 12, RangeBoundaryType.Inclusive)]
        [INIDescriptor("spk", "lock_open_volume", 4)]
        public int SwitchSignalVolume { get; set; }

        [Notify]
        [Default(6)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 12, RangeBoundaryType.Inclusive)]
        [INIDescriptor("spk", "cpt_volume", 5)]
        public int CallProgressToneVolume { get; set; }

        [Notify]
        [Default(6)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 12, RangeBoundaryType.Inclusive)]
        [INIDescriptor("spk", "ringing_volume", 6)]
        public int RingingVolume { get; set; }

        /// <summary>
        /// As a flag rather than a level, this setting carries no range validator.
        /// </summary>
        [Notify]
        [Default(true)]
        [INIDescriptor("spk", "audio_agc", 7)]
        public bool VoiceAgc { get; set; }

        #endregion

        #region 메서드
        /// <summary>
        /// Calls the single-target overload on each element in order; an empty list changes
        /// nothing, while a null list or a null element throws.
        /// </summary>
        public void CopyData(List<SpeakerModel> targets)
        {
            foreach (SpeakerModel target in targets)
            {
                this.CopyData(target);
            }
        }

        /// <summary>
        /// Plain property assignments with no validation step; a new setting must be added here as
        /// well, or it will not be copied.
        /// </summary>
        public void CopyData(SpeakerModel target)
        {
            target.MasterVolume = this.MasterVolume;
            target.VoiceVolume = this.VoiceVolume;
            target.KeyBeepVolume = this.KeyBeepVolume;
            target.WarnBeepVolume = this.WarnBeepVolume;
            target.SwitchSignalVolume = this.SwitchSignalVolume;
            target.CallProgressToneVolume = this.CallProgressToneVolume;
            target.RingingVolume = this.RingingVolume;
            target.VoiceAgc = this.VoiceAgc;
        }
        #endregion

        #region 생성자/파괴자
        /// <summary>
        /// Repeats the Default attribute values, so changing a default means editing both places to
        /// keep them consistent.
        /// </summary>
        public SpeakerModel()
        {
            this.MasterVolume = 6;
            this.VoiceVolume = 6;
            this.KeyBeepVolume = 6;
            this.WarnBeepVolume = 6;
            this.SwitchSignalVolume = 6;
            this.CallProgressToneVolume = 6;
            this.RingingVolume = 6;
            this.VoiceAgc = true;
        }
        #endregion


    }
}
