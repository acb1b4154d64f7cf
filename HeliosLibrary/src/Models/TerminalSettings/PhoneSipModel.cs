/*
 * Groups five SIP sub-models (user, client, proxy, registrar, misc) under one terminal settings
 * object and copies their data onto other instances. Copying goes part by part: each sub-model of
 * this instance writes into the matching sub-model of the target. The target therefore keeps its
 * own sub-model objects, and only their contents change. The constructor builds all five
 * sub-models and gives each the Terminal value this instance holds at that moment.
 */
using System.Collections.Generic;


using BridaRex.Notification;
using HeliosLibrary.Attributes;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace HeliosLibrary.Models.TerminalSettings
{
	public class PhoneSipModel : BaseTerminalSettingsModel
	{
        #region Methods

        /// <summary>
        /// Used for shared globals.
        /// </summary>
        public void CopyData(List<PhoneSipModel> targets)
        {
            foreach (PhoneSipModel member in targets)
            {
                CopyData(member);
            }
        }

        public void CopyData(PhoneSipModel target)
        {
            // Each call writes into the target's existing sub-model, so every sub-model of the
            // target must be non-null before copying.
            User.CopyData(target.User);
            Client.CopyData(target.Client);
            Proxy.CopyData(target.Proxy);
            Registrar.CopyData(target.Registrar);
            Misc.CopyData(target.Misc);
        }
		#endregion
		#region Constructor
		public PhoneSipModel()
		{
			// Terminal is read once here; nothing in this class updates the sub-models if this
			// instance's Terminal changes later.
			User = new PhoneSipUserModel()
            {
                Terminal = this.Terminal
            };

			Client = new PhoneSipClientModel()
            {
                Terminal = this.Terminal
            };
			Proxy = new PhoneSipProxyModel
            {
                Terminal = this.Terminal
            };
			Registrar = new PhoneSipRegistrarModel()
            {
                Terminal = this.Terminal
            };
			Misc = new PhoneSipMiscModel()
            {
                Terminal = this.Terminal
            };
		}
		#endregion
		#region Dependencies

		//
		// User property.
		//
		PhoneSipUserModel ___user;

		[Notify(MethodName = "UIUpdate", Priority = 3)]
		public PhoneSipUserModel User
		{
			get
			{
				return (this.___user);
			}
			set
			{
				// Replacing a sub-model swaps only the reference; the new object's Terminal stays
				// as the caller set it.
				this.___user = value;
			}
		}

		//
		// Client property.
		//
		PhoneSipClientModel ___client;

		[Notify(MethodName = "UIUpdate", Priority = 3)]
		public PhoneSipClientModel Client
		{
			get
			{
				return (this.___client);
			}
			set
			{
				this.___client = value;
			}
		}

		//
		// Proxy property.
		//
		PhoneSipProxyModel ___proxy;

		[Notify(MethodName = "UIUpdate", Priority = 3)]
		public PhoneSipProxyModel Proxy
		{
			get
			{
				return (this.___proxy);
			}
			set
			{
				this.___proxy = value;
			}
		}

		//
		// Registrar property.
		//
		PhoneSipRegistrarModel ___registrar;

		[Notify(MethodName = "UIUpdate", Priority = 3)]
		public PhoneSipRegistrarModel Registrar
		{
			get
			{
				return (this.___registrar);
			}
			set
			{
				this.___registrar = value;
			}
		}

		//
		// Misc property.
		//
		PhoneSipMiscModel ___misc;

		[Notify(MethodName = "UIUpdate", Priority = 3)]
		public PhoneSipMiscModel Misc
		{
			get
			{
				return (this.___misc);
			}
			set
			{
				this.___misc = value;
			}
		}
		#endregion
	}
}
