using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Interop;
using Elderix.Standard;
using Elderix.Windows.Interop;

namespace Elderix.Windows.Interactivity
{
    /// <summary>
    /// A behavior that is attached to an element through an attached property and, once the
    /// element sits in a native window, routes that window's messages to the handlers added with
    /// <see cref="AddHandler"/>.
    /// </summary>
    public abstract class NativeBehavior<T> : Behavior<T> where T : DependencyObject
    {
        private readonly Dictionary<WM, List<MessageHandler>> handlers = new Dictionary<WM, List<MessageHandler>>();
        private HwndSource source;

        /// <summary>
        /// Gets the handle of the window the associated object is shown in, or zero before that.
        /// </summary>
        public IntPtr WindowHandle
        {
            get { return this.source != null ? this.source.Handle : IntPtr.Zero; }
        }

        /// <summary>
        /// PropertyChangedCallback for the attached properties that hold a behavior: detaches the
        /// old value and attaches the new one to the element.
        /// </summary>
        protected static void OnBehaviorChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            if (args.OldValue is IAttachedObject oldBehavior)
            {
                oldBehavior.Detach();
            }

            if (args.NewValue is IAttachedObject newBehavior)
            {
                newBehavior.Attach(dependencyObject);
            }
        }

        /// <inheritdoc />
        protected override void OnAttached()
        {
            base.OnAttached();
            if (this.AssociatedObject is IInputElement element)
            {
                PresentationSource.AddSourceChangedHandler(element, this.OnSourceChanged);
            }

            this.HookWindow(PresentationSource.FromDependencyObject(this.AssociatedObject) as HwndSource);
        }

        /// <inheritdoc />
        protected override void OnDetaching()
        {
            if (this.AssociatedObject is IInputElement element)
            {
                PresentationSource.RemoveSourceChangedHandler(element, this.OnSourceChanged);
            }

            this.HookWindow(null);
            base.OnDetaching();
        }

        /// <summary>
        /// Called once the window handle is known and the message hook is in place.
        /// </summary>
        protected virtual void OnWindowHooked()
        {
        }

        /// <summary>
        /// Adds a handler for a window message.
        /// </summary>
        protected void AddHandler(WM message, MessageHandler handler)
        {
            List<MessageHandler> list;
            if (!this.handlers.TryGetValue(message, out list))
            {
                list = new List<MessageHandler>();
                this.handlers.Add(message, list);
            }

            list.Add(handler);
        }

        /// <summary>
        /// Removes a handler added with <see cref="AddHandler"/>.
        /// </summary>
        protected void RemoveHandler(WM message, MessageHandler handler)
        {
            List<MessageHandler> list;
            if (this.handlers.TryGetValue(message, out list))
            {
                list.Remove(handler);
            }
        }

        private void OnSourceChanged(object sender, SourceChangedEventArgs e)
        {
            this.HookWindow(e.NewSource as HwndSource);
        }

        private void HookWindow(HwndSource newSource)
        {
            if (newSource == this.source)
            {
                return;
            }

            if (this.source != null)
            {
                this.source.RemoveHook(this.WndProc);
            }

            this.source = newSource;
            if (this.source != null)
            {
                this.source.AddHook(this.WndProc);
                this.OnWindowHooked();
            }
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            List<MessageHandler> list;
            if (this.handlers.TryGetValue((WM)msg, out list))
            {
                foreach (var handler in list.ToArray())
                {
                    IntPtr result = handler(wParam, lParam, ref handled);
                    if (handled)
                    {
                        return result;
                    }
                }
            }

            return IntPtr.Zero;
        }
    }
}
