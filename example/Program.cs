// Plays the host's part: loads the plug-in as the mod loader does, then hands each line of
// standard input to the game's console until the input ends.
using System;
using System.Reflection;

var plugin = new FastAttackFixer.FastAttackFixer();
plugin.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plugin, null);
var terminal = new Terminal();
string line;
while ((line = Console.ReadLine()) != null)
{
    terminal.TryRunCommand(line);
}
