/*
 * Keeps the event sinks that COM clients register for one outgoing interface, each keyed by a
 * random cookie handed back from Advise. Unadvise removes a sink by its cookie. Owners read
 * registered sinks through GetSink or GetLastSink to raise events themselves. EnumConnections
 * yields null and GetConnectionPointContainer throws.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Elderix.Communicator.OfficeIntegration
{
    internal class UCConnectionPoint : IConnectionPoint
    {
        #region IConnectionPoint Members

        int _cookie;
        private static Random ranGen = new Random();

        private Guid _riid;

        private Dictionary<int, object> _sinkInterfaces = new Dictionary<int, object>();

        public UCConnectionPoint(Guid riid)
        {
            _riid = riid;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            // Cookies come from a shared Random. If a cookie repeats, the indexer replaces the
            // earlier sink under that cookie instead of throwing.
            _cookie = ranGen.Next();
            _sinkInterfaces[_cookie] = pUnkSink;
            pdwCookie = _cookie;
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            ppEnum = null;
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = _riid;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            throw new NotImplementedException();
        }

        public void Unadvise(int dwCookie)
        {
            // Unknown cookies are ignored without error.
            if (_sinkInterfaces.ContainsKey(dwCookie) == true)
            {
                _sinkInterfaces.Remove(dwCookie);
            }
        }

        #endregion

        // provide an easy interface for control to find the associated _IContactEvents
        public object GetSink()
        {
            // Returns whichever sink the Dictionary enumerates first, which after removals need
            // not be the oldest one.
            if (this._sinkInterfaces.Count > 0)
            {
                foreach (var kvp in _sinkInterfaces)
                {
                    return kvp.Value;
                }
            }
            return null;
        }

        public object GetLastSink()
        {
            object sink = null;
            if ( this._sinkInterfaces.Count > 0)
            {
                // Walks all entries and keeps the last one enumerated; the result is null when no
                // sink is registered.
                foreach (var kvp in _sinkInterfaces)
                {
                    sink = kvp.Value;
                }
            }
            return sink;
        }
    }
}
