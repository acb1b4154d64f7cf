/*
 * Lets the user pick a deputy from the root model's users, filtered by a case-insensitive match on
 * the full name.
 */
using System;
using System.Linq;
using BraviRo;
using HeliosLibrary.Models;

namespace HeliosLibrary.ViewModels
{
    public class DeputyVM : ViewModelBase
    {
        #region CONSTRUCTORS
        public DeputyVM(HeliosVM root)
        {
            Root = root;
            this.FilteredUsersForDeputyVM = new FilterCollectionVM<UserModel>(Root.Model.Users,
                (u) =>
                {
                    // The predicate reads the property, which is only assigned after the
                    // FilterCollectionVM constructor returns, so calls made before then pass every
                    // user. A blank filter also passes every user. Otherwise a substring match is
                    // enough: the filter "ann" matches a user named "Joanna Smith".
                    if (this.FilteredUsersForDeputyVM == null) return true;
                    if (string.IsNullOrWhiteSpace(this.FilteredUsersForDeputyVM.FilterExpression)) return true;
                    if (u.FullName.ToLower() == this.FilteredUsersForDeputyVM.FilterExpression.ToLower()) return true;
                    if (u.FullName.ToLower().Contains(this.FilteredUsersForDeputyVM.FilterExpression.ToLower())) return true;

                    return false;
                },
                null
                );
        }
        #endregion
        #region FIELDS
        private readonly HeliosVM Root;
        #endregion
        #region PROPS
        public FilterCollectionVM<UserModel> FilteredUsersForDeputyVM { get; set; }
        #endregion
    }
}
