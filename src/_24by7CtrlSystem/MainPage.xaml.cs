/*
 * Checks camera and storage permission when the page is built. If either is missing, it requests
 * both through AppPermission and shows an alert for each refusal; only if both were already
 * granted does it initialize the media plugin.
 */
using Plugin.Media;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.ComponentModel;
using Xamarin.Forms;
using by7CtrlSystem.ViewModel;

namespace _24by7CtrlSystem
{
    // Learn more about making custom code visible in the Xamarin.Forms previewer
    // by visiting https://aka.ms/xamarinforms-previewer
    [DesignTimeVisible(false)]

    public partial class MainPage : ContentPage
    {
        public MainPage()
        {

            InitializeComponent();

            // This call is not awaited (async void), so the constructor returns before the checks
            // and prompts finish.
            FunctionPermission();
        }

        private void WebView_Navigated(object sender, WebNavigatedEventArgs e)
        {

        }

        private void WebView_Navigating(object sender, WebNavigatingEventArgs e)
        {

        }

        

        public async void FunctionPermission()
        {

            var cameraStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
            var storageStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);




            // Either missing permission enters this branch, and then both requests run.
            if (cameraStatus != PermissionStatus.Granted || storageStatus != PermissionStatus.Granted)
            {

                AppPermission permission = new AppPermission();
                var cameraAccess = await permission.GetCameraAccess();

                if (!cameraAccess.Item2)
                {
                    await Application.Current.MainPage.DisplayAlert("Message", cameraAccess.Item1, "OK");
                }

                // This runs even when camera access was refused above.
                var storageAccess = await permission.GetStorageAccess();
                if (!storageAccess.Item2)
                {
                    await Application.Current.MainPage.DisplayAlert("Message", storageAccess.Item1, "OK");
                }
                
            }
            else if (cameraStatus == PermissionStatus.Granted && storageStatus == PermissionStatus.Granted)
            {
                // Reached only when both permissions were granted before any request, not after a
                // successful request above.
                await CrossMedia.Current.Initialize();
            }
        }
    }
}
