using Xamarin.Forms;

namespace _24by7CtrlSystem
{
    public partial class App : Application
    {
        public App ()
        {
            // Loads the XAML part of App before the main page is assigned.
            InitializeComponent();

            // Constructing MainPage starts the permission flow through its constructor.
            MainPage = new MainPage();
        }

        protected override void OnStart ()
        {
            // Handle when your app starts
        }

        protected override void OnSleep ()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume ()
        {
            // Handle when your app resumes
        }
    }
}
