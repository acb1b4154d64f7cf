/*
 * Holds the outgoing phone call settings, each tied by INIDescriptor to a key in the "opt" section
 * with a default and, for the numeric ones, an inclusive range validator. The constructor assigns
 * the same values the Default attributes list, and CopyData overwrites all six settings on a
 * target with no per-field skipping.
 */
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using HeliosLibrary.Attributes;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using BridaRex.Notification;

namespace HeliosLibrary.Models.TerminalSettings {
  public class PhoneCallsOutgoingModel : BaseTerminalSettingsModel {
    /// <summary>
    /// The ring duration must lie from 5 to 60 inclusive, and the default of 10 sits inside that
    /// range.
    /// </summary>
    [Default(10), INIDescriptor("opt", "ring_duration", 0), RangeValidator(5, RangeBoundaryType.Inclusive, 60, RangeBoundaryType.Inclusive)]
    [NotifyINI("opt", true)]
    public int MaxRingingDuration { get; set; }

    [Default(120), INIDescriptor("opt", "call_duration", 1), RangeValidator(20, RangeBoundaryType.Inclusive, 3600, RangeBoundaryType.Inclusive)]
    [NotifyINI("opt", true)]
    public int MaxCallDuration { get; set; }


    [Default(3), INIDescriptor("opt", "max_auto_cycles", 2), RangeValidator(1, RangeBoundaryType.Inclusive, 9, RangeBoundaryType.Inclusive)]
    [NotifyINI("opt", true)]
    public int MaxAutoDialingCycles { get; set; }

    [Default(false),
    INIDescriptor("opt", "suppress_cpt", 19),
    NotifyINI("opt", true)]
    public bool SuppressCallProgressTones { get; set; }

    [Default(false),
    INIDescriptor("opt", "call_autocancel", 20),
    NotifyINI("opt", true)]
    public bool AutoCancelMode { get; set; }


    [Default(false), INIDescriptor("opt", "call_next_on_failure", 21), NotifyINI("opt", true)]
    public bool CallNextOnFailure { get; set; }
    #region Batch Operations
    public void CopyData(List<PhoneCallsOutgoingModel> targets) {
      foreach (var target in targets) {
        CopyData(target);
      }
    }
    /// <summary>
    /// Every field is copied unconditionally, so the target ends up with exactly this instance's
    /// values.
    /// </summary>
    public void CopyData(PhoneCallsOutgoingModel target) {
      target.MaxRingingDuration = MaxRingingDuration;
      target.MaxCallDuration = MaxCallDuration;
      target.MaxAutoDialingCycles = MaxAutoDialingCycles;
      target.SuppressCallProgressTones = SuppressCallProgressTones;
      target.AutoCancelMode = AutoCancelMode;
      target.CallNextOnFailure = CallNextOnFailure;
    }
    #endregion

    /// <summary>
    /// The values match each Default attribute, so a new instance already lies inside each range
    /// validator, e.g. 3 auto-dial cycles within 1 to 9.
    /// </summary>
    public PhoneCallsOutgoingModel() {
      MaxRingingDuration = 10;
      MaxCallDuration =120;
      MaxAutoDialingCycles = 3;
      SuppressCallProgressTones = false;
      AutoCancelMode = false;
      CallNextOnFailure = false;
    }

  }
}
