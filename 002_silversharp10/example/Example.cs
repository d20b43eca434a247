// Starts the SilverScreen engine in demo mode, sends it a few commands and prints what it answers.
using System;
using SilverSharp;

static class Example
{
    static int Main()
    {
        // Subscribing before StartUp lets this handler print any message the engine sends while it
        // starts.
        Events.QMessage += (message, foreground, background) => Console.WriteLine("engine says: {0} ({1} on {2})", message, foreground, background);
        EngineApp.AllowDemoMode = true;
        if (!EngineApp.StartUp("silver.env"))
        {
            Console.WriteLine("the engine refused to start: {0}", EngineApp.ErrorMessage);
            // A nonzero exit code marks a failed start, unlike the 0 returned below.
            return 1;
        }
        SC.ss_command("create object box");
        // The same check runs before and after the purge, so the two printed values show its
        // effect.
        Console.WriteLine("is \\box an entity? {0}", SC.is_entity("\\box"));
        SC.ss_command("purge object \\box");
        Console.WriteLine("after purge: {0}", SC.is_entity("\\box"));
        Console.WriteLine("12.5208333 feet: {0}", SC.format_double(12.5208333, Notation.Architect, UnitsOfMeasure.Feet));
        SC.ss_command("note hello from SilverSharp10");
        // The engine is shut down before Main returns success.
        EngineApp.Exit();
        return 0;
    }
}
