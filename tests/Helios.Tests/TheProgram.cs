using System.Reflection;
using System.Runtime.Serialization;
using BraviRo;
using BraviRo.Validation;
using HeliosLibrary.Models;
using HeliosLibrary.Servises;
using HeliosLibrary.Services;
using HeliosLibrary.ViewModels;

namespace Helios.Tests
{
    /// <summary>
    /// Starts the view models as App and MainWindow do: the validation provider first, then one
    /// HeliosVM with a new project. HeliosVM's constructor asks DesignerProperties (WPF, absent
    /// under Mono), so its steps for a new project are taken here in its order, and its own
    /// InitializeViewModels builds every view model. RulesManager, the licence limits, is left
    /// out: it reads the licence client, which needs WMI, absent under Mono.
    /// </summary>
    static class TheProgram
    {
        public static HeliosVM Start()
        {
            ModelValidator.ValidationProvider = new HeliosValidationService();
            var vm = (HeliosVM)FormatterServices.GetUninitializedObject(typeof(HeliosVM));
            vm.LastFilePath = string.Empty;
            vm.Log = new LogVM();
            vm.ProgressVM = new ProgressVM();
            vm.LeftNavigationVM = new LeftNavigationVM(vm);
            vm.Model = new HeliosModel();
            ThemeManager.Instance.SetHeliosModel(vm.Model);
            typeof(HeliosVM).GetMethod("InitializeViewModels", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vm, null);
            return vm;
        }
    }
}
