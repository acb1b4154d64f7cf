/*
 * Checks the rules HeliosValidationService supplies to ModelValidator, both through a model's
 * IsValid and through ModelValidator.IsPropertyValid for a single named property. The provider is
 * a static setting, so the constructor installs it before every test, since xUnit builds a new
 * instance each time. Results are collected in a ValidationResultArgs and keyed by property name.
 */
using System;
using System.Linq;
using BraviRo.Validation;
using HeliosLibrary.Models;
using HeliosLibrary.Models.TerminalSettings;
using HeliosLibrary.Servises;
using Xunit;

namespace Helios.Tests
{
    /// <summary>
    /// Model validation through HeliosValidationService, installed as App.OnStartup installs it.
    /// </summary>
    public class ValidationTests
    {
        public ValidationTests()
        {
            ModelValidator.ValidationProvider = new HeliosValidationService();
        }

        [Fact]
        public void Short_full_name_is_invalid_with_the_name_message_until_corrected()
        {
            var user = new UserModel { FullName = "Al", ShortName = "Alice" };
            var args = new ValidationResultArgs();

            // "Al" has 2 characters, so FullName alone fails and is the single result; the
            // ShortName "Alice" passes.
            Assert.False(user.IsValid(args));
            var result = Assert.Single(args.Results);
            Assert.Equal("FullName", result.Key);
            Assert.Equal("Name must be at least 3 characters", result.Message);

            user.FullName = "Alice";
            Assert.True(user.IsValid());
        }

        [Fact]
        public void Setting_outside_its_range_is_reported()
        {
            // 61 is rejected and 60 accepted, so 60 is the highest allowed value.
            var outgoing = new PhoneCallsOutgoingModel { MaxRingingDuration = 61 };
            var args = new ValidationResultArgs();

            Assert.False(ModelValidator.IsPropertyValid(outgoing, "MaxRingingDuration", args));
            Assert.Equal("MaxRingingDuration", Assert.Single(args.Results).Key);

            outgoing.MaxRingingDuration = 60;
            // The same args object is reused, so only the return value is checked the second time.
            Assert.True(ModelValidator.IsPropertyValid(outgoing, "MaxRingingDuration", args));
        }

        [Fact]
        public void Null_code_is_skipped_but_a_code_with_letters_fails()
        {
            // A null ActivationCode passes and "12a" fails: codes are checked only when set, and
            // letters are rejected.
            var user = new UserModel { FullName = "Alice", ActivationCode = null };
            Assert.True(ModelValidator.IsPropertyValid(user, "ActivationCode", new ValidationResultArgs()));

            user.ActivationCode = "12a";
            Assert.False(ModelValidator.IsPropertyValid(user, "ActivationCode", new ValidationResultArgs()));
        }

        [Fact]
        public void Unknown_property_is_valid_with_no_results()
        {
            var args = new ValidationResultArgs();
            // A property name the model does not have counts as valid and adds no result.
            Assert.True(ModelValidator.IsPropertyValid(new UserModel(), "NoSuchProperty", args));
            Assert.Empty(args.Results);
        }
    }
}
