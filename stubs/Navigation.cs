// Stand-in for the support framework's navigator, which tells the main window what to show.
using System;
using System.Windows.Controls;

namespace HP.SupportFramework.UI.Navigation
{
    public static class Navigator
    {
        public static event EventHandler NavigationUpdated;
        public static event EventHandler OverlayVisibilityChanged;
        public static event EventHandler OverlayContentChanged;

        /// <summary>Raises OverlayVisibilityChanged with the boxed bool as sender.</summary>
        public static void SetOverlayVisibility(bool visible)
        {
            OverlayVisibilityChanged?.Invoke(visible, EventArgs.Empty);
        }

        /// <summary>Raises NavigationUpdated with the control as sender.</summary>
        public static void NavigateToUserControl(UserControl control, bool addToHistory)
        {
            NavigationUpdated?.Invoke(control, EventArgs.Empty);
        }
    }
}
