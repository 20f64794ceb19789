/*
 * Mirrors a Selector's selection changes into a bound IList: each SelectionChanged removes the
 * removed items from the list and adds the added ones it lacks. The list is read from the attached
 * property on every event, so binding another list sends the next changes there.
 */
namespace Elderix.Windows.Behaviors
{
    using System.Collections;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// Keeps a view model's list in step with the selected items of a ListBox or DataGrid, whose
    /// SelectedItems cannot be bound: behaviors:SelectedItemsBehavior.SelectedItems="{Binding SelectedCalls}".
    /// </summary>
    public static class SelectedItemsBehavior
    {
        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.RegisterAttached(
            "SelectedItems", typeof(IList), typeof(SelectedItemsBehavior), new PropertyMetadata(null, OnSelectedItemsChanged));

        public static IList GetSelectedItems(DependencyObject element)
        {
            return (IList)element.GetValue(SelectedItemsProperty);
        }

        public static void SetSelectedItems(DependencyObject element, IList value)
        {
            element.SetValue(SelectedItemsProperty, value);
        }

        private static void OnSelectedItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var selector = d as Selector;
            if (selector == null)
            {
                return;
            }

            // Unsubscribing first keeps one handler when the bound list is swapped, and none when
            // it becomes null.
            selector.SelectionChanged -= HandleSelectionChanged;
            if (e.NewValue != null)
            {
                selector.SelectionChanged += HandleSelectionChanged;
            }
        }

        private static void HandleSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var list = GetSelectedItems((DependencyObject)sender);
            if (list == null)
            {
                return;
            }

            // Removals come first, so an item both removed and added in one change ends up in the
            // list.
            foreach (var item in e.RemovedItems)
            {
                list.Remove(item);
            }

            foreach (var item in e.AddedItems)
            {
                // The Contains check keeps an item that the view model already put in the list
                // from appearing twice.
                if (!list.Contains(item))
                {
                    list.Add(item);
                }
            }
        }
    }
}
