/*
 * Contract for phonebook models that expose a title that can be read and set.
 */
namespace HeliosLibrary.Phonebook.Models
{
    public interface ITitle
    {
        string Title { get; set; }
    }
}
