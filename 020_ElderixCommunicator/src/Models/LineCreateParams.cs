/*
 * A serializable holder of three public string fields, with no logic of its own.
 */
using System;

namespace Elderix.Communicator.Models
{

  [Serializable]
  public class LineCreateParams
  {
    public string LINE_DN;
    public string LINE_SWITCHIP;
    public string LINE_MONITOR;
  }
}
