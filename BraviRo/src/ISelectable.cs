/*
 * Marks an object that exposes a readable and writable selection flag.
 */
namespace BraviRo
{
    public interface ISelectable
    {
        bool IsSelected { get; set; }
    }
}
