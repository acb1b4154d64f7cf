/*
 * Lets one editable model stand for many StateProductModel items for bulk editing. MergeValues
 * stores the item list and sets each property to the value all items share, or to null where any
 * two differ. Setting a property to a non-null value writes it at once to every stored item and
 * marks it changed. Setting it to null clears that mark and leaves the items untouched. CopyData
 * writes only the marked properties, plus any non-null button count, to other items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using BridaRex.Notification;

namespace HeliosLibrary.Models.TerminalSettings
{
	public class BulkStateProductModel : BaseTerminalSettingsModel
	{
		private string _ProductName;
		/// <summary>
		/// True only while the property holds a non-null value. CopyData reads it to decide whether
		/// to overwrite a target's value.
		/// </summary>
		private bool _ProductNameChanged;
		private string _SoftwareVersion;
		private bool _SoftwareVersionChanged;
		private string _BootloaderVersion;
		private bool _BootloaderVersionChanged;
		private string _HardwareVersion;
		private bool _HardwareVersionChanged;
		private string _SerialNumber;
		private bool _SerialNumberChanged;
		/// <summary>
		/// Has no changed flag: CopyData treats any non-null value as a change.
		/// </summary>
		private Nullable<Int32> _NumberOfButtons;
		private string _MacAddress;
		private bool _MacAddressChanged;

		[Notify]		
		[IgnoreNulls()]
		[StringLengthValidator(0,64)]
		public string ProductName
		{
			get { return _ProductName; }
			set
			{
				_ProductName = value;
				// A null value means the items disagree or nothing was entered, so it is not
				// treated as an edit.
				_ProductNameChanged = value != null;
				if (value != null)
				{
					foreach (StateProductModel target in _Targets)
						target.ProductName = value;
				}
			}
		}
		
		[Notify]		
		[IgnoreNulls()]
		[StringLengthValidator(0,64)]
		public string SoftwareVersion
		{
			get { return _SoftwareVersion; }
			set
			{
				_SoftwareVersion = value;
				_SoftwareVersionChanged = value != null;
				if (value != null)
				{
					foreach (StateProductModel target in _Targets)
						target.SoftwareVersion = value;
				}
			}
		}
		
		[Notify]		
		[IgnoreNulls()]
		[StringLengthValidator(0,64)]
		public string BootloaderVersion
		{
			get { return _BootloaderVersion; }
			set
			{
				_BootloaderVersion = value;
				_BootloaderVersionChanged = value != null;
				if (value != null)
				{
					foreach (StateProductModel target in _Targets)
						target.BootloaderVersion = value;
				}
			}
		}
		
		[Notify]		
		[IgnoreNulls()]
		[StringLengthValidator(0,64)]
		public string HardwareVersion
		{
			get { return _HardwareVersion; }
			set
			{
				_HardwareVersion = value;
				_HardwareVersionChanged = value != null;
				if (value != null)
				{
					foreach (StateProductModel target in _Targets)
						target.HardwareVersion = value;
				}
			}
		}
		
		[Notify]		
		[IgnoreNulls()]
		[StringLengthValidator(0,64)]
		public string SerialNumber
		{
			get { return _SerialNumber; }
			set
			{
				_SerialNumber = value;
				_SerialNumberChanged = value != null;
				if (value != null)
				{
					foreach (StateProductModel target in _Targets)
						target.SerialNumber = value;
				}
			}
		}
		
		[Notify]		
		[IgnoreNulls()]
		[RangeValidator(0, RangeBoundaryType.Inclusive, 100, RangeBoundaryType.Inclusive)]
		public Nullable<Int32> NumberOfButtons
		{
			get { return _NumberOfButtons; }
			set
			{
				_NumberOfButtons = value;
				// Items take a plain int, so only a present value can be pushed to them.
				if (value.HasValue)
				{
					foreach (StateProductModel target in _Targets)
						target.NumberOfButtons = value.Value;
				}
			}
		}
		
		[Notify]		
		[IgnoreNulls()]
		[StringLengthValidator(0,32)]
		public string MacAddress
		{
			get { return _MacAddress; }
			set
			{
				_MacAddress = value;
				_MacAddressChanged = value != null;
				if (value != null)
				{
					foreach (StateProductModel target in _Targets)
						target.MacAddress = value;
				}
			}
		}
		
		/// <summary>
		/// Items that property setters write to. MergeValues replaces this with the caller's list,
		/// so later edits and Remove act on that same list object.
		/// </summary>
		private List<StateProductModel> _Targets = new List<StateProductModel>();
		
		public void CopyData(IEnumerable<StateProductModel> targets)
		{
			foreach( StateProductModel target in targets )
				CopyData(target);
		}		
		
		/// <summary>
		/// Only the properties marked changed are copied, so a target keeps its own value wherever
		/// the bulk values differed. For example, if only SerialNumber holds a value, the target
		/// gets that serial number and nothing else.
		/// </summary>
		public void CopyData(StateProductModel target)
		{
			if (_ProductNameChanged)
				target.ProductName = ProductName;
			if (_SoftwareVersionChanged)
				target.SoftwareVersion = SoftwareVersion;
			if (_BootloaderVersionChanged)
				target.BootloaderVersion = BootloaderVersion;
			if (_HardwareVersionChanged)
				target.HardwareVersion = HardwareVersion;
			if (_SerialNumberChanged)
				target.SerialNumber = SerialNumber;
			if (NumberOfButtons != null)
				target.NumberOfButtons = NumberOfButtons.Value;
			if (_MacAddressChanged)
				target.MacAddress = MacAddress;
		}			

		public void Import(StateProductModel import)
		{		
			Import(new List<StateProductModel>(){ import });
		}
		
		/// <summary>
		/// New items are added to the existing list before merging, so the common values are worked
		/// out over old and new items together. Null or empty input leaves everything as it was.
		/// </summary>
		public void Import(List<StateProductModel> import)
		{
			if (import == null || import.Count == 0)
				return;

			_Targets.AddRange(import);

			MergeValues(_Targets);
		}
		
		/// <summary>
		/// Because each result goes through its property setter, every property the items share is
		/// marked changed and written back to every item with the value it already had.
		/// </summary>
		public void MergeValues(List<StateProductModel> collection)
		{
			if (collection == null || collection.Count == 0)
				return;

			// Don't save a complete copy of all items, we don't need them all for processing.
			_Targets = collection;

			// Compares every item against the first and stops at the first mismatch. For example,
			// names "A", "A", "B" differ at index 2, so ProductName becomes null. If every item
			// holds null, the result is also null.
			var tempProductName = collection[0].ProductName;
			for (int i = 1; i < collection.Count; i++)
			{
				if (tempProductName != collection[i].ProductName)
				{
					tempProductName = null;
					break;
				}
			}
			ProductName = tempProductName;

			var tempSoftwareVersion = collection[0].SoftwareVersion;
			for (int i = 1; i < collection.Count; i++)
			{
				if (tempSoftwareVersion != collection[i].SoftwareVersion)
				{
					tempSoftwareVersion = null;
					break;
				}
			}
			SoftwareVersion = tempSoftwareVersion;

			var tempBootloaderVersion = collection[0].BootloaderVersion;
			for (int i = 1; i < collection.Count; i++)
			{
				if (tempBootloaderVersion != collection[i].BootloaderVersion)
				{
					tempBootloaderVersion = null;
					break;
				}
			}
			BootloaderVersion = tempBootloaderVersion;

			var tempHardwareVersion = collection[0].HardwareVersion;
			for (int i = 1; i < collection.Count; i++)
			{
				if (tempHardwareVersion != collection[i].HardwareVersion)
				{
					tempHardwareVersion = null;
					break;
				}
			}
			HardwareVersion = tempHardwareVersion;

			var tempSerialNumber = collection[0].SerialNumber;
			for (int i = 1; i < collection.Count; i++)
			{
				if (tempSerialNumber != collection[i].SerialNumber)
				{
					tempSerialNumber = null;
					break;
				}
			}
			SerialNumber = tempSerialNumber;

			// Same rule for the button count. Counts 4, 4, 6 give an empty value, so items keep
			// their own counts and CopyData skips them.
			var tempNumberOfButtons = new Nullable<Int32>(collection[0].NumberOfButtons);
			for (int i = 1; i < collection.Count; i++)
			{
				if (tempNumberOfButtons.Value != collection[i].NumberOfButtons)
				{
					tempNumberOfButtons= new Nullable<Int32>();
					break;
				}
			}
			NumberOfButtons = tempNumberOfButtons;

			var tempMacAddress = collection[0].MacAddress;
			for (int i = 1; i < collection.Count; i++)
			{
				if (tempMacAddress != collection[i].MacAddress)
				{
					tempMacAddress = null;
					break;
				}
			}
			MacAddress = tempMacAddress;
		}
		
		/// <summary>
		/// Only takes the item out of the list. The merged values are not recalculated, so they may
		/// still reflect the removed item.
		/// </summary>
		public void Remove(StateProductModel instance)
		{
			_Targets.Remove(instance);	
		}
	}
}
