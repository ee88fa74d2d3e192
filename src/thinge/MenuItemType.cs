/*
 * Names the menu entries; each value's position sets its integer, so Home is 0.
 */
namespace ELBETOR.thinge
{
    public enum MenuItemType
    {
        Home,
        how,
        Settings,   
        pagenotification,
        SocialMedia,
        References,     
        About
    }
}
