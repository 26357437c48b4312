/*
 * The singleton keeps these observers after the test. The counters are captured locals, so the
 * assertions see only this test's two actions.
 */
using NotificationCenter;
using Xunit;

namespace PassportPhotoPluginInstallation.Tests
{
    public class NotificationCenterTests
    {
        [Fact]
        public void PostedNotificationReachesItsObserversOnly()
        {
            int localized = 0;
            int other = 0;
            NotificationCenterManager.Instance.AddObserver(() => localized++, "Localize");
            NotificationCenterManager.Instance.AddObserver(() => other++, "Other");

            NotificationCenterManager.Instance.PostNotification("Localize");

            Assert.Equal(1, localized);
            Assert.Equal(0, other);
        }
    }
}
