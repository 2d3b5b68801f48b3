// Starts the app on the stand-in phone. Each argument Camera=Granted sets the status that the phone
// holds before the start; Camera:Denied sets the user's reply when the app asks.
using System;
using Plugin.Media;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Xamarin.Forms;

namespace _24by7CtrlSystem
{
    static class Program
    {
        static void Main(string[] args)
        {
            foreach (var arg in args)
            {
                var parts = arg.Split('=', ':');
                var permission = Enum.Parse<Permission>(parts[0]);
                var status = Enum.Parse<PermissionStatus>(parts[1]);
                var table = arg.Contains('=') ? CrossPermissions.Current.Statuses : CrossPermissions.Current.Replies;
                table[permission] = status;
            }
            var phone = new Phone();
            var page = phone.Start().MainPage;
            Console.WriteLine($"{page.GetType().Name}: {((UrlWebViewSource)page.FindByName<WebView>("webviewhsf").Source).Url}");
            phone.Alerts.ForEach(Console.WriteLine);
            Console.WriteLine($"Media initialized: {CrossMedia.Current.IsInitialized}");
        }
    }
}
