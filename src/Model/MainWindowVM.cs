/*
 * The view model behind the main window: it exposes the current page, an overlay and the overlay's
 * visibility, localized title and feedback text, and the window icon, and raises property-change
 * notifications so bindings refresh. The constructor wires the close, about and home commands and
 * subscribes to Navigator's static events. Navigation and overlay changes raised elsewhere arrive
 * as the event sender and are copied into AppContent, OverlayContent and IsOverLayVisible. The
 * content and text properties lazily create a default value on first read if nothing has been set.
 */
using HP.SupportFramework.Localization;
using HP.SupportFramework.UI.ViewModel;
using BririDex.Views.Overlays;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BririDex.Model
{
    /// <summary>
    /// Derives from ViewModelBase, whose OnPropertyChanged each setter calls with the property's
    /// name so bound controls update.
    /// </summary>
    class MainWindowVM : ViewModelBase
    {
        #region Member variables
        private string _resourceTitle;
        private string _feedbackText;
        /// <summary>
        /// Starts Hidden, so the overlay is not shown until a visibility event arrives; later hides
        /// use Collapsed instead.
        /// </summary>
        private Visibility _overlayvisible = Visibility.Hidden;
        private UserControl _currentusercontrol;
        #endregion Member variables

        /// <summary>
        /// Backing field for OverlayContent; null means the getter will create the default overlay.
        /// </summary>
        UserControl _currenoverlaycontrol;

        #region Commands
        public ICommand DispAboutCommand { get; set; }

        public ICommand CustomerFeedbackCommand { get; set; }

        public ICommand AppBackHome { get; set; }

        public ICommand CloseApp { get; set; }
        #endregion Commands

        #region Constructor
        /// <summary>
        /// Binds the commands and subscribes to the navigation and overlay events.
        /// </summary>
        public MainWindowVM()
        {
            /*Bind Buttons and Events*/
            CloseApp = new RelayCommand(HandleAppExit);
            // The about command does not set IsOverLayVisible itself; it asks Navigator, and the
            // change comes back through HandleOverlayVisibilityChanged if Navigator raises
            // OverlayVisibilityChanged.
            DispAboutCommand = new RelayCommand(HandlePrivacyCommand);
            AppBackHome = new RelayCommand(ReturnToHome);
           
            // These are static events, so the handlers keep this instance reachable for as long as
            // the events hold them.
            HP.SupportFramework.UI.Navigation.Navigator.NavigationUpdated += new EventHandler(HandleNavigationEvent);
            HP.SupportFramework.UI.Navigation.Navigator.OverlayVisibilityChanged += new EventHandler(HandleOverlayVisibilityChanged);
            HP.SupportFramework.UI.Navigation.Navigator.OverlayContentChanged += new EventHandler(HandleOverlayContentChanged);
        }
        public void ReturnToHome(object sender)
        { 
            // Creates a fresh CustomerFeedback each time rather than reusing the control currently
            // shown.
            HP.SupportFramework.UI.Navigation.Navigator.NavigateToUserControl(new BririDex.Views.Controls.CustomerFeedback(), true);
        }
        private void HandleOverlayContentChanged(object sender, EventArgs args)
        {
            // The new overlay is carried in sender; a sender of any other type is ignored and the
            // current overlay stays.
            if (sender is UserControl)
            {
                OverlayContent = (UserControl)sender;
            }
        }

        private void HandleOverlayVisibilityChanged(object sender, EventArgs args)
        {
            // The flag arrives boxed in sender, and a non-bool sender leaves visibility unchanged;
            // true maps to Visible and false to Collapsed, so a hidden overlay takes no layout
            // space.
            if (sender is bool)
            {
                if ((bool)sender)
                {
                    IsOverLayVisible = Visibility.Visible;
                }
                else
                {
                    IsOverLayVisible = Visibility.Collapsed;
                }
            }
        }

        public void HandlePrivacyCommand(object sender)
        {
            HP.SupportFramework.UI.Navigation.Navigator.SetOverlayVisibility(true);         }

        private void HandleAppExit(object sender)
        {
            // Terminates the whole process at once with exit code 0.
            Environment.Exit(0);
        }
        /// <summary>
        /// This method will be called by the navigation event to show the new user control
        /// </summary>
        /// <param name="sender"></param>
        ///<param name="args"></param>
        public void HandleNavigationEvent(object sender, EventArgs args)
        {
            // A direct cast, so a sender that is not a UserControl throws InvalidCastException;
            // null is accepted and makes the next AppContent read rebuild the startup control.
            AppContent = (UserControl)sender;
        }
        #endregion Constructor

        #region UI element
        /// <summary>
        /// This gets or sets the FeedbackText text
        /// </summary>
        public string FeedbackText
        {
            get
            {
                // The translation is looked up on first read and cached; setting null makes the
                // next read look it up again.
                if (_feedbackText == null)
                {
                    _feedbackText = Translations.Instance.GetTranslationFromKey("GLB_Feedback");
                }
                return _feedbackText;
            }
            set
            {
                _feedbackText = value;
                OnPropertyChanged("FeedbackText");
            }
        }

        /// <summary>
        /// This gets or sets the ResourceTitle text
        /// </summary>
        public string ResourceTitle
        {
            get
            {
                if (_resourceTitle == null)
                {
                    // Same lazy caching as FeedbackText, using the window-title key.
                    _resourceTitle = Translations.Instance.GetTranslationFromKey("GLB_MainWindow_WindowTitle");
                }
                return _resourceTitle;
            }
            set
            {
                _resourceTitle = value;
                OnPropertyChanged("ResourceTitle");
            }
        }

        /// <summary>
        /// This property is designed to display an icon with the same name as the executable
        /// </summary>
        public ImageSource AppIcon
        {
            get
            {
                // The icon path is built from the product name, so a product named Sample resolves
                // to /Resources/Images/Sample.ico in the application's resources; a new
                // BitmapFrame is created on every read.
                Uri uri = new Uri("pack://application:,,,/Resources/Images/" + System.Windows.Forms.Application.ProductName + ".ico", UriKind.RelativeOrAbsolute);
                return BitmapFrame.Create(uri);
            }
        }

        public Visibility IsOverLayVisible
        {
            get { return _overlayvisible; }
            set
            {
                _overlayvisible = value;
                OnPropertyChanged("IsOverLayVisible");
            }
        }

       
        public UserControl AppContent
        {
            get
            {
                if (_currentusercontrol == null)
                {
                    // A control stored under "StartupScreen" in the application properties takes
                    // precedence; if it is missing or not a UserControl, the as-cast gives null
                    // and CustomerFeedback is used.
                    UserControl userControl = System.Windows.Application.Current.Properties["StartupScreen"] as UserControl;
                   
                    if (userControl == null)
                    {
                        _currentusercontrol = new BririDex.Views.Controls.CustomerFeedback();
                    }
                    else
                    {
                        _currentusercontrol = userControl;
                    }
                }
                
                return _currentusercontrol;
            }
            set
            {
                _currentusercontrol = value;
                OnPropertyChanged("AppContent");
            }
        }

       
        public UserControl OverlayContent
        {
            get
            {
                if (_currenoverlaycontrol == null)
                {
                    // Defaults to PrivacyOverlay until an OverlayContentChanged event supplies
                    // another control.
                    _currenoverlaycontrol = new PrivacyOverlay();
                }
                return _currenoverlaycontrol;
            }
            set
            {
                _currenoverlaycontrol = value;
                OnPropertyChanged("OverlayContent");
            }
        }

        #endregion UI elements
    }
}
