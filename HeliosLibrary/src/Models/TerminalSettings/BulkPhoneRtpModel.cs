/*
 * Lets one pair of RTP base port and timeout values stand for many phone RTP settings objects.
 * MergeValues records the targets and sets each property to the value all targets share, or to
 * null when they differ. The setters then write any non-null value to every recorded target.
 */
using BridaRex.Notification;
using Attributes = HeliosLibrary.Attributes;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using HeliosLibrary.Attributes;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkPhoneRtpModel : BaseTerminalSettingsModel
    {
        #region Properties

        /// <summary>
        /// This field is replaced by the list passed to MergeValues, and Import appends to that
        /// list. As a result the list is shared with that caller rather than copied.
        /// </summary>
        private List<PhoneRtpModel> _Targets = new List<PhoneRtpModel>(); //hold the targets

        #region BasePort
        [Notify]
        private int? _BasePort = null;
        /// <summary>
        /// The declared port range is 1 to 65535. Null, meaning the targets differ, passes because
        /// of IgnoreNulls.
        /// </summary>
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.IgnoreNulls]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeValidator(1, Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive,
            65535, Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive)]
        public int? BasePort
        {
            get { return _BasePort; }
            set
            {
                _BasePort = value;
                // Null is never written, so while the targets disagree each one keeps its own
                // port.
                if (_BasePort != null)
                {
                    foreach (var item in _Targets)
                    {
                        item.BasePort = (int)_BasePort;
                    }
                }
            }
        }

        #endregion

        #region Timeout
        [Notify]
        private int? _Timeout = null;
        /// <summary>
        /// Timeout allows 0 to 3600 inclusive, and null is again exempt from the range check.
        /// </summary>
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.IgnoreNulls]
        [Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeValidator(0, Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive, 3600,
            Microsoft.Practices.EnterpriseLibrary.Validation.Validators.RangeBoundaryType.Inclusive)] //Timeout
        public int? Timeout
        {
            get { return _Timeout; }
            set
            {
                _Timeout = value;
                if (_Timeout != null)
                {
                    foreach (var item in _Targets)
                    {
                        item.Timeout = (int)_Timeout;
                    }
                }
            }
        }

        #endregion

        #endregion

        #region Public Method

        public void CopyData(IEnumerable<PhoneRtpModel> targets)
        {
            foreach (var item in targets)
            {
                CopyData(item);
            }
        }

        /// <summary>
        /// Writes only the settings that hold a shared or entered value; a null field leaves the
        /// target's own value unchanged.
        /// </summary>
        public void CopyData(PhoneRtpModel target)
        {
            if (BasePort != null) { target.BasePort = (int)BasePort; }
            if (Timeout != null) { target.Timeout = (int)Timeout; }
        }

        public void Import(PhoneRtpModel import)
        {
            Import(new List<PhoneRtpModel>() { import });
        }

        /// <summary>
        /// Null or empty input returns without touching the targets. Otherwise the new targets are
        /// appended and both values are recomputed over the combined list.
        /// </summary>
        public void Import(List<PhoneRtpModel> import)
        {
            if (import == null || import.Count == 0) { return; }
            _Targets.AddRange(import);
            MergeValues(_Targets);
        }

        /// <summary>
        /// For targets with BasePort values 5000, 5000 and 6000, the loop meets 6000 at index 2,
        /// sets null and stops, so BasePort becomes null. Timeout follows the same rule.
        /// </summary>
        public void MergeValues(List<PhoneRtpModel> collection)
        {
            if (collection == null || collection.Count == 0)
            {
                return;
            }
            // This is set before the assignments below, so the setters write the merged values
            // back to this same list.
            _Targets = collection;
            int? tempBasePort = collection[0].BasePort;
            for (int i = 1; i < collection.Count; i++)
            {
                if (tempBasePort != collection[i].BasePort)
                {
                    tempBasePort = null;
                    break;
                }
            }

            // Going through the setter writes a shared port back to each target, each of which
            // already holds it.
            BasePort = tempBasePort;

            int? tempTimeout = collection[0].Timeout;
            for (int i = 1; i < collection.Count; i++)
            {
                if (tempTimeout != collection[i].Timeout)
                {
                    tempTimeout = null;
                    break;
                }
            }

            Timeout = tempTimeout;
        }

        /// <summary>
        /// This stops future edits from reaching the instance. BasePort and Timeout are not
        /// recomputed, so they may still reflect the removed target.
        /// </summary>
        public void Remove(PhoneRtpModel instance)
        {
            _Targets.Remove(instance);
        }

        #endregion


    }
}
