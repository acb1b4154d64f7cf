/*
 * Lets one set of speaker settings stand for a group of SpeakerModel targets so they can be edited
 * together. Import appends targets and calls MergeValues, which sets each nullable property to the
 * value all targets share, or to null where they differ. Setting a property to a non-null value
 * writes that value straight into every target in the list, while setting null leaves the targets
 * as they are. CopyData applies the non-null values to other speakers on demand, and Remove stops
 * a target from receiving later writes.
 */
using BraviRo;
using BridaRex.Notification;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// This class was built to create slightly easier means of making bulk changes
    /// </summary>
    public class BulkSpeakerModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// Holds a list of all targets we will apply the change to
        /// </summary>
        List<SpeakerModel> _Targets = new List<SpeakerModel>();

        /// <summary>
        /// A null backing value means the targets disagree or nothing has been chosen yet. A
        /// non-null value is one that every target has been given.
        /// </summary>
        private Nullable<int> _MasterVolume;
        private Nullable<int> _VoiceVolume;
        private Nullable<int> _KeyBeepVolume;
        private Nullable<int> _WarnBeepVolume;
        private Nullable<int> _SwitchSignalVolume;
        private Nullable<int> _CallProgressToneVolume;
        private Nullable<int> _RingingVolume;
        private Nullable<bool> _VoiceAgc;
      
      
      /// <summary>
      /// Define what the Master Volume the speaker will be set to.
      /// </summary>
      [Notify]
      [RangeValidator(0, RangeBoundaryType.Inclusive, 12, RangeBoundaryType.Inclusive), IgnoreNulls]
      public Nullable<int> MasterVolume
      {
        get { return _MasterVolume; }
        set
        {
          _MasterVolume = value;
          // Only a concrete value is pushed out, so null can show a mixed state in the editor
          // without overwriting each speaker's own setting.
          if (value.HasValue)
            foreach (SpeakerModel target in _Targets)
              target.MasterVolume = value.Value;
        }
      }


      /// <summary>
      /// Define what the voice within the handset will be set to.
      /// </summary>
      [Notify]
      [RangeValidator(0, RangeBoundaryType.Inclusive, 12, RangeBoundaryType.Inclusive), IgnoreNulls]
      public Nullable<int> VoiceVolume
      {
        get { return _VoiceVolume; }
        set
        {
          _VoiceVolume = value;
          if (value.HasValue)
            foreach (SpeakerModel target in _Targets)
              target.VoiceVolume = value.Value;
        }
      }


      /// <summary>
      /// Define the BeepTone (PTT pressed) that will be set.
      /// </summary>
      [Notify]
      [RangeValidator(0, RangeBoundaryType.Inclusive, 12, RangeBoundaryType.Inclusive), IgnoreNulls]
      public Nullable<int> KeyBeepVolume
      {
        get { return _KeyBeepVolume; }
        set
        {
          _KeyBeepVolume = value;
          if (value.HasValue)
            foreach (SpeakerModel target in _Targets)
              target.KeyBeepVolume = value.Value;
        }
      }


      /// <summary>
      /// Define the warn beeping volume
      /// </summary>
      [Notify]
      [RangeValidator(0, RangeBoundaryType.Inclusive, 12, RangeBoundaryType.Inclusive), IgnoreNulls]
      public Nullable<int> WarnBeepVolume
      {
        get { return _WarnBeepVolume; }
        set
        {
          _WarnBeepVolume = value;
          if (value.HasValue)
            foreach (SpeakerModel target in _Targets)
              target.WarnBeepVolume = value.Value;
        }
      }


      /// <summary>
      /// Define what the volume of the incoming ring (switch signal) tone will be.
      /// </summary>
      [Notify]
      [RangeValidator(0, RangeBoundaryType.Inclusive, 12, RangeBoundaryType.Inclusive), IgnoreNulls]
      public Nullable<int> SwitchSignalVolume
      {
        get { return _SwitchSignalVolume; }
        set
        {
          _SwitchSignalVolume = value;
          if (value.HasValue)
            foreach (SpeakerModel target in _Targets)
              target.SwitchSignalVolume = value.Value;
        }
      }


      /// <summary>
      /// Like the other volumes, this is limited to 0 through 12 inclusive, and IgnoreNulls skips
      /// that check while the value is null.
      /// </summary>
      [Notify]
      [RangeValidator(0, RangeBoundaryType.Inclusive, 12, RangeBoundaryType.Inclusive), IgnoreNulls]
      public Nullable<int> CallProgressToneVolume
      {
        get { return _CallProgressToneVolume; }
        set
        {
          _CallProgressToneVolume = value;
          if (value.HasValue)
            foreach (SpeakerModel target in _Targets)
              target.CallProgressToneVolume = value.Value;
        }
      }


      /// <summary>
      /// Define what the ringing volume (when dialing/ring back) will be.
      /// </summary>
      [Notify]
      [RangeValidator(0, RangeBoundaryType.Inclusive, 12, RangeBoundaryType.Inclusive), IgnoreNulls]
      public Nullable<int> RingingVolume
      {
        get { return _RingingVolume; }
        set
        {
          _RingingVolume = value;
          if (value.HasValue)
            foreach (SpeakerModel target in _Targets)
              target.RingingVolume = value.Value;
        }
      }


      /// <summary>
      /// To enable or disable the voice automatic gain control
      /// </summary>
      [Notify]
      public Nullable<bool> VoiceAgc
      {
        get { return _VoiceAgc; }
        set
        {
          _VoiceAgc = value;
          // Same rule for the boolean: null stands for mixed or unset and changes no target.
          if (value.HasValue)
            foreach (SpeakerModel target in _Targets)
              target.VoiceAgc = value.Value;
        }
      }


      /// <summary>
      /// Applies the current values to each given speaker in turn. These speakers are not added to
      /// _Targets, so later property changes will not reach them.
      /// </summary>
      public void CopyData(IEnumerable<SpeakerModel> targets)
      {
        foreach (SpeakerModel target in targets)
          CopyData(target);
      }

      /// <summary>
      /// Only properties that hold a value overwrite the target. For example, with MasterVolume 5
      /// and VoiceVolume null, the target's master volume becomes 5 and its voice volume is left
      /// alone.
      /// </summary>
      public void CopyData(SpeakerModel target)
      {
        if (MasterVolume.HasValue)
          target.MasterVolume = MasterVolume.Value;
        if (VoiceVolume.HasValue)
          target.VoiceVolume = VoiceVolume.Value;
        if (KeyBeepVolume.HasValue)
          target.KeyBeepVolume = KeyBeepVolume.Value;
        if (WarnBeepVolume.HasValue)
          target.WarnBeepVolume = WarnBeepVolume.Value;
        if (SwitchSignalVolume.HasValue)
          target.SwitchSignalVolume = SwitchSignalVolume.Value;
        if (CallProgressToneVolume.HasValue)
          target.CallProgressToneVolume = CallProgressToneVolume.Value;
        if (RingingVolume.HasValue)
          target.RingingVolume = RingingVolume.Value;
        if (VoiceAgc.HasValue)
          target.VoiceAgc = VoiceAgc.Value;
      }

      /// <summary>
      /// Impoorts 1 import
      /// </summary>
      public void Import(SpeakerModel import)
      {
        // Wraps the single speaker in a list so it goes through the same append-and-merge path as
        // a bulk import.
        Import(new List<SpeakerModel>() { import });
      }

      /// <summary>
      /// Import and generate bulk editor
      /// </summary>
      /// <param name="import">The items to have it's values merged</param>
      public void Import(List<SpeakerModel> import)
      {
        // An empty or null list returns early, leaving both the targets and the merged values
        // unchanged.
        if (import == null || import.Count == 0)
          return;

        //Append items
        _Targets.AddRange(import);

        //Generate the merged items
        MergeValues(_Targets);
      }

      /// <summary>
      /// Merges values between items in collection
      /// </summary>
      public void MergeValues(List<SpeakerModel> collection)
      {
          
        //Verify parameter values
        if (collection == null || collection.Count == 0)
          return;

        // The list passed in becomes the target list itself, not a copy. When Import calls this,
        // it is the same list. A caller passing its own list therefore shares it with this editor,
        // and later setter calls write to exactly those items.
        _Targets = collection;

        // Seeds the merge with the first item's value, then compares every later item against it.
        // For volumes 4, 4, 7 the third item differs, so the result is null. For 4, 4, 4 it stays
        // 4.
        Nullable<int> masterVolume = new Nullable<int>(collection[0].MasterVolume);
        for (int i = 1; i < collection.Count; i++)
        {
          // Reading Value here cannot hit a null, because the loop breaks right after the value is
          // set to null.
          if (masterVolume.Value != collection[i].MasterVolume)
          {
            masterVolume = null;
            break;
          }
        }
        // Assigned through the property rather than the field. A common non-null value is
        // therefore written back into every target, which changes none of their values but still
        // runs the setter.
        MasterVolume = masterVolume;

        Nullable<int> voiceVol = new Nullable<int>(collection[0].VoiceVolume);
        for (int i = 1; i < collection.Count; i++)
        {
          if (voiceVol.Value != collection[i].VoiceVolume)
          {
            voiceVol = null;
            break;
          }
        }
        // Each remaining setting repeats the same first-item-then-compare pattern on its own, so
        // one setting being mixed does not affect another.
        VoiceVolume = voiceVol;

        Nullable<int> keyBeepVolume = new Nullable<int>(collection[0].KeyBeepVolume);
        for (int i = 1; i < collection.Count; i++)
        {
          if (keyBeepVolume.Value != collection[i].KeyBeepVolume)
          {
            keyBeepVolume = null;
            break;
          }
        }
        KeyBeepVolume = keyBeepVolume;

        Nullable<int> warnBeepVolume = new Nullable<int>(collection[0].WarnBeepVolume);
        for (int i = 1; i < collection.Count; i++)
        {
          if (warnBeepVolume.Value != collection[i].WarnBeepVolume)
          {
            warnBeepVolume = null;
            break;
          }
        }
        WarnBeepVolume = warnBeepVolume;

        Nullable<int> switchSignalVolume = new Nullable<int>(collection[0].SwitchSignalVolume);
        for (int i = 1; i < collection.Count; i++)
        {
          if (switchSignalVolume.Value != collection[i].SwitchSignalVolume)
          {
            switchSignalVolume = null;
            break;
          }
        }
        SwitchSignalVolume = switchSignalVolume;

        Nullable<int> callProgressToneVol = new Nullable<int>(collection[0].CallProgressToneVolume);
        for (int i = 1; i < collection.Count; i++)
        {
          if (callProgressToneVol.Value != collection[i].CallProgressToneVolume)
          {
            callProgressToneVol = null;
            break;
          }
        }
        CallProgressToneVolume = callProgressToneVol;

        Nullable<int> ringingVolume = new Nullable<int>(collection[0].RingingVolume);
        for (int i = 1; i < collection.Count; i++)
        {
          if (ringingVolume.Value != collection[i].RingingVolume)
          {
            ringingVolume = null;
            break;
          }
        }
        RingingVolume = ringingVolume;



        // For the AGC flag, all true gives true, all false gives false, and any mismatch gives
        // null.
        Nullable<bool> voiceAgc = new Nullable<bool>(collection[0].VoiceAgc);
        for (int i = 1; i < collection.Count; i++)
        {
          if (voiceAgc.Value != collection[i].VoiceAgc)
          {
            voiceAgc = null;
            break;
          }
        }
        // When every item agrees, this assignment also pushes that shared flag back to all targets
        // through the setter.
        VoiceAgc = voiceAgc;
      }

      /// <summary>
      /// Removes the first matching instance from the target list, so later property writes no
      /// longer reach it. The merged values are not recalculated. A property left null because only
      /// the removed item differed stays null until MergeValues runs again.
      /// </summary>
      public void Remove(SpeakerModel instance)
      {
        _Targets.Remove(instance);
      }
    }
}
