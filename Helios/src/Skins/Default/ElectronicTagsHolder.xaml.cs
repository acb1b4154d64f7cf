/*
 * Hosts one screen control at a time inside LayoutRoot. The screen is chosen by the short type
 * name held in CurrentScreen. Each change clears the host and then creates the named type by
 * reflection from the Helios.Skins.Default.Screens namespace.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Helios.Skins.Default
{
    public partial class ElectronicTagsHolder : UserControl
    {
        public static readonly DependencyProperty CurrentScreenProperty =
            DependencyProperty.Register(
                "CurrentScreen",
                typeof(string),
                typeof(ElectronicTagsHolder),
                new PropertyMetadata(new PropertyChangedCallback(OnValueChanged))
                );

        public ElectronicTagsHolder()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                App.CreateStaticResourcesForDesigner(this);

            InitializeComponent();

        }

        private static void OnValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            ElectronicTagsHolder holder = (ElectronicTagsHolder)obj;

            // The host is cleared before the null check, so setting CurrentScreen to null leaves
            // it empty.
            holder.LayoutRoot.Children.Clear();
            if (args.NewValue == null)
                return;
            
            // For example, "FullScreen" becomes Helios.Skins.Default.Screens.FullScreen.
            Control control = holder.CreateControlInstance(args.NewValue.ToString());
            
            holder.LayoutRoot.Children.Add(control);

        }

        private Control CreateControlInstance(String typeName)
        {
            typeName = "Helios.Skins.Default.Screens." + typeName;

            // Type.GetType with a namespace-qualified name searches only the calling assembly and
            // mscorlib, and it returns null for an unknown name, which makes CreateInstance throw.
            // The type needs a public parameterless constructor and must derive from Control.
            return (Control)Activator.CreateInstance(Type.GetType(typeName));
        }

        public string CurrentScreen
        {
            get { return (string)GetValue(CurrentScreenProperty); }
            set { SetValue(CurrentScreenProperty, value); }
        }



    }
}
