namespace Elderix.Communicator.WebServices.OAuthService
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.ComponentModel;

    [MessageContract(WrapperName = "GetOauthParams", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetOauthParamsRequest
    {
        public GetOauthParamsRequest()
        {
        }
    }

    [MessageContract(WrapperName = "GetOauthParamsResponse", WrapperNamespace = "http://www.elderix.com/ucs/ws/model", IsWrapped = true)]
    [DebuggerStepThroughAttribute()]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetOauthParamsResponse
    {
        public GetOauthParamsResponse()
        {
        }
    }
}
