/*
 * Receives calls from a COM event source and forwards each event to its delegate, if one is set. A
 * provider sets one delegate and one Advise cookie on each helper.
 */
using System.Runtime.InteropServices;

namespace JalriRo
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IElderixNavigatorEvents_SinkHelper : IElderixNavigatorEvents
    {
        // Fields
        public IElderixNavigatorEvents_ErrorEventHandler m_ErrorDelegate;

        public IElderixNavigatorEvents_BankSwitchedEventHandler m_BankSwitchedDelegate;

        /// <summary>
        /// Advise cookie stored by the provider and later passed to Unadvise to end this
        /// subscription.
        /// </summary>
        public int m_dwCookie;

        // Public Methods
        public void Error(int a)
        {
            if (m_ErrorDelegate != null)
            {
                m_ErrorDelegate(a);
            }
        }

        public void BankSwitched(int a)
        {
            if (m_BankSwitchedDelegate != null)
            {
                m_BankSwitchedDelegate(a);
            }
        }

        internal IElderixNavigatorEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ErrorDelegate = null;
            m_BankSwitchedDelegate = null;
        }
    }
}
