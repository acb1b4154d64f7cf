// Stand-in for WPFToolkit.Extended: tells WPF that the default styles of the controls are in
// this assembly's Themes/Generic.xaml.
using System.Windows;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
