/*
 * A dynamic bag of theme settings, kept in a string-keyed dictionary, that raises change
 * notifications. Reading a setting the bag lacks falls back to the terminal's master theme through
 * ThemeManager. Every successful write is handed to ThemeManager to distribute, and a master
 * instance replaces null writes with the ThemeModel default.
 */
using BraviRo;
using BraviRo.WCF;
using HeliosLibrary.Models;
using HeliosLibrary.Services;
using System.Collections.Generic;
using System.Dynamic;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Serialization;

namespace HeliosLibrary.Phonebook.Models
{
	public class ThemePropertiesModel : NotifyPropertyChangedProxy
	{
		public ThemePropertiesModel CreateCopy()
		{
			var copy = new ThemePropertiesModel();

			// Copies only the dictionary entries, with their values shared; IsMaster and Terminal
			// keep their defaults in the copy.
			foreach (var kvp in (Dictionary<string, object>)WrappedObject)
				((Dictionary<string, object>)copy.WrappedObject)[kvp.Key] = kvp.Value;

			return copy;
		}

		[XmlIgnore]
		internal bool IsMaster { get; set; }

		internal void RaisePropertyChanged(SetMemberBinder binder)
		{
			OnPropertyChanged(binder.Name);
		}

		[XmlIgnore]
		public TerminalModel Terminal { get; set; }

		public override bool TryGetMember(GetMemberBinder binder, out object result)
		{
			return TryGetMember(binder, out result, false);
		}

		public bool TryGetMember(GetMemberBinder binder, out object result, bool isMaster)
		{
			bool success = base.TryGetMember(binder, out result);

			// Passing isMaster as true skips the fallback, and a null master value leaves the
			// lookup failed.
			if (!success && !isMaster)
			{
				result = ThemeManager.Instance.GetMasterThemeValue(this.Terminal, binder);
				if (result != null)
					return true;
			}

			return success;
		}

		public override bool TrySetMember(SetMemberBinder binder, object value)
		{
			if (value == null && IsMaster)
				value = ThemeModel.GetDefaultValue(binder.Name);

			bool success = base.TrySetMember(binder, value);

			if (success)
			{
				ThemeManager.Instance.DistributeMasterThemeValue(Terminal, binder);
			}

			return success;

		}
	}
}
