/*
 * Presents one editable set of network settings for many NetworkModel targets at once.
 * MergeValues, reached directly or through Import, stores the target list and sets each property
 * to the value all targets share, or to null when they differ. Each setter then pushes a non-null
 * value, or a concrete DhcpEnabled, straight into every tracked target. The per-field Changed
 * flags record which string values CopyData should later write to other models. Null therefore
 * means "leave each target's own value alone" rather than "clear it".
 */
using BridaRex.Notification;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Linq;
using HeliosLibrary.Models.Validation.Validators;
using HeliosLibrary.Models.Validation;

using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
	public class BulkNetworkModel : BaseTerminalSettingsModel
	{
		/// <summary>
		/// Null stands for a mixed or unset DHCP state; only a concrete true or false is forwarded
		/// to targets.
		/// </summary>
		private bool? _DhcpEnabled = null;
		[Notify]
		public bool? DhcpEnabled
		{
			get
			{
				return _DhcpEnabled;
			}
			set
			{
				_DhcpEnabled = value;
				// Assigning null leaves every target's DhcpEnabled untouched.
				if (_DhcpEnabled.HasValue)
					foreach (NetworkModel instance in _Targets)
					{
						instance.DhcpEnabled = _DhcpEnabled.Value;
					}
			}
		}

		private string _IpAddress;
		/// <summary>
		/// True only while _IpAddress holds a non-null value; CopyData uses it to decide whether to
		/// overwrite a target's IpAddress. The other Changed flags below follow the same rule for
		/// their own fields.
		/// </summary>
		private bool _IpAddressChanged;
		[Notify]
		[_db_validator_ipaddr(Cardinality.AllowNull)]
		[IgnoreNulls]
		[StringLengthValidator(0, 255)]
		public string IpAddress
		{
			get
			{
				return _IpAddress;
			}
			set
			{
				_IpAddress = value;
				_IpAddressChanged = _IpAddress != null;
				// Targets are updated immediately, so an edit here changes every tracked
				// NetworkModel even if CopyData is never called.
				if (_IpAddress != null)
					foreach (NetworkModel instance in _Targets)
					{
						instance.IpAddress = _IpAddress;
					}
			}
		}

		private string _NetworkMask;
		private bool _NetworkMaskChanged;
		[Notify]
		[_db_validator_ipmask(Cardinality.AllowNull)]
		[IgnoreNulls]
		[StringLengthValidator(0, 255)]
		public string NetworkMask
		{
			get
			{
				return _NetworkMask;
			}
			set
			{
				_NetworkMask = value;
				_NetworkMaskChanged = _NetworkMask != null;
				if (_NetworkMask != null)
					foreach (NetworkModel instance in _Targets)
					{
						instance.NetworkMask = _NetworkMask;
					}
			}
		}

		private string _DefaultGateway;
		private bool _DefaultGatewayChanged;
		[Notify]
		[_db_validator_ipaddr_null(Cardinality.AllowNull)]
		[IgnoreNulls]
		[StringLengthValidator(0, 255)]
		public string DefaultGateway
		{
			get
			{
				return _DefaultGateway;
			}
			set
			{
				_DefaultGateway = value;
				_DefaultGatewayChanged = _DefaultGateway != null;
				if (_DefaultGateway != null)
					foreach (NetworkModel instance in _Targets)
					{
						instance.DefaultGateway = _DefaultGateway;
					}
			}
		}

		private string _PrimaryDnsServer;
		private bool _PrimaryDnsServerChanged;
		[Notify]
		[_db_validator_ipaddr_null(Cardinality.AllowNull)]
		[IgnoreNulls]
		[StringLengthValidator(0, 255)]
		public string PrimaryDnsServer
		{
			get
			{
				return _PrimaryDnsServer;
			}
			set
			{
				_PrimaryDnsServer = value;
				_PrimaryDnsServerChanged = _PrimaryDnsServer != null;
				if (_PrimaryDnsServer != null)
					foreach (NetworkModel instance in _Targets)
					{
						instance.PrimaryDnsServer = _PrimaryDnsServer;
					}
			}
		}

		private string _SecondaryDnsServer;
		private bool _SecondaryDnsServerChanged;
		[Notify]
		[_db_validator_ipaddr_null(Cardinality.AllowNull)]
		[IgnoreNulls]
		[StringLengthValidator(0, 255)]
		public string SecondaryDnsServer
		{
			get
			{
				return _SecondaryDnsServer;
			}
			set
			{
				_SecondaryDnsServer = value;
				_SecondaryDnsServerChanged = _SecondaryDnsServer != null;
				if (_SecondaryDnsServer != null)
					foreach (NetworkModel instance in _Targets)
					{
						instance.SecondaryDnsServer = _SecondaryDnsServer;
					}
			}
		}

		private string _ExternalIpAddress;
		private bool _ExternalIpAddressChanged;
		[Notify]
		[_db_validator_ipaddr_null(Cardinality.AllowNull)]
		[IgnoreNulls]
		[StringLengthValidator(0, 255)]
		public string ExternalIpAddress
		{
			get
			{
				return _ExternalIpAddress;
			}
			set
			{
				_ExternalIpAddress = value;
				_ExternalIpAddressChanged = _ExternalIpAddress != null;
				if (_ExternalIpAddress != null)
					foreach (NetworkModel instance in _Targets)
					{
						instance.ExternalIpAddress = _ExternalIpAddress;
					}
			}
		}

		/// <summary>
		/// The models being edited in bulk. MergeValues may replace this with the caller's own list
		/// object, so later Import calls add to that same list.
		/// </summary>
		private List<NetworkModel> _Targets = new List<NetworkModel>();

		/// <summary>
		/// Applies the same selective copy to each target in turn.
		/// </summary>
		public void CopyData(IEnumerable<NetworkModel> targets)
		{
			foreach (NetworkModel target in targets)
				CopyData(target);
		}

		/// <summary>
		/// Writes only the fields that hold a shared or user-entered value; fields left null keep
		/// the target's existing setting.
		/// </summary>
		public void CopyData(NetworkModel target)
		{
			if (DhcpEnabled != null)
				target.DhcpEnabled = DhcpEnabled.Value;

			if (_IpAddressChanged)
				target.IpAddress = IpAddress;

			if (_NetworkMaskChanged)
				target.NetworkMask = NetworkMask;

			if (_DefaultGatewayChanged)
				target.DefaultGateway = DefaultGateway;

			if (_PrimaryDnsServerChanged)
				target.PrimaryDnsServer = PrimaryDnsServer;

			if (_SecondaryDnsServerChanged)
				target.SecondaryDnsServer = SecondaryDnsServer;

			if (_ExternalIpAddressChanged)
				target.ExternalIpAddress = ExternalIpAddress;
		}

		public void Import(NetworkModel import)
		{
			Import(new List<NetworkModel>() { import });
		}

		/// <summary>
		/// A null or empty list is ignored, leaving the targets and merged values as they were.
		/// </summary>
		public void Import(List<NetworkModel> import)
		{

			if (import == null || import.Count == 0)
				return;

			_Targets.AddRange(import);

			// Recomputes every shared value across old and new targets, so adding a model with a
			// different IpAddress turns IpAddress back to null.
			MergeValues(_Targets);

		}

		public void MergeValues(List<NetworkModel> collection)
		{
			if (collection == null || collection.Count == 0)
				return;

			// Set before the property assignments below so that their setters push the merged
			// values into this collection. Each pushed value already equals every item's value, so
			// the targets end up unchanged.
			_Targets = collection;
			bool? DHCP_ENABLED = collection.First().DhcpEnabled;
			for (int i = 1; i < collection.Count; i++)
			{
				if (DHCP_ENABLED != collection[i].DhcpEnabled)
				{
					DHCP_ENABLED = null;
					break;
				}
			}
			// A null result does not reset the targets, because the setter forwards only concrete
			// values.
			DhcpEnabled = DHCP_ENABLED;

			string IP_ADDRESS = collection.First().IpAddress;
			for (int i = 1; i < collection.Count; i++)
			{
				if (IP_ADDRESS != collection[i].IpAddress)
				{
					IP_ADDRESS = null;
					break;
				}
			}
			// Assigning through the property also sets _IpAddressChanged, which is true only when
			// all targets agreed on a non-null address.
			IpAddress = IP_ADDRESS;

			string NETWORK_MASK = collection.First().NetworkMask;
			for (int i = 1; i < collection.Count; i++)
			{
				if (NETWORK_MASK != collection[i].NetworkMask)
				{
					NETWORK_MASK = null;
					break;
				}
			}
			NetworkMask = NETWORK_MASK;

			string DEFAULT_GATEWAY = collection.First().DefaultGateway;
			for (int i = 1; i < collection.Count; i++)
			{
				if (DEFAULT_GATEWAY != collection[i].DefaultGateway)
				{
					DEFAULT_GATEWAY = null;
					break;
				}
			}
			DefaultGateway = DEFAULT_GATEWAY;

			string PRIMARY_DNS_SERVER = collection.First().PrimaryDnsServer;
			for (int i = 1; i < collection.Count; i++)
			{
				if (PRIMARY_DNS_SERVER != collection[i].PrimaryDnsServer)
				{
					PRIMARY_DNS_SERVER = null;
					break;
				}
			}
			PrimaryDnsServer = PRIMARY_DNS_SERVER;

			string SECONDARY_DNS_SERVER = collection.First().SecondaryDnsServer;
			for (int i = 1; i < collection.Count; i++)
			{
				if (SECONDARY_DNS_SERVER != collection[i].SecondaryDnsServer)
				{
					SECONDARY_DNS_SERVER = null;
					break;
				}
			}
			SecondaryDnsServer = SECONDARY_DNS_SERVER;

			string EXTERNAL_IP_ADDRESS = collection.First().ExternalIpAddress;
			for (int i = 1; i < collection.Count; i++)
			{
				if (EXTERNAL_IP_ADDRESS != collection[i].ExternalIpAddress)
				{
					EXTERNAL_IP_ADDRESS = null;
					break;
				}
			}
			ExternalIpAddress = EXTERNAL_IP_ADDRESS;
		}

		/// <summary>
		/// Only takes the model out of the list; the merged property values and Changed flags keep
		/// whatever MergeValues last computed.
		/// </summary>
		public void Remove(NetworkModel instance)
		{
			_Targets.Remove(instance);
		}
	}
}
