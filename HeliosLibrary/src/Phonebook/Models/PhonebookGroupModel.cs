/*
 * Represents one GroupModel as a node in the phonebook tree. Assigning Group subscribes the node
 * to the group's property, user-collection and delete events, after unsubscribing from any
 * previous group. These handlers keep the node's Title and PhotoBytes notifications, its user
 * child nodes and its own deletion in step with the group.
 */
using BraviRo;
using BridaRex.Notification;
using HeliosLibrary.Models;
using HeliosLibrary.ViewModels;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

namespace HeliosLibrary.Phonebook.Models
{

	

	public class PhonebookGroupModel : TreeNodeBase
	{
		
		public override TreeNodeBase CreateCopy()
		{
			// The copy shares the same GroupModel instance, and assigning it subscribes the copy
			// to that group's events too.
			PhonebookGroupModel ret = (PhonebookGroupModel)base.CreateCopy();
			ret.Group = Group;
			return ret;
		}

		[Notify]
		public GroupModel Group
		{
			get
			{
				return _Group;
			}
			set
			{
				if (_Group != value)
				{
					if (_Group != null)
					{
						_Group.PropertyChanged -= PhonebookGroupModel_PropertyChanged;
						_Group.Users.CollectionChanged -= Users_CollectionChanged;
						_Group.OnDelete -= _Group_OnDelete;
					}
					_Group = value;
					if (value != null)
					{
						_Group.PropertyChanged += PhonebookGroupModel_PropertyChanged;
						_Group.Users.CollectionChanged += Users_CollectionChanged;
						_Group.OnDelete += _Group_OnDelete;
					}
				}
			}
		}

		private void _Group_OnDelete(object sender, System.EventArgs e)
		{
			base.Delete();
		}

		/// <summary>
		/// Only additions are mirrored, and not while HeliosVM is loading a model. A user that
		/// already has a child node is skipped, so adding the same user again does not duplicate
		/// the node. Removing a user from the group leaves its child node in place.
		/// </summary>
		private void Users_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == NotifyCollectionChangedAction.Add && !HeliosVM.IsLoadingModel)
			{
				foreach (var user in e.NewItems)
				{
					var existing = Childs.FirstOrDefault(x => x is PhonebookUserModel && ((PhonebookUserModel)x).User == (UserModel)user);
					if (existing == null)
						this.Childs.Add(new PhonebookUserModel() { User = (UserModel)user });
				}
			}
		}

		/// <summary>
		/// Takes the member names PhotoBytes and GroupName from the expressions. A group PhotoBytes
		/// change is re-raised as this node's PhotoBytes, and a GroupName change is re-raised as
		/// Title.
		/// </summary>
		private void PhonebookGroupModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			string propName = null;
			Expression<System.Func<byte[]>> photoBytesExpression = () => Group.PhotoBytes;

			if (photoBytesExpression.Body.NodeType == ExpressionType.MemberAccess)
			{
				var expr = photoBytesExpression.Body as MemberExpression;
				propName = expr.Member.Name;
			}
			if (e.PropertyName == propName)
			{
                base.RaisePropertyChanged(() => PhotoBytes);
			}

			Expression<System.Func<string>> groupNameExpression = () => Group.GroupName;

			if (groupNameExpression.Body.NodeType == ExpressionType.MemberAccess)
			{
				var expr = groupNameExpression.Body as MemberExpression;
				propName = expr.Member.Name;
			}
			if (e.PropertyName == propName)
			{
				base.RaisePropertyChanged(() => Title);
			}
		}
        public PhonebookGroupModel()
        {
        }


		internal override string GetDisplayName()
		{
			return Title;
		}

		[Notify]
		public override string Title
		{
			get
			{
				// A blank own title falls back to the group's name, so renaming the group changes
				// Title until a non-blank title is set.
				if (string.IsNullOrWhiteSpace(_Title) && Group != null)
					return Group.GroupName;
				return _Title;
			}
			set
			{
				if (_Title != value)
					_Title = value;
			}
		}

		private GroupModel _Group;
        private string _Title;
    }
}
