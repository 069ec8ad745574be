// Stand-in for the game and its script host (ScriptHookVDotNet 2): a console program that loads the
// scripts named on its command line and runs one frame per typed key, printing what the game shows.
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GTA
{
    public abstract class Script
    {
        public event EventHandler Tick;
        public event KeyEventHandler KeyDown;

        static void Main(string[] args)
        {
            var scripts = args.SelectMany(a => Assembly.LoadFrom(a).GetTypes())
                .Where(t => t.IsSubclassOf(typeof(Script)) && !t.IsAbstract)
                .Select(t => (Script)Activator.CreateInstance(t)).ToList();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!Enum.IsDefined(typeof(Keys), line))
                    continue;
                Game.Key = (Keys)Enum.Parse(typeof(Keys), line);
                foreach (var s in scripts)
                    s.KeyDown?.Invoke(s, new KeyEventArgs(Game.Key));
                foreach (var s in scripts)
                    s.Tick?.Invoke(s, EventArgs.Empty);
                var p = Game.Player;
                Console.WriteLine($"Money: {p.Money}  Health: {p.Character.Health}  Armor: {p.Character.Armor}");
            }
        }
    }

    public static class UI
    {
        public static void ShowSubtitle(string text, int duration) => Console.WriteLine("Subtitle: " + text);
        public static void Notify(string text) => Console.WriteLine("Notification: " + text);
    }

    public static class Game
    {
        internal static Keys Key;
        public static Player Player { get; } = new Player();
        public static bool IsKeyPressed(Keys key) => key == Key;

        // The on-screen text box: the next typed line, cut to maxLength; null once input has ended.
        public static string GetUserInput(int maxLength)
        {
            var text = Console.ReadLine();
            return text == null || text.Length <= maxLength ? text : text.Substring(0, maxLength);
        }
    }

    public class Player
    {
        public int Money { get; set; }
        public Ped Character { get; } = new Ped();
    }

    public class Ped
    {
        public int Health { get; set; } = 200;
        public int Armor { get; set; }
    }

    public class Vehicle
    {
    }
}
