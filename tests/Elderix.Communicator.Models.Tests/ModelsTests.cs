/*
 * Unit tests for model helpers that run without a UI. They check that credential encryption
 * round-trips, that account clones keep their settings, and that the thread-safe observable
 * collection adds, filters, removes and raises events. They also check contact lookup and copying,
 * call-event record parsing, and copying between call parties. Each test builds its objects inline
 * and shares no state with the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elderix.Communicator.Collections;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Models;
using Elderix.Communicator.Services;
using Xunit;

namespace Elderix.Communicator.Models.Tests
{
    public class ModelsTests
    {
        [Fact]
        public void StoredCredentialsAreEncryptedAndDecrypted()
        {
            var service = new EncryptionService();
            // Non-ASCII characters and a length above one 8-byte DES block test both the text
            // encoding and the handling of more than one block.
            const string password = "pässwörd with more than one DES block";

            var stored = service.Encrypt(password);

            Assert.NotEqual(password, stored);
            // A separate instance produces the same output, so the ciphertext doesn't depend on
            // the instance.
            Assert.Equal(stored, new EncryptionService().Encrypt(password));
            Assert.Equal(password, new EncryptionService().Decrypt(stored));
            // Encrypting null and decrypting an empty string are both expected to yield an empty
            // string rather than throw.
            Assert.Equal(string.Empty, service.Decrypt(service.Encrypt(null)));
            Assert.Equal(string.Empty, service.Decrypt(string.Empty));
        }

        [Fact]
        public void ClonedAccountKeepsItsSettings()
        {
            var account = new ClientAccountInfo { SipTLSValidateCert = true, IsVidyoServiceEnabled = true, VidyoPortalURL = "https://vidyo.example.com", PbxPNI = "7", E911Warning = true };

            var clone = (ClientAccountInfo)account.Clone();

            Assert.True(clone.SipTLSValidateCert);
            Assert.True(clone.IsVidyoServiceEnabled);
            Assert.Equal("https://vidyo.example.com", clone.VidyoPortalURL);
            Assert.Equal("7", clone.PbxPNI);
            Assert.True(clone.E911Warning);
        }

        [Fact]
        public void CollectionAddsFindsAndRemoves()
        {
            var collection = new ThreadSafeObservableCollection<string>(new[] { "alpha" });
            var changes = new List<string>();
            collection.CollectionChanged += (s, e) => changes.Add(e.Action.ToString());

            collection.Add("beta");
            collection.AddRange(new[] { "gamma", "delta" });

            Assert.Equal(new[] { "alpha", "beta", "gamma", "delta" }, collection);
            Assert.Equal("gamma", collection.ThreadSafeFirstOrDefault(s => s.StartsWith("g")));
            // Worked example: alpha and delta end in "a" with length 5. Beta has length 4, and
            // gamma is excluded by name.
            Assert.Equal(new[] { "alpha", "delta" }, collection.ThreadSafeWhere(s => s.EndsWith("a") && s.Length > 4 && s != "gamma"));
            // Worked example: alpha and delta contain "l", and beta is named, so 3 items are
            // removed and only gamma is left.
            Assert.Equal(3, collection.RemoveAll(s => s.Contains("l") || s == "beta"));
            Assert.Equal(new[] { "gamma" }, collection);
            // The constructor's item raises no event. Add raises one, and AddRange raises one per
            // item, which gives three Adds, followed by one Remove per removed item.
            Assert.Equal("Add Add Add Remove Remove Remove", string.Join(" ", changes));

            var seen = new List<string>();
            // ForEach must let the callback remove the current item without stopping enumeration.
            collection.ForEach(item => { seen.Add(item); collection.Remove(item); });
            Assert.Equal(new[] { "gamma" }, seen);
            Assert.Empty(collection);
        }

        [Fact]
        public void ContactsMatchOnNamesNumbersAndAddresses()
        {
            var ann = new Contact("1", "Ann", "Lee", string.Empty, "1 Main St", "Acme") { UUID = "u1" };
            ann.Phones.Add(new Phone("Work", "+1 555 0100"));
            ann.Emails.Add(new Email("Work", "ann@example.com"));
            ann.SearchableAttributes.Add(new SearchableAttributes { AttributeName = "Department", AttributeValue = "Sales" });
            ann.Messengers.Add(new ContactPresence("Work", "ann.l", PresenceProvider.Communicator));
            ann.SetDefaultMessenger(new ContactPresence("Home", "ANN.LEE", PresenceProvider.Communicator));
            // The test expects the default login to stay "ANN.LEE" and the count to be 2. So the
            // second call, differing only in letter case, neither adds a messenger nor replaces
            // the default.
            ann.SetDefaultMessenger(new ContactPresence("Work", "ann.lee", PresenceProvider.Communicator));
            var bob = new Contact("Bob", "Stone") { UUID = "u2" };
            bob.Phones.Add(new Phone("Mobile", "+1 555 0199"));
            var contacts = new ThreadSafeObservableCollection<IContact>(new IContact[] { ann, bob });

            Assert.Same(bob, contacts.FindFirst(c => c.LastName == "Stone"));
            Assert.Same(ann, contacts.FindFirst(c => c.Phones.Any(p => p.Number == "+1 555 0100")));
            Assert.Same(ann, contacts.FindFirst(c => c.Emails.Any(e => e.EmailAddress == "ann@example.com")));
            Assert.Same(ann, contacts.FindFirst(c => c.SearchableAttributes.Any(a => a.AttributeValue == "Sales")));
            Assert.Equal("ANN.LEE", ann.GetDefaultMessenger(PresenceProvider.Communicator).LoginName);
            Assert.Equal(2, ann.Messengers.Count);
            Assert.Null(ann.GetDefaultMessenger(PresenceProvider.Skype));

            // A copy is edited apart from the contact it was made from.
            var copy = new Contact(ann);
            copy.Phones[0].Number = "+1 555 0111";
            copy.Emails.Clear();
            Assert.Equal("Acme", copy.CompanyName);
            Assert.Equal("ANN.LEE", copy.GetDefaultMessenger(PresenceProvider.ElderixRAD).LoginName);
            Assert.NotSame(ann.GetDefaultMessenger(PresenceProvider.ElderixRAD), copy.GetDefaultMessenger(PresenceProvider.ElderixRAD));
            Assert.Equal("+1 555 0100", ann.Phones[0].Number);
            Assert.Single(ann.Emails);
        }

        [Fact]
        public void CallEventWithATransferFromRecordWithoutValueIsParsed()
        {
            // Records are separated by \x1e. The middle record has no "=value" part, so it must be
            // skipped, leaving TransferringFrom null, while the records on either side still
            // parse.
            var state = DeviceCallState.Parse("#PP2=CallDelivered\x1etransfrom\x1e#PP65=c7");

            Assert.Equal(DeviceCallEvent.CallDelivered, state.EventType);
            Assert.Equal("c7", state.ID);
            Assert.Null(state.TransferringFrom);
        }

        [Fact]
        public void PartyWithoutNumberTakesTheNumberItIsCopiedFrom()
        {
            var party = new DeviceCallParty();

            // A party with no number takes the number and name of the party it copies from. The
            // contact-resolved flag stays false.
            party.CopyPropertiesFrom(new DeviceCallParty("2001", "Ann"));

            Assert.Equal("2001", party.Number);
            Assert.Equal("Ann", party.Name);
            Assert.False(party.IsContactResolved);
        }
    }
}
