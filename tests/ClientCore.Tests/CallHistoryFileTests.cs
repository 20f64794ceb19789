/*
 * Writes a call log entry through the JSON gateway to a temporary file and reads it back as a list
 * of ICallLogEntry, checking that the Incoming call type survives.
 */
using System.Collections.Generic;
using System.IO;
using Elderix.Communicator.Gateways;
using Elderix.Communicator.Models;
using Xunit;

namespace ClientCore.Tests
{
    public class CallHistoryFileTests
    {
        [Fact]
        public void IncomingCallKeepsItsTypeInTheHistoryFile()
        {
            var gateway = new JsonSerializationGateway();
            string file = Path.GetTempFileName();
            gateway.SerializeObjectToFile(file, new List<ICallLogEntry> { new CallLogEntry { Id = "1", Type = CallType.Incoming } });

            var saved = gateway.DeserializeObjectFromFile<List<ICallLogEntry>>(file);
            // The file is deleted before the assertion, so a failed check leaves no temporary file
            // behind.
            File.Delete(file);

            Assert.Equal(CallType.Incoming, saved[0].Type);
        }
    }
}
