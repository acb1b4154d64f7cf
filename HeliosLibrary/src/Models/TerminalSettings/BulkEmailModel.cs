/*
 * Presents a set of EmailModel instances as one editable model. MergeValues reduces the set to the
 * values the targets share, and the property setters and CopyData push edits back to each target.
 * A scalar field holds a value only when all targets agree; otherwise it becomes null, which the
 * setters and CopyData read as leaving each target as it is. SmtpServer and Template hand the same
 * merge and copy to their own bulk models, so they must be non-null before MergeValues runs, which
 * the constructor ensures.
 */
using BridaRex.Notification;
using HeliosLibrary.Models.Validation;
using HeliosLibrary.Models.Validation.Validators;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
	#region BulkEmailModel
	public class BulkEmailModel : BaseTerminalSettingsModel
	{
		/// <summary>
		/// Replaced by the list passed to MergeValues, so later setters write into whatever list
		/// that caller passed.
		/// </summary>
		private List<EmailModel> _Targets = new List<EmailModel>();
		private bool? _Enabled;
		[Notify]
		public bool? Enabled { get { return _Enabled; } set { _Enabled = value; if( value.HasValue ) { foreach( EmailModel instance in ( _Targets ) ) { instance.Enabled = value.Value; } } } }

		private string _DeviceEmail;
		/// <summary>
		/// True only while the last assignment was non-null; CopyData checks it so that a mixed,
		/// and so null, DeviceEmail does not blank the targets.
		/// </summary>
		private bool _DeviceEmailChanged;
		[_db_validator_email( Cardinality.AllowNull )]
		[IgnoreNulls]
		[StringLengthValidator( 0, 255 )]
		[Notify]
		public string DeviceEmail { get { return _DeviceEmail; } set { _DeviceEmailChanged = ( !( value == null ) ); _DeviceEmail = value; if( value != null ) { foreach( EmailModel instance in ( _Targets ) ) { instance.DeviceEmail = value; } } } }

		private string _DefaultDstEmail;
		private bool _DefaultDstEmailChanged;
		[_db_validator_email( Cardinality.AllowNull )]
		[IgnoreNulls]
		[StringLengthValidator( 0, 255 )]
		[Notify]
		public string DefaultDstEmail { get { return _DefaultDstEmail; } set { _DefaultDstEmailChanged = ( !( value == null ) ); _DefaultDstEmail = value; if( value != null ) { foreach( EmailModel instance in ( _Targets ) ) { instance.DefaultDstEmail = value; } } } }

		/// <summary>
		/// Assigning a non-null model calls its CopyData on each target's own SmtpServer; the
		/// targets keep their own objects.
		/// </summary>
		private BulkEmailSmtpServerModel _SmtpServer;
		[Notify]
		public BulkEmailSmtpServerModel SmtpServer { get { return _SmtpServer; } set { _SmtpServer = value; if( value != null ) { foreach( EmailModel instance in ( _Targets ) ) { SmtpServer.CopyData( instance.SmtpServer ); } } } }

		private BulkEmailTemplateModel _Template;
		[Notify]
		public BulkEmailTemplateModel Template { get { return _Template; } set { _Template = value; if( value != null ) { foreach( EmailModel instance in ( _Targets ) ) { Template.CopyData( instance.Template ); } } } }


		#region Constructors
		public BulkEmailModel()
		{
			SmtpServer = new BulkEmailSmtpServerModel() { Terminal = this.Terminal, };
			Template = new BulkEmailTemplateModel() { Terminal = this.Terminal, };
		}
		#endregion

		public void CopyData( IEnumerable<EmailModel> targets )
		{
			foreach( var target in targets )
			{
				CopyData( target );
			}
		}

		public void CopyData( EmailModel target )
		{
			// Null means the targets disagreed or nothing was set, so each target keeps its own
			// Enabled.
			if( Enabled != null )
			{
				target.Enabled = Enabled.Value;
			}
			if( _DeviceEmailChanged )
			{
				target.DeviceEmail = DeviceEmail;
			}
			if( _DefaultDstEmailChanged )
			{
				target.DefaultDstEmail = DefaultDstEmail;
			}
			if( SmtpServer != null )
			{
				SmtpServer.CopyData( target.SmtpServer );
			}
			if( Template != null )
			{
				Template.CopyData( target.Template );
			}
		}

		public void Import( EmailModel import )
		{
			Import( new List<EmailModel>() { import } );
		}

		public void Import( List<EmailModel> import )
		{
			// Null or empty input leaves the targets and merged values untouched. Otherwise the
			// new items are appended with no duplicate check, and the whole set is merged again.
			if( import == null || import.Count == 0 ) { return; }
			_Targets.AddRange( import );
			MergeValues( _Targets );
		}

		public void MergeValues( List<EmailModel> collection )
		{
			if( collection == null || collection.Count == 0 ) { return; }
			// Assigned before the setters below run, so each setter writes only to this set;
			// writing back a common value changes nothing.
			_Targets = collection;

			#region Enabled
			// Example: targets true, true, false merge to null; true, true merge to true.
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

			#region DeviceEmail
			string deviceemail = collection[0].DeviceEmail;
			for( int x = 1; x < collection.Count; x++ )
			{
				// Example: "a@x" and "b@x" merge to null, and assigning null also clears
				// _DeviceEmailChanged.
				if( deviceemail != collection[x].DeviceEmail )
				{
					deviceemail = null;
					break;
				}
			}
			DeviceEmail = deviceemail;
			#endregion

			#region DefaultDstEmail
			string defaultdstemail = collection[0].DefaultDstEmail;
			for( int x = 1; x < collection.Count; x++ )
			{
				if( defaultdstemail != collection[x].DefaultDstEmail )
				{
					defaultdstemail = null;
					break;
				}
			}
			DefaultDstEmail = defaultdstemail;
			#endregion

			#region SmtpServer
			var smtpserver_collection = new List<EmailSmtpServerModel>();
			foreach( var item in collection )
			{
				smtpserver_collection.Add( item.SmtpServer );
			}
			// SmtpServer must be non-null here; the constructor and Remove make sure of that.
			SmtpServer.MergeValues( smtpserver_collection );
			#endregion

			#region Template
			var template_collection = new List<EmailTemplateModel>();
			foreach( var item in collection )
			{
				template_collection.Add( item.Template );
			}
			Template.MergeValues( template_collection );
			#endregion

		}

		public void Remove( EmailModel instance )
		{
			_Targets.Remove( instance );
			// With no targets left, the nested models are replaced by fresh ones, while Enabled
			// and the email fields keep their last merged values.
			if( _Targets.Count == 0 )
			{
				SmtpServer = new BulkEmailSmtpServerModel() { Terminal = this.Terminal, };
				Template = new BulkEmailTemplateModel() { Terminal = this.Terminal, };
			}
			else
			{
				MergeValues( _Targets );
			}
		}

	}
	#endregion
}
