/*
 * Edits many card reader models at once through one shared view. MergeValues, reached through
 * Import, keeps the given readers as targets and sets each field to the value they all share, or
 * to null when any two differ; each of the ten installed-card slots merges its own readers' cards.
 * Setting a field afterwards to a non-null value writes it straight into every target, so null
 * means leave as is rather than clear. CopyData pushes the same non-null fields onto readers
 * outside the target list, and Remove drops a reader from the targets without merging again.
 */
using BridaRex.Notification;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkCardReaderModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// Null means the targets disagree or nothing was set; a non-null value has already been
        /// written to every target by the setter.
        /// </summary>
        private bool? _Enabled;
        private int? _AssociatedSwitch;
        private string _PlusCardId;
        /// <summary>
        /// True exactly when the last value assigned to PlusCardId was non-null; CopyData checks it
        /// to decide whether to copy the string.
        /// </summary>
        private bool _PlusCardIdChanged;
        private string _MinusCardId;
        /// <summary>
        /// Same rule as _PlusCardIdChanged, for MinusCardId.
        /// </summary>
        private bool _MinusCardIdChanged;
        /// <summary>
        /// One slot per card position, matching InstalledCard0 to InstalledCard9 on each
        /// CardReaderModel. The constructor fills every slot, and MergeValues depends on that
        /// because it calls MergeValues on each slot without a null check.
        /// </summary>
        private BulkCardReaderInstalledCardModel _InstalledCard0;
        private BulkCardReaderInstalledCardModel _InstalledCard1;
        private BulkCardReaderInstalledCardModel _InstalledCard2;
        private BulkCardReaderInstalledCardModel _InstalledCard3;
        private BulkCardReaderInstalledCardModel _InstalledCard4;
        private BulkCardReaderInstalledCardModel _InstalledCard5;
        private BulkCardReaderInstalledCardModel _InstalledCard6;
        private BulkCardReaderInstalledCardModel _InstalledCard7;
        private BulkCardReaderInstalledCardModel _InstalledCard8;
        private BulkCardReaderInstalledCardModel _InstalledCard9;

        /// <summary>
        /// Assigning null only stores it, so a mixed merge result leaves the targets untouched;
        /// assigning true or false overwrites Enabled on every target at once.
        /// </summary>
        [Notify()]
        public bool? Enabled
        {
            get { return _Enabled; }
            set
            {
                _Enabled = value;
                if ( value != null )
                {
                    foreach ( CardReaderModel target in _Targets ) { target.Enabled = value.Value; }
                }
            }
        }

        /// <summary>
        /// The range check allows 0 to 3 inclusive and, with IgnoreNulls, skips the null that
        /// stands for mixed values. Setting 2, for example, writes 2 to every target.
        /// </summary>
        [Notify()]
        [IgnoreNulls]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 3, RangeBoundaryType.Inclusive)]
        public int? AssociatedSwitch
        {
            get { return _AssociatedSwitch; }
            set
            {
                _AssociatedSwitch = value;
                if ( value != null )
                {
                    foreach ( CardReaderModel target in _Targets ) { target.AssociatedSwitch = value.Value; }
                }
            }
        }

        /// <summary>
        /// Validation limits the id to 32 characters and skips nulls. An empty string is non-null,
        /// so unlike null it sets the changed flag and is written to every target.
        /// </summary>
        [Notify()]
        [StringLengthValidator(0, 32)]
        [_db_validator_cardid(Cardinality.AllowNull)]
        [IgnoreNulls]
        public string PlusCardId
        {
            get { return _PlusCardId; }
            set
            {
                _PlusCardId = value;
                _PlusCardIdChanged = value != null;
                if ( value != null )
                {
                    foreach ( CardReaderModel target in _Targets ) { target.PlusCardId = value; }
                }
            }
        }

        /// <summary>
        /// Follows the same rules as PlusCardId, tracked by _MinusCardIdChanged.
        /// </summary>
        [Notify()]
        [_db_validator_cardid(Cardinality.AllowNull)]
        [StringLengthValidator(0, 32)]
        [IgnoreNulls]
        public string MinusCardId
        {
            get { return _MinusCardId; }
            set
            {
                _MinusCardId = value;
                _MinusCardIdChanged = value != null;
                if ( value != null )
                {
                    foreach ( CardReaderModel target in _Targets ) { target.MinusCardId = value; }
                }
            }
        }

        /// <summary>
        /// A non-null card model copies its data into the matching card of every target through its
        /// own CopyData; the loop reads the property back, which by then returns the value just
        /// stored.
        /// </summary>
        [Notify()]
        public BulkCardReaderInstalledCardModel InstalledCard0
        {
            get { return _InstalledCard0; }
            set
            {
                _InstalledCard0 = value;
                if ( value != null )
                {
                    foreach ( CardReaderModel target in _Targets ) { InstalledCard0.CopyData(target.InstalledCard0); }
                }
            }
        }

        /// <summary>
        /// Same pattern as InstalledCard0 for slot 1; slots 2 to 9 below repeat it with their own
        /// index.
        /// </summary>
        [Notify()]
        public BulkCardReaderInstalledCardModel InstalledCard1
        {
            get { return _InstalledCard1; }
            set
            {
                _InstalledCard1 = value;
                if ( value != null )
                {
                    foreach ( CardReaderModel target in _Targets ) { InstalledCard1.CopyData(target.InstalledCard1); }
                }
            }
        }

        [Notify()]
        public BulkCardReaderInstalledCardModel InstalledCard2
        {
            get { return _InstalledCard2; }
            set
            {
                _InstalledCard2 = value;
                if ( value != null )
                {
                    foreach ( CardReaderModel target in _Targets ) { InstalledCard2.CopyData(target.InstalledCard2); }
                }
            }
        }

        [Notify()]
        public BulkCardReaderInstalledCardModel InstalledCard3
        {
            get { return _InstalledCard3; }
            set
            {
                _InstalledCard3 = value;
                if ( value != null )
                {
                    foreach ( CardReaderModel target in _Targets ) { InstalledCard3.CopyData(target.InstalledCard3); }
                }
            }
        }

        [Notify()]
        public BulkCardReaderInstalledCardModel InstalledCard4
        {
            get { return _InstalledCard4; }
            set
            {
                _InstalledCard4 = value;
                if ( value != null )
                {
                    foreach ( CardReaderModel target in _Targets ) { InstalledCard4.CopyData(target.InstalledCard4); }
                }
            }
        }

        [Notify()]
        public BulkCardReaderInstalledCardModel InstalledCard5
        {
            get { return _InstalledCard5; }
            set
            {
                _InstalledCard5 = value;
                if ( value != null )
                {
                    foreach ( CardReaderModel target in _Targets ) { InstalledCard5.CopyData(target.InstalledCard5); }
                }
            }
        }

        [Notify()]
        public BulkCardReaderInstalledCardModel InstalledCard6
        {
            get { return _InstalledCard6; }
            set
            {
                _InstalledCard6 = value;
                if ( value != null )
                {
                    foreach ( CardReaderModel target in _Targets ) { InstalledCard6.CopyData(target.InstalledCard6); }
                }
            }
        }

        [Notify()]
        public BulkCardReaderInstalledCardModel InstalledCard7
        {
            get { return _InstalledCard7; }
            set
            {
                _InstalledCard7 = value;
                if ( value != null )
                {
                    foreach ( CardReaderModel target in _Targets ) { InstalledCard7.CopyData(target.InstalledCard7); }
                }
            }
        }

        [Notify()]
        public BulkCardReaderInstalledCardModel InstalledCard8
        {
            get { return _InstalledCard8; }
            set
            {
                _InstalledCard8 = value;
                if ( value != null )
                {
                    foreach ( CardReaderModel target in _Targets ) { InstalledCard8.CopyData(target.InstalledCard8); }
                }
            }
        }

        [Notify()]
        public BulkCardReaderInstalledCardModel InstalledCard9
        {
            get { return _InstalledCard9; }
            set
            {
                _InstalledCard9 = value;
                if ( value != null )
                {
                    foreach ( CardReaderModel target in _Targets ) { InstalledCard9.CopyData(target.InstalledCard9); }
                }
            }
        }

        /// <summary>
        /// The readers being edited. MergeValues replaces this with the list it is given, by
        /// reference and not as a copy, so later Import and Remove calls change that caller's list
        /// too.
        /// </summary>
        private List<CardReaderModel> _Targets = new List<CardReaderModel>();

        /// <summary>
        /// Field initializers run before this body, so _Targets is still empty and these setters
        /// copy nothing to any reader. Each slot gets the Terminal value this instance holds at
        /// construction time.
        /// </summary>
        public BulkCardReaderModel()
        {
            InstalledCard0 = new BulkCardReaderInstalledCardModel() { Terminal = Terminal };
            InstalledCard1 = new BulkCardReaderInstalledCardModel() { Terminal = Terminal };
            InstalledCard2 = new BulkCardReaderInstalledCardModel() { Terminal = Terminal };
            InstalledCard3 = new BulkCardReaderInstalledCardModel() { Terminal = Terminal };
            InstalledCard4 = new BulkCardReaderInstalledCardModel() { Terminal = Terminal };
            InstalledCard5 = new BulkCardReaderInstalledCardModel() { Terminal = Terminal };
            InstalledCard6 = new BulkCardReaderInstalledCardModel() { Terminal = Terminal };
            InstalledCard7 = new BulkCardReaderInstalledCardModel() { Terminal = Terminal };
            InstalledCard8 = new BulkCardReaderInstalledCardModel() { Terminal = Terminal };
            InstalledCard9 = new BulkCardReaderInstalledCardModel() { Terminal = Terminal };
        }

        /// <summary>
        /// Applies the single-reader CopyData to each reader in turn; the readers are not added to
        /// _Targets.
        /// </summary>
        public void CopyData(IEnumerable<CardReaderModel> targets)
        {
            foreach ( CardReaderModel target in targets )
            {
                CopyData(target);
            }
        }

        /// <summary>
        /// Copies only fields that hold a shared or assigned value: a null Enabled or
        /// AssociatedSwitch, or a card id never set to non-null, leaves the target's own value in
        /// place. For example, after merging readers with switches 2 and 1, AssociatedSwitch is
        /// null and the target keeps its switch.
        /// </summary>
        public void CopyData(CardReaderModel target)
        {
            if ( Enabled != null ) { target.Enabled = Enabled.Value; }
            if ( AssociatedSwitch != null ) { target.AssociatedSwitch = AssociatedSwitch.Value; }
            if ( _PlusCardIdChanged ) { target.PlusCardId = PlusCardId; }
            if ( _MinusCardIdChanged ) { target.MinusCardId = MinusCardId; }
            if ( InstalledCard0 != null ) { InstalledCard0.CopyData(target.InstalledCard0); }
            if ( InstalledCard1 != null ) { InstalledCard1.CopyData(target.InstalledCard1); }
            if ( InstalledCard2 != null ) { InstalledCard2.CopyData(target.InstalledCard2); }
            if ( InstalledCard3 != null ) { InstalledCard3.CopyData(target.InstalledCard3); }
            if ( InstalledCard4 != null ) { InstalledCard4.CopyData(target.InstalledCard4); }
            if ( InstalledCard5 != null ) { InstalledCard5.CopyData(target.InstalledCard5); }
            if ( InstalledCard6 != null ) { InstalledCard6.CopyData(target.InstalledCard6); }
            if ( InstalledCard7 != null ) { InstalledCard7.CopyData(target.InstalledCard7); }
            if ( InstalledCard8 != null ) { InstalledCard8.CopyData(target.InstalledCard8); }
            if ( InstalledCard9 != null ) { InstalledCard9.CopyData(target.InstalledCard9); }
        }

        /// <summary>
        /// Wraps the single reader in a one-element list and takes the list path.
        /// </summary>
        public void Import( CardReaderModel import )
        {
            Import(new List<CardReaderModel>() { import });
        }

        /// <summary>
        /// Null or empty input returns before anything changes, so existing targets and merged
        /// values stay as they were. Otherwise the new readers join the current targets and the
        /// merge runs over all of them, so a new reader that differs turns a shared field null.
        /// </summary>
        public void Import( List<CardReaderModel> import )
        {
            if ( import == null || import.Count == 0 ) { return; }
            _Targets.AddRange(import);
            MergeValues(_Targets);
        }

        /// <summary>
        /// Each scalar field starts from the first reader and becomes null at the first mismatch,
        /// where the break ends the scan. Example: Enabled values true, true, false give null at
        /// index 2, while true, true, true keep true. Two nulls compare equal, and strings compare
        /// by content.
        /// </summary>
        public void MergeValues( List<CardReaderModel> collection )
        {
            if ( collection == null || collection.Count == 0 ) { return; }
            // Set before the property assignments below because their setters write to _Targets; a
            // shared non-null value is therefore written back to readers that already hold it.
            _Targets = collection;
            // Boolean fields
            {
                bool? enabled = collection[0].Enabled;
                for ( int i = 1; i < collection.Count; i++ )
                {
                    if ( enabled != collection[i].Enabled )
                    {
                        enabled = null; break;
                    }
                }
                // Assigning through the property rather than the field runs the setter, which
                // pushes a non-null result to every target.
                Enabled = enabled;
            }
            // Numeric fields
            {
                int? associatedSwitch = collection[0].AssociatedSwitch;
                for ( int i = 1; i < collection.Count; i++ )
                {
                    if ( associatedSwitch != collection[i].AssociatedSwitch )
                    {
                        associatedSwitch = null; break;
                    }
                }
                AssociatedSwitch = associatedSwitch;
            }
            // String fields
            {
                string plusCardId = collection[0].PlusCardId;
                for ( int i = 1; i < collection.Count; i++ )
                {
                    if ( plusCardId != collection[i].PlusCardId )
                    {
                        plusCardId = null; break;
                    }
                }
                // A shared non-null id also sets _PlusCardIdChanged, so a later CopyData copies it
                // to outside readers.
                PlusCardId = plusCardId;
            }
            {
                string minusCardId = collection[0].MinusCardId;
                for ( int i = 1; i < collection.Count; i++ )
                {
                    if ( minusCardId != collection[i].MinusCardId )
                    {
                        minusCardId = null; break;
                    }
                }
                MinusCardId = minusCardId;
            }
            // Composites
            {
                // Collects the matching card from every reader in collection order and lets the
                // slot's own model merge them.
                List<CardReaderInstalledCardModel> sub = new List<CardReaderInstalledCardModel>();
                foreach ( CardReaderModel model in collection )
                {
                    sub.Add(model.InstalledCard0);
                }
                InstalledCard0.MergeValues(sub);
            }
            {
                List<CardReaderInstalledCardModel> sub = new List<CardReaderInstalledCardModel>();
                foreach ( CardReaderModel model in collection )
                {
                    sub.Add(model.InstalledCard1);
                }
                InstalledCard1.MergeValues(sub);
            }
            {
                List<CardReaderInstalledCardModel> sub = new List<CardReaderInstalledCardModel>();
                foreach ( CardReaderModel model in collection )
                {
                    sub.Add(model.InstalledCard2);
                }
                InstalledCard2.MergeValues(sub);
            }
            {
                List<CardReaderInstalledCardModel> sub = new List<CardReaderInstalledCardModel>();
                foreach ( CardReaderModel model in collection )
                {
                    sub.Add(model.InstalledCard3);
                }
                InstalledCard3.MergeValues(sub);
            }
            {
                List<CardReaderInstalledCardModel> sub = new List<CardReaderInstalledCardModel>();
                foreach ( CardReaderModel model in collection )
                {
                    sub.Add(model.InstalledCard4);
                }
                InstalledCard4.MergeValues(sub);
            }
            {
                List<CardReaderInstalledCardModel> sub = new List<CardReaderInstalledCardModel>();
                foreach ( CardReaderModel model in collection )
                {
                    sub.Add(model.InstalledCard5);
                }
                InstalledCard5.MergeValues(sub);
            }
            {
                List<CardReaderInstalledCardModel> sub = new List<CardReaderInstalledCardModel>();
                foreach ( CardReaderModel model in collection )
                {
                    sub.Add(model.InstalledCard6);
                }
                InstalledCard6.MergeValues(sub);
            }
            {
                List<CardReaderInstalledCardModel> sub = new List<CardReaderInstalledCardModel>();
                foreach ( CardReaderModel model in collection )
                {
                    sub.Add(model.InstalledCard7);
                }
                InstalledCard7.MergeValues(sub);
            }
            {
                List<CardReaderInstalledCardModel> sub = new List<CardReaderInstalledCardModel>();
                foreach ( CardReaderModel model in collection )
                {
                    sub.Add(model.InstalledCard8);
                }
                InstalledCard8.MergeValues(sub);
            }
            {
                List<CardReaderInstalledCardModel> sub = new List<CardReaderInstalledCardModel>();
                foreach ( CardReaderModel model in collection )
                {
                    sub.Add(model.InstalledCard9);
                }
                // The last slot follows the same steps; after this every field and slot reflects
                // the current targets.
                InstalledCard9.MergeValues(sub);
            }
        }

        /// <summary>
        /// Only drops the reader from _Targets and does nothing if it is absent. Merged values are
        /// not recomputed, so a field can stay null even when the remaining readers now agree, and
        /// later setter calls no longer reach the removed reader.
        /// </summary>
        public void Remove( CardReaderModel instance )
        {
            _Targets.Remove(instance);
        }
    }
}
