/*
 * Holds the H.264 video settings of a phone terminal as six properties, each tagged with a
 * default, an INI descriptor, change notification and, for the five numeric ones, a range check.
 * The constructor assigns the same values the Default attributes name, and CopyData pushes all six
 * values onto one or many other instances.
 */
using System;
using System.Collections.Generic;
using BridaRex.Notification;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

using HeliosLibrary.Attributes;
using HeliosLibrary.Models.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
  public class PhoneVideoh264Model : BaseTerminalSettingsModel
  {

    /// <summary>
    /// Only 0, 1 or 2 pass validation; the default of 1 lies inside that range.
    /// </summary>
    [Default(1)]
    [INIDescriptor("video", "framerate", 4)]
    [RangeValidatorAttribute(0, RangeBoundaryType.Inclusive, 2, RangeBoundaryType.Inclusive)]
    [Notify]
    public Int32 Framerate { get; set; }

    [Default(2)]
    [INIDescriptor("video", "resolution", 5)]
    [RangeValidatorAttribute(0, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
    [Notify]
    public Int32 Resolution { get; set; }

    [Default(4)]
    [INIDescriptor("video", "bitrate", 6)]
    [RangeValidatorAttribute(0, RangeBoundaryType.Inclusive, 8, RangeBoundaryType.Inclusive)]
    [Notify]
    public Int32 Bitrate { get; set; }

    /// <summary>
    /// Both payload types use their own validator limited to 96–127 inclusive, so the defaults 123
    /// and 124 pass.
    /// </summary>
    [Default(123)]
    [INIDescriptor("video", "payloadtype1", 9)]
    [_db_validator_PAYLOADTYPE(96, RangeBoundaryType.Inclusive, 127, RangeBoundaryType.Inclusive)]
    [Notify]
    public Int32 PayloadType1 { get; set; }

    [Default(124)]
    [INIDescriptor("video", "payloadtype2", 10)]
    [_db_validator_PAYLOADTYPE(96, RangeBoundaryType.Inclusive, 127, RangeBoundaryType.Inclusive)]
    [Notify]
    public Int32 PayloadType2 { get; set; }

    [Default(false)]
    [INIDescriptor("video", "polycomsdp", 12)]
    [Notify]
    public Boolean PolycomSdp { get; set; }

    /// <summary>
    /// Runs the single-target overload on each element in list order; an empty list changes
    /// nothing.
    /// </summary>
    public void CopyData(List<PhoneVideoh264Model> targets)
    {
      foreach (var target in targets)
      {
        CopyData(target);
      }
    }

    /// <summary>
    /// Overwrites all six properties of target in place with this instance's values.
    /// </summary>
    public void CopyData(PhoneVideoh264Model target)
    {
      target.Framerate = this.Framerate;
      target.Resolution = this.Resolution;
      target.Bitrate = this.Bitrate;
      target.PayloadType1 = this.PayloadType1;
      target.PayloadType2 = this.PayloadType2;
      target.PolycomSdp = this.PolycomSdp;
    }

    /// <summary>
    /// These values should match the Default attributes above, or a new instance and the declared
    /// defaults would disagree.
    /// </summary>
    public PhoneVideoh264Model()
    {
      this.Framerate = 1;
      this.Resolution = 2;
      this.Bitrate = 4;
      this.PayloadType1 = 123;
      this.PayloadType2 = 124;
      this.PolycomSdp = false;
    }
  }
}
