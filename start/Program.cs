// Starts the app as the phone would: sets up the host, creates ELBETOR.App and prints the page shown.
using System;
using ELBETOR.Platform;
using Xamarin.Forms;

Host.Start();
var app = Host.Run();
var main = (FlyoutPage)app.MainPage;
Console.WriteLine("Shown: " + main.GetType().Name + " > " + ((NavigationPage)main.Detail).CurrentPage.GetType().Name);
Console.WriteLine("Press Enter to quit.");
Console.ReadLine();
