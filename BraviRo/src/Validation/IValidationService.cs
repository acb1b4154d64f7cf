/*
 * Declares validity checks for a whole model or for one named property.
 */
namespace BraviRo.Validation
{
    public interface IValidationService
    {
        bool IsPropertyValid(object model, string propName, ValidationResultArgs args);
        bool IsValid(object model, ValidationResultArgs args);
    }
}
