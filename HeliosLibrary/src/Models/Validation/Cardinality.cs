/*
 * Validation choice: a value is either mandatory or allowed to be null.
 */
namespace HeliosLibrary.Models.Validation
{
    public enum Cardinality
    {
        Mandatory,
        AllowNull
    }
}
