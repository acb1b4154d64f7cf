/*
 * Models the NTP client settings of one terminal, and of a group of terminals edited together. The
 * bulk model keeps a list of per-terminal models. Import and MergeValues reduce that list to the
 * values all items share, leaving a property null where the items differ. Any non-null value later
 * set on the bulk model is written straight through to every target. CopyData applies only the
 * values that are set, and for the strings only those last set non-null, to other models.
 */
using BridaRex.Notification;
using HeliosLibrary.Attributes;
using HeliosLibrary.Models.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;
using System.Collections.Generic;

namespace HeliosLibrary.Models.TerminalSettings
{
  public class BulkNtpClientModel : BaseTerminalSettingsModel
  {
    /// <summary>
    /// Models edited as a group. After MergeValues this is the caller's own list, not a copy, so
    /// Import and Remove change that list.
    /// </summary>
    List<NtpClientModel> _Targets = new List<NtpClientModel>();

    /// <summary>
    /// Null means the targets disagree. Assigning null leaves every target untouched.
    /// </summary>
    bool? _Enabled;
    [Notify]
    public bool? Enabled
    {
      get { return _Enabled; }
      set 
      { 
        _Enabled = value;
        if (value != null)
        {
          foreach (var item in _Targets)
          {
            item.Enabled = value.Value;
          }
        }
      }
    }

    /// <summary>
    /// A null string can't tell "mixed" from a real value. This flag records whether the last
    /// assignment was non-null, and CopyData checks it instead of the value.
    /// </summary>
    bool _ServerAddressChanged = false;
    string _ServerAddress;
    [Notify]
    [_db_validator_domain_name(HeliosLibrary.Models.Validation.Cardinality.AllowNull)]
    [StringLengthValidator(0, 255)]
    [IgnoreNulls()]
    public string ServerAddress
    {
      get { return _ServerAddress; }
      set 
      {
        _ServerAddress = value;
        _ServerAddressChanged = value != null;
        if (value != null)
        {
          foreach (var item in _Targets)
          {
            item.ServerAddress = value;
          }
        }
      }
    }

    int? _TimeZone;
    [Notify]
    [RangeValidator(0, RangeBoundaryType.Inclusive, 43, RangeBoundaryType.Inclusive)]
    [IgnoreNulls()]
    public int? TimeZone
    {
      get { return _TimeZone; }
      set
      {
        _TimeZone = value;
        if (value != null)
        {
          foreach (var item in _Targets)
          {
            item.TimeZone = value.Value;
          }
        }
      }
    }

    bool _TimeZoneStringChanged = false;
    string _TimeZoneString;
    [Notify]
    [StringLengthValidator(0, 128)]
    [_db_validator_tzone(HeliosLibrary.Models.Validation.Cardinality.AllowNull)]
    [IgnoreNulls()]
    public string TimeZoneString
    {
      get { return _TimeZoneString; }
      set
      {
        _TimeZoneString = value;
        _TimeZoneStringChanged = value != null;
        if (value != null)
        {
          foreach (var item in _Targets)
          {
            item.TimeZoneString = value;
          }
        }
      }
    }

