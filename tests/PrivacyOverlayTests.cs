/*
 * Tests that the feedback form's link commands and PrivacyOverlayVM's close command toggle the
 * overlay through Navigator's static OverlayVisibilityChanged event, and that the privacy
 * statement text is laid out as expected.
 */
using System;
using BririDex.Model;
using HP.SupportFramework.Localization;
using HP.SupportFramework.UI.Navigation;
using Xunit;

namespace GARBENO.Tests
{
    public class PrivacyOverlayTests
    {
        [Fact]
        public void PrivacyLinkShowsTheOverlayAndOkHidesIt()
        {
            object shown = null;
            // Records the event sender, which the assertions expect to be the boxed visibility
            // flag rather than the object that raised it.
            EventHandler record = (sender, args) => shown = sender;
            // The event is static, so the handler is removed in finally; otherwise it would
            // outlive this test and keep recording raises from other tests.
            Navigator.OverlayVisibilityChanged += record;
            try
            {
                var form = new CustomerFeedbackVM();
                form.LinkBtn.Execute(null);
                Assert.Equal(true, shown);
                form.CloseLinkBtn.Execute(null);
                Assert.Equal(false, shown);

                // Reopens the overlay so that a separately built PrivacyOverlayVM can be shown
                // closing it.
                form.LinkBtn.Execute(null);

                new PrivacyOverlayVM().HandleClosePrivacyWindow.Execute(null);
                Assert.Equal(false, shown);
            }
            finally
            {
                Navigator.OverlayVisibilityChanged -= record;
            }
        }

        [Fact]
        public void PrivacyStatementPutsABlankLineAfterTheFirstStatementAndBulletsTheRest()
        {
            Func<int, string> statement = n => Translations.Instance.GetTranslationFromKey("Cust_Fbck_loc_privacy_statement_" + n);

            // Expected layout: statement 1, a blank line, then statements 2 to 4, each prefixed by
            // two spaces, a diamond and two spaces, and each ending in CRLF.
            Assert.Equal(statement(1) + "\r\n\r\n  ♦  " + statement(2) + "\r\n  ♦  " + statement(3) + "\r\n  ♦  " + statement(4) + "\r\n",
                new PrivacyOverlayVM().PrivacyStatement);
        }
    }
}
