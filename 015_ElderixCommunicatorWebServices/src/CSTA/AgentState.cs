namespace Elderix.Communicator.WebServices.CSTA
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
    public enum AgentState
    {
        agentNotReady,
        agentNull,
        agentReady,
        agentBusy,
        agentWorkingAfterCall,
    }

    /// <summary>
    /// Illustrates the different conditions supported by the CSTA ETSI standard. 
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed4")]
    public enum AgentStateCondition
    {
        forcedPause,

        other,
    }

}
