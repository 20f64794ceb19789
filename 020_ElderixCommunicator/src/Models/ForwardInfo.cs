/*
 * A data-contract type named "Forward" with a required forwarding type, number and destination id,
 * serialized in member order. Unknown elements are kept in ExtensionData for round-trips.
 */
using System.Runtime.Serialization;
using System.ComponentModel;
using System;

namespace Elderix.Communicator.Models
{
  [DataContract(
    Name = "Forward",
    Namespace = "http://www.elderix.com/ucs/ws/model"
  )]

  [Serializable]
  public class ForwardInfo : IExtensibleDataObject
  {
    /// <summary>
    /// Excluded from binary serialization, so extension data survives only data-contract
    /// round-trips.
    /// </summary>
    [NonSerialized]
    private ExtensionDataObject extensionDataField;

    [Browsable(false)]
    public ExtensionDataObject ExtensionData
    {
      get { return this.extensionDataField; }
      set { this.extensionDataField = value; }
    }

    [DataMember(
      IsRequired = true,
      Name = "type"
    )]
    public ForwardType Type
    {
      get; set;
    }

    /// <summary>
    /// With EmitDefaultValue false, a null number is left out of the output instead of written as
    /// empty.
    /// </summary>
    [DataMember(
      IsRequired = true,
      EmitDefaultValue = false,
      Order = 1,
      Name = "number"
    )]
    public string Number
    {
      get; set;
    }

    [DataMember(
     IsRequired = true,
     Order = 2,
     Name = "destinationId"
   )]
    public long DestinationId
    {
      get; set;
    }
  }
}
