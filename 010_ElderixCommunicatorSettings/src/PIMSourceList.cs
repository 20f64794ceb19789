using System;
using System.Collections.Generic;

namespace Elderix.Communicator.Settings
{
    /// <summary>
    /// The saved PIM view sources, stored in the user settings as XML.
    /// </summary>
    [Serializable]
    public class PIMSourceList : List<PIMViewSourceData>
    {
    }
}
