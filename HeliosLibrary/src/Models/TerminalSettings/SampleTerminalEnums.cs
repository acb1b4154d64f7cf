/*
 * Supplies a fixed sample list of localizable enum values: constructing the class fills Codecs
 * with one entry, resource name codec1, value 1.
 */
using System.Collections.ObjectModel;
using HeliosLibrary.Models.TerminalSettings;

namespace HeliosLibrary.Models.TerminalSettings
{
    public class SampleTerminalEnums
    {
        public SampleTerminalEnums()
        {
            Codecs = new ObservableCollection<LocalizableEnumModel>();
            Codecs.Add(new LocalizableEnumModel() { ResourceName = "codec1", Value = 1 });
        }

        /// <summary>
        /// The public setter lets callers replace the whole collection, discarding the
        /// constructor's entry.
        /// </summary>
        public ObservableCollection<LocalizableEnumModel> Codecs { get; set; }
    }
}
