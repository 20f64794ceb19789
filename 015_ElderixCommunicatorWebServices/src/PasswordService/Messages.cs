namespace Elderix.Communicator.WebServices.PasswordService
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.ComponentModel;

    [MessageContract(WrapperName = "ResetPassword", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ResetPasswordRequest
    {
        [MessageBodyMember(Namespace = "http://www.elderix.com/ucs/ws/model", Order = 0)]
        public string userName;

        public ResetPasswordRequest()
        {
        }
    }

    [MessageContract(WrapperName = "ResetPasswordResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ResetPasswordResponse
    {
        public ResetPasswordResponse()
        {
        }
    }
}
