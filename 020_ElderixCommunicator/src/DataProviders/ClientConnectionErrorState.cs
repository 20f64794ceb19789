namespace Elderix.Communicator.DataProviders {
    /// <summary>
    /// Values are stored by position; adding members in the middle renumbers the later ones.
    /// </summary>
    public enum ClientConnectionErrorState {
        None,
        Authentication, //Probles with userName or password
        NoConnectivity, //Could not establish communication with server, but server has given an IP Address,
        Unknown,        //Some failure not yet identified, for instance, user type can not be determined
        DNSError,       //Could not resolve the server name
        IPUnrechable,    //Cant loga in, network is disconnected (IP Address can not be determined)
        NoNetworkConnection,
        LoginIdChanged,
        PasswordChanged,
        AccountInActive //user has purged/deleted or disabled
    }
}
