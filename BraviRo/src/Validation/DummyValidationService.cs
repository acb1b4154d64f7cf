namespace BraviRo.Validation
{
    /// <summary>
    /// Заглушка сервиса валидации, всегда возвращающая успешный результат
    /// </summary>
    public class DummyValidationService: IValidationService
    {
        /// <summary>
        /// Always valid and leaves args untouched, so Results stays as it was.
        /// </summary>
        public bool IsPropertyValid(object model, string propName, ValidationResultArgs args)
        {
            return true;
        }

        /// <summary>
        /// Used automatically at design time when no provider is set.
        /// </summary>
        public bool IsValid(object model, ValidationResultArgs args)
        {
            return true;
        }
    }
}
