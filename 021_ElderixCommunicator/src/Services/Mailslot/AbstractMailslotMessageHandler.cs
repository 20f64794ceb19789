using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace Elderix.Communicator.Services.Mailslot
{
	public abstract class AbstractMailslotMessageHandler : IMailslotMessageHandler
	{
		protected ClientCommandDispatcher dispatcher;

		protected abstract void ProcessCommand(IDictionary cmd);

		public abstract string MailslotName { get; }
		
		//Event handlers
		private void OnPerform(object sender, EventArgs e)
		{
			ProcessCommand(Unpack(dispatcher.Command));
		}

		/// <summary>
		/// Unpacks the command string (which is an IDictionary marshaled
		/// to a string representation) into an IDictionary object. 
		/// </summary>
		/// <param name="cmd"></param>
		/// <returns></returns>
		protected static IDictionary Unpack(string cmd)
		{
			IDictionary result = new MessageHash();
			if (string.IsNullOrEmpty(cmd))
				return result;

			String[] lines = Regex.Split(cmd, @"\r?\n");
			foreach (String line in lines)
			{
				// Greedy groups split at the last ": ", so "Token: a: b" gives key "Token: a".
				// Lines without ": " are skipped, and a repeated key keeps its last value.
				Match m = Regex.Match(line, @"^(.*): (.*)$");
				if (m.Success)
				{
					string k = m.Groups[1].Value;
					string v = m.Groups[2].Value;
					result[k] = v;
				}
			}
			return result;
		}

		protected static string ToLower(string s)
		{
			if (s != null)
				s = s.ToLower();
			return s;
		}

		/// <summary>
		/// Constructor. Creates the dispatcher for the mailslot named by MailslotName.
		/// </summary>
		protected AbstractMailslotMessageHandler()
		{
			// MailslotName is read here, before any derived constructor body runs, so overrides
			// must not rely on state set in that body.
			this.dispatcher = new ClientCommandDispatcher(this.MailslotName);
			this.dispatcher.Perform +=new EventHandler(this.OnPerform);
		}
		#region Class MessageHash

		/// <summary>
		/// Keys compare case-insensitively, so "command" and "Command" find the same entry.
		/// </summary>
		private class MessageHash : Hashtable
		{
			public MessageHash() : base(StringComparer.InvariantCultureIgnoreCase) {}
        }
        #endregion
        public void Shutdown()
        {
            if (this.dispatcher != null)
                this.dispatcher.Shutdown();
        }
    }
}
