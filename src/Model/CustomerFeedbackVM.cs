/*
 * A view model for a feedback form. It serves localized labels, seven answer flags that exclude
 * each other, a free-text comment and the commands behind the form's buttons. Each label is
 * fetched from Translations on its first read and cached. When FeedbackType is "3" or "4", some
 * getters swap in other wording. Picking any answer enables submit and clears the other six flags
 * through their setters. The commands show or hide the privacy panel together with the navigator
 * overlay, open online privacy or submit through a new CfProcessing that receives this view model,
 * or end the process.
 */
using HP.SupportFramework.UI.Navigation;
using HP.SupportFramework.UI.ViewModel;
using System;
using System.Windows.Input;
using HP.SupportFramework.Localization;
using BririDex;

namespace BririDex.Model
{
    public class CustomerFeedbackVM : ViewModelBase
    {
        //Local Variable
        private bool _privacyVisibility;
        /// <summary>
        /// Holds the raw code that the text getters compare against. Only the exact strings "3" and
        /// "4" change any wording; null or any other value leaves the default texts.
        /// </summary>
        private string _feedbackType;

        //Member Virables
        private bool _radioButtonVisibility = true;     //Control to render Radio buttons visibility
        /// <summary>
        /// Each label field stays null until its getter first reads it. A getter that finds null
        /// asks Translations again, so a null translation is requested anew on every read.
        /// </summary>
        private string _helpful, _yes, _no, _moreText, _feedbackText, _feedbackText2, _privacy, _privacyStatement, _privacyLinkText, _sendFeedback;
        /// <summary>
        /// Starts false and becomes true once any answer setter receives true. Nothing in this
        /// class sets it back to false, so clearing an answer leaves submit enabled.
        /// </summary>
        private bool _isSubmitEnabled;
        /// <summary>
        /// Starts as the text "Hidden". The setter raises ShowPrivacy, so a bound view sees each
        /// new value.
        /// </summary>
        private string _showPrivacy = "Hidden";

        private string _optionYes1, _optionYes2, _optionNo1, _optionNo2, _optionNo3, _optionNo4, _optionNo5;
        /// <summary>
        /// These flags back the radio answers, two under yes and five under no. Because each setter
        /// clears the other six when given true, at most one stays true after any setter call.
        /// </summary>
        private bool _radioYes1IsCheck, _radioYes2IsCheck, _radioNo1IsCheck, _radioNo2IsCheck, _radioNo3IsCheck, _radioNo4IsCheck, _radioNo5IsCheck;

        /// <summary>
        /// Starts as an empty string rather than null, so CommentsText reads "" until the user
        /// types, unless null is assigned.
        /// </summary>
        private string _commentsText = "";

        public ICommand IclickCommand { get; set; }
        public ICommand Ivisibility { get; set; }

        public ICommand CloseLinkBtn { get; set; }
        public ICommand CloseBtn { get; set; }
        public ICommand LinkBtn { get; set; }
        public ICommand PrivacyLinkBtn { get; set; }
        public ICommand SubmitBtn { get; set; }

