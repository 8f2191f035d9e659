/*
 * Tests that CustomerFeedbackVM treats its answer options as one radio group that gates
 * submission, and that FeedbackType decides which translation keys supply the heading and option
 * texts. Expected strings come from the same Translations singleton, so the assertions check which
 * key is chosen rather than fixed wording.
 */
using BririDex.Model;
using HP.SupportFramework.Localization;
using Xunit;

namespace GARBENO.Tests
{
    public class CustomerFeedbackVMTests
    {
        [Fact]
        public void PickingAnAnswerEnablesSubmitAndClearsTheEarlierPick()
        {
            // A new form has no answer picked, so submit starts disabled.
            var form = new CustomerFeedbackVM();
            Assert.False(form.IsSubmitEnabled);

            form.RadioYes2IsCheck = true;
            Assert.True(form.IsSubmitEnabled);

            // Checking a different option must uncheck the earlier one, as in one radio group;
            // submit stays enabled because an answer is still picked.
            form.RadioNo4IsCheck = true;
            Assert.False(form.RadioYes2IsCheck);
            Assert.True(form.RadioNo4IsCheck);
            Assert.True(form.IsSubmitEnabled);
        }

        /// <summary>
        /// Rows trace the key choice: null keeps base keys everywhere, "3" adds _HPGen to the
        /// heading only, and "4" adds _BNBGen to the heading and all five options.
        /// </summary>
        [Theory]
        [InlineData(null, "", "")]
        [InlineData("3", "_HPGen", "")]
        [InlineData("4", "_BNBGen", "_BNBGen")]
        public void FeedbackTypePicksTheWording(string feedbackType, string headingSuffix, string noSuffix)
        {
            var form = new CustomerFeedbackVM { FeedbackType = feedbackType };

            Assert.Equal(Text("Cust_Fbck_loc_heading" + headingSuffix), form.HelpfulText);
            Assert.Equal(Text("Cust_Fbck_loc_fine_as_is" + noSuffix), form.OptionYes1);
            Assert.Equal(Text("Cust_Fbck_loc_not_expected" + noSuffix), form.OptionNo1);
            Assert.Equal(Text("Cust_Fbck_loc_information_missing" + noSuffix), form.OptionNo2);
            Assert.Equal(Text("Cust_Fbck_loc_step_didnot_work" + noSuffix), form.OptionNo3);
            Assert.Equal(Text("Cust_Fbck_loc_hard_to_understand" + noSuffix), form.OptionNo4);
        }

        private static string Text(string key)
        {
            return Translations.Instance.GetTranslationFromKey(key);
        }
    }
}
