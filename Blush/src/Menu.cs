/*
 * Runs the start-screen menu: four options are cycled forward or backward, and the full-screen
 * picture for the current option is drawn. A static timer gates both moving and choosing.
 * countTimer advances the timer up to a cap, and the other calls act only once it passes timerMax.
 * Moving sets the timer back to 0. retrieveChoiceMode maps the current option to a game mode, and
 * manuallyResetTimer and manuallyReadyTimer let outside code delay or hurry the gate.
 */
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using BlushLibrary;

namespace Blush
{
    //Menu screen during start screen
    public class Menu
    {
        private Texture2D menuPic_quit, menuPic_play_game, menuPic_reset, menuPic_credits;
        /// <summary>
        /// Static, so every Menu instance and the two static helpers share one counter.
        /// </summary>
        private static int timer=0;
        /// <summary>
        /// With 10, a move sets timer to 0, and eleven countTimer calls (0 to 11) are needed before
        /// the next move or choice.
        /// </summary>
        private static int timerMax=10; //time in between selection changing, this will insert delay to keep up
        public enum Opted { Play, Quit, Reset, Credits };
        /// <summary>
        /// Starts as Play, the first enum value, until an option call changes it.
        /// </summary>
        private Opted selected;

        //constructor
        public Menu(Texture2D menCL, Texture2D menPG, Texture2D menRes, Texture2D menCred)
        {
            menuPic_quit = menCL;
            menuPic_play_game = menPG;
            menuPic_credits = menCred;
            menuPic_reset = menRes;
        }

        //returns true if reset menu is being displayed
        public bool isReseting()
        {
            return selected==Opted.Reset;
        }

        public bool isCredits()
        {
            return selected== Opted.Credits;
        }

        /// <summary>
        /// Unlike retrieveChoiceMode, this consumes readiness by setting timer to 0 when it reports
        /// true.
        /// </summary>
        public bool ifTimer()//if can switch to next screen chosen from menu
        {
            if (timer > timerMax) {
                timer = 0;
                return true;
            }
            return false;
        }

        public GameState.GameMode retrieveChoiceMode()
        {
            // Reset has no case, so it plays the select sound yet still returns StartScreen;
            // callers tell it apart through isReseting.
            if (timer> timerMax)
            {
                Content.menuSelectSE.Play(); //play sound for selecting
            
                switch (selected)
                {
                    case Opted.Play:
                        return GameState.GameMode.WorldMap;
                    case Opted.Quit:
                        return GameState.GameMode.Quit;
                    case Opted.Credits:
                        return GameState.GameMode.Credits;
                    default:
                        break;
                }
            }
            
            return GameState.GameMode.StartScreen;
        }

        public void countTimer()//if past timer max stop counting
        {
            // Caps counting at timerMax + 10 (20), so the counter stays bounded while idle.
            if (timer < timerMax + 10)
                timer++; //timer only used with this function
        }

        public void nextOption()
        {
            if (timer > timerMax) //only if timer exceeds
            {
                Content.menuMoveSE.Play(); //play sound for moving mennu option
                // Forward order is Play, Credits, Reset, Quit, then back to Play; previousOption
                // walks the same ring in reverse.
                switch (selected)
                {
                    case Opted.Play:
                        selected = Opted.Credits;
                        break;
                    case Opted.Credits:
                        selected = Opted.Reset;
                        break;
                    case Opted.Reset:
                        selected = Opted.Quit;
                        break;
                    case Opted.Quit:
                        selected = Opted.Play;
                        break;
                    default:
                        break;
                }
                timer = 0;
            }
        }

        public void previousOption()
        {
            if (timer > timerMax)
            {
                Content.menuMoveSE.Play(); //play sound for moving mennu option
                switch (selected)
                {
                    case Opted.Play:
                        selected = Opted.Quit;
                        break;
                    case Opted.Credits:
                        selected = Opted.Play;
                        break;
                    case Opted.Reset:
                        selected = Opted.Credits;
                        break;
                    case Opted.Quit:
                        selected = Opted.Reset;
                        break;
                    default:
                        break;
                }
                timer = 0;
            }
        }

        //provide framework for external choice acknowledgment at timerstart
        public static void manuallyResetTimer()
        {
            // Starting at -5 means sixteen ticks (-5 to 11) pass before input is accepted again.
            timer = -5;
        }
        public static void manuallyReadyTimer()
        {
            // Leaves a negative delay in place; otherwise one more countTimer tick makes the timer
            // exceed timerMax.
            if(timer>=0)
                timer = timerMax;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
            // selected holds one value, so exactly one of these pictures is drawn.
            if (selected == Opted.Quit)
            {
                spriteBatch.Draw(menuPic_quit, new Vector2(0, 0), Color.White);
            }
            if (selected == Opted.Reset)
            {
                spriteBatch.Draw(menuPic_reset, new Vector2(0, 0), null, Color.White, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0.5f);
                // Drawn after the reset picture, so this prompt appears on top of it.
                spriteBatch.DrawString(Content.textfont, "Press ESC and Enter to confirm", new Vector2(30,30), Color.Black);
            }
            if (selected == Opted.Credits)
            {
                spriteBatch.Draw(menuPic_credits, new Vector2(0, 0), Color.White);
            }
            if (selected == Opted.Play)
            {
                spriteBatch.Draw(menuPic_play_game, new Vector2(0, 0), Color.White);
            }
            spriteBatch.End();
        }
    }
}
