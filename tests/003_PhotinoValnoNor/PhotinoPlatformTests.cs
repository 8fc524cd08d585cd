/*
 * Checks that applying the runtime defaults to a window leaves notifications enabled only on
 * Windows.
 */
using Photino.ValnoNor;

namespace ValnoNor.Tests.PhotinoPlatform;

public sealed class PhotinoPlatformTests
{
    [Fact]
    public void Runtime_defaults_turn_window_notifications_off_outside_windows()
    {
        var window = new PhotinoWindow(null);
        PhotinoValnoNorPlatformServices.ApplyRuntimeDefaults(window);
        window.NotificationsEnabled.Should().Be(OperatingSystem.IsWindows());
    }
}
