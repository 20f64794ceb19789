/*
 * Contract for a disposable pool that accepts a callback together with its argument.
 */
using System;
using System.Threading;

namespace Elderix.Phone.Programming.Chameleon
{
    interface IThreadPool : IDisposable
    {
        bool QueueUserWorkItem( WaitCallback work, object obj );
    }
}
