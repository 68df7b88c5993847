/*
 * Checks that loading the plug-in patches the console so emote commands are refused while others
 * still run. The static constructor calls Awake once and keeps its output, and each test runs one
 * command on a new Terminal and inspects what reached standard output.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace FastAttackFixer.Tests
{
    public class FastAttackFixerTests
    {
        // The plug-in is loaded once, as the loader does; its patch lasts for the whole process.
        private static readonly string loaded;

        static FastAttackFixerTests()
        {
            var plugin = new FastAttackFixer();
            loaded = Capture(() => plugin.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(plugin, null));
        }

        /// <summary>
        /// Swaps standard output for a buffer and restores it in finally, so an action that throws
        /// can't leave later output captured.
        /// </summary>
        private static string Capture(Action action)
        {
            var output = new StringWriter();
            var previous = Console.Out;
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(previous);
            }
            return output.ToString();
        }

        private static string Run(string text)
        {
            return Capture(() => new Terminal().TryRunCommand(text));
        }

        [Fact]
        public void LoadAppliesThePatch()
        {
            Assert.Contains("[Info   :FastAttackFixer] Plugin FastAttackFixer 1.0.1 loaded!", loaded);
            // "sit" is refused by the patch, while "help" shows that other commands still reach
            // the original method.
            Assert.DoesNotContain("ran:", Run("sit"));
            Assert.Contains("ran: help", Run("help"));
        }

        [Theory]
        [InlineData("Dance now")]
        [InlineData("BLOWKISS")]
        public void EmotesAreBannedInAnyCaseAndWithArguments(string text)
        {
            var output = Run(text);
            Assert.Contains("command banned: " + text, output);
            Assert.DoesNotContain("ran:", output);
        }

        [Theory]
        [InlineData("sitting")]
        [InlineData("")]
        [InlineData(" sit")]
        public void OtherCommandsRunUnchanged(string text)
        {
            var output = Run(text);
            // Appending the newline pins the exact command, so the empty case can't pass on any
            // "ran: " line.
            Assert.Contains("ran: " + text + Environment.NewLine, output);
            Assert.DoesNotContain("banned", output);
        }
    }
}