    public void CopyData(IEnumerable<NtpClientModel> targets)
    {
      foreach (var target in targets)
      {
        CopyData(target);
      }
    }
    /// <summary>
    /// Only set fields are written, so a field left mixed keeps each target's own value.
    /// </summary>
    public void CopyData(NtpClientModel target)
    {
      if (Enabled != null)
      {
        target.Enabled = Enabled.Value;
      }
      if (_ServerAddressChanged)
      {
        target.ServerAddress = ServerAddress;
      }
      if (TimeZone != null)
      {
        target.TimeZone = TimeZone.Value;
      }
      if (_TimeZoneStringChanged)
      {
        target.TimeZoneString = TimeZoneString;
      }
    }
    public void Import(NtpClientModel import)
    {
      Import(new List<NtpClientModel>() {import});
    }
    public void Import(List<NtpClientModel> import)
    {
      // An empty or null list leaves the targets and merged values as they were.
      if (import == null || import.Count == 0) return;
      
      _Targets.AddRange(import);
      // Re-merges over old and new items together. A value shared before becomes null once an
      // imported item differs.
      MergeValues(_Targets);
    }
    /// <summary>Takes the values shared by all items of the collection.</summary>
    public void MergeValues(List<NtpClientModel> collection)
    {
      if (collection == null || collection.Count == 0) return;
      // Adopts the given list as the targets, so the setters below write back into it.
      _Targets = collection;

      // Starts from the first item and stops at the first mismatch. For example, Enabled values
      // true, true, false become null at i = 2, while TimeZone values 41, 41, 41 stay 41.
      bool? enabled = collection[0].Enabled;
      for (int i = 1; i < collection.Count; i++)
      {
        if (enabled.Value != collection[i].Enabled)
        {
          enabled = null;
          break;
        }
      }
      // Assigning through the property writes the common value back to every target. This leaves
      // the targets unchanged, since they already hold it. For the strings it also sets the
      // changed flag.
      Enabled = enabled;

      string server_addr = collection[0].ServerAddress;
      for (int i = 1; i < collection.Count; i++)
      {
        // Plain string equality, so one null address makes the result null unless every address is
        // null.
        if (server_addr != collection[i].ServerAddress)
        {
          server_addr = null;
          break;
        }
      }
      ServerAddress = server_addr;

      int? tz = collection[0].TimeZone;
      for (int i = 1; i < collection.Count; i++)
      {
        if (tz.Value != collection[i].TimeZone)
        {
          tz = null;
          break;
        }
      }
      TimeZone = tz;

      string tzstr = collection[0].TimeZoneString;
      for (int i = 1; i < collection.Count; i++)
      {
        if (tzstr != collection[i].TimeZoneString)
        {
          tzstr = null;
          break;
        }
      }
      TimeZoneString = tzstr;
    }

    /// <summary>
    /// Only detaches the item from the group. Values it already received are kept.
    /// </summary>
    public void Remove(NtpClientModel instance)
    {
      _Targets.Remove(instance);
    }
  }

  /// <summary>
  /// Settings of a single terminal, with every field always holding a concrete value.
  /// </summary>
  public class NtpClientModel : BaseTerminalSettingsModel
  {
    #region Properties

    bool _Enabled;
    [INIDescriptor("ntp", "client_enabled", 0)]
    [Default(false)]
    public bool Enabled
    {
      get { return _Enabled; }
      set { _Enabled = value; }
    }

    string _ServerAddress;
    [StringLengthValidator(0, 255)]
    [_db_validator_domain_name()]
    [Default("time.nist.gov")]
    [INIDescriptor("ntp", "server_addr", 1)]
    public string ServerAddress
    {
      get { return _ServerAddress; }
      set { _ServerAddress = value; }
    }

    int _TimeZone;
    /// <summary>
    /// Accepted range is 0 to 43 inclusive, the same bound the bulk model validates.
    /// </summary>
    [INIDescriptor("ntp", "tz", 2)]
    [RangeValidator(0, RangeBoundaryType.Inclusive, 43, RangeBoundaryType.Inclusive)]
    [Default(41)]
    public int TimeZone
    {
      get { return _TimeZone; }
      set { _TimeZone = value; }
    }

    string _TimeZoneString;
    [StringLengthValidator(0, 128)]
    [_db_validator_tzone()]
    [Default("")]
    [INIDescriptor("ntp", "tz_manual", 3)]
    public string TimeZoneString
    {
      get { return _TimeZoneString; }
      set { _TimeZoneString = value; }
    }

    #endregion //Properties

    public void CopyData(List<NtpClientModel> targets)
    {
      foreach (var target in targets)
      {
        CopyData(target);
      }
    }
    public void CopyData(NtpClientModel target)
    {
      // All four fields are copied unconditionally, unlike the bulk model's selective copy.
      target.Enabled = Enabled;
      target.ServerAddress = ServerAddress;
      target.TimeZone = TimeZone;
      target.TimeZoneString = TimeZoneString;
    }

    #region Constructors
        
    /// <summary>
    /// Sets the same values that the Default attributes declare, so a new instance starts from
    /// those defaults.
    /// </summary>
    public NtpClientModel()
    {
      Enabled = false;
      ServerAddress = "time.nist.gov";
      TimeZone = 41;
      TimeZoneString = "";
    }

    #endregion //Constructors
  }
}
