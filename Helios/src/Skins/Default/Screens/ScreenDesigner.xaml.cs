/*
 * Hosts a designer control chosen by name. Setting CurrentScreen clears the holder panel and,
 * unless the value is null, creates a new designer instance by reflection and adds it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Helios.Skins.Default.Screens
{
    public partial class ScreenDesigner : UserControl
    {
        public static readonly DependencyProperty CurrentScreenProperty = DependencyProperty.Register(
              "CurrentScreen"
            , typeof (string)
            , typeof (ScreenDesigner)
            , new PropertyMetadata(OnValueChanged));

        public ScreenDesigner()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                App.CreateStaticResourcesForDesigner(this);
            }

            InitializeComponent();
        }

        private static void OnValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var screenDesigner = (ScreenDesigner)obj;

            screenDesigner.DesignScreenHolder.Children.Clear();
            if (args.NewValue == null)
            {
                return;
            }

            // Example: "Main" becomes the type name Helios.Skins.Default.Screens.MainDesigner. The
            // holder was cleared above, so it shows exactly this one instance.
            var designerInstance = screenDesigner.CreateControlInstance(args.NewValue.ToString() + "Designer");
            screenDesigner.DesignScreenHolder.Children.Add(designerInstance);
        }

        public String CurrentScreen
        {
            get
            {
                return (String)GetValue(CurrentScreenProperty);
            }
            set
            {
                SetValue(CurrentScreenProperty, value);
            }
        }

        private Control CreateControlInstance(String typeName)
        {
            typeName = "Helios.Skins.Default.Screens." + typeName;
            // Type.GetType with a name that lacks an assembly searches only the calling assembly
            // and mscorlib. An unknown name returns null, and Activator.CreateInstance then throws
            // ArgumentNullException. The type needs a public parameterless constructor and must
            // derive from Control for the cast.
            return (Control)Activator.CreateInstance(Type.GetType(typeName));
        }
    }
}
