using _24by7CtrlSystem;
using Plugin.Media;
using Plugin.Permissions;
using Xamarin.Forms;
using Xunit;

public class AppTests
{
    // Each test starts from a fresh phone.
    public AppTests()
    {
        CrossPermissions.Current = new CrossPermissions();
        CrossMedia.Current = new CrossMedia();
    }

    [Fact]
    public void StartShowsThePortal()
    {
        var page = Assert.IsType<MainPage>(new Phone().Start().MainPage);
        var source = Assert.IsType<UrlWebViewSource>(page.FindByName<WebView>("webviewhsf").Source);
        Assert.Equal("https://portal.example", source.Url);
    }
}
