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
			Trace.Listeners.Remove (tracer);
			Console.SetOut (output);
		}
		return console.ToString ();
	}

	[Fact]
	public void CategorisedLineReachesLogAndPlainLineIsSkipped ()
	{
		Assert.Equal ("Log: <b>Export</b>:3 files\n", Traced (new UnityTracer (), () =>
		{
			Trace.WriteLine ("3 files", "Export");
			Trace.WriteLine ("no category");
		}));
	}
}
