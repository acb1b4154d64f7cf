/*
 * A phone-book tree node that can be linked to a UserModel. Once linked, it takes that user's full
 * name as its title and, unless a custom photo is set, the user's photo. It listens to the linked
 * user's property changes to re-raise its own Title and PhotoBytes notifications, and it deletes
 * itself when the user is deleted. GetSearchString builds an uppercase key with no spaces or
 * accents from the display name.
 */
using BridaRex.Notification;
using HeliosLibrary.Models;
using System;
using System.Linq.Expressions;


namespace HeliosLibrary.Phonebook.Models
{
	public class PhonebookUserModel : TreeNodeBase
	{
		public override TreeNodeBase CreateCopy()
		{
			// The cast expects base.CreateCopy to create a PhonebookUserModel; assigning User
			// through its setter hooks the copy to the same user's events.
			var copy = (PhonebookUserModel)base.CreateCopy();
			copy.UseDefaultPhoto = UseDefaultPhoto;
			copy.User = User;
			return copy;
		}

		UserModel _User;

		[Notify(Order = 1)]
		public UserModel User
		{
			get
			{
				return _User;
			}

			set
			{
				if (_User != value)
				{
					// Unhooking the old user first keeps a replaced user from still renaming or
					// deleting this node.
					if (_User != null)
					{
						_User.PropertyChanged -= PhonebookUserModel_PropertyChanged;
						_User.OnDelete -= _User_OnDelete;
					}

					_User = value;

					if (value != null)
					{
						_User.PropertyChanged += PhonebookUserModel_PropertyChanged;
						_User.OnDelete += _User_OnDelete;
					}
				}
			}
		}

		void _User_OnDelete(object sender, EventArgs e)
		{
			Delete();
		}

		private bool _UseDefaultPhoto = true;

		string _Title;

		[Notify]
		public override string Title
		{
			get
			{
				if (User != null)
					return User.FullName;
				else
					return _Title;
			}

			set
			{
				if (_Title != value)
				{
					_Title = value;
				}
			}
		}

		void PhonebookUserModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			string propName = null;

			// The names compared come from these lambdas' member accesses, "PhotoBytes" and
			// "FullName", so a change to either on the user is re-announced on this node.
			Expression<Func<byte[]>> expressionBytes = () => User.PhotoBytes;
			if (expressionBytes.Body.NodeType == ExpressionType.MemberAccess)
			{
				var memberAccess = expressionBytes.Body as MemberExpression;
				propName = memberAccess.Member.Name;
			}

			if (e.PropertyName == propName)
				RaisePropertyChanged(() => PhotoBytes);

			Expression<Func<string>> expressionFirstname = () => User.FullName;
			if (expressionFirstname.Body.NodeType == ExpressionType.MemberAccess)
			{
				var memberAccess = expressionFirstname.Body as MemberExpression;
				propName = memberAccess.Member.Name;
			}


			if (e.PropertyName == propName)
				RaisePropertyChanged(() => Title);
		}

		internal override string GetDisplayName()
		{
			return Title;
		}

		private byte[] _PhotoBytes;

		public override byte[] PhotoBytes
		{
			get
			{
				// With the default photo, the user's photo is returned, or null if no user is
				// linked; otherwise the stored custom bytes are returned.
				if (UseDefaultPhoto && User != null)
					return User.PhotoBytes;
				else if (!UseDefaultPhoto)
					return _PhotoBytes;
				else return null;
			}

			set
			{
				if (_PhotoBytes != value)
				{
					_PhotoBytes = value;
				}

				// Setting null switches back to the user's photo, and any other value switches to
				// the custom one.
				if (value == null)
					UseDefaultPhoto = true;
				else UseDefaultPhoto = false;

				RaisePropertyChanged(() => PhotoBytes);
			}
		}

		public bool UseDefaultPhoto
		{
			get { return _UseDefaultPhoto; }
			set
			{
				if (_UseDefaultPhoto != value)
				{
					_UseDefaultPhoto = value;
					RaisePropertyChanged(() => UseDefaultPhoto);
					RaisePropertyChanged(() => PhotoBytes);
				}
			}
		}

		public string GetSearchString()
		{
			// For example, "Émile  Zola" becomes "EMILEZOLA": it is uppercased and its blanks
			// removed, then FormD splits É into E plus a combining accent, which the loop drops.
			string normalized = GetDisplayName().ToUpper().Replace(" ", "").Replace("\t", "");

			normalized = normalized.Normalize(System.Text.NormalizationForm.FormD);

			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			for (int i = 0; i < normalized.Length; i++)
			{
				if (System.Globalization.CharUnicodeInfo.GetUnicodeCategory(normalized[i]) != System.Globalization.UnicodeCategory.NonSpacingMark)
				{
					builder.Append(normalized[i]);
				}
			}

			return builder.ToString().Normalize(System.Text.NormalizationForm.FormC);
		}
	}
}
