/*
 * Builds one LemonUI menu with three items. Each item's handler hides the menu, reads a number
 * through the game's on-screen text box, writes it to the player's money, health or armor, and
 * then shows the menu again. F3 and Escape add or remove the menu from the pool. The tick handler
 * processes that pool every frame. IsMenuAlreadyVisible records the F3 toggle state separately
 * from menu.Visible.
 */
using System;
using System.Windows.Forms;
using GTA;
using LemonUI.Menus;
using LemonUI;

namespace PlayerStatManager
{
    public class Main : Script
    {
        Vehicle car;
        ObjectPool pool = new ObjectPool();
        /// <summary>
        /// Set only by the key handler: F3 sets it to true when opening, and both the second F3 and
        /// Escape set it to false, so the next F3 always opens the menu again.
        /// F3 also opens a menu that was closed some other way.
        /// </summary>
        bool IsMenuAlreadyVisible = false;
        NativeItem money = new NativeItem("Set Money", "Sets the money of the current character.");
        NativeItem health = new NativeItem("Set Health", "Sets the health value of the current character.");
        NativeItem armor = new NativeItem("Set Armor", "Sets the armor value of the current character.");
        NativeMenu menu = new NativeMenu("PlayerStatManager", "VERSION 1");
        public Main()
        {
            Tick += onTick;
            KeyDown += onKeyDown;
            money.Activated += moneySet;
            health.Activated += healthSet;
            armor.Activated += armorSet;
            menu.Add(money);
            menu.Add(health);
            menu.Add(armor);
            UI.ShowSubtitle("PlayerStatManager ~g~loaded.~", 3000);
        }

        void armorSet(object sender, EventArgs e)
        {
            // The menu is hidden while the game's text input is shown, and every path below makes
            // it visible again, whether the parse works or fails.
            menu.Visible = false;
            UI.Notify("Set the armor amount. (0-100)");
            string msg = Game.GetUserInput(3);
            try
            {
                // Int32.Parse throws on empty input or non-digit text, such as "abc", and the
                // catch turns that into a subtitle instead of a change to the character.
                Game.Player.Character.Armor = Int32.Parse(msg);
                menu.Visible = true;
            }
            catch (Exception)
            {
                UI.ShowSubtitle("Invalid amount!", 3000);
                menu.Visible = true;
            }
        }

        void healthSet(object sender, EventArgs e)
        {
            menu.Visible = false;
            UI.Notify("Set the health amount. Below 100: death | 200: full (0-200)");
            string msg = Game.GetUserInput(3);
            try
            {
                Game.Player.Character.Health = Int32.Parse(msg);
                menu.Visible = true;
            }
            catch (Exception)
            {
                UI.ShowSubtitle("Invalid amount!", 3000);
                menu.Visible = true;
            }
        }
        void moneySet(object sender, EventArgs e)
        {
            menu.Visible = false;
            UI.Notify("Set the money amount. 8 numbers max.");
            // Eight characters keep the value inside Int32: the largest entry is 99999999, so
            // Parse never overflows here.
            string msg = Game.GetUserInput(8);
            try
            {
                Game.Player.Money = Int32.Parse(msg);
                menu.Visible = true;
            }
            catch (Exception)
            {
                UI.ShowSubtitle("Invalid amount!", 3000);
                menu.Visible = true;
            }
        }

        // OnTick
        void onTick(object sender, EventArgs e)
        {
            // LemonUI draws and handles input only for menus registered in the pool, so without
            // this call the menu never appears.
            pool.Process();

        }

        // OnKeyDown
        void onKeyDown(object sender, KeyEventArgs e)
        {
            // If F3 is pressed, open the menu.
            if (e.KeyCode == Keys.F3)
            {
                // The menu is removed before it is added again so it is never registered twice,
                // and any exception from Remove is ignored.
                if (IsMenuAlreadyVisible == false || menu.Visible == false)
                {
                    try
                    {
                        pool.Remove(menu);
                    }
                    catch (Exception)
                    {
                        // Skip this
                    }
                    buildMenu();
                    IsMenuAlreadyVisible = true;
                }
                else
                {
                    menu.Visible = false;
                    pool.Remove(menu);
                    IsMenuAlreadyVisible = false;
                }
            }
            // If ESC is pressed, close the menu.
            else if (e.KeyCode == Keys.Escape)
            {
                menu.Visible = false;
                pool.Remove(menu);
                IsMenuAlreadyVisible = false;
            }
        }

        // Build the menu
        public void buildMenu()
        {
            // The menu is registered first so the next Process call will draw it once it is
            // visible.
            pool.Add(menu);
            menu.Visible = true;
        }
    }
}
