// Stand-in for LemonUI for ScriptHookVDotNet 2: a pool of menus that take the game's keys and draw
// themselves as text.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GTA;
using LemonUI.Menus;

namespace LemonUI
{
    public class ObjectPool
    {
        readonly List<NativeMenu> menus = new List<NativeMenu>();

        public void Add(NativeMenu menu) => menus.Add(menu);
        public void Remove(NativeMenu menu) => menus.Remove(menu);

        public void Process()
        {
            foreach (var menu in menus)
                menu.Process();
        }
    }
}

namespace LemonUI.Menus
{
    public class NativeItem
    {
        internal readonly string Title, Description;
        public event EventHandler Activated;

        public NativeItem(string title, string description)
        {
            Title = title;
            Description = description;
        }

        internal void Activate() => Activated?.Invoke(this, EventArgs.Empty);
    }

    public class NativeMenu
    {
        readonly string title, subtitle;
        readonly List<NativeItem> items = new List<NativeItem>();
        int selected;
        public bool Visible { get; set; }

        public NativeMenu(string title, string subtitle)
        {
            this.title = title;
            this.subtitle = subtitle;
        }

        public void Add(NativeItem item) => items.Add(item);

        internal void Process()
        {
            if (!Visible)
                return;
            // Keys come from Game.IsKeyPressed here, one per frame; LemonUI reads the game's
            // controls instead.
            if (Game.IsKeyPressed(Keys.Up))
                selected = (selected + items.Count - 1) % items.Count;
            else if (Game.IsKeyPressed(Keys.Down))
                selected = (selected + 1) % items.Count;
            else if (Game.IsKeyPressed(Keys.Return))
                items[selected].Activate();
            else if (Game.IsKeyPressed(Keys.Back))
                Visible = false;
            if (!Visible)
                return;
            // The stub prints the menu as console text, where LemonUI draws it on screen.
            Console.WriteLine(title + "\n" + subtitle);
            for (int i = 0; i < items.Count; i++)
                Console.WriteLine((i == selected ? "> " : "  ") + items[i].Title);
            Console.WriteLine(items[selected].Description);
        }
    }
}
