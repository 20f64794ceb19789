/*
 * A menu item that, when it heads a submenu, also acts like a plain clickable item: releasing the
 * left mouse button on it runs its click and closes the context menu that contains it.
 */
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;

namespace Elderix.Windows.Controls
{
    public class SelectableMenuItemHeader : MenuItem
    {
        public SelectableMenuItemHeader()
        {
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);

            // Only submenu headers get this treatment; OnClick raises Click and runs Command for
            // the header.
            if (this.Role == MenuItemRole.SubmenuHeader)
            {
                this.OnClick();

                // Walks up through parent MenuItems until it reaches a ContextMenu, which it
                // closes, or any other kind of parent, which ends the walk; the cast in the step
                // runs only after the body has found a MenuItem.
                for (var parent = this.Parent; parent != null; parent = ((MenuItem) parent).Parent)
                {
                    if (parent is ContextMenu)
                    {
                        ((ContextMenu)parent).IsOpen = false;
                        break;
                    }
                    else if (!(parent is MenuItem))
                    {
                        break;
                    }
                }
            }
        }
    }
}
