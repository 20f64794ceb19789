namespace Elderix.Communicator.WebServices.VidyoPortalGuestService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class VidyoPortalGuestServicePortTypeClient : System.ServiceModel.ClientBase<VidyoPortalGuestServicePortType>, VidyoPortalGuestServicePortType {
        
        public VidyoPortalGuestServicePortTypeClient() {
        }
        
        public VidyoPortalGuestServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public VidyoPortalGuestServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public VidyoPortalGuestServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public VidyoPortalGuestServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public logInAsGuestResponse1 logInAsGuest(logInAsGuestRequest1 request) {
            return base.Channel.logInAsGuest(request);
        }
        
        public linkEndpointToGuestResponse1 linkEndpointToGuest(linkEndpointToGuestRequest1 request) {
            return base.Channel.linkEndpointToGuest(request);
        }
        
        public guestJoinConferenceResponse1 guestJoinConference(guestJoinConferenceRequest1 request) {
            return base.Channel.guestJoinConference(request);
        }
        
        public getPortalVersionResponse1 getPortalVersion(getPortalVersionRequest request) {
            return base.Channel.getPortalVersion(request);
        }
        
        public getClientVersionResponse getClientVersion(getClientVersionRequest request) {
            return base.Channel.getClientVersion(request);
        }
        
        public getPortalFeaturesResponse getPortalFeatures(getPortalFeaturesRequest request) {
            return base.Channel.getPortalFeatures(request);
        }
    }
}
