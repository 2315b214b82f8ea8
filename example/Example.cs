#:project ../src/AssetStudio/UnityTraceListener/UnityTraceListener.csproj
// Plays a Unity script's part: adds the listener at start-up, then traces as a game would.
using System.Diagnostics;
using DorveRo.UnityTraceListener;

// Nothing traced before this line reaches the tracer.
Trace.Listeners.Add (new UnityTracer ());
Trace.TraceInformation ("Loaded {0} assets", 3);
Trace.TraceWarning ("Texture missing: hero.png");
Trace.TraceError ("Cannot open bundle");
Trace.WriteLine ("3 files", "Export");
// Has no category, so nothing is printed for it.
Trace.WriteLine ("no category");
