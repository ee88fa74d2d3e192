/*
 * The app's root page: a menu of the pages that exist, each shown inside its own NavigationPage so
 * it can push further pages. The sample page (HomeApp) is shown first and kept while the
 * others are made anew each time they are chosen.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ELBETOR.thinge;
using ELBETOR.VALVOTEC;
using Xamarin.Forms;

namespace ELBETOR
{
    public class MainPage : FlyoutPage
    {
        /// <summary>
        /// Built once for each MainPage and handed back by the default branch of NavigateFromMenu,
        /// so the same sample page instance, with whatever was typed into it, returns each time
        /// Home is chosen.
        /// </summary>
        readonly NavigationPage home = new NavigationPage(new HomeApp());

        public MainPage()
        {
            var menuItems = new List<HomeMenuItem>
            {
                new HomeMenuItem { Id = MenuItemType.Home, Title = "Home" },
                new HomeMenuItem { Id = MenuItemType.how, Title = "How to use" },
                new HomeMenuItem { Id = MenuItemType.Settings, Title = "Settings" },
                new HomeMenuItem { Id = MenuItemType.pagenotification, Title = "Notifications" },
                new HomeMenuItem { Id = MenuItemType.SocialMedia, Title = "Social media" },
                new HomeMenuItem { Id = MenuItemType.References, Title = "References" }
            };
            var menu = new ListView { ItemsSource = menuItems, ItemTemplate = new DataTemplate(typeof(TextCell)) };
            menu.ItemTemplate.SetBinding(TextCell.TextProperty, "Title");
            menu.ItemSelected += async (sender, e) =>
            {
                // ItemSelected also fires with null when the selection is cleared; no page is
                // built then.
                if (e.SelectedItem == null)
                    return;
                // NavigateFromMenu completes without suspending, so Detail has already been
                // replaced when this handler returns.
                await NavigateFromMenu((int)((HomeMenuItem)e.SelectedItem).Id);
            };
            // Xamarin.Forms throws if the page set as a FlyoutPage's Flyout has no Title.
            Flyout = new ContentPage { Title = "IWQG", Content = menu };
            Detail = home;
        }

        /// <summary>
        /// The five listed ids each get a new page in a new NavigationPage on every call, so their
        /// stacks and state start empty; Home and any other number fall to the default branch and
        /// get the one kept home page.
        /// </summary>
        public Task NavigateFromMenu(int id)
        {
            switch ((MenuItemType)id)
            {
                case MenuItemType.how:
                    Detail = new NavigationPage(new howtouse());
                    break;
                case MenuItemType.Settings:
                    Detail = new NavigationPage(new Settings());
                    break;
                case MenuItemType.pagenotification:
                    Detail = new NavigationPage(new pagenotification());
                    break;
                case MenuItemType.SocialMedia:
                    Detail = new NavigationPage(new SocialMedia());
                    break;
                case MenuItemType.References:
                    Detail = new NavigationPage(new References());
                    break;
                default:
                    Detail = home;
                    break;
            }
            // Closes the flyout so the chosen Detail is in view.
            IsPresented = false;
            // Nothing is awaited, so the returned task is already complete and callers may ignore
            // it.
            return Task.CompletedTask;
        }
    }
}
