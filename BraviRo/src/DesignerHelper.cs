/*
 * Reports whether code runs in a visual designer, computed once from the default value of the
 * design-mode property's metadata for FrameworkElement and then cached.
 */
using System.ComponentModel;
using System.Windows;

namespace BraviRo
{
    public class DesignerHelper
    {
        private static bool? _isDesignMode;
        public static bool IsDesignMode
        {
            get
            {
                // Null means not yet read; later calls reuse the cached value.
                if (_isDesignMode == null)
                {
                    var prop = DesignerProperties.IsInDesignModeProperty;
                    _isDesignMode = (bool)DependencyPropertyDescriptor
                        .FromProperty(prop, typeof(FrameworkElement))
                        .Metadata.DefaultValue;
                }
                return _isDesignMode.Value;
            }
        }
    }
}
