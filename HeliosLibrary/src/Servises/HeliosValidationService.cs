/*
 * Checks either one named property or a whole object with Enterprise Library validators, and hands
 * any failures back through ValidationResultArgs.Results. IsPropertyValid finds the property by
 * reflection, builds a validator from every specification source, runs it on the model and
 * converts the failures. IsValid runs Validation.Validate on the whole object. Both copy each
 * failure's Key, Message and Tag into a BraviRo result, and both accept a null args.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraviRo.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Reflection;

namespace HeliosLibrary.Servises
{
    /// <summary>
    /// Adapts Enterprise Library validation to the IValidationService interface, converting results
    /// into BraviRo results.
    /// </summary>
    public class HeliosValidationService : IValidationService
    {
        #region Methods

        /// <summary>
        /// A null model, a null name, an unknown name or an ambiguous name yields no validator.
        /// That case counts as valid and returns an empty result list.
        /// </summary>
        public bool IsPropertyValid(Object model, string propName, ValidationResultArgs args)
        {
            //check helios model validation
            IEnumerable<BraviRo.Validation.ValidationResult> cnResults = null;

            Validator validator = getPropertyValidator(model, propName);
            bool isValid = getValidationResults(validator, model, out cnResults);
            if (args != null) args.Results = cnResults;

            return isValid;
        }

        public bool IsValid(Object model, ValidationResultArgs args)
        {
            ValidationResults results = Validation.Validate(model);

            // When validation passes, the converted list is simply empty.
            if (args != null) args.Results = convertResults(results);


            return results.IsValid; 

        }

        #endregion Methods


        private Microsoft.Practices.EnterpriseLibrary.Validation.Validator getPropertyValidator(Object model,string propertyName)
        {
            Microsoft.Practices.EnterpriseLibrary.Validation.Validator validator = null;
            if (model == null)
            {
                return validator;
            }

            Type t = model.GetType();

            PropertyInfo propInfo = null;

            try
            {
                // GetProperty throws ArgumentNullException, which is a kind of ArgumentException,
                // for a null name, and AmbiguousMatchException when more than one property
                // matches. Both are swallowed, so propInfo stays null.
                propInfo = t.GetProperty(propertyName);
                
            }
            catch (ArgumentException)
            {
            }
            catch (AmbiguousMatchException)
            {}

            if (propInfo != null)
            {
                // The empty ruleset name and ValidationSpecificationSource.All mean the default
                // ruleset is used, drawing on both attributes and configuration.
                validator = Microsoft.Practices.EnterpriseLibrary.Validation.PropertyValidationFactory.GetPropertyValidator(t, propInfo, String.Empty, ValidationSpecificationSource.All, new Microsoft.Practices.EnterpriseLibrary.Validation.ReflectionMemberValueAccessBuilder());
            }

            return validator;
        }

        private bool getValidationResults(Microsoft.Practices.EnterpriseLibrary.Validation.Validator validator, Object model, out IEnumerable<BraviRo.Validation.ValidationResult> cnResults)
        {
            // Assigned before any return, so callers always get a non-null sequence, which may be
            // empty.
            cnResults = new BraviRo.Validation.ValidationResult[0];

            if (validator == null)
            {
                return true;
            }

            ValidationResults results = validator.Validate(model);
            if (results.IsValid)
            {
                return true;
            }

            cnResults = convertResults(results);
            return false;
           
        }

        private static IEnumerable<BraviRo.Validation.ValidationResult> convertResults(ValidationResults results)
        {
            // ToArray builds the results once, so enumerating them later does not run the
            // projection again.
            return results.Select(result => new BraviRo.Validation.ValidationResult()
            {
                Key = result.Key,
                Message = result.Message,
                Tag = result.Tag
            }).ToArray();
        }

    }
}
