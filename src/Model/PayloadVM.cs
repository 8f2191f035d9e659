using HP.SupportFramework.UI.Navigation;
using HP.SupportFramework.UI.ViewModel;
using HP.SupportFramework.Localization;

namespace BririDex.Model
{
    /// <summary>
    /// This model define payload to be sent through Resource Monitoring API.
    ///     Putting this here to be convinient for debugging and to decoupling as this payload definition can change with each API
    /// </summary>
    public partial class PayloadVM: ViewModelBase
    {
        // These properties raise no change notifications and check nothing. Callers must make
        // SourceId ASCII only, with no carriage return and at most 40 characters, truncating
        // longer names before setting it. Every value is a string, including DateCollected, so its
        // format is whatever the caller writes.

        /// <summary>
        /// Feedback Content - Article ID
        /// </summary>
        public string FeedbackType { get; set; }

        /// <summary>
        /// Feedback Source
        ///     Article Name - should only have ASCII characters and no carriage return in it, spaces will be allowed. 
        ///     [no more than 40 charactors - Article name should be truncated if it is longer]
        /// </summary>
        public string SourceId { get; set; }  //Article Name 

        /// <summary>
        /// Source product number
        /// </summary>
        public string PcTargetId { get; set; } //Get product number from GARBENO

        /// <summary>
        /// Model Number
        /// </summary>
        public string ModelNumber { get; set; } //Model Number - BNB - we will populate it with Model name or product name

        /// <summary>
        /// Content Context ID
        /// </summary>
        public string ContextId { get; set; }

        /// <summary>
        /// Content Context Revision
        /// </summary>
        public string ContextRevision { get; set; }

        /// <summary>
        /// Questionaire Details
        /// </summary>
        public string QuestionaireInfo { get; set; }

        /// <summary>
        /// Comments
        /// </summary>
        public string Comments { get; set; }

        /// <summary>
        /// Date Collected
        /// </summary>
        public string DateCollected { get; set; }

        /// <summary>
        /// Lists the values, one name=value a line, for the payload preview.
        /// </summary>
        public override string ToString()
        {
            return "ApplicationName=" + ApplicationName + "\r\nFeedbackType=" + FeedbackType + "\r\nSourceId=" + SourceId
                + "\r\nPcTargetId=" + PcTargetId + "\r\nPlatformId=" + PlatformId + "\r\nProductNumber=" + ProductNumber
                + "\r\nModelNumber=" + ModelNumber + "\r\nContextId=" + ContextId
                + "\r\nContextRevision=" + ContextRevision + "\r\nQuestionaireInfo=" + QuestionaireInfo
                + "\r\nComments=" + Comments + "\r\nDateCollected=" + DateCollected;
        }
    }
	
}
