// Stand-in for CNInteractionLibrary's StateInvokerBehavior: applies a view model's State string
// (state names separated by commas) as visual states.
//
// Usage: set the attached property State on an element whose DataContext is the view model, e.g.
//   <Border x:Name="LayoutRoot" cn:StateInvokerBehavior.State="{Binding State}">
// Each name goes to the nearest element, from this one up the logical (else visual) tree, whose
// VisualStateManager.VisualStateGroups hold a state of that name; names found nowhere are
// skipped. Transitions are used only while UseAnimation is true.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace CNInteractionLibrary
{
    public static class StateInvokerBehavior
    {
        /// <summary>
        /// When false, states are entered without their transitions.
        /// </summary>
        public static bool UseAnimation = true;

        public static readonly DependencyProperty StateProperty =
            DependencyProperty.RegisterAttached("State", typeof(string), typeof(StateInvokerBehavior),
                new PropertyMetadata(null, OnStateChanged));

        public static string GetState(DependencyObject obj)
        {
            return (string)obj.GetValue(StateProperty);
        }

        public static void SetState(DependencyObject obj, string value)
        {
            obj.SetValue(StateProperty, value);
        }

        /// <summary>
        /// Splits "Zone,ZoneList" into its state names, trimmed, empty ones dropped.
        /// </summary>
        private static List<string> ParseStates(string state)
        {
            var names = new List<string>();
            if (state == null)
                return names;

            foreach (var part in state.Split(','))
            {
                var name = part.Trim();
                if (name.Length > 0)
                    names.Add(name);
            }
            return names;
        }

        private static void OnStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as FrameworkElement;
            if (element == null)
                return;

            // Names whose owner is not reachable yet (element not in its tree) are tried again
            // once the element is loaded.
            element.Loaded -= OnElementLoaded;
            if (!GoToStates(element, (string)e.NewValue))
                element.Loaded += OnElementLoaded;
        }

        private static void OnElementLoaded(object sender, RoutedEventArgs e)
        {
            var element = (FrameworkElement)sender;
            element.Loaded -= OnElementLoaded;
            GoToStates(element, GetState(element));
        }

        /// <summary>
        /// Returns false if some name had no owner.
        /// </summary>
        private static bool GoToStates(FrameworkElement element, string state)
        {
            var allFound = true;
            foreach (var name in ParseStates(state))
            {
                var owner = FindStateOwner(element, name);
                if (owner == null)
                    allFound = false;
                else
                    VisualStateManager.GoToElementState(owner, name, UseAnimation);
            }
            return allFound;
        }

        private static FrameworkElement FindStateOwner(FrameworkElement element, string name)
        {
            DependencyObject current = element;
            while (current != null)
            {
                var fe = current as FrameworkElement;
                if (fe != null && HasState(fe, name))
                    return fe;

                var parent = LogicalTreeHelper.GetParent(current);
                if (parent == null && current is Visual)
                    parent = VisualTreeHelper.GetParent(current);
                current = parent;
            }
            return null;
        }

        private static bool HasState(FrameworkElement fe, string name)
        {
            var groups = VisualStateManager.GetVisualStateGroups(fe);
            if (groups == null)
                return false;

            foreach (VisualStateGroup group in groups)
            {
                foreach (VisualState visualState in group.States)
                {
                    if (visualState.Name == name)
                        return true;
                }
            }
            return false;
        }
    }
}
