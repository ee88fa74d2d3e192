/*
 * Declares an Entry subclass that adds no members of its own.
 */
using Xamarin.Forms;

namespace ELBETOR
{
    public class EntryWithCustomKeyboard : Entry
    {
    }
}
