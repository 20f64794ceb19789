/*
 * A collection data contract that serializes ForwardInfo items as a "ForwardList" whose elements
 * are named "forward".
 */
using System.Collections.Generic;
using System;
using System.Runtime.Serialization;

namespace Elderix.Communicator.Models
{
  [CollectionDataContract(
    Name = "ForwardList",
    Namespace = "http://www.elderix.com/ucs/ws/model",
    ItemName = "forward"
  )]

  [Serializable]
  public class ForwardList : List<ForwardInfo>
  {
  }
}
