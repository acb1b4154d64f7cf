/*
 * Defines one operation that navigates to a view described by a HeliosStateInfo.
 */
#region Using Directives

using HeliosLibrary.Models;

#endregion

namespace HeliosLibrary.Services
{
    public interface IGoToView
    {
        void GoToView(HeliosStateInfo stateInfo );
    }
}
