/*
 * Checks that Events.RaiseAsync invokes every handler in a multicast delegate with the given
 * arguments. A CountdownEvent of two lets the test wait up to five seconds for both, and results
 * are compared as a sorted set so the order in which handlers ran does not matter.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using SyriFen.Search.Engine;
using Xunit;

namespace SyriFenSearchEngine.Tests
{
    public class EventsTests
    {
        [Fact]
        public void RaiseAsyncInvokesEachSubscribedHandlerWithItsArguments()
        {
            var calls = new ConcurrentBag<string>();
            var done = new CountdownEvent(2);
            Action<string, int> handler = (s, n) => { calls.Add("first " + s + n); done.Signal(); };
            handler += (s, n) => { calls.Add("second " + s + n); done.Signal(); };

            Events.RaiseAsync(handler, "x", 7);

            Assert.True(done.Wait(5000));
            Assert.Equal(new[] { "first x7", "second x7" }, new System.Collections.Generic.SortedSet<string>(calls));
        }
    }
}
