namespace BraviRo.Validation
{
    /// <summary>
    /// Описывает информацию по результату валидации сущности
    /// </summary>
    public class ValidationResult
    {
        /// <summary>
        /// One validation message. Key and Tag are free for the validation service to fill in.
        /// </summary>
        public ValidationResult()
        {

        }

        public string Key { get; set; }
        public string Message { get; set; }
        public string Tag { get; set; }
    }

}
