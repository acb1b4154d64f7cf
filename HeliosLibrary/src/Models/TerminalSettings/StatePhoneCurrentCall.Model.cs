/*
 * Holds a phone's current-call settings for one terminal and lets many of those terminals be
 * edited at once. The bulk model keeps a list of per-terminal instances. MergeValues, called
 * directly or through Import, sets each bulk property to the value all of them share, or to null
 * when they differ. Assigning a non-null bulk value pushes it to every target at once, while null
 * leaves targets untouched. CopyData later applies only the bulk values that are set to other
 * instances.
 */
using System.Collections.Generic;
using BridaRex.Notification;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using HeliosLibrary.Attributes;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class BulkStatePhoneCurrentCallModel : BaseTerminalSettingsModel
    {
        /// <summary>
        /// Instances that the bulk setters write through to. MergeValues replaces this with the
        /// caller's own list object rather than a copy, so later additions or removals the caller
        /// makes to that list change which instances receive pushed values.
        /// </summary>
        private List<StatePhoneCurrentCallModel> _Targets = new List<StatePhoneCurrentCallModel>();

        #region State

        /// <summary>
        /// Null means either that no value was set or that the merged targets hold different
        /// states.
        /// </summary>
        private int? _State;

        [Notify]
        [IgnoreNulls]
        [RangeValidator( 0, RangeBoundaryType.Inclusive, 4, RangeBoundaryType.Inclusive)]
        public int? State
        {
            get { return _State; }
            set
            {
                _State = value;
                // A null value stands for "mixed, keep each target's own value", so only a
                // concrete state is fanned out. For example, setting 3 over two targets holding 1
                // and 4 leaves both at 3.
                if( _State != null )
                {
                    foreach( StatePhoneCurrentCallModel instance in this._Targets )
                        instance.State = (int)value;
                }
            }
        }

        #endregion

        #region Number

        private string _Number;
        /// <summary>
        /// Tracks whether the last assigned Number was non-null. CopyData checks this flag to
        /// decide whether to copy Number.
        /// </summary>
        private bool _NumberChanged = false;

        [Notify]
        [IgnoreNulls]
        [StringLengthValidator( 0, 255 )]
        public string Number
        {
            get { return _Number; }
            set
            {
                _Number = value;
                _NumberChanged = (value != null);
                if( _Number != null )
                {
                    foreach( StatePhoneCurrentCallModel instance in this._Targets )
                        instance.Number = _Number;
                }
            }
        }

        #endregion

        #region Duration

        private int? _Duration;

        [Notify]
        [IgnoreNulls]
        [RangeValidator(0, RangeBoundaryType.Inclusive, int.MaxValue, RangeBoundaryType.Inclusive)]
        public int? Duration
        {
            get { return _Duration; }
            set
            {
                _Duration = value;

                // The cast is needed because target Duration is a plain int; the null check just
                // above keeps it from throwing.
                if( _Duration != null )
                {
                    foreach( StatePhoneCurrentCallModel instance in this._Targets )
                        instance.Duration = (int)_Duration;
                }
            }
        }

        #endregion

        #region AudioCodec

        private string _AudioCodec;
        private bool _AudioCodecChanged = false;

        [Notify]
        [IgnoreNulls]
        [StringLengthValidator(0, 255)]
        public string AudioCodec
        {
            get { return _AudioCodec; }
            set
            {
                _AudioCodec = value;
                _AudioCodecChanged = (value != null);
                if( _AudioCodec != null )
                {
                    foreach( StatePhoneCurrentCallModel instance in this._Targets )
                        instance.AudioCodec = _AudioCodec;
                }
            }
        }

        #endregion

        #region VideoCodec

        private string _VideoCodec;
        private bool _VideoCodecChanged = false;

        [Notify]
        [IgnoreNulls]
        [StringLengthValidator(0, 255)]
        public string VideoCodec
        {
            get { return _VideoCodec; }
            set
            {
                _VideoCodec = value;
                _VideoCodecChanged = (value != null);
                if( _VideoCodec != null )
                {
                    foreach( StatePhoneCurrentCallModel instance in this._Targets )
                        instance.VideoCodec = _VideoCodec;
                }
            }
        }

        #endregion

        #region Copy Methods

        /// <summary>
        /// Applies CopyData to each target in enumeration order, so each one receives only the bulk
        /// values that are set.
        /// </summary>
        public void CopyData( IEnumerable<StatePhoneCurrentCallModel> targets )
        {
            foreach( StatePhoneCurrentCallModel instance in targets )
            {
                CopyData( instance );
            }
        }
        /// <summary>
        /// Copies only the fields that hold a common or explicitly set value. For example, with
        /// State 2 and Number null, a target's State becomes 2 and its Number stays as it was.
        /// </summary>
        public void CopyData( StatePhoneCurrentCallModel target )
        {
            if( State != null )
                target.State = State.Value;
            if( _NumberChanged )
                target.Number = Number;
            if( Duration != null )
                target.Duration = Duration.Value;
            if( _AudioCodecChanged )
                target.AudioCodec = AudioCodec;
            if( _VideoCodecChanged )
                target.VideoCodec = VideoCodec;
        }
        #endregion

        #region Bulk Import/Merge Methods

        /// <summary>
        /// Wraps the single instance in a one-item list. A null instance passes the count check,
        /// and MergeValues then fails when it reads that instance's properties.
        /// </summary>
        public void Import( StatePhoneCurrentCallModel import )
        {
            Import( new List<StatePhoneCurrentCallModel>() { import } );
        }
        /// <summary>
        /// Appends the new instances and then recomputes every bulk value over the whole set. A
        /// value that all earlier targets shared becomes null if a new instance disagrees with it.
        /// </summary>
        public void Import( List<StatePhoneCurrentCallModel> import )
        {
            if( import == null || import.Count == 0 )
                return;
            
            // merge into targets
            this._Targets.AddRange( import );

            MergeValues( this._Targets );
        }

        /// <summary>
        /// Passing this._Targets, as Import does, makes the reassignment below a no-op. Each final
        /// setter call pushes the common value back to targets that already hold it, so target
        /// values do not change here.
        /// </summary>
        public void MergeValues( List<StatePhoneCurrentCallModel> collection )
        {
            if( collection == null || collection.Count == 0 )
                return;
            this._Targets = collection; // Overwrite Targets to help avoid leaky abstractions. User should controll how contents of collection are changing.

            #region Non Validated Values

            #region State
            // Starts from the first item's value and drops to null at the first mismatch. For
            // example, states [2,2,3] give null and [2,2] give 2. A single-item collection always
            // yields that item's value.
            int? state = collection[ 0 ].State;

            for( int i = 1; i < collection.Count; i++ )
            {
                if( state != collection[ i ].State )
                {
                    state = null;
                    break;
                }
            }
            State = state;
            #endregion

            #region Number
            // This local shadows the Number property, which is why the assignment below needs
            // this.Number. Strings are compared by value, so "" and null count as different.
            string Number = collection[ 0 ].Number;

            for( int i = 1; i < collection.Count; i++ )
            {
                if( Number != collection[ i ].Number )
                {
                    Number = null;
                    break;
                }
            }
            this.Number = Number;
            #endregion

            #region Duration
            // Merged the same way as State. For example, durations [10,10] give 10 and [10,12]
            // give null.
            int? duration = collection[ 0 ].Duration;

            for( int i = 1; i < collection.Count; i++ )
            {
                if( duration != collection[ i ].Duration )
                {
                    duration = null;
                    break;
                }
            }
            Duration = duration;
            #endregion

            #region AudioCodec
            // A common null is indistinguishable from a mismatch. Both leave the codec flag false,
            // so CopyData skips the field.
            string audioCodec = collection[ 0 ].AudioCodec;

            for( int i = 1; i < collection.Count; i++ )
            {
                if( audioCodec != collection[ i ].AudioCodec )
                {
                    audioCodec = null;
                    break;
                }
            }
            AudioCodec = audioCodec;
            #endregion

            #region VideoCodec
            string videoCodec = collection[ 0 ].VideoCodec;

            for( int i = 1; i < collection.Count; i++ )
            {
                if( videoCodec != collection[ i ].VideoCodec )
                {
                    videoCodec = null;
                    break;
                }
            }
            VideoCodec = videoCodec;
            #endregion

            #endregion
        }


        /// <summary>
        /// Removes the first matching instance only. Bulk values are not recomputed, so they may
        /// still reflect the removed instance until MergeValues runs again.
        /// </summary>
        public void Remove( StatePhoneCurrentCallModel instance )
        {
            _Targets.Remove( instance );
        }
        #endregion
    }

    /// <summary>
    /// Holds one terminal's concrete current-call values. The validators limit State to 0 through
    /// 4, Duration to non-negative values, and each string to at most 255 characters.
    /// </summary>
    public class StatePhoneCurrentCallModel : BaseTerminalSettingsModel
    {
        #region State

        private int _State;

        [Default( 0 )]
        [INIDescriptor( "", "", 0 )]
        [RangeValidator( 0, RangeBoundaryType.Inclusive, 4, RangeBoundaryType.Inclusive )]
        public int State
        {
            get { return _State; }
            set
            {
                _State = value;
            }
        }
        #endregion

        #region Number

        private string _Number;

        [Default("")]
        [INIDescriptor("", "", 0)]
        [StringLengthValidator( 0, 255 )]
        public string Number
        {
            get { return _Number; }
            set
            {
                _Number = value;
            }
        }

        #endregion

        #region Duration
        private int _Duration;

        [Default(0)]
        [INIDescriptor("", "", 0)]
        [RangeValidator(0, RangeBoundaryType.Inclusive, int.MaxValue, RangeBoundaryType.Inclusive)]
        public int Duration
        {
            get { return _Duration; }
            set
            {
                _Duration = value;
            }
        }

        #endregion

        #region AudioCodec

        private string _AudioCodec;

        [Default("")]
        [INIDescriptor("", "", 0)]
        [StringLengthValidator(0, 255)]
        public string AudioCodec
        {
            get { return _AudioCodec; }
            set
            {
                _AudioCodec = value;
            }
        }

        #endregion

        #region VideoCodec

        private string _VideoCodec;

        [Default("")]
        [INIDescriptor("", "", 0)]
        [StringLengthValidator(0, 255)]
        public string VideoCodec
        {
            get { return _VideoCodec; }
            set
            {
                _VideoCodec = value;
            }
        }

        #endregion

        #region Copy Methods
        /// <summary>
        /// Overwrites every listed target with this instance's five values.
        /// </summary>
        public void CopyData( List<StatePhoneCurrentCallModel> targets )
        {
            foreach( StatePhoneCurrentCallModel instance in targets )
            {
                CopyData( instance );
            }
        }

        /// <summary>
        /// Unlike the bulk version, this copies all five fields unconditionally, including empty
        /// strings.
        /// </summary>
        public void CopyData( StatePhoneCurrentCallModel target )
        {
             target.State = State;
             target.Number = Number;
             target.Duration = Duration;
             target.AudioCodec = AudioCodec;
             target.VideoCodec = VideoCodec;
        }
        #endregion

        #region Constructors/Initialization
        /// <summary>
        /// Sets the same values the Default attributes declare, so a new instance starts with zeros
        /// and empty strings rather than null strings.
        /// </summary>
        public StatePhoneCurrentCallModel()
        {
            this.State = 0;
            this.Number = "";
            this.Duration = 0;
            this.AudioCodec = "";
            this.VideoCodec = "";
        }
        #endregion

    }
}
