/*
 * Drag and drop between WPF elements and view models, driven by attached properties. Setting
 * DragSource hooks the element's preview mouse events: a left press records the position and the
 * data context under the mouse, and a move past the system drag distance asks the IDragSource for
 * effects and data, runs DragDrop.DoDragDrop and reports the result back. Setting DropTarget turns
 * on AllowDrop and answers DragEnter, DragOver and Drop through the IDropTarget. DragSource<T>,
 * DropTarget<T> and MultiDropTarget adapt the two interfaces to typed callbacks and pass over
 * items of other types.
 */
namespace Elderix.Windows.Behaviors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// The side of a drag that a view model hands to its view: which effects a dragged item
    /// allows, the data it carries, and the feedback while it moves.
    /// </summary>
    public interface IDragSource
    {
        /// <summary>
        /// The content provider is the data context captured at mouse down; returning None stops
        /// the drag before GetData is asked.
        /// </summary>
        DragDropEffects GetSupportedEffects(object contentProvider);

        /// <summary>
        /// A null result also stops the drag; otherwise this object is what DoDragDrop carries to
        /// the drop target.
        /// </summary>
        object GetData(object contentProvider);

        /// <summary>
        /// Called repeatedly while the drag runs, through the source element's GiveFeedback event.
        /// </summary>
        void GiveFeedback(object contentProvider, GiveFeedbackEventArgs e);

        void QueryContinueDrag(object contentProvider, QueryContinueDragEventArgs e);

        /// <summary>
        /// Receives the effect that DoDragDrop returned once the drop finished or was cancelled.
        /// </summary>
        void DropCompleted(object contentProvider, DragDropEffects effects);
    }

    /// <summary>
    /// The side of a drop that a view model hands to its view.
    /// </summary>
    public interface IDropTarget
    {
        /// <summary>
        /// Called on every DragEnter and DragOver and again before Drop; the behavior intersects
        /// the result with the source's allowed effects.
        /// </summary>
        DragDropEffects GetDropEffects(IDataObject dataObject);

        void Drop(IDataObject dataObject, DragEventArgs e);
    }

    /// <summary>
    /// A drag source for items of type T; each step goes to a callback. Other items cannot be
    /// dragged.
    /// </summary>
    public class DragSource<T> : IDragSource where T : class
    {
        /// <summary>
        /// Any callback may be null: a null effects or data callback gives None or null, which
        /// keeps the drag from starting, and a null action is simply skipped.
        /// </summary>
        private readonly Func<T, DragDropEffects> getSupportedEffects;
        private readonly Func<T, object> getData;
        private readonly Action<T, GiveFeedbackEventArgs> giveFeedback;
        private readonly Action<T, QueryContinueDragEventArgs> queryContinueDrag;
        private readonly Action<T> dropCompleted;

        public DragSource(
            Func<T, DragDropEffects> getSupportedEffects,
            Func<T, object> getData,
            Action<T, GiveFeedbackEventArgs> giveFeedback,
            Action<T, QueryContinueDragEventArgs> queryContinueDrag,
            Action<T> dropCompleted)
        {
            this.getSupportedEffects = getSupportedEffects;
            this.getData = getData;
            this.giveFeedback = giveFeedback;
            this.queryContinueDrag = queryContinueDrag;
            this.dropCompleted = dropCompleted;
        }

        public DragDropEffects GetSupportedEffects(object contentProvider)
        {
            var item = contentProvider as T;
            // An item of another type, or null, gives None, so HandleMouseMove returns without
            // starting a drag.
            return item == null || this.getSupportedEffects == null ? DragDropEffects.None : this.getSupportedEffects(item);
        }

        public object GetData(object contentProvider)
        {
            var item = contentProvider as T;
            return item == null || this.getData == null ? null : this.getData(item);
        }

        public void GiveFeedback(object contentProvider, GiveFeedbackEventArgs e)
        {
            var item = contentProvider as T;
            if (item != null && this.giveFeedback != null)
            {
                this.giveFeedback(item, e);
            }
        }

        public void QueryContinueDrag(object contentProvider, QueryContinueDragEventArgs e)
        {
            var item = contentProvider as T;
            if (item != null && this.queryContinueDrag != null)
            {
                this.queryContinueDrag(item, e);
            }
        }

        public void DropCompleted(object contentProvider, DragDropEffects effects)
        {
            var item = contentProvider as T;
            if (item != null && this.dropCompleted != null)
            {
                this.dropCompleted(item);
            }
        }
    }

    /// <summary>
    /// A drag source whose data is the item itself, with every effect allowed.
    /// </summary>
    public class GenericDragSource<T> : DragSource<T> where T : class
    {
        /// <summary>
        /// The data handed to DoDragDrop is the item itself, so a DropTarget&lt;T&gt; of the same
        /// type can find it again among the data object's formats.
        /// </summary>
        public GenericDragSource()
            : base(item => DragDropEffects.All, item => item, null, null, null)
        {
        }
    }

    /// <summary>
    /// A drop target for data of type T; a target for IDataObject gets the data object itself
    /// (for example a drop from another program).
    /// </summary>
    public class DropTarget<T> : IDropTarget where T : class
    {
        private readonly Func<T, DragDropEffects> getDropEffects;
        private readonly Action<T, DragEventArgs> drop;

        public DropTarget(Func<T, DragDropEffects> getDropEffects, Action<T, DragEventArgs> drop)
        {
            this.getDropEffects = getDropEffects;
            this.drop = drop;
        }

        public DragDropEffects GetDropEffects(IDataObject dataObject)
        {
            var item = GetItem(dataObject);
            return item == null || this.getDropEffects == null ? DragDropEffects.None : this.getDropEffects(item);
        }

        public void Drop(IDataObject dataObject, DragEventArgs e)
        {
            var item = GetItem(dataObject);
            // The effects are checked again here, so the drop callback only runs when the target
            // still accepts the data; GetItem therefore runs twice per drop.
            if (item != null && this.drop != null && this.GetDropEffects(dataObject) != DragDropEffects.None)
            {
                this.drop(item, e);
            }
        }

        private static T GetItem(IDataObject dataObject)
        {
            if (dataObject == null)
            {
                return null;
            }

            // Lets a target typed as IDataObject, or as an interface the data object implements,
            // receive the data object itself.
            if (dataObject is T)
            {
                return (T)(object)dataObject;
            }

            // Formats are tried in the order the data object lists them, with autoConvert false so
            // only formats stored as they are appear; the first data that casts to T wins.
            foreach (var format in dataObject.GetFormats(false))
            {
                object data;
                try
                {
                    data = dataObject.GetData(format);
                }
                catch (Exception)
                {
                    // Formats from other programs may fail to render; they are not ours.
                    continue;
                }

                var item = data as T;
                if (item != null)
                {
                    return item;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Several drop targets behind one: the first that accepts the data takes the drop.
    /// </summary>
    public class MultiDropTarget : IDropTarget
    {
        /// <summary>
        /// Order of AddDropTarget is the priority order; null targets are not added.
        /// </summary>
        private readonly List<IDropTarget> dropTargets = new List<IDropTarget>();

        public void AddDropTarget(IDropTarget dropTarget)
        {
            if (dropTarget != null)
            {
                this.dropTargets.Add(dropTarget);
            }
        }

        public DragDropEffects GetDropEffects(IDataObject dataObject)
        {
            var target = this.FindTarget(dataObject);
            return target == null ? DragDropEffects.None : target.GetDropEffects(dataObject);
        }

        public void Drop(IDataObject dataObject, DragEventArgs e)
        {
            var target = this.FindTarget(dataObject);
            if (target != null)
            {
                target.Drop(dataObject, e);
            }
        }

        private IDropTarget FindTarget(IDataObject dataObject)
        {
            // Asks each target in turn, so for one drag event a target may be queried twice: here
            // and again by the caller that forwards to it.
            return this.dropTargets.FirstOrDefault(t => t.GetDropEffects(dataObject) != DragDropEffects.None);
        }
    }

    /// <summary>
    /// Attached properties that join an element to an IDragSource or IDropTarget:
    /// behaviors:DragDropBehavior.DragSource="{Binding ContentProviderDragSource}". The dragged
    /// item is the data context of the element under the mouse when the drag starts.
    /// </summary>
    public static class DragDropBehavior
    {
        public static readonly DependencyProperty DragSourceProperty = DependencyProperty.RegisterAttached(
            "DragSource", typeof(IDragSource), typeof(DragDropBehavior), new PropertyMetadata(null, OnDragSourceChanged));

        public static readonly DependencyProperty DropTargetProperty = DependencyProperty.RegisterAttached(
            "DropTarget", typeof(IDropTarget), typeof(DragDropBehavior), new PropertyMetadata(null, OnDropTargetChanged));

        private static readonly DependencyProperty DragStartProperty = DependencyProperty.RegisterAttached(
            "DragStart", typeof(Point?), typeof(DragDropBehavior));

        private static readonly DependencyProperty DragItemProperty = DependencyProperty.RegisterAttached(
            "DragItem", typeof(object), typeof(DragDropBehavior));

        public static IDragSource GetDragSource(DependencyObject element)
        {
            return (IDragSource)element.GetValue(DragSourceProperty);
        }

        public static void SetDragSource(DependencyObject element, IDragSource value)
        {
            element.SetValue(DragSourceProperty, value);
        }

        public static IDropTarget GetDropTarget(DependencyObject element)
        {
            return (IDropTarget)element.GetValue(DropTargetProperty);
        }

        public static void SetDropTarget(DependencyObject element, IDropTarget value)
        {
            element.SetValue(DropTargetProperty, value);
        }

        private static void OnDragSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as UIElement;
            if (element == null)
            {
                return;
            }

            // Removing the handlers first keeps a single subscription when the value changes from
            // one source to another, and leaves none when it becomes null.
            element.PreviewMouseLeftButtonDown -= HandleMouseDown;
            element.PreviewMouseMove -= HandleMouseMove;
            if (e.NewValue != null)
            {
                // Preview events are used so a press on a child control inside the element is
                // still seen before that control handles it; the press itself is not marked
                // handled.
                element.PreviewMouseLeftButtonDown += HandleMouseDown;
                element.PreviewMouseMove += HandleMouseMove;
            }
        }

        private static void OnDropTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as UIElement;
            if (element == null)
            {
                return;
            }

            element.DragEnter -= HandleDragOver;
            element.DragOver -= HandleDragOver;
            element.Drop -= HandleDrop;
            // AllowDrop follows whether a target is set, so without one WPF raises no drop events
            // on this element.
            element.AllowDrop = e.NewValue != null;
            if (e.NewValue != null)
            {
                // DragEnter shares the DragOver handler so the cursor shows the right effect from
                // the moment the drag enters.
                element.DragEnter += HandleDragOver;
                element.DragOver += HandleDragOver;
                element.Drop += HandleDrop;
            }
        }

        private static void HandleMouseDown(object sender, MouseButtonEventArgs e)
        {
            var element = (UIElement)sender;
            // OriginalSource is the innermost element under the mouse, whose data context is
            // usually the row item; when it is not a FrameworkElement the element's own data
            // context is used.
            var hit = e.OriginalSource as FrameworkElement;
            element.SetValue(DragStartProperty, e.GetPosition(element));
            element.SetValue(DragItemProperty, hit != null ? hit.DataContext : (element as FrameworkElement)?.DataContext);
        }

        private static void HandleMouseMove(object sender, MouseEventArgs e)
        {
            var element = (UIElement)sender;
            var start = (Point?)element.GetValue(DragStartProperty);
            // A move with the button up clears the start point, so only a press that begins on
            // this element can start a drag.
            if (e.LeftButton != MouseButtonState.Pressed || !start.HasValue)
            {
                element.ClearValue(DragStartProperty);
                return;
            }

            Vector moved = e.GetPosition(element) - start.Value;
            // The drag starts once either axis reaches the system minimum: with minimums of 4, a
            // move of (3, -2) returns here while (5, 0) goes on.
            if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance
                && Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
            {
                return;
            }

            // Cleared before the drag so that moves after DoDragDrop returns cannot start a second
            // drag from the same press.
            element.ClearValue(DragStartProperty);
            var source = GetDragSource(element);
            var item = element.GetValue(DragItemProperty);
            element.ClearValue(DragItemProperty);
            if (source == null || item == null)
            {
                return;
            }

            DragDropEffects effects = source.GetSupportedEffects(item);
            // GetData is asked only when some effect is allowed.
            object data = effects == DragDropEffects.None ? null : source.GetData(item);
            if (data == null)
            {
                return;
            }

            // WPF raises these events on the drag source element during DoDragDrop; the lambdas
            // carry the captured item to the view model.
            GiveFeedbackEventHandler feedback = (s, args) => source.GiveFeedback(item, args);
            QueryContinueDragEventHandler query = (s, args) => source.QueryContinueDrag(item, args);
            element.GiveFeedback += feedback;
            element.QueryContinueDrag += query;
            try
            {
                // DoDragDrop blocks until the drop completes or is cancelled, so the finally block
                // removes the handlers only after the whole drag and keeps them from piling up
                // over later drags.
                DragDropEffects result = DragDrop.DoDragDrop(element, data, effects);
                source.DropCompleted(item, result);
            }
            finally
            {
                element.GiveFeedback -= feedback;
                element.QueryContinueDrag -= query;
            }
        }

        private static void HandleDragOver(object sender, DragEventArgs e)
        {
            var target = GetDropTarget((DependencyObject)sender);
            // The effect shown is what both sides allow: a target returning Move | Copy against a
            // source allowing Copy gives Copy. The event is marked handled even when the result is
            // None.
            e.Effects = target == null ? DragDropEffects.None : target.GetDropEffects(e.Data) & e.AllowedEffects;
            e.Handled = true;
        }

        private static void HandleDrop(object sender, DragEventArgs e)
        {
            var target = GetDropTarget((DependencyObject)sender);
            // A drop this target refuses is left unhandled, so it bubbles on to an ancestor that
            // may have a drop target of its own.
            if (target != null && (target.GetDropEffects(e.Data) & e.AllowedEffects) != DragDropEffects.None)
            {
                target.Drop(e.Data, e);
                e.Handled = true;
            }
        }
    }
}