        public ICommand ShowTempDataCommand { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public CustomerFeedbackVM()
        {
            // Bind delegate command
            CloseBtn = new DelegateCommand<object>(CloseApp);
            // Every handler wired here ignores the command parameter, so the view may pass
            // anything or nothing.
            CloseLinkBtn = new DelegateCommand<object>(ClosePrivacyWindow);
            LinkBtn = new DelegateCommand<object>(ShowPrivacyWindow);
            PrivacyLinkBtn = new DelegateCommand<object>(LinkToOnlinePrivacy);
            SubmitBtn = new DelegateCommand<object>(SubmitInput);

            //For debugging
            ShowTempDataCommand = new DelegateCommand<object>(ShowTempDataProc);
        }


        /// <summary>
        /// Close Privacy link window
        /// </summary>
        /// <param name="obj"></param>
        public void ClosePrivacyWindow(object obj)
        {
            // Undoes ShowPrivacyWindow: it clears the flag, notifies, then switches the overlay
            // off. It is public, so code outside this class can close the panel too.
            _privacyVisibility = false;
            OnPropertyChanged("PrivacyVisibility");
            Navigator.SetOverlayVisibility(false);
        }



        /// <summary>
        /// Handle Privacy Link
        /// </summary>
        /// <param name="obj"></param>
        private void ShowPrivacyWindow(object obj)
        {
            // This shows the privacy panel and also turns on the navigator overlay, which
            // ClosePrivacyWindow turns off.
            _privacyVisibility = true;
            OnPropertyChanged("PrivacyVisibility");
            Navigator.SetOverlayVisibility(true);
        }



        private void LinkToOnlinePrivacy(object obj)
        {
            // A fresh CfProcessing is made on each click, and nothing is kept between clicks.
            CfProcessing process = new CfProcessing();
            process.ShowOnlinePrivacy();
        }

        /// <summary>
        ///     For Debugging only - show temporary saved data
        /// </summary>
        /// <param name="obj"></param>
        private void ShowTempDataProc(object obj)
        {
            // Passes the whole view model, so the preview shows the flags, texts and comments as
            // they are at the moment of the click.
            CfProcessing process = new CfProcessing();
            process.ShowTempSave(this);
        }

        /// <summary>
        /// Close App when Close button is clicked
        /// </summary>
        /// <param name="obj"></param>
        private void CloseApp(object obj)
        {
            // Environment.Exit ends the whole process with exit code 0 at once, not just this
            // window, so code after this call does not run.
            Environment.Exit(0);
        }

        /// <summary>
        /// Save User Input on Submit button clicked
        /// </summary>
        /// <param name="obj"></param>
        private void SubmitInput(object obj)
        {
            // Passes this view model itself, as it stands at click time, to CfProcessing. Within
            // this class, the only gate before submitting is IsSubmitEnabled, which turns true
            // once any answer is picked.
            CfProcessing process = new CfProcessing();
            process.SendInputData(this);
        }

        /// <summary>
        /// Worked out on each read. If RadioYes1IsCheck is true it names OptionYes1; otherwise it
        /// names OptionYes2, even when a no answer or nothing is selected. For example, with
        /// RadioNo2IsCheck true it returns "You have selected " followed by OptionYes2. Every radio
        /// setter raises TextValue so bindings read it again.
        /// </summary>
        public string TextValue //Populate TextValue property
        {
            get
            {
                string strToShow = (RadioYes1IsCheck) ? OptionYes1 : OptionYes2;

                return string.Format("You have selected {0}", strToShow);
            }
        }

        /// <summary>
        /// Setting this raises no change notification, so it only affects texts that are read after
        /// it is set. Wording a binding has already read stays as it was.
        /// </summary>
        public string FeedbackType { get { return _feedbackType; } set { _feedbackType = value; } }

        /// <summary>
        /// Defaults to true. The setter raises no notification, so a change made after the view has
        /// bound is not pushed to it.
        /// </summary>
        public bool RadioButtonVisibility { get { return _radioButtonVisibility; } set { _radioButtonVisibility = value; } }

        #region Property Definition
        //Title
        public string HelpfulText
        {
            get
            {
                // The default heading loads only once. After that, FeedbackType "3" or "4"
                // overwrites the cached text on every read, so a value assigned through the setter
                // lasts only while the type is neither.
                if (_helpful == null)
                {
                    _helpful = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_heading");
                }
                if (FeedbackType != null)
                {
                    // The comparison is ordinal and case-sensitive, so a value such as " 3" keeps
                    // the default heading.
                    if (FeedbackType == "3")       //Support Back Fill
                    {
                        _helpful = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_heading_HPGen");
                    }
                    else if (FeedbackType == "4")      //BNB Back Fill
                    {
                        _helpful = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_heading_BNBGen");
                    }
                }
                return _helpful;
            }
            set
            {
                _helpful = value;
                OnPropertyChanged("HelpfulText");
            }
        }

        public string ShowPrivacy
        {
            get
            { return this._showPrivacy; }
            set
            {
                this._showPrivacy = value;
                this.OnPropertyChanged("ShowPrivacy");
            }
        }

        /// <summary>
        /// Follows the lazy pattern used by each label here: the first read fetches and caches the
        /// translation, and an assigned value replaces the cache and raises its notification.
        /// </summary>
        public string Yes
        {
            get
            {
                if (_yes == null)
                {
                    _yes = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_yes");
                }
                return _yes;
            }
            set
            {
                // Assigning null makes the next read fetch the translation again; this holds for
                // every lazily loaded text in this class.
                _yes = value;
                OnPropertyChanged("Yes");
            }
        }

        /// <summary>
        /// Raises its notification on every assignment, even when the value does not change, so
        /// each answer click raises it again.
        /// </summary>
        public bool IsSubmitEnabled
        {
            get
            { return _isSubmitEnabled; }
            set
            {
                _isSubmitEnabled = value;
                OnPropertyChanged("IsSubmitEnabled");
            }
        }

        public string OptionYes1
        {
            get
            {
                if (_optionYes1 == null)
                {
                    _optionYes1 = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_fine_as_is");     //Was the service fine as is?
                }

                // FeedbackType "4" switches to the BNBGen text, and that text stays cached even if
                // the type later changes.
                if (this.FeedbackType == "4")
                {
                    _optionYes1 = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_fine_as_is_BNBGen");  //Was this service fine as is?
                }

                return _optionYes1;
            }
            set
            {
                _optionYes1 = value;
                OnPropertyChanged("OptionYes1");
            }
        }

        public bool RadioYes1IsCheck
        {
            get
            {
                return _radioYes1IsCheck;
            }
            set
            {
                _radioYes1IsCheck = value;
                OnPropertyChanged("RadioYes1IsCheck");
                OnPropertyChanged("TextValue");

                // Only true starts the cascade. Traced: setting RadioYes1IsCheck true stores it,
                // raises its own change and TextValue, enables submit, then writes false to the
                // other six flags. Each of those raises its own two notifications but, being
                // false, goes no further, so one click ends after seven flag writes. Assigning
                // false only clears this flag and notifies.
                if (value == true)
                {
                    IsSubmitEnabled = true;
                    //Else uncheck
                    this.RadioYes2IsCheck = false;
                    this.RadioNo1IsCheck = false;
                    this.RadioNo2IsCheck = false;
                    this.RadioNo3IsCheck = false;
                    this.RadioNo4IsCheck = false;
                    this.RadioNo5IsCheck = false;
                }
            }
        }

        /// <summary>
        /// Unlike OptionYes1, this text has no FeedbackType variant, so its wording is the same for
        /// every type.
        /// </summary>
        public string OptionYes2
        {
            get
            {
                if (_optionYes2 == null)
                {
                    _optionYes2 = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_could_be_better");  //How could the service be better?
                }
                return _optionYes2;
            }
            set
            {
                _optionYes2 = value;
                OnPropertyChanged("OptionYes2");
            }
        }

        public bool RadioYes2IsCheck
        {
            get
            {
                return _radioYes2IsCheck;
            }
            set
            {
                _radioYes2IsCheck = value;
                OnPropertyChanged("RadioYes2IsCheck");
                OnPropertyChanged("TextValue");

                // Follows the same exclusive pattern as RadioYes1IsCheck: true enables submit and
                // clears the other six flags.
                if (value == true)
                {
                    IsSubmitEnabled = true; //Enable Submit Button
                    //Else uncheck
                    this.RadioYes1IsCheck = false;
                    this.RadioNo1IsCheck = false;
                    this.RadioNo2IsCheck = false;
                    this.RadioNo3IsCheck = false;
                    this.RadioNo4IsCheck = false;
                    this.RadioNo5IsCheck = false;
                    //Enable Submit Button
                    IsSubmitEnabled = true;

                }
            }
        }

        /// <summary>
        /// Options when a NO option was check for Was the Service is fine checkbox
        /// </summary>
        public string No
        {
            get
            {
                if (_no == null)
                {
                    // Loaded once and never varied by FeedbackType.
                    _no = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_no");
                }
                return _no;
            }
            set
            {
                _no = value;
                OnPropertyChanged("No");
            }

        }

        /// <summary>
        /// If NO for Fine as is
        /// </summary>
        public string OptionNo1
        {
            get
            {
                if (_optionNo1 == null)
                {
                    _optionNo1 = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_not_expected");  //Was the service not what you expected?
                }

                // FeedbackType "4" replaces the cached wording on every read. Type "3" keeps the
                // default here, though it changes the heading. Once replaced, the BNBGen text
                // stays cached if the type later changes.
                if (this.FeedbackType != null)
                {
                    if (this.FeedbackType == "4")  //BNB Back Fill
                    {
                        _optionNo1 = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_not_expected_BNBGen");  //"Was this service not what you expected?");
                    }
                }

                return _optionNo1;
            }
            set
            {
                _optionNo1 = value;
                OnPropertyChanged("OptionNo1");
            }
        }

        /// <summary>
        /// Unchecks the other radion buttons.
        /// </summary>
        public bool RadioNo1IsCheck
        {
            get
            {
                return _radioNo1IsCheck;
            }
            set
            {
                _radioNo1IsCheck = value;
                OnPropertyChanged("RadioNo1IsCheck");
                // The flag is stored and notified before the other flags are cleared. Traced from
                // RadioYes1IsCheck true: TextValue is first raised while yes-1 is still set, so it
                // still names OptionYes1. Clearing yes-1 then raises TextValue again, now naming
                // OptionYes2, so the view ends on the final state.
                OnPropertyChanged("TextValue");

                if (value == true)
                {
                    IsSubmitEnabled = true; //Enable Submit Button
                    //Uncheck other radio buttons
                    this.RadioYes1IsCheck = false;
                    this.RadioYes2IsCheck = false;
                    this.RadioNo2IsCheck = false;
                    this.RadioNo3IsCheck = false;
                    this.RadioNo4IsCheck = false;
                    this.RadioNo5IsCheck = false;
                }

            }
        }


        public string OptionNo2
        {
            get
            {
                if (_optionNo2 == null)
                {
                    _optionNo2 = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_information_missing");  //Was the information missing to help you?
                }

                //Check if this is Back Fill
                if (this.FeedbackType != null)
                {
                    // As with OptionNo1, type "4" fetches the BNBGen wording again on every read,
                    // and that wording stays cached if the type changes later. Type "3" keeps the
                    // default.
                    if (this.FeedbackType == "4")  //BNB Back Fill
                    {
                        _optionNo2 = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_information_missing_BNBGen"); //Was the information missing to help you?
                    }
                }

                return _optionNo2;
            }
            set
            {
                _optionNo2 = value;
                OnPropertyChanged("OptionNo2");
            }
        }

        public bool RadioNo2IsCheck
        {
            get
            {
                return _radioNo2IsCheck;
            }
            set
            {
                _radioNo2IsCheck = value;
                OnPropertyChanged("RadioNo2IsCheck");
                OnPropertyChanged("TextValue");
                // Only a true value clears the others; assigning false leaves the other flags and
                // IsSubmitEnabled as they are.
                if (value == true)
                {
                    IsSubmitEnabled = true; //Enable Submit Button
                    //Uncheck other radio buttons
                    this.RadioYes1IsCheck = false;
                    this.RadioYes2IsCheck = false;
                    this.RadioNo1IsCheck = false;
                    this.RadioNo3IsCheck = false;
                    this.RadioNo4IsCheck = false;
                    this.RadioNo5IsCheck = false;
                }

            }
        }

        public string OptionNo3
        {
            get
            {
                if (_optionNo3 == null)
                {
                    _optionNo3 = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_step_didnot_work");  //Was the step did not work?
                }

                //Check if this is Back Fill
                if (this.FeedbackType != null)
                {
                    // Applies the same type "4" override as OptionNo2.
                    if (this.FeedbackType == "4")  //BNB Back Fill
                    {
                        _optionNo3 = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_step_didnot_work_BNBGen"); //Was the step did not work?
                    }
                }

                return _optionNo3;
            }
            set
            {
                _optionNo3 = value;
                OnPropertyChanged("OptionNo3");
            }
        }

        public bool RadioNo3IsCheck
        {
            get
            {
                return _radioNo3IsCheck;
            }
            set
            {
                _radioNo3IsCheck = value;
                OnPropertyChanged("RadioNo3IsCheck");
                OnPropertyChanged("TextValue");

                // Follows the same exclusive pattern: true enables submit and clears the other six
                // flags.
                if (value == true)
                {
                    IsSubmitEnabled = true; //Enable Submit Button
                    //Uncheck other radio buttons
                    this.RadioYes1IsCheck = false;
                    this.RadioYes2IsCheck = false;
                    this.RadioNo1IsCheck = false;
                    this.RadioNo2IsCheck = false;
                    this.RadioNo4IsCheck = false;
                    this.RadioNo5IsCheck = false;
                }
            }
        }

        public string OptionNo4
        {
            get
            {
                if (_optionNo4 == null)
                {
                    _optionNo4 = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_hard_to_understand");  //Was the step hard to understand?
                }

                //Check if this is Back Fill
                if (this.FeedbackType != null)
                {
                    // Applies the same type "4" override as OptionNo2. The wording then stays
                    // cached after the type changes.
                    if (this.FeedbackType == "4")  //BNB Back Fill
                    {
                        _optionNo4 = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_hard_to_understand_BNBGen"); //"Was the step hard to understand?"
                    }
                }

                return _optionNo4;
            }
            set
            {
                _optionNo4 = value;
                OnPropertyChanged("OptionNo4");
            }
        }

        public bool RadioNo4IsCheck
        {
            get
            {
                return _radioNo4IsCheck;
            }
            set
            {
                _radioNo4IsCheck = value;
                OnPropertyChanged("RadioNo4IsCheck");
                OnPropertyChanged("TextValue");

                // Follows the same exclusive pattern: true enables submit and clears the other six
                // flags.
                if (value == true)
                {
                    IsSubmitEnabled = true; //Enable Submit Button
                    //Uncheck other radio buttons
                    this.RadioYes1IsCheck = false;
                    this.RadioYes2IsCheck = false;
                    this.RadioNo1IsCheck = false;
                    this.RadioNo2IsCheck = false;
                    this.RadioNo3IsCheck = false;
                    this.RadioNo5IsCheck = false;
                }
            }

        }

        public string OptionNo5
        {
            get
            {
                if (_optionNo5 == null)
                {
                    // This text has no FeedbackType variant, so the same wording appears for every
                    // type.
                    _optionNo5 = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_other");  //Something else was a issue?
                }
                return _optionNo5;
            }
            set
            {
                _optionNo5 = value;
                OnPropertyChanged("OptionNo5");
            }
        }

        public bool RadioNo5IsCheck
        {
            get
            {
                return _radioNo5IsCheck;
            }
            set
            {
                _radioNo5IsCheck = value;
                OnPropertyChanged("RadioNo5IsCheck");
                OnPropertyChanged("TextValue");

                // Follows the same exclusive pattern as the other answers: true enables submit and
                // clears all six other flags.
                if (value == true)
                {
                    IsSubmitEnabled = true; //Enable Submit Button
                    //Uncheck other radio buttons
                    this.RadioYes1IsCheck = false;
                    this.RadioYes2IsCheck = false;
                    this.RadioNo1IsCheck = false;
                    this.RadioNo2IsCheck = false;
                    this.RadioNo3IsCheck = false;
                    this.RadioNo4IsCheck = false;
                }
            }
        }

        //Tell us more...
        public string MoreText
        {
            get
            {
                if (_moreText == null)
                {
                    _moreText = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_tell_us_more");
                }
                return _moreText;
            }
            set
            {
                _moreText = value;
                OnPropertyChanged("MoreText");
            }
        }

        //Your feedback helps us improve service and support. No personal data is collected.
        public string FeedbackText
        {
            get
            {
                if (_feedbackText == null)
                {
                    _feedbackText = Translations.Instance.GetTranslationFromKey("FDK_TellUser"); 
                }
                return _feedbackText;
            }
            set
            {
                _feedbackText = value;
                OnPropertyChanged("FeedbackText");
            }
        }

        //If you need a reply, use the "Contact Us Now" button on the article detail page or send feedback through your Support Case.
        public string FeedbackText2
        {
            get
            {
                if (_feedbackText2 == null)
                {
                    _feedbackText2 = Translations.Instance.GetTranslationFromKey("FDK_Contact");   
                }
                return _feedbackText2;
            }
            set
            {
                _feedbackText2 = value;
                OnPropertyChanged("FeedbackText2");
            }
        }

        //Comments
        public string CommentsText
        {
            get
            {
                // Holds the user's free text. The setter notifies so a two-way binding stays in
                // step. The value is part of the view model that SubmitInput passes to
                // CfProcessing.
                return _commentsText;
            }
            set
            {
                _commentsText = value;
                OnPropertyChanged("CommentsText");
            }
        }

        //Privacy
        public string Privacy
        {
            get
            {
                if (_privacy == null)
                {
                    // Uses the same key as PrivacyOverlayVM's title, so the form and the overlay
                    // share one heading text.
                    _privacy = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_privacy_title"); 
                }
                return _privacy;
            }
            set
            {
                _privacy = value;
                OnPropertyChanged("Privacy");
            }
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
                    // Built once from four translations: statement 1 on its own line, then
                    // statements 2 to 4, each on a line indented four spaces behind a diamond
                    // bullet. Every line ends in CRLF, so the text ends with a line break. For
                    // example, texts A, B, C and D give "A\r\n    ♦  B\r\n    ♦  C\r\n    ♦
                    // D\r\n".
                    _privacyStatement= Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_privacy_statement_1") + "\r\n";
                    _privacyStatement = _privacyStatement + "    ♦  " + Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_privacy_statement_2") + "\r\n";
                    _privacyStatement = _privacyStatement + "    ♦  " + Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_privacy_statement_3") + "\r\n";
                    _privacyStatement = _privacyStatement + "    ♦  " + Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_privacy_statement_4") + "\r\n";
                }
                return _privacyStatement;
            }
            set
            {
                // An assigned value replaces the whole composed text. Assigning null makes the
                // next read rebuild it from the four translations.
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
                    _privacyLinkText = Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_online_privacy_link_text"); 
                }
                return _privacyLinkText;
            }
            set
            {
                _privacyLinkText = value;
                OnPropertyChanged("PrivacyLinkText");
            }
        }

        /// <summary>
        /// Send Feedback
        /// </summary>
        public string SendFeedback
        {
            get
            {
                if (_sendFeedback == null)
                {
                    // Follows the same lazy pattern; the key uses the FDK_ prefix, as do the two
                    // feedback notes above.
                    _sendFeedback = Translations.Instance.GetTranslationFromKey("FDK_SendFeedback");  //Send Feedback
                }
                return _sendFeedback;
            }
            set
            {
                _sendFeedback = value;
                OnPropertyChanged("SendFeedback");
            }
        }

        #endregion Definitions



    }

}
