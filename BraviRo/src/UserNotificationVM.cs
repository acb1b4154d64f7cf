/*
 * Declares an empty view-model class with only a parameterless constructor.
 */
using System.Windows;
using BraviRo.Persistence;


namespace BraviRo
{
    public class UserNotificationVM
    {
        public UserNotificationVM()
        {
        }
    }
}
