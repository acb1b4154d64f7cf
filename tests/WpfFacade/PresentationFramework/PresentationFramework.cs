// Test-time stand-in for WPF's PresentationFramework, which Mono lacks (see ../README.md): only the
// types that the classes under test name, so that Mono can load those classes.
namespace System.Windows
{
    public enum MessageBoxResult { None = 0, OK = 1, Cancel = 2, Yes = 6, No = 7 }
    public enum MessageBoxButton { OK = 0, OKCancel = 1, YesNoCancel = 3, YesNo = 4 }
    public enum MessageBoxImage { None = 0, Hand = 16, Question = 32, Exclamation = 48, Asterisk = 64 }
    public enum HorizontalAlignment { Left = 0, Center = 1, Right = 2, Stretch = 3 }

    /// <summary>No application runs in the tests, so Current is null.</summary>
    public class Application
    {
        public static Application Current { get { return null; } }
        public void Shutdown() { }
    }
}

namespace System.Windows.Controls
{
    public class Control { }
}

namespace System.ComponentModel
{
    public static class DesignerProperties
    {
        public static bool GetIsInDesignMode(System.Windows.DependencyObject element)
        {
            return false;
        }
    }
}
