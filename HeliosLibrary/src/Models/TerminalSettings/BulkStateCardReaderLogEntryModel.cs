/*
 * Lets a group of card reader log entries be edited as one: Time, CardId and CardInfo each hold
 * the value all entries share, or null when they differ. Import and MergeValues gather entries and
 * recompute the shared values through the setters, and any later non-null assignment is pushed to
 * every grouped entry at once. CopyData writes only the fields flagged as changed to other
 * entries, and Remove drops an entry without recomputing.
 */
using System.Collections.Generic;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkStateCardReaderLogEntryModel : BaseTerminalSettingsModel
    {
        private List<StateCardReaderLogEntryModel> _Targets = new List<StateCardReaderLogEntryModel>();

        #region Bulk Copyable Properties

        private string _Time;
        /// <summary>
        /// Set exactly when Time holds a non-null value, and read by CopyData to decide whether
        /// Time is written.
        /// </summary>
        private bool _TimeChanged;
        [IgnoreNulls()]
        [StringLengthValidator(0, 64)]
        public string Time
        {
            get { return _Time; }
            set
            {
                _Time = value;
                _TimeChanged = value != null;
                // A null value means the entries disagree, so they keep their own values rather
                // than being cleared.
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        target.Time = value;
                    }
                }
            }
        }

        private string _CardId;
        private bool _CardIdChanged;
        [StringLengthValidator(0, 32)]
        [_db_validator_cardid(Cardinality.AllowNull)]
        [IgnoreNulls()]
        public string CardId
        {
            get { return _CardId; }
            set
            {
                _CardId = value;
                _CardIdChanged = value != null;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        target.CardId = value;
                    }
                }
            }
        }

        private string _CardInfo;
        private bool _CardInfoChanged;
        [StringLengthValidator(0, 255)]
        [IgnoreNulls()]
        public string CardInfo
        {
            get { return _CardInfo; }
            set
            {
                _CardInfo = value;
                _CardInfoChanged = value != null;
                if (value != null)
                {
                    foreach (var target in _Targets)
                    {
                        target.CardInfo = value;
                    }
                }
            }
        }

        #endregion

        #region Bulk Operations

        public void CopyData(IEnumerable<StateCardReaderLogEntryModel> targets)
        {
            foreach (var target in targets)
            {
                CopyData(target);
            }
        }

        /// <summary>
        /// Fields left null by a mixed group are skipped, keeping the target's own value: if the
        /// group held Time "a" and "b" but one CardId, the target gets that CardId and keeps its
        /// Time.
        /// </summary>
        public void CopyData(StateCardReaderLogEntryModel target)
        {
            if (_TimeChanged)
            {
                target.Time = this.Time;
            }

            if (_CardIdChanged)
            {
                target.CardId = this.CardId;
            }

            if (_CardInfoChanged)
            {
                target.CardInfo = this.CardInfo;
            }

        }

        public void Import(StateCardReaderLogEntryModel import)
        {
            Import(new List<StateCardReaderLogEntryModel>() { import });
        }

        /// <summary>
        /// Null or empty input changes nothing; otherwise the new entries join the group and the
        /// shared values are recomputed over all entries, earlier ones included.
        /// </summary>
        public void Import(List<StateCardReaderLogEntryModel> import)
        {
            if (import == null || import.Count == 0)
                return;

            _Targets.AddRange(import);
            MergeValues(_Targets);
        }

        /// <summary>
        /// _Targets is replaced first so the setters below write to this collection; the caller's
        /// list becomes the group itself, so later Import calls append to it.
        /// </summary>
        public void MergeValues(List<StateCardReaderLogEntryModel> collection)
        {
            if (collection == null || collection.Count == 0)
                return;

            _Targets = collection;

            //
            // Time
            // 
            string firstTimeValue = collection[0].Time;
            // Keeps the first entry's value until an entry differs, then gives null; string !=
            // compares text, so "a", "a", "b" gives null while "", "" gives "" and marks Time as
            // changed.
            for (int i = 1; i < collection.Count; i++)
            {
                if (firstTimeValue != collection[i].Time)
                {
                    firstTimeValue = null;
                    break;
                }
            }
            // The setter also writes the value back to every entry, which changes nothing because
            // they already agree.
            Time = firstTimeValue;
            //
            // CardId
            // 
            string firstCardIdValue = collection[0].CardId;
            for (int i = 1; i < collection.Count; i++)
            {
                if (firstCardIdValue != collection[i].CardId)
                {
                    firstCardIdValue = null;
                    break;
                }
            }
            CardId = firstCardIdValue;
            //
            // CardInfo
            // 
            string firstCardInfoValue = collection[0].CardInfo;
            for (int i = 1; i < collection.Count; i++)
            {
                if (firstCardInfoValue != collection[i].CardInfo)
                {
                    firstCardInfoValue = null;
                    break;
                }
            }
            CardInfo = firstCardInfoValue;
        }

        /// <summary>
        /// Shared values stay as they were, and an entry not in the group is ignored.
        /// </summary>
        public void Remove(StateCardReaderLogEntryModel instance)
        {
            _Targets.Remove(instance);
        }

        #endregion
    }
}
