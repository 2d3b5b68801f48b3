/*
 * These tests start the real App on a fresh Phone with preset permission statuses and replies,
 * then check the alert texts in order and whether media got initialized. Between them they show
 * that granted permissions skip asking, that the camera is asked before storage, and that an
 * unanswered request leaves each stored status in place.
 */
using _24by7CtrlSystem;
using Plugin.Media;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System.Collections.Generic;
using Xamarin.Forms;
using Xunit;

public class AppTests
{
    readonly CrossPermissions permissions = new CrossPermissions();

    // Each test starts from a fresh phone.
    public AppTests()
    {
        // Both Current properties are static, and xUnit builds a new instance for each test, so no
        // statuses or replies carry over.
        CrossPermissions.Current = permissions;
        CrossMedia.Current = new CrossMedia();
    }

    [Fact]
    public void StartShowsThePortal()
    {
        var page = Assert.IsType<MainPage>(new Phone().Start().MainPage);
        var source = Assert.IsType<UrlWebViewSource>(page.FindByName<WebView>("webviewhsf").Source);
        Assert.Equal("https://portal.example", source.Url);
    }

    /// <summary>
    /// Start returns only after its queue is drained, so this list holds every alert.
    /// </summary>
    static List<string> StartAlerts()
    {
        var phone = new Phone();
        phone.Start();
        return phone.Alerts;
    }

    [Fact]
    public void BothGrantedInitializesMediaWithoutAsking()
    {
        permissions.Statuses[Permission.Camera] = permissions.Statuses[Permission.Storage] = PermissionStatus.Granted;
        // If the app asked, these Denied replies would raise alerts. An empty list therefore shows
        // it never asked.
        permissions.Replies[Permission.Camera] = permissions.Replies[Permission.Storage] = PermissionStatus.Denied;
        Assert.Empty(StartAlerts());
        Assert.True(CrossMedia.Current.IsInitialized);
    }

    [Fact]
    public void MissingPermissionAsksCameraThenStorage()
    {
        permissions.Statuses[Permission.Camera] = PermissionStatus.Granted;
        permissions.Replies[Permission.Camera] = PermissionStatus.Denied;
        permissions.Replies[Permission.Storage] = PermissionStatus.Restricted;
        // Camera's Granted status is replaced by its Denied reply, and Storage's Restricted reply
        // comes second.
        Assert.Equal(new[] { "Message: Permission Denied [OK]", "Message: Permission Restricted [OK]" }, StartAlerts());
        Assert.False(CrossMedia.Current.IsInitialized);
    }

    [Theory]
    [InlineData(PermissionStatus.Granted, null)]
    [InlineData(PermissionStatus.Denied, "Permission Denied")]
    [InlineData(PermissionStatus.Disabled, "Permission Disabled")]
    [InlineData(PermissionStatus.Restricted, "Permission Restricted")]
    [InlineData(PermissionStatus.Unknown, "Permission Unknown")]
    public void CameraReplyGivesItsText(PermissionStatus reply, string text)
    {
        // No statuses are set, so both read Unknown and the app asks. A Granted reply gives no
        // alert.
        permissions.Replies[Permission.Camera] = reply;
        permissions.Replies[Permission.Storage] = PermissionStatus.Granted;
        Assert.Equal(text == null ? new string[0] : new[] { $"Message: {text} [OK]" }, StartAlerts());
    }

    [Fact]
    public void NoAnswerKeepsEachPermissionsOwnStatus()
    {
        // With no replies, the request answers nothing, and each alert shows the status held
        // before asking.
        permissions.Statuses[Permission.Camera] = PermissionStatus.Denied;
        permissions.Statuses[Permission.Storage] = PermissionStatus.Disabled;
        Assert.Equal(new[] { "Message: Permission Denied [OK]", "Message: Permission Disabled [OK]" }, StartAlerts());
    }
}
