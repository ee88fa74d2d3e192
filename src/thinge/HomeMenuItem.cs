namespace ELBETOR.thinge
{
    public enum MenuItemType
    {
        Home,
        checkwater,
        reference,
        enunviewer,
        settingpage,
        menu
    }
    public class HomeMenuItem
    {
        public MenuItemType Id { get; set; }

        public string Title { get; set; }
    }
}
