/*
 * Declares a validity check that receives a ValidationResultArgs object.
 */
namespace BraviRo.Validation
{
    public interface IValidation
    {
        bool IsValid(ValidationResultArgs args);
    }
}
