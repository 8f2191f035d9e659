using BririDex.Model;
using Xunit;

namespace GARBENO.Tests
{
    public class CustomerFeedbackVMTests
    {
        [Fact]
        public void PickingAnAnswerEnablesSubmitAndClearsTheEarlierPick()
        {
            var form = new CustomerFeedbackVM();
            Assert.False(form.IsSubmitEnabled);

            form.RadioYes2IsCheck = true;
            Assert.True(form.IsSubmitEnabled);

            form.RadioNo4IsCheck = true;
            Assert.False(form.RadioYes2IsCheck);
            Assert.True(form.RadioNo4IsCheck);
            Assert.True(form.IsSubmitEnabled);
        }
    }
}
