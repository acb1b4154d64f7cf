/*
 * Holds the four display settings of one terminal: enable flag, two idle times and a search mode.
 * The constructor gives them the same defaults as the Default attributes. INIDescriptor maps each
 * one to a key in the "display" section. CopyData overwrites every setting on another model,
 * unlike the bulk model's copy, which skips values that are not set.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using BridaRex.Notification;
using HeliosLibrary.Attributes;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class DisplayModel: BaseTerminalSettingsModel
    {

	    
	        #region Private members
			private  bool _Enabled;
			private  int _IdleTime1;
			private  int _IdleTime2;
			private  int _SearchMode;
	        
	        #endregion
	
	    #region Public properties
	
	        [Notify]
	        [INIDescriptor("display", "enable", 0)]
	        [Default(true)]
	        public  bool Enabled
	        {
	            get { return this._Enabled; }
	            set {   this._Enabled = value;  }
	        }

	        /// <summary>
	        /// Allowed range is 1 to 7200. The setter does not check it, so an out-of-range value
	        /// is only caught when the model is validated.
	        /// </summary>
	        [Notify]
	        [RangeValidator(1, RangeBoundaryType.Inclusive, 7200, RangeBoundaryType.Inclusive)]
	        [INIDescriptor("display", "idletime1", 1)]
	        [Default(600)]
	        public  int IdleTime1
	        {
	            get { return this._IdleTime1; }
	            set {   this._IdleTime1 = value;  }
	        }

	        /// <summary>
	        /// Allowed range is 1 to 120, checked only by validation.
	        /// </summary>
	        [Notify]
	        [RangeValidator(1, RangeBoundaryType.Inclusive, 120, RangeBoundaryType.Inclusive)]
	        [INIDescriptor("display", "idletime2", 2)]
	        [Default(20)]
	        public  int IdleTime2
	        {
	            get { return this._IdleTime2; }
	            set {   this._IdleTime2 = value;  }
	        }

	        /// <summary>
	        /// Only 0 and 1 pass validation.
	        /// </summary>
	        [Notify]
	        [RangeValidator(0, RangeBoundaryType.Inclusive, 1, RangeBoundaryType.Inclusive)]
	        [INIDescriptor("display", "searchmode", 3)]
	        [Default(0)]
	        public  int SearchMode
	        {
	            get { return this._SearchMode; }
	            set {   this._SearchMode = value;  }
	        }
	
	    #endregion

		#region Public methods

		/// <summary>
		/// Copies to each element in turn; neither the list nor its elements may be null.
		/// </summary>
		public void CopyData( List<DisplayModel> targets)
		{
			foreach (var target in targets)
			{
				this.CopyData(target);
			}
		}

		/// <summary>
		/// All four settings are copied unconditionally.
		/// </summary>
		public void CopyData( DisplayModel target)
		{
			target.Enabled = this.Enabled;
			target.IdleTime1 = this.IdleTime1;
			target.IdleTime2 = this.IdleTime2;
			target.SearchMode = this.SearchMode;
		}

		#endregion


   
		/// <summary>
		/// initiate the model class with default values
		/// </summary>
		public DisplayModel()
			: base()
		{
			// Set through the properties, so these defaults go through the same setters as any
			// later change.
			this.Enabled = true;
			this.IdleTime1 = 600;
			this.IdleTime2 = 20;
			this.SearchMode = 0;
		} 
    }
}
