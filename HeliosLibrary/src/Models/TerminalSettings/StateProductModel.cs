/*
 * Holds a terminal's product identity: five text fields of up to 64 characters, a MAC address text
 * of up to 32, and a button count from 0 to 100, each tagged for validation, defaults and INI
 * saving. The constructor starts every field empty or zero, and the CopyData overloads push all
 * seven values from this instance onto one or many other instances.
 */
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HeliosLibrary.Attributes;
using BridaRex.Notification;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class StateProductModel : BaseTerminalSettingsModel
    {
        [Notify]
        [StringLengthValidator(0, 64)]
        [Default("")]
        [INIDescriptor("", "", SAVE_FLAGS.ALWAYS)]
        public string ProductName { get; set; }

        [Notify]
        [StringLengthValidator(0, 64)]
        [Default("")]
        [INIDescriptor("", "", SAVE_FLAGS.ALWAYS)]
        public string SoftwareVersion { get; set; }

        [Notify]
        [StringLengthValidator(0, 64)]
        [Default("")]
        [INIDescriptor("", "", SAVE_FLAGS.ALWAYS)]
        public string BootloaderVersion { get; set; }

        [Notify]
        [StringLengthValidator(0, 64)]
        [Default("")]
        [INIDescriptor("", "", SAVE_FLAGS.ALWAYS)]
        public string HardwareVersion { get; set; }

        [Notify]
        [StringLengthValidator(0, 64)]
        [Default("")]
        [INIDescriptor("", "", SAVE_FLAGS.ALWAYS)]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Both bounds are inclusive, so 0 and 100 pass validation while 101 fails.
        /// </summary>
        [Notify]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 100, RangeBoundaryType.Inclusive)]
        [Default(0)]
        [INIDescriptor("", "", SAVE_FLAGS.ALWAYS)]
        public int NumberOfButtons { get; set; }

        /// <summary>
        /// The length limit here is 32 characters, half the 64 allowed for the other text fields.
        /// </summary>
        [Notify]
        [StringLengthValidator(0, 32)]
        [Default("")]
        [INIDescriptor("", "", SAVE_FLAGS.ALWAYS)]
        public string MacAddress { get; set; }

        /// <summary>
        /// Copies into each target in list order by calling the single-target overload. An empty
        /// list changes nothing, and a null list throws when the loop starts.
        /// </summary>
        public void CopyData(List<StateProductModel> targets)
        {
            foreach (StateProductModel target in targets)
            {
                this.CopyData(target);
            }
        }

        /// <summary>
        /// Overwrites all seven properties on the target, and a null target throws on the first
        /// assignment.
        /// </summary>
        public void CopyData(StateProductModel target)
        {
            target.ProductName = this.ProductName;
            target.SoftwareVersion = this.SoftwareVersion;
            target.BootloaderVersion = this.BootloaderVersion;
            target.HardwareVersion = this.HardwareVersion;
            target.SerialNumber = this.SerialNumber;
            target.NumberOfButtons = this.NumberOfButtons;
            target.MacAddress = this.MacAddress;
        }
        
        /// <summary>
        /// Sets the same values the Default attributes declare, so a new instance already matches
        /// those defaults.
        /// </summary>
        public StateProductModel()
        {
            this.ProductName = "";
            this.SoftwareVersion = "";
            this.BootloaderVersion = "";
            this.HardwareVersion = "";
            this.SerialNumber = "";
            this.NumberOfButtons = 0;
            this.MacAddress = "";
        }

    }
}
