/*
 * Stand-in for the phone host: sets up Xamarin.Forms with the platform stand-in, registers the
 * device stand-ins, answers each DisplayAlert by printing it and taking its accept button, and
 * marks every page the app shows as ready so its alerts are sent.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ELBETOR.Platform
{
    public static class Host
    {
        public static void Start()
        {
            Device.PlatformServices = new PlatformServices();
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(new PlatformServices());
            DependencyService.RegisterSingleton<thinge.INotificationManager>(new NotificationManager());
            DependencyService.RegisterSingleton<Dependencies.INativeServices>(new NativeServices());
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Host), Page.AlertSignalName, (page, alert) =>
            {
                Console.WriteLine("Alert: " + alert.Title + ": " + alert.Message);
                alert.SetResult(true);
            });
        }

        public static App Run()
        {
            var app = new App();
            Enable(app);
            app.DescendantAdded += (sender, e) => Enable(e.Element);
            app.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    Enable(app.MainPage);
            };
            app.SendStart();
            return app;
        }

        static void Enable(Element element)
        {
            if (element is VisualElement visual)
                visual.IsPlatformEnabled = true;
            foreach (Element child in ((IElementController)element).LogicalChildren)
                Enable(child);
        }
    }
}
