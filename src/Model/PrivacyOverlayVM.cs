/*
 * A view model for the privacy overlay. It supplies the overlay's title, a composed privacy
 * statement, the online-link text and the OK label, each fetched from Translations on first read
 * and then cached. It also exposes commands to close the overlay and to open online privacy.
 * Closing switches the navigator overlay off, and the online link goes through a new CfProcessing
 * on each click, as on the feedback form.
 */
using HP.SupportFramework.UI.Navigation;
using HP.SupportFramework.UI.ViewModel;
using System.Windows.Input;
using HP.SupportFramework.Localization;

namespace BririDex.Model
{
    internal class PrivacyOverlayVM : ViewModelBase
	{
        private string _ok;     //Ok Button
        private bool _privacyVisibility;
        private string _privacyOverylayTitle, _cfPrivacyStatement, _privacyStatement, _privacyLinkText;

        public ICommand PrivacyLinkBtn { get; set; }
        public ICommand HandleClosePrivacyWindow { get; set; }

        public ICommand AppBackHome {get; set;}
		
        public PrivacyOverlayVM()
        {
            HandleClosePrivacyWindow = new DelegateCommand<object>(ClosePrivacyWindow);
            AppBackHome = new RelayCommand(ReturnToHome);
            PrivacyLinkBtn = new DelegateCommand<object>(LinkToOnlinePrivacy);
        }


        public void ReturnToHome(object sender)
        {
        }


        /// <summary>
        /// Hides the navigator overlay first, then clears the flag. No change notification is
        /// raised, so a binding to PrivacyVisibility keeps the value it last read.
        /// </summary>
        private void ClosePrivacyWindow(object obj)
        {
            Navigator.SetOverlayVisibility(false);
            _privacyVisibility = false;
        }

        public bool PrivacyVisibility
        {
            get
            {
                return _privacyVisibility;
            }
        }

        public string PrivacyOverylayTitle
        {
            get
            {
                if (null == _privacyOverylayTitle)
                {
                    // Uses the same key as the feedback form's Privacy label, so both show one
                    // title text.
                    _privacyOverylayTitle = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_privacy_title");
                }
                return _privacyOverylayTitle;
            }

            set
            {
                _privacyOverylayTitle = value;
                OnPropertyChanged("PrivacyOverylayTitle");
            }
        }

        private void LinkToOnlinePrivacy(object obj)
        {
            // A fresh CfProcessing is created per click, and nothing is kept between clicks.
            CfProcessing process = new CfProcessing();
            process.ShowOnlinePrivacy();
        }


        /// <summary>
        /// Privacy Statements
        /// </summary>
        public string PrivacyStatement
        {
            get
            {
                if (_privacyStatement == null)
                {
                    // Uses the same four keys as the feedback form's statement but with a
                    // different layout: a blank line after statement 1 and a two-space indent
                    // before each bullet. For example, A, B, C and D give "A\r\n\r\n  ♦  B\r\n  ♦
                    // C\r\n  ♦  D\r\n".
                    _privacyStatement = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_privacy_statement_1") + "\r\n\r\n";
                    _privacyStatement = _privacyStatement + "  ♦  " + Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_privacy_statement_2") + "\r\n";
                    _privacyStatement = _privacyStatement + "  ♦  " + Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_privacy_statement_3") + "\r\n";
                    _privacyStatement = _privacyStatement + "  ♦  " + Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_privacy_statement_4") + "\r\n";
                }
                return _privacyStatement;
            }
            set
            {
                _privacyStatement = value;
                OnPropertyChanged("PrivacyStatement");
            }
        }

        /// <summary>
        /// For online privacy link
        /// </summary>
        public string PrivacyLinkText
        {
            get
            {
                if (_privacyLinkText == null)
                {
                    _privacyLinkText = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_online_privacy_link_text");  //Online Privacy
                }
                return _privacyLinkText;
            }
            set
            {
                _privacyLinkText = value;
                OnPropertyChanged("PrivacyLinkText");
            }
        }


        public string OK
        {
            get
            {
                // Uses IsNullOrEmpty rather than a null check, so assigning an empty string also
                // makes the next read fetch the translation again.
                if (string.IsNullOrEmpty(_ok))
                {
                    _ok = Translations.Instance.GetTranslationFromKey("GLB_Acknowledgment");   //"OK" Button
                }
                return _ok;
            }
            set
            {
                _ok = value;
                OnPropertyChanged("OK");
            }
        }
    }
}
