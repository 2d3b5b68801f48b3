// Stands in for the phone's platform, which does not run here: Xamarin.Forms' platform services, the
// main thread and the alert dialog. It starts the real App and runs its work to the end.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace _24by7CtrlSystem
{
    /// <summary>
    /// Phone serves as both the synchronization context that the App's awaits post to and the Forms
    /// platform services. Start installs it in both roles, so every continuation waits in one queue
    /// on the caller's thread.
    /// </summary>
    public class Phone : SynchronizationContext, IPlatformServices, ISystemResourcesProvider
    {
        /// <summary>
        /// These are continuations and main-thread actions, run first in, first out by Start's
        /// loop.
        /// </summary>
        readonly Queue<Action> work = new Queue<Action>();

        // Each alert shown, as "Title: Message [Cancel]".
        public List<string> Alerts { get; } = new List<string>();

        public App Start()
        {
            Device.PlatformServices = this;
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(this);
            // Recording the alert and completing it with false lets the app's awaiting
            // DisplayAlert call finish, as if the alert were dismissed, so the app's code goes on
            // to its next step.
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) =>
            {
                Alerts.Add($"{alert.Title}: {alert.Message} [{alert.Cancel}]");
                alert.SetResult(false);
            });
            // This is set before the App is built, so awaits started during construction post
            // their continuations to this queue rather than the thread pool.
            SetSynchronizationContext(this);
            var app = new App();
            // Forms holds alerts raised on a page until it is platform-enabled, so this releases
            // any alert the constructor already raised.
            app.MainPage.IsPlatformEnabled = true;
            // The loop also runs work that running items post in turn, such as the continuation
            // after each Task.Yield in the permission calls. It stops only once nothing is queued.
            while (work.Count > 0)
                work.Dequeue()();
            // Alerts raised after Start returns are not recorded.
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            return app;
        }

        /// <summary>
        /// Nothing runs at once; a callback waits until Start drains the queue.
        /// </summary>
        public override void Post(SendOrPostCallback callback, object state) => work.Enqueue(() => callback(state));

        public void BeginInvokeOnMainThread(Action action) => Post(_ => action(), null);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public IResourceDictionary GetSystemResources() => new ResourceDictionary();

        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

        public bool IsInvokeRequired => throw new NotImplementedException();
        public string RuntimePlatform => throw new NotImplementedException();
        public Ticker CreateTicker() => throw new NotImplementedException();
        public string GetHash(string input) => throw new NotImplementedException();
        public string GetMD5Hash(string input) => throw new NotImplementedException();
        public Color GetNamedColor(string name) => throw new NotImplementedException();
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => throw new NotImplementedException();
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotImplementedException();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotImplementedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotImplementedException();
        public void OpenUriAction(Uri uri) => throw new NotImplementedException();
        public void QuitApplication() => throw new NotImplementedException();
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotImplementedException();
    }
}
