using System.Linq;

namespace BririDex.Model
{
    /// <summary>
    /// Payload
    /// </summary>
    public class Payload
    {
        /// <summary>
        /// This class carries the same fields as PayloadVM but has no view model base and raises no
        /// change notifications. Values are set and read through the public properties, which do no
        /// checking. The SourceId limits (ASCII, no carriage return, at most 40 characters) must be
        /// met before assignment.
        /// </summary>
        private string feedbackType;
        private string sourceId;
        private string pcTargetId;
        private string modelNumber;
        private string contextId;
        private string contextRevision;
        private string questionaireInfo;
        private string comments;
        private string dateCollected;

        /// <summary>
        /// Feedback Content - Article ID
        /// </summary>
        public string FeedbackType { get; set; }

        /// <summary>
        /// Feedback Source
        ///     Article Name - should only have ASCII characters and no carriage return in it, spaces will be allowed. 
        ///     [no more than 40 charactors - Article name should be truncated if it is longer]
        /// </summary>
        public string SourceId { get; set; }  //Article Name - BNB - we will use Country Code concated with the page name to avoid overwriting same page name in different local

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

    }
}
