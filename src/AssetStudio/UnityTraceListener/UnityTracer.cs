using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace DorveRo.UnityTraceListener {
	public class UnityTracer : TraceListener {
		/// <summary>
		/// Only event id 0 with these three types is recognised; anything else falls through to
		/// categoryParser.
		/// </summary>
		static readonly Regex priorityParser = new Regex (@"(Information|Warning|Error): 0 : (.*)", RegexOptions.Singleline);
		static readonly Regex categoryParser = new Regex (@"^([^:]+): (.*)", RegexOptions.Singleline);
		string header = "";

		public Action<string> OnTraceInformation { get; set; }
		public Action<string> OnTraceWarning { get; set; }
		public Action<string> OnTraceError { get; set; }
		public Action<string,string> OnTraceCategory { get; set; }

		/// <summary>
		/// Initializes a new UnityTraceListener instance that logs to Debug with the correct log levels.
		/// </summary>
		public UnityTracer ()
		{
			OnTraceInformation = (string message) => { UnityEngine.Debug.Log (message); };
			OnTraceWarning = (string message) => { UnityEngine.Debug.LogWarning (message); };
			OnTraceError = (string message) => { UnityEngine.Debug.LogError (message); };
            OnTraceCategory = (string category, string message) => { UnityEngine.Debug.Log (string.Format ("<b>{0}</b>:{1}", category, message)); };
        }

		/// <summary>
		/// Writes a message, with a new line, to the underlying Trace system.
		/// </summary>
		/// <param name="message">The message to write to the Trace system.</param>
		public override void WriteLine (string message)
		{
			// No newline is added; each call becomes its own log entry.
			Write (message);
		}

		/// <summary>
		/// Writes a message, without a new line, to the underlying Trace system.
		/// </summary>
		/// <param name="message">The message to write to the Trace system.</param>
		public override void Write (string message)
		{
			var match = priorityParser.Match (header + message);

			// TraceEvent writes a bare prefix such as "source Warning: 0 : " before the text, so
			// that prefix is held and joined with the next call's message.
			if (match.Success && match.Groups [2].Length == 0 && header.Length == 0)
			{
				header = message;
				return;
			}
			// Cleared before dispatch so a held prefix applies to one message only.
			header = "";

			if (match.Success) 
			{
				var messageType = match.Groups [1].Value;
				var messageContent = match.Groups [2].Value;

				switch (messageType) 
				{
					case "Information":
						this.OnTraceInformation (messageContent);
						break;
					case "Warning":
						this.OnTraceWarning (messageContent);
						break;
					case "Error":
						this.OnTraceError (messageContent);
						break;
				}
			} 
			else 
			{
				// Matches the message alone; text without a "name: " prefix reaches no callback.
				match = categoryParser.Match (message);

				if (match.Success)
				{
					this.OnTraceCategory (match.Groups [1].Value, match.Groups [2].Value);
				}
			}
		}
	}
}
