/*
 * Checks that a UnityTracer turns Trace calls into console lines, or passes them to its own
 * handlers. Traced captures standard output, registers the tracer, runs the calls, then undoes
 * both and returns what was printed.
 */
using System;
using System.Diagnostics;
using System.IO;
using DorveRo.UnityTraceListener;
using Xunit;

public class UnityTracerTests
{
	static string Traced (UnityTracer tracer, Action trace)
	{
		var console = new StringWriter ();
		var output = Console.Out;
		Console.SetOut (console);
		Trace.Listeners.Add (tracer);
		try
		{
			trace ();
		}
		finally
		{
			// Undoing both in finally keeps a throwing trace from leaving the shared static
			// Trace.Listeners and Console.Out changed for later tests.
			Trace.Listeners.Remove (tracer);
			Console.SetOut (output);
		}
		return console.ToString ();
	}

	[Fact]
	public void LevelledTraceReachesMatchingLog ()
	{
		Assert.Equal ("Log: Loaded 3 assets\nWarning: Texture missing: hero.png\nError: Cannot open bundle\n", Traced (new UnityTracer (), () =>
		{
			Trace.TraceInformation ("Loaded {0} assets", 3);
			Trace.TraceWarning ("Texture missing: hero.png");
			Trace.TraceError ("Cannot open bundle");
		}));
	}

	[Fact]
	public void CategorisedLineReachesLogAndPlainLineIsSkipped ()
	{
		// Only the categorised line is expected, so the uncategorised WriteLine prints nothing.
		Assert.Equal ("Log: <b>Export</b>:3 files\nin bundle\n", Traced (new UnityTracer (), () =>
		{
			Trace.WriteLine ("3 files\nin bundle", "Export");
			Trace.WriteLine ("no category");
		}));
	}

	[Fact]
	public void OwnHandlersGetParsedMessagesInsteadOfConsole ()
	{
		var got = "";
		var tracer = new UnityTracer ();
		tracer.OnTraceError = message => got += message + "|";
		tracer.OnTraceCategory = (category, message) => got += category + "=" + message;
		// Empty output shows the set handlers replace console logging.
		Assert.Equal ("", Traced (tracer, () =>
		{
			Trace.TraceError ("Cannot open\nbundle");
			Trace.WriteLine ("3 files", "Export");
		}));
		Assert.Equal ("Cannot open\nbundle|Export=3 files", got);
	}
}
