// Stand-in for the host program's wManager API: the game's tracking and the units around the
// player, kept here in memory instead of in the game.
using System;
using System.Collections.Generic;
using robotManager.Helpful;

namespace wManager.Wow.Enums
{
    [Flags]
    public enum TrackCreatureFlags
    {
        Beasts = 1,
        Dragons = 2,
        Demons = 4,
        Elementals = 8,
        Giants = 16,
        Undead = 32,
        Humanoids = 64,
        Critters = 128,
        Machines = 256,
    }

    [Flags]
    public enum TrackObjectFlags
    {
        Herbs = 1,
        Minerals = 2,
        Treasure = 4,
    }
}

namespace wManager.Wow.Helpers
{
    public static class Tracker
    {
        // The player's current tracking.
        public static Enums.TrackCreatureFlags CreatureFlags { get; private set; }
        public static Enums.TrackObjectFlags ObjectFlags { get; private set; }

        public static void TrackCreatureFlags(List<string> names)
        {
            CreatureFlags = Combine<Enums.TrackCreatureFlags>(names);
            Logging.Write("Track creatures: " + Describe(CreatureFlags, names));
        }

        public static void TrackObjectFlags(List<string> names)
        {
            ObjectFlags = Combine<Enums.TrackObjectFlags>(names);
            Logging.Write("Track objects: " + Describe(ObjectFlags, names));
        }

        private static T Combine<T>(List<string> names)
        {
            int flags = 0;
            foreach (string name in names)
            {
                flags |= (int)Enum.Parse(typeof(T), name);
            }
            return (T)(object)flags;
        }

        private static string Describe(object flags, List<string> names)
        {
            return names.Count == 0 ? "none" : flags.ToString();
        }
    }
}

namespace wManager.Wow.ObjectManager
{
    public static class ObjectManager
    {
        // The units around the player, filled by the host.
        public static readonly List<WoWUnit> Units = new List<WoWUnit>();

        public static List<WoWUnit> GetObjectWoWUnit()
        {
            return new List<WoWUnit>(Units);
        }
    }

    public class WoWUnit
    {
        private bool _isTracked;

        public WoWUnit(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public bool IsTracked
        {
            get { return _isTracked; }
            set
            {
                if (_isTracked != value)
                {
                    _isTracked = value;
                    Logging.Write(Name + (value ? " is tracked." : " is no longer tracked."));
                }
            }
        }
    }
}
