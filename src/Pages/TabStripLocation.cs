/*
 * Where the tab strip sits; Top is zero and so the default.
 */
namespace MyParts.Pages
{
    public enum TabStripLocation
    { 
        Top,
        Left,
        Right,
    }
}
