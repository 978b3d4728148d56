// Stand-in for Steam (Facepunch.Steamworks): no sign-in and no network. The client only keeps
// whether it was started; an achievement triggered is recorded as unlocked.
using System;
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamClient
    {
        internal static readonly HashSet<string> unlocked = new HashSet<string>();
        public static bool IsValid { get; private set; }

        public static void Init(uint appid, bool asyncCallbacks = true)
        {
            if (IsValid) throw new Exception("Calling SteamClient.Init but is already initialized");
            IsValid = true;
        }
        public static void RunCallbacks() { }
        public static void Shutdown() => IsValid = false;
        internal static void Reset() { IsValid = false; unlocked.Clear(); }
    }
}

namespace Steamworks.Data
{
    public struct Achievement
    {
        public string Identifier { get; }
        public Achievement(string name) { Identifier = name; }
        public bool State => SteamClient.unlocked.Contains(Identifier);
        public bool Trigger(bool apply = true) { SteamClient.unlocked.Add(Identifier); return true; }
    }
}

namespace Facepunch.Steamworks { internal static class Namespace { } }
