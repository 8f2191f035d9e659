/*
 * Code-behind for the privacy overlay control: after loading its markup, each instance gives
 * itself its own new PrivacyOverlayVM.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using BririDex.Model;

namespace BririDex.Views.Overlays
{
    /// <summary>
    /// Interaction logic for PrivacyOverlay.xaml
    /// </summary>
    public partial class PrivacyOverlay : UserControl
    {
        public PrivacyOverlay()
        {
            InitializeComponent();
            DataContext = new PrivacyOverlayVM();
        }
    }
}
