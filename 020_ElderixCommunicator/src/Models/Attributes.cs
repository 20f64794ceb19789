/*
 * A string list with a data contract that serializes each entry as an Attribute element; the
 * second constructor copies another instance's entries.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Elderix.Communicator.Models
{
	[CollectionDataContract(Name = "Attributes", Namespace = "http://www.ucs-model.example/ucs/ws/model",ItemName = "Attribute")]
	public class Attributes : List<string>
	{
        public Attributes() {}

	    public Attributes(Attributes attributes) : base(attributes)
	    { }
	}
}
