// Stand-in for the game's console, which can't be had here: it only shows which commands ran.
using System;
using System.Runtime.CompilerServices;

public class Terminal
{
    // Harmony binds the prefix's parameters by these names; NoInlining keeps callers going
    // through the patched method.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TryRunCommand(string text, bool silentFail = false, bool skipAllowedCheck = false)
    {
        Console.WriteLine("ran: " + text);
    }
}
