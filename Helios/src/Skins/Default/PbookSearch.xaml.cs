using System.Windows.Controls;

namespace Helios.Skins.Default
{
    /// <summary>
    /// Interaction logic for PbookSearch.xaml
    /// </summary>
    public partial class PbookSearch : UserControl
    {
        public PbookSearch()
        {
            // Builds the search panel declared in the XAML.
            InitializeComponent();
        }
    }
}
