/*
 * Routes model validation to one process-wide IValidationService held in ValidationProvider. Each
 * call first checks that a provider exists, then that the model is not null, and only then
 * delegates. Outside design mode the provider must be assigned before the first validation; in
 * design mode a DummyValidationService that accepts everything is installed on demand.
 */
using System;

namespace BraviRo.Validation
{
    /// <summary>
    /// Вспомогательный класс, иницирующий процесс валидации модели
    /// 
    /// </summary>
    public static class ModelValidator
    {
        public static IValidationService ValidationProvider { get; set; }

        public static bool IsPropertyValid<T>(T model, string propName, ValidationResultArgs args)
            where T : ModelBase
        {
            checkModelValidatorState<T>(model);

            return ValidationProvider.IsPropertyValid(model, propName, args);
        }

        public static bool IsValid<T>(T model, ValidationResultArgs args)
            where T : ModelBase
        {
            checkModelValidatorState<T>(model);

            return ValidationProvider.IsValid(model, args);
        }

        private static void checkModelValidatorState<T>(T model)
            where T:ModelBase
        {
            checkProviderInstance();

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }
        }

        private static void checkProviderInstance()
        {
            if (ValidationProvider != null) return;

            // The dummy is stored in ValidationProvider and stays there until something replaces
            // it.
            if (DesignerHelper.IsDesignMode)
            {
                ValidationProvider = new DummyValidationService();
                return;
            }

            throw new InvalidOperationException
                ("Specify validation provider instance first.");
        }
    }
}
