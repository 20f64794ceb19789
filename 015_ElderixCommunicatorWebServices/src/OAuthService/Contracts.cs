namespace Elderix.Communicator.WebServices.OAuthService
{
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ErrorValue", Namespace = "http://www.elderix.com/ucs/ws/error")]
    public partial class ErrorValue
    {
    }
}
