/*
 * Internal contract exposing error and fatal-error messages as observable collections, which
 * notify listeners of changes.
 */
namespace HeliosLibrary.Services.Rules
{
    using System.Collections.ObjectModel;

    internal interface IRuleValidable
    {
        ObservableCollection<string> ErrorMessages { get; }
        ObservableCollection<string> FatalErrors { get; }
    }
}
