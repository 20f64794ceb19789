/*
 * Moves docked child windows along with their parent by the parent's change of position. The child
 * list and the parent's last known position live in private attached properties on the parent; the
 * first AddChild creates both and subscribes to LocationChanged once, and each later move applies
 * the difference from the stored position to every child.
 */
namespace Elderix.Windows.Behaviors
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    /// <summary>
    /// Docks child windows to a parent window: a docked child keeps its offset from the parent
    /// and moves along when the parent moves.
    /// </summary>
    public static class SnapToBehavior
    {
        private static readonly DependencyProperty ChildrenProperty = DependencyProperty.RegisterAttached(
            "Children", typeof(List<Window>), typeof(SnapToBehavior));

        private static readonly DependencyProperty LastPositionProperty = DependencyProperty.RegisterAttached(
            "LastPosition", typeof(Point), typeof(SnapToBehavior));

        public static void AddChild(Window parent, Window child)
        {
            if (parent == null || child == null)
            {
                return;
            }

            var children = parent.GetValue(ChildrenProperty) as List<Window>;
            if (children == null)
            {
                children = new List<Window>();
                parent.SetValue(ChildrenProperty, children);
                // The starting position must be stored before the first move, since each move is
                // measured against it.
                parent.SetValue(LastPositionProperty, new Point(parent.Left, parent.Top));
                parent.LocationChanged += HandleParentLocationChanged;
            }

            if (!children.Contains(child))
            {
                children.Add(child);
                // A closed child leaves the list by itself, so later parent moves do not touch a
                // closed window.
                child.Closed += (sender, e) => RemoveChild(parent, child);
            }
        }

        public static void RemoveChild(Window parent, Window child)
        {
            var children = parent == null ? null : parent.GetValue(ChildrenProperty) as List<Window>;
            if (children != null)
            {
                children.Remove(child);
            }
        }

        public static bool IsChild(Window parent, Window child)
        {
            var children = parent == null ? null : parent.GetValue(ChildrenProperty) as List<Window>;
            return children != null && children.Contains(child);
        }

        private static void HandleParentLocationChanged(object sender, EventArgs e)
        {
            var parent = (Window)sender;
            // A minimized parent reports a far-off position; the children stay where they are and
            // the last normal position is kept for the restore.
            if (parent.WindowState == WindowState.Minimized || double.IsNaN(parent.Left) || double.IsNaN(parent.Top))
            {
                return;
            }

            // Only the change is applied, so a child the user moved keeps its new offset: with
            // last (100, 50) and the parent now at (130, 40), dx is 30 and dy is -10, and a child
            // at (400, 60) goes to (430, 50).
            var last = (Point)parent.GetValue(LastPositionProperty);
            double dx = parent.Left - last.X;
            double dy = parent.Top - last.Y;
            // The position is stored before the child check so the next move is measured from here
            // even when the list is missing.
            parent.SetValue(LastPositionProperty, new Point(parent.Left, parent.Top));

            var children = parent.GetValue(ChildrenProperty) as List<Window>;
            if (children == null || double.IsNaN(dx) || double.IsNaN(dy))
            {
                return;
            }

            foreach (var child in children)
            {
                child.Left += dx;
                child.Top += dy;
            }
        }
    }
}
