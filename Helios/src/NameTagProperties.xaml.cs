/*
 * Code-behind for a user control that, only when hosted in a designer, creates static resources
 * through App before InitializeComponent loads the XAML.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Expression.Blend.SampleData.SampleDataSource;

namespace Helios
{
    /// <summary>
    /// Interaction logic for NameTagProperties.xaml
    /// </summary>
    public partial class NameTagProperties : UserControl
    {
        public NameTagProperties()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);

            InitializeComponent();
        }

    }
}
