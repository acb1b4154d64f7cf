/*
 * Three values: None, parented from a user, or parented from a group.
 */
namespace HeliosLibrary.Models
{
    public enum ParentedTypes
    {
        None,
        ParentedFromUser,
        ParentedFromGroup
    }
}
