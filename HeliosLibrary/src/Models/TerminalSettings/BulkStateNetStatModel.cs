using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    /// <summary>
    /// Provides a Bulk implementation of <seealso cref="StateNetStatModel"/>.
    /// </summary>
    /// <seealso cref="BaseTerminalSettingsModel"/>
    public class BulkStateNetStatModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// The internal collection of data targets.
        /// </summary>
        private List<StateNetStatModel> _Targets = new List<StateNetStatModel>();
        /// <summary>
        /// Stores the save in the _EthFrameXmit.
        /// </summary>
        private uint? _EthFrameXmit;
        /// <summary>
        /// Stores the save in the _EthFrameRecv.
        /// </summary>
        private uint? _EthFrameRecv;
        /// <summary>
        /// Stores the save in the _EthFrameDrop.
        /// </summary>
        private uint? _EthFrameDrop;
        /// <summary>
        /// Stores the save in the _UdpPktXmit.
        /// </summary>
        private uint? _UdpPktXmit;
        /// <summary>
        /// Stores the save in the _UdpPktRecv.
        /// </summary>
        private uint? _UdpPktRecv;
        /// <summary>
        /// Stores the save in the _UdpPktDrop.
        /// </summary>
        private uint? _UdpPktDrop;
        /// <summary>
        /// Stores the save in the _TcpPktXmit.
        /// </summary>
        private uint? _TcpPktXmit;
        /// <summary>
        /// Stores the save in the _TcpPktRecv.
        /// </summary>
        private uint? _TcpPktRecv;
        /// <summary>
        /// Stores the save in the _TcpPktDrop.
        /// </summary>
        private uint? _TcpPktDrop;

        /// <summary>
        /// Gets or sets the Ethernet frames sent to the user container class module.
        /// </summary>
        [IgnoreNulls()]
        [RangeValidator(0, RangeBoundaryType.Inclusive, uint.MaxValue, RangeBoundaryType.Inclusive)]
        public uint? EthFrameXmit
        {
            get { return _EthFrameXmit; }
            set
            {
                // The backing field is always stored, but only a non-null value is pushed to the
                // targets. Setting null blanks the shown value and leaves every terminal's counter
                // unchanged.
                _EthFrameXmit = value;
                // Every current target receives the value at once, including those whose value
                // differed before, so entering a value makes all selected terminals equal.
                if (value.HasValue) foreach (StateNetStatModel child in _Targets) { child.EthFrameXmit = value.Value; }
            }
        }
        /// <summary>
        /// Gets or sets the Ethernet frames sent from the user container class module.
        /// </summary>
        [IgnoreNulls()]
        [RangeValidator(0, RangeBoundaryType.Inclusive, uint.MaxValue, RangeBoundaryType.Inclusive)]
        public uint? EthFrameRecv
        {
            get { return _EthFrameRecv; }
            set
            {
                // Same rule as EthFrameXmit: null blanks the display only, and a value is written
                // to every target.
                _EthFrameRecv = value;
                if (value.HasValue) foreach (StateNetStatModel child in _Targets) { child.EthFrameRecv = value.Value; }
            }
        }
        /// <summary>
        /// Gets or sets the Ethernet frames discarded by the Ethernet class module.
        /// </summary>
        [IgnoreNulls()]
        [RangeValidator(0, RangeBoundaryType.Inclusive, uint.MaxValue, RangeBoundaryType.Inclusive)]
        public uint? EthFrameDrop
        {
            get { return _EthFrameDrop; }
            set
            {
                // Same rule as EthFrameXmit: null blanks the display only, and a value is written
                // to every target.
                _EthFrameDrop = value;
                if (value.HasValue) foreach (StateNetStatModel child in _Targets) { child.EthFrameDrop = value.Value; }
            }
        }
        /// <summary>
        /// Gets or sets the UDP msgs sent from the application layer.
        /// </summary>
        [IgnoreNulls()]
        [RangeValidator(0, RangeBoundaryType.Inclusive, uint.MaxValue, RangeBoundaryType.Inclusive)]
        public uint? UdpPktXmit
        {
            get { return _UdpPktXmit; }
            set
            {
                // Same rule as EthFrameXmit: null blanks the display only, and a value is written
                // to every target.
                _UdpPktXmit = value;
                if (value.HasValue) foreach (StateNetStatModel child in _Targets) { child.UdpPktXmit = value.Value; }
            }
        }
        /// <summary>
        /// Gets or sets the UDP msgs sent to the application layer.
        /// </summary>
        [IgnoreNulls()]
        [RangeValidator(0, RangeBoundaryType.Inclusive, uint.MaxValue, RangeBoundaryType.Inclusive)]
        public uint? UdpPktRecv
        {
            get { return _UdpPktRecv; }
            set
            {
                // Same rule as EthFrameXmit: null blanks the display only, and a value is written
                // to every target.
                _UdpPktRecv = value;
                if (value.HasValue) foreach (StateNetStatModel child in _Targets) { child.UdpPktRecv = value.Value; }
            }
        }
        /// <summary>
        /// Gets or sets the UDP msgs discarded by the application layer.
        /// </summary>
        [IgnoreNulls()]
        [RangeValidator(0, RangeBoundaryType.Inclusive, uint.MaxValue, RangeBoundaryType.Inclusive)]
        public uint? UdpPktDrop
        {
            get { return _UdpPktDrop; }
            set
            {
                // Same rule as EthFrameXmit: null blanks the display only, and a value is written
                // to every target.
                _UdpPktDrop = value;
                if (value.HasValue) foreach (StateNetStatModel child in _Targets) { child.UdpPktDrop = value.Value; }
            }
        }
        /// <summary>
        /// Gets or sets the TCP msgs (sessions) established from the affiliate site.
        /// </summary>
        [IgnoreNulls()]
        [RangeValidator(0, RangeBoundaryType.Inclusive, uint.MaxValue, RangeBoundaryType.Inclusive)]
        public uint? TcpPktXmit
        {
            get { return _TcpPktXmit; }
            set
            {
                // Same rule as EthFrameXmit: null blanks the display only, and a value is written
                // to every target.
                _TcpPktXmit = value;
                if (value.HasValue) foreach (StateNetStatModel child in _Targets) { child.TcpPktXmit = value.Value; }
            }
        }
        /// <summary>
        /// Gets or sets the TCP msgs (sessions) allowed to established with the affiliate site.
        /// </summary>
        [IgnoreNulls()]
        [RangeValidator(0, RangeBoundaryType.Inclusive, uint.MaxValue, RangeBoundaryType.Inclusive)]
        public uint? TcpPktRecv
        {
            get { return _TcpPktRecv; }
            set
            {
                // Same rule as EthFrameXmit: null blanks the display only, and a value is written
                // to every target.
                _TcpPktRecv = value;
                if (value.HasValue) foreach (StateNetStatModel child in _Targets) { child.TcpPktRecv = value.Value; }
            }
        }
        /// <summary>
        /// Gets or sets the TCP msgs (sessions) allowed to retry establishment with the affiliate site.
        /// </summary>
        [IgnoreNulls()]
        [RangeValidator(0, RangeBoundaryType.Inclusive, uint.MaxValue, RangeBoundaryType.Inclusive)]
        public uint? TcpPktDrop
        {
            get { return _TcpPktDrop; }
            set
            {
                // Same rule as EthFrameXmit: null blanks the display only, and a value is written
                // to every target.
                _TcpPktDrop = value;
                if (value.HasValue) foreach (StateNetStatModel child in _Targets) { child.TcpPktDrop = value.Value; }
            }
        }

        /// <summary>
        /// Sets all current target values based on the value of the current instance.
        /// </summary>
        /// <param name="targets">A collection of <seealso cref="StateNetStatModel"/>.</param>
        public void CopyData(IEnumerable<StateNetStatModel> targets)
        {
            // Each target gets the same values through the single-target overload. An empty
            // sequence does nothing.
            foreach (StateNetStatModel target in targets)
            { CopyData(target); }
        }
        /// <summary>
        /// Sets all current target values based on the value of the current instance.
        /// </summary>
        /// <param name="target">An <seealso cref="StateNetStatModel"/> to update.</param>
        public void CopyData(StateNetStatModel target)
        {
            // Only fields that have a value are copied. Blank fields, where the terminals
            // differed, leave each target's own value untouched. The target is not added to
            // _Targets.
            if (EthFrameXmit.HasValue) { target.EthFrameXmit = EthFrameXmit.Value; }
            if (EthFrameRecv.HasValue) { target.EthFrameRecv = EthFrameRecv.Value; }
            if (EthFrameDrop.HasValue) { target.EthFrameDrop = EthFrameDrop.Value; }
            if (UdpPktXmit.HasValue) { target.UdpPktXmit = UdpPktXmit.Value; }
            if (UdpPktRecv.HasValue) { target.UdpPktRecv = UdpPktRecv.Value; }
            if (UdpPktDrop.HasValue) { target.UdpPktDrop = UdpPktDrop.Value; }
            if (TcpPktXmit.HasValue) { target.TcpPktXmit = TcpPktXmit.Value; }
            if (TcpPktRecv.HasValue) { target.TcpPktRecv = TcpPktRecv.Value; }
            if (TcpPktDrop.HasValue) { target.TcpPktDrop = TcpPktDrop.Value; }
        }

        /// <summary>
        /// Adds an external <seealso cref="StateNetStatModel"/> instance to the internal collection.
        /// </summary>
        /// <param name="import">An external data instance.</param>
        /// <seealso cref="StateNetStatModel"/>
        public void Import(StateNetStatModel import)
        {
            // The single instance is wrapped in a list so both overloads share one merge path. A
            // null argument still becomes a one-element list and is not caught by the null or
            // empty check.
            Import(new List<StateNetStatModel>() {import});
        }
        /// <summary>
        /// Adds an external <seealso cref="StateNetStatModel"/> collection to the internal collection.
        /// </summary>
        /// <param name="import">An external data collection.</param>
        /// <seealso cref="List{StateNetStatModel}"/>
        public void Import(List<StateNetStatModel> import)
        {
            // A null or empty import changes nothing and does not re-merge the current values.
            if (import == null || import.Count == 0)
            { return; }
            // Duplicates are not filtered. The same instance added twice is merged and written
            // twice, and Remove takes out only one occurrence.
            _Targets.AddRange(import);
            // Every import re-merges over all targets, so a field that matched before can turn
            // blank once a differing terminal is added.
            MergeValues(_Targets);
        }

        /// <summary>
        /// Evaluates properties to determine logical value based on the union of all specified
        /// instances values for each property.
        /// </summary>
        /// <param name="collection"></param>
        public void MergeValues(List<StateNetStatModel> collection)
        {
            // A null or empty collection returns before _Targets is replaced, so the previous
            // targets and shown values stay as they were.
            if (collection == null || collection.Count == 0)
            { return; }
            // The list passed in becomes the target list itself, not a copy, so later setter
            // writes, Import and Remove all act on the caller's list. Import passes _Targets here,
            // so in that case the list is simply kept.
            _Targets = collection;

            // Each field is reduced the same way: seed with the first target's value and clear it
            // to null at the first target that differs. For example, 5, 5, 5 gives 5, while 5, 5,
            // 7 gives null, which shows as blank.
            uint? tempEthFrameXmit = new uint? (collection[0].EthFrameXmit);
            // Starting at 1 skips the seed. With a single target the loop does not run and that
            // target's value is shown as it is.
            for (int index = 1; index < collection.Count; index++)
            {
                // Reading .Value here cannot fail, because the loop breaks as soon as the temp is
                // set to null.
                if (tempEthFrameXmit.Value != collection[index].EthFrameXmit)
                {
                    tempEthFrameXmit = null;
                    break;
                }
            }
            // Assigning through the property rather than the field runs the setter against the new
            // targets. A non-null result already equals every target's value, so the rewrite
            // changes nothing. A null result skips the children, so differing values are kept.
            EthFrameXmit = tempEthFrameXmit;

            uint? tempEthFrameRecv = new uint? (collection[0].EthFrameRecv);
            for (int index = 1; index < collection.Count; index++)
            {
                if (tempEthFrameRecv.Value != collection[index].EthFrameRecv)
                {
                    tempEthFrameRecv = null;
                    break;
                }
            }
            EthFrameRecv = tempEthFrameRecv;

            uint? tempEthFrameDrop = new uint? (collection[0].EthFrameDrop);
            for (int index = 1; index < collection.Count; index++)
            {
                if (tempEthFrameDrop.Value != collection[index].EthFrameDrop)
                {
                    tempEthFrameDrop = null;
                    break;
                }
            }
            EthFrameDrop = tempEthFrameDrop;

            uint? tempUdpPktXmit = new uint? (collection[0].UdpPktXmit);
            for (int index = 1; index < collection.Count; index++)
            {
                if (tempUdpPktXmit.Value != collection[index].UdpPktXmit)
                {
                    tempUdpPktXmit = null;
                    break;
                }
            }
            UdpPktXmit = tempUdpPktXmit;

            uint? tempUdpPktRecv = new uint? (collection[0].UdpPktRecv);
            for (int index = 1; index < collection.Count; index++)
            {
                if (tempUdpPktRecv.Value != collection[index].UdpPktRecv)
                {
                    tempUdpPktRecv = null;
                    break;
                }
            }
            UdpPktRecv = tempUdpPktRecv;

            uint? tempUdpPktDrop = new uint? (collection[0].UdpPktDrop);
            for (int index = 1; index < collection.Count; index++)
            {
                if (tempUdpPktDrop.Value != collection[index].UdpPktDrop)
                {
                    tempUdpPktDrop = null;
                    break;
                }
            }
            UdpPktDrop = tempUdpPktDrop;

            uint? tempTcpPktXmit = new uint? (collection[0].TcpPktXmit);
            for (int index = 1; index < collection.Count; index++)
            {
                if (tempTcpPktXmit.Value != collection[index].TcpPktXmit)
                {
                    tempTcpPktXmit = null;
                    break;
                }
            }
            TcpPktXmit = tempTcpPktXmit;

            uint? tempTcpPktRecv = new uint? (collection[0].TcpPktRecv);
            for (int index = 1; index < collection.Count; index++)
            {
                if (tempTcpPktRecv.Value != collection[index].TcpPktRecv)
                {
                    tempTcpPktRecv = null;
                    break;
                }
            }
            TcpPktRecv = tempTcpPktRecv;

            uint? tempTcpPktDrop = new uint? (collection[0].TcpPktDrop);
            for (int index = 1; index < collection.Count; index++)
            {
                if (tempTcpPktDrop.Value != collection[index].TcpPktDrop)
                {
                    tempTcpPktDrop = null;
                    break;
                }
            }
            TcpPktDrop = tempTcpPktDrop;
        }

        /// <summary>
        /// Removes a <seealso cref="StateNetStatModel"/> from the targets stored in this instance.
        /// </summary>
        /// <param name="instance"></param>
        public void Remove(StateNetStatModel instance)
        {
            // Shown values are not recomputed here. A field left blank because of the removed
            // terminal stays blank until MergeValues runs again.
            _Targets.Remove(instance);
        }
    }
}
