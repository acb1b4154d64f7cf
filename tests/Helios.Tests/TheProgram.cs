using System.IO;
using BraviRo.Validation;
using HeliosLibrary.Servises;
using HeliosLibrary.ViewModels;
using LicenseClientLibrary;

namespace Helios.Tests
{
    /// <summary>
    /// Starts the view models as App and MainWindow do: the validation provider first (App's
    /// OnStartup), then HeliosVM through its public constructor (App.xaml's resource), which
    /// starts the licence client, RulesManager and LicenseVM with a new project.
    /// </summary>
    static class TheProgram
    {
        /// <summary>
        /// The folder the licence client keeps its .lic files in: its assembly's CodeBase folder
        /// cut at the first backslash, a plain path on Windows; under Mono the CodeBase has no
        /// backslash, so it is a relative folder, made here so that the client can list it.
        /// </summary>
        public static readonly string LicenceFolder = Path.GetDirectoryName(typeof(LicenseClient).Assembly.CodeBase) + "\\";

        public static HeliosVM Start()
        {
            Directory.CreateDirectory(LicenceFolder);
            ModelValidator.ValidationProvider = new HeliosValidationService();
            return new HeliosVM();
        }
    }
}
