/*
 * Holds one in-memory data set of settings, users, groups, terminals, zones, cards and time
 * profiles, along with device and user limits and two lists of error text. The constructor fills
 * every collection and the settings object, so readers can enumerate them without null checks. The
 * properties only store and return their backing fields and hold no logic of their own.
 */
namespace HeliosLibrary.Models
{
	using BraviRo;
	using BridaRex.Notification;
	using HeliosLibrary.Services.Rules;
	using PostSharp.Aspects;
	using PostSharp.Reflection;
	using System.Collections.ObjectModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using System.Xml.Serialization;

	public class HeliosModel : ModelBase, IRuleValidable
	{
		private AppSettingsModel appSettings;
		private ObservableCollectionEx<CardModel> cards;
		private int maxDevices;
		/// <summary>
		/// Stored independently of maxDevices and the Terminals count; nothing in this class
		/// computes it from them, and the same holds for maxUsersReached.
		/// </summary>
		private bool maxDevicesReached;
		private int maxUsers;
		private bool maxUsersReached;
		private ObservableCollectionEx<TerminalModel> terminals;
		private ObservableCollectionEx<TimeProfileModel> timeProfiles;
		private ObservableCollectionEx<GroupModel> userGroups;
		private ObservableCollectionEx<UserModel> users;
		private ObservableCollectionEx<ZoneModel> zones;

		public HeliosModel()
		{
			this.AppSettings = new AppSettingsModel();
			this.Users = new ObservableCollectionEx<UserModel>();
			this.UserGroups = new ObservableCollectionEx<GroupModel>();
			this.Terminals = new ObservableCollectionEx<TerminalModel>();
			this.Zones = new ObservableCollectionEx<ZoneModel>();
			this.Cards = new ObservableCollectionEx<CardModel>();
			this.TimeProfiles = new ObservableCollectionEx<TimeProfileModel>();
			// The two error lists have private setters, so this constructor is the only place in
			// the class that assigns them; other code adds and removes entries instead.
			this.ErrorMessages = new ObservableCollection<string>();
			this.FatalErrors = new ObservableCollection<string>();
		}

		[Notify]
		public AppSettingsModel AppSettings
		{
			get { return this.appSettings; }
			set { this.appSettings = value; }
		}

		[Notify]
		public ObservableCollectionEx<CardModel> Cards
		{
			get { return this.cards; }
			// Assigning replaces the whole collection instance; code still holding the previous
			// instance keeps it and does not see the new one. The setter accepts null without a
			// check.
			set { this.cards = value; }
		}

		/// <summary>
		/// XmlSerializer skips every XmlIgnore member, so errors, limits and the reached flags are
		/// never written to XML and come back as empty lists, 0 and false after a round trip.
		/// </summary>
		[XmlIgnore]
		public ObservableCollection<string> ErrorMessages { get; private set; }

		[XmlIgnore]
		public ObservableCollection<string> FatalErrors { get; private set; }

		[XmlIgnore]
		[Notify]
		public int MaxDevices
		{
			get { return this.maxDevices; }
			set { this.maxDevices = value; }
		}

		[XmlIgnore]
		[Notify]
		public bool MaxDevicesReached
		{
			get { return this.maxDevicesReached; }
			set { this.maxDevicesReached = value; }
		}

		[XmlIgnore]
		[Notify]
		public int MaxUsers
		{
			get { return this.maxUsers; }
			set { this.maxUsers = value; }
		}

		[XmlIgnore]
		[Notify]
		public bool MaxUsersReached
		{
			get { return this.maxUsersReached; }
			set { this.maxUsersReached = value; }
		}

		[Notify]
		public ObservableCollectionEx<TerminalModel> Terminals
		{
			get { return this.terminals; }
			set { this.terminals = value; }
		}

		[Notify]
		public ObservableCollectionEx<TimeProfileModel> TimeProfiles
		{
			get { return this.timeProfiles; }
			set { this.timeProfiles = value; }
		}

		[Notify]
		public ObservableCollectionEx<GroupModel> UserGroups
		{
			get { return this.userGroups; }
			set { this.userGroups = value; }
		}

		[Notify]
		public ObservableCollectionEx<UserModel> Users
		{
			get { return this.users; }
			set { this.users = value; }
		}

		[Notify]
		public ObservableCollectionEx<ZoneModel> Zones
		{
			get { return this.zones; }
			set { this.zones = value; }
		}
	}
}
