/*
 * Presents one editable view over several PhoneCallsIncomingModel instances. Each nullable
 * property holds the value every target shares, or null when the targets differ. Import appends
 * targets and calls MergeValues, which recomputes all four shared values over the whole target
 * list. CopyData then writes only the values that are set back onto the given targets.
 */
using System.Collections.Generic;
using HeliosLibrary.Attributes;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.ComponentModel.DataAnnotations;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;

using BridaRex.Notification;


namespace HeliosLibrary.Models.TerminalSettings {
  public partial class BulkPhoneCallsIncomingModel : BaseTerminalSettingsModel {

    /// <summary>
    /// After MergeValues, null means the targets held differing values, and a non-null value is one
    /// that every target shares.
    /// </summary>
    [NotifyINI("opt",true, Backer = "_AutoPickupEnabled", Modifier = @"if (#value.HasValue) { foreach(var t in @_Targets) t.AutoPickupEnabled = #value.Value; }")]
    public bool? AutoPickupEnabled { get; set; }
    [NotifyINI("opt",true, Backer = "_AutoFocusEnabled", Modifier = @"if (#value.HasValue) { foreach(var t in @_Targets) t.AutoFocusEnabled=#value.Value; }")]
    public bool? AutoFocusEnabled { get; set; }

    /// <summary>
    /// Accepts null or up to 15 characters. Null here can mean either differing codes or codes that
    /// are all null, so CopyData tests _ActivationCodeChanged rather than checking for null.
    /// </summary>
    [IgnoreNulls]
    [StringLengthValidator(0, 15)]
    [_db_validator_numcode(Cardinality.AllowNull)]
    [NotifyINI("opt", true, Backer = "_ActivationCodeChanged", BackerType = "bool", InitBackerValue="false")]
    [NotifyINI("opt", true, Backer = "_ActivationCode", Modifier = @"if (#value != null) { foreach(var t in @_Targets) t.ActivationCode = #value; }")]
    public string ActivationCode { get; set; }

    [NotifyINI("opt", true, Backer = "_BeepOnConnect", Modifier = @"if (#value.HasValue) { foreach(var t in @_Targets) t.BeepOnConnect= #value.Value; }")]
    public bool? BeepOnConnect { get; set; }
    public void CopyData(IEnumerable<PhoneCallsIncomingModel> targets) {
      foreach (PhoneCallsIncomingModel target in targets) {
        CopyData(target);
      }
    }
    /// <summary>
    /// Any property this model holds as null is left unchanged on target, so mixed values survive a
    /// copy.
    /// </summary>
    public void CopyData(PhoneCallsIncomingModel target) {
      if (AutoPickupEnabled.HasValue)
        target.AutoPickupEnabled = AutoPickupEnabled.Value;
      if (AutoFocusEnabled.HasValue)
        target.AutoFocusEnabled = AutoFocusEnabled.Value;
      // The flag, not the value, decides the copy, which lets a null code be written as well.
      if (_ActivationCodeChanged)
        target.ActivationCode = ActivationCode;
      if (BeepOnConnect.HasValue)
        target.BeepOnConnect = BeepOnConnect.Value;
    }

    List<PhoneCallsIncomingModel> _Targets = new List<PhoneCallsIncomingModel>();
    public void Import(PhoneCallsIncomingModel import) {
      Import(new List<PhoneCallsIncomingModel>() { import });
    }
    /// <summary>
    /// Null or empty input returns before _Targets is touched. New items are appended and the merge
    /// runs over old and new together, so earlier targets with BeepOnConnect true plus a new one
    /// with false give null.
    /// </summary>
    public void Import(List<PhoneCallsIncomingModel> import) {
      if (import == null || import.Count == 0) return;
      _Targets.AddRange(import);
      MergeValues(_Targets);
    }
    /// <summary>
    /// For each property, this starts from the first element's value and sets it to null at the
    /// first element that differs. For example, true, true, false gives null, while true, true
    /// gives true, and a single-element list copies that element's values as they are.
    /// </summary>
    public void MergeValues(List<PhoneCallsIncomingModel> collection) {
      if (collection == null || collection.Count == 0)
        return;
      _Targets = collection;

      // AutoPickupEnabled

      bool? tAutoPickupEnabled = collection[0].AutoPickupEnabled;
      for (int i = 1; i < collection.Count; i++) {
        if (tAutoPickupEnabled != collection[i].AutoPickupEnabled) {
          tAutoPickupEnabled = null;
          break;
        }
      }
      AutoPickupEnabled = tAutoPickupEnabled;
      // AutoFocusEnabled
      bool? tAutoFocusEnabled = collection[0].AutoFocusEnabled;
      for (int i = 1; i < collection.Count; i++) {
        if (tAutoFocusEnabled != collection[i].AutoFocusEnabled) {
          tAutoFocusEnabled = null;
          break;
        }
      }
      AutoFocusEnabled = tAutoFocusEnabled;
      // ActivationCode
      string tActivationCode = collection[0].ActivationCode;
      for (int i = 1; i < collection.Count; i++) {
        if (tActivationCode != collection[i].ActivationCode) {
          tActivationCode = null;
          break;
        }
      }
      ActivationCode = tActivationCode;

      // BeepOnConnect
      bool? tBeepOnConnect = collection[0].BeepOnConnect;
      for (int i = 1; i < collection.Count; i++) {
        if (tBeepOnConnect != collection[i].BeepOnConnect) {
          tBeepOnConnect = null;
          break;
        }
      }
      BeepOnConnect = tBeepOnConnect;
    }
    /// <summary>
    /// This only drops instance from _Targets, and the merged property values stay as last computed
    /// until MergeValues runs again.
    /// </summary>
    public void Remove(PhoneCallsIncomingModel instance) {
      _Targets.Remove(instance);
    }
  }
}
