/*
 * Logs in to a local UcsServer through WebServicesService and checks three outcomes. A good login
 * returns the account details and licensed features. A wrong password gives an
 * AuthenticationFailed WebServiceException. A wrong hot-desk PIN gives a ServerFault that wraps
 * the server's own fault. Both tests start a server on the same fixed address and dispose it at
 * the end of the using block, which frees the address for the next test.
 */
using System;
using System.ServiceModel;
using Elderix.Communicator.Models;
using WebServicesServer;
using Xunit;
using UcsErrorValue = Elderix.Communicator.WebServices.UCSWebService.ErrorValue;

namespace Elderix.Communicator.WebServices.Tests
{
    // WebServicesService with its host and credentials given (the application settings are not read), its clients
    // from the endpoints of app.config, against the stand-in UCS web service.
    public class WebServicesServiceTests
    {
        /// <summary>
        /// The service is handed only the host, so the port and path here are fixed rather than
        /// picked at run time.
        /// </summary>
        private static readonly Uri Address = new Uri("http://127.0.0.1:18471/ucs/ws/services/UCSService");

        [Fact]
        public void LogInGivesTheAccountAndItsLicensedFeaturesAndAWrongPasswordIsRefused()
        {
            using (var server = new UcsServer())
            {
                // The trailing strings are the account's licensed features, and Login returns them
                // in this order in Features.
                server.AddAccount("jdoe", "secret", new AccountInfo { accountId = "17", displayName = "John Doe", deskPhone = "2001", extensionLength = 5 }, "SoftPhone", "Chat");
                server.Start(Address);

                var service = new WebServicesService(null, null, "127.0.0.1", "jdoe", "secret");
                var profile = service.Login("desktop");
                Assert.Equal("John Doe", profile.AccountInfo.DisplayName);
                Assert.Equal("2001", profile.AccountInfo.DeskPhone);
                Assert.Equal(5, profile.AccountInfo.ExtensionLength);
                Assert.Equal(new[] { "SoftPhone", "Chat" }, profile.Features);
                Assert.True(service.AreCredentialsValid);

                var refused = new WebServicesService(null, null, "127.0.0.1", "jdoe", "wrong");
                // TestCredentials reports the refusal as false, while Login turns the same refusal
                // into an exception.
                Assert.False(refused.TestCredentials());
                var error = Assert.Throws<WebServiceException>(() => refused.Login("desktop"));
                Assert.Equal(WebServiceExceptionType.AuthenticationFailed, error.ExceptionType);
            }
        }

        [Fact]
        public void HotDeskLogInWithAWrongPinRaisesTheServersFaultInside()
        {
            using (var server = new UcsServer())
            {
                server.AddAccount("jdoe", "secret", new AccountInfo { accountId = "17" });
                server.AddHotDeskUser("3001", "1234");
                server.Start(Address);
                var service = new WebServicesService(null, null, "127.0.0.1", "jdoe", "secret");

                var error = Assert.Throws<WebServiceException>(() => service.HotDeskLogin("3001", "9999", "30"));
                Assert.Equal(WebServiceExceptionType.ServerFault, error.ExceptionType);
                // InnerException is the WCF FaultException, and its detail carries the message the
                // server sent. This keeps the server's own error reachable.
                Assert.Equal("Bad Pin", Assert.IsType<FaultException<UcsErrorValue>>(error.InnerException).Detail.message.message);

                // The correct PIN then succeeds on the same service instance, so the earlier
                // server fault leaves the service usable.
                service.HotDeskLogin("3001", "1234", "30");
            }
        }
    }
}
