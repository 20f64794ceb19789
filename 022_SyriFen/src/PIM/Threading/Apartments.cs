using System;

namespace SyriFen.PIM.Threading
{
    /// <summary>
    /// The thread context in which a source is opened and closed.
    /// </summary>
    public interface IApartment
    {
        /// <summary>
        /// Runs the action in the apartment and returns when it is done; its exceptions reach the
        /// caller.
        /// </summary>
        void Invoke(Action action);

        void Close();
    }

    /// <summary>
    /// Creates one apartment for each source that is opened.
    /// </summary>
    public interface IApartmentModel
    {
        IApartment Create(string name);
    }

    /// <summary>
    /// Apartments without a thread of their own: the action runs on the caller's thread.
    /// </summary>
    public class NeutralApartmentModel : IApartmentModel
    {
        public IApartment Create(string name)
        {
            return new NeutralApartment();
        }

        private class NeutralApartment : IApartment
        {
            public void Invoke(Action action)
            {
                action();
            }

            public void Close()
            {
            }
        }
    }
}
