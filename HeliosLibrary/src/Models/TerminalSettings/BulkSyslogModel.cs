/*
 * Presents a set of SyslogModel instances as one editable model, with only scalar fields.
 * MergeValues keeps a field only where every target agrees and sets it to null otherwise. The
 * setters and CopyData then push only non-null values to the targets, so a mixed field leaves each
 * target as it is.
 */
using BridaRex.Notification;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
	#region BulkSyslogModel
	public class BulkSyslogModel : BaseTerminalSettingsModel
	{
		/// <summary>
		/// Replaced by the list given to MergeValues, so setters write into that caller's list.
		/// </summary>
		private List<SyslogModel> _Targets = new List<SyslogModel>();
		private bool? _Enabled;
		[Notify]
		public bool? Enabled { get { return _Enabled; } set { _Enabled = value; if( value.HasValue ) { foreach( SyslogModel instance in ( _Targets ) ) { instance.Enabled = value.Value; } } } }

		private string _ServerAddress;
		/// <summary>
		/// Cleared when ServerAddress is set to null, which stops CopyData from overwriting each
		/// target's address.
		/// </summary>
		private bool _ServerAddressChanged;
		[IgnoreNulls]
		[StringLengthValidator( 0, 255 )]
		[_db_validator_ipaddr_null( Cardinality.AllowNull )]
		[Notify]
		public string ServerAddress { get { return _ServerAddress; } set { _ServerAddressChanged = ( !( value == null ) ); _ServerAddress = value; if( value != null ) { foreach( SyslogModel instance in ( _Targets ) ) { instance.ServerAddress = value; } } } }

		/// <summary>
		/// Validated only when non-null, within 0 to 6 inclusive; null means the targets differ or
		/// nothing was set.
		/// </summary>
		private int? _Level;
		[IgnoreNulls]
		[RangeValidator( 0, RangeBoundaryType.Inclusive, 6, RangeBoundaryType.Inclusive )]
		[Notify]
		public int? Level { get { return _Level; } set { _Level = value; if( value.HasValue ) { foreach( SyslogModel instance in ( _Targets ) ) { instance.Level = value.Value; } } } }


		#region Constructors
		public BulkSyslogModel()
		{
		}
		#endregion

		public void CopyData( IEnumerable<SyslogModel> targets )
		{
			foreach( var target in targets )
			{
				CopyData( target );
			}
		}

		public void CopyData( SyslogModel target )
		{
			if( Enabled != null )
			{
				target.Enabled = Enabled.Value;
			}
			if( _ServerAddressChanged )
			{
				target.ServerAddress = ServerAddress;
			}
			if( Level != null )
			{
				target.Level = Level.Value;
			}
		}

		public void Import( SyslogModel import )
		{
			Import( new List<SyslogModel>() { import } );
		}

		public void Import( List<SyslogModel> import )
		{
			// Null or empty input is ignored; other items are appended without a duplicate check,
			// and the whole set is merged again.
			if( import == null || import.Count == 0 ) { return; }
			_Targets.AddRange( import );
			MergeValues( _Targets );
		}

		public void MergeValues( List<SyslogModel> collection )
		{
			if( collection == null || collection.Count == 0 ) { return; }
			_Targets = collection;

			#region Enabled
			bool? enabled = collection[0].Enabled;
			for( int x = 1; x < collection.Count; x++ )
			{
				if( enabled.Value != collection[x].Enabled )
				{
					enabled = null;
					break;
				}
			}
			Enabled = enabled;
			#endregion

			#region ServerAddress
			string serveraddress = collection[0].ServerAddress;
			for( int x = 1; x < collection.Count; x++ )
			{
				if( serveraddress != collection[x].ServerAddress )
				{
					serveraddress = null;
					break;
				}
			}
			ServerAddress = serveraddress;
			#endregion

			#region Level
			// Example: levels 3, 3, 5 merge to null; levels 4, 4 merge to 4, which the setter
			// writes back unchanged.
			int? level = collection[0].Level;
			for( int x = 1; x < collection.Count; x++ )
			{
				if( level.Value != collection[x].Level )
				{
					level = null;
					break;
				}
			}
			Level = level;
			#endregion

		}

		public void Remove( SyslogModel instance )
		{
			// Only drops the instance from the set; the merged Enabled, ServerAddress and Level
			// keep their current values.
			_Targets.Remove( instance );
		}

	}
	#endregion
}
