/*
 * Gives every new payload empty strings instead of null, so the appends in PopulateSaveData and
 * the XML attribute values start from empty text; ApplicationName alone starts as CFASL.
 */
using Microsoft.JScript;

namespace BririDex.Model
{
    public partial class PayloadVM
    {
        public PayloadVM()
        {
			this.ApplicationName = GlobalObject.decodeURI("CFASL");
			this.DateCollected = string.Empty;
			this.Comments = string.Empty;

			this.FeedbackType = string.Empty;
			
			this.ModelNumber = string.Empty;

			this.PcTargetId = string.Empty;
			this.PlatformId = string.Empty;
			this.SourceId = string.Empty;
			this.ProductNumber = string.Empty;
			this.QuestionaireInfo= string.Empty;
			this.PcTargetId= string.Empty;

			this.ContextId = string.Empty;
			this.ContextRevision = string.Empty;

        }

		public string ApplicationName;
		public string PlatformId;
		public string ProductNumber;
    }
}
