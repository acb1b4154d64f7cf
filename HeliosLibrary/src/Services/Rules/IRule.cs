/*
 * Internal rule contract bound to a HeliosModel: enable, disable, validate, and update license
 * data.
 */
namespace HeliosLibrary.Services.Rules
{
    using HeliosLibrary.Models;

    internal interface IRule
    {
        void Disable();
        void Enable();
        HeliosModel HeliosModel { get; set; }
        void UpdateLicenseData();
        void Validate();
    }
}
