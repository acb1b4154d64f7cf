// Test-time stand-in for WPF's PresentationCore, which Mono lacks (see ../README.md): only the
// types that the classes under test name, so that Mono can load those classes.
namespace System.Windows
{
    public enum Visibility { Visible = 0, Hidden = 1, Collapsed = 2 }
}
