/*
 * Holds a line's forwarding state, its ring count and five forward target strings, with a typed
 * copy. The strings start empty rather than null. Clone builds a new instance from the state and
 * copies every property; strings are immutable, so the copy shares no mutable data with the
 * source.
 */
using System;
using SyriFen.YA3;

namespace SyriFen.Telephony
{
    [Serializable]
    public class LineForwardInfo : ICloneable
    {
        private LineForwardState state;
        private int rings;
        private string busyExternal = "";
        private string busyInternal = "";
        private string naExternal = "";
        private string naInternal = "";
        private string unconditional = "";

        public LineForwardInfo()
        {
            State = LineForwardState.NoState;
        }

        /// <summary>
        /// Leaves rings at 0 and every target string empty; only the state differs from what the
        /// parameterless constructor gives.
        /// </summary>
        public LineForwardInfo(LineForwardState state)
        {
            this.state = state;
        }

        public LineForwardState State
        {
            get { return state; }
            set { state = value; }
        }

        public string BusyExternal
        {
            get { return busyExternal; }
            set { busyExternal = value; }
        }

        public string BusyInternal
        {
            get { return busyInternal; }
            set { busyInternal = value; }
        }

        public string NaExternal
        {
            get { return naExternal; }
            set { naExternal = value; }
        }

        public string NaInternal
        {
            get { return naInternal; }
            set { naInternal = value; }
        }
        public int Rings
        {
            get { return rings; }
            set { rings = value; }
        }

        public string Unconditional
        {
            get { return unconditional; }
            set { unconditional=value; }
        }

        public LineForwardInfo Clone()
        {
            return new LineForwardInfo(state){ BusyExternal=this.BusyExternal, BusyInternal=this.BusyInternal, NaExternal=this.NaExternal, NaInternal=this.NaInternal, 
            Unconditional = this.Unconditional, Rings = this.Rings };
        }

        /// <summary>
        /// An explicit ICloneable implementation that forwards to the typed Clone, so callers
        /// holding a LineForwardInfo get the typed result without a cast.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }

    }
}
