/*
 * A BepInEx plugin that applies its Harmony patches on load, adding a prefix to
 * Terminal.TryRunCommand that blocks a fixed list of emote commands. The prefix takes the first
 * space-separated word and lowercases it. It returns false on a match, so Harmony skips the
 * original method, and true otherwise, so the command runs normally.
 */
using BepInEx;
using BepInEx.Logging;
using HarmonyLib;
using System;

namespace FastAttackFixer
{
    [BepInPlugin(PluginGuid, PluginName, PluginVersion)]
    public class FastAttackFixer : BaseUnityPlugin
    {
        private const string PluginGuid = "com.privaria.valheim.FastAttackFixer";
        private const string PluginName = "FastAttackFixer";
        private const string PluginVersion = "1.0.1";

        //使用Harmony时 必须要创建一个Harmony实例，这个id必须要唯一
        private readonly Harmony harmony = new Harmony(PluginGuid);

        private void Awake()
        {
            // PatchAll finds the nested class through its HarmonyPatch attribute; without this
            // call the prefix never runs.
            harmony.PatchAll();
            Logger.LogInfo($"Plugin {PluginName} {PluginVersion} loaded!");
        }

        //声明类
        [HarmonyPatch(typeof(Terminal), "TryRunCommand")]//标注要修改的目标类的方法
        private class FastAttackFixerPatch
        {
            //指定这是个方法前置方法
            [HarmonyPrefix]
            private static bool DoPatch(
                string text,
                bool silentFail = false,
                bool skipAllowedCheck = false
            )
            {
                Logger.LogDebug("command: " + text);
                // Input with a leading space gives an empty first word, which the check below lets
                // through unchanged.
                string[] parameters = text.Split(' ');
                if (parameters.Length == 0)
                {
                    return true;
                }
                // Only the first word is compared, so "Dance now" becomes "dance" and is blocked
                // whatever arguments follow.
                string command = parameters[0].ToLower();
                if (command == "")
                {
                    return true;
                }
                if (Array.IndexOf(
                    new string[] {
                        "sit",
                        "wave",
                        "challenge",
                        "cheer",
                        "nonono",
                        "thumbsup",
                        "point",
                        "blowkiss",
                        "bow",
                        "cower",
                        "cry",
                        "despair",
                        "flex",
                        "comehere",
                        "headbang",
                        "kneel",
                        "laugh",
                        "roar",
                        "shrug",
                        "dance"
                    },
                    command
                ) >= 0)
                {
                    Logger.LogDebug("command banned: " + text);
                    // Returning false from a Harmony prefix skips TryRunCommand itself, so the
                    // emote is not run.
                    return false;
                }
                return true;
            }
            /// <summary>
            /// Static, because the static prefix cannot reach the plugin instance's Logger.
            /// </summary>
            static ManualLogSource Logger = BepInEx.Logging.Logger.CreateLogSource(PluginName);
        }
    }
    public static class PluginInfo
    {
        public const string PLUGIN_GUID = "FastAttackFixer";
        public const string PLUGIN_NAME = "FastAttackFixer";
        public const string PLUGIN_VERSION = "1.0.1";
    }
}
