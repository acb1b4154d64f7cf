namespace BraviRo.Validation
{
    /// <summary>
    /// A model that validates itself through the installed validation provider.
    /// </summary>
    public interface IModelValidation : IValidation
    {
        bool IsValid();
    }
}
