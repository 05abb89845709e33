/*
 * Runs the end-of-level screen from static state. On a loss it dims the screen and shows the
 * picture for the highlighted option; on a win it draws the level instead. A shared timer
 * throttles input: countTimer must run each frame, and next, previous and retrieveChoice do
 * nothing until the timer exceeds timerMax, then set it back to zero.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using BlushLibrary;

namespace Blush
{
    class DefeatController
    {
        public enum Opted { Replay, Menu };

        private static Texture2D winPic;
        private static Texture2D losePic_menu;
        private static Texture2D losePic_replay;
        private static Texture2D cursor;
        private static Texture2D blackbox;

        /// <summary>
        /// The highlighted option starts on Menu; with only two options, moving either way toggles
        /// it.
        /// </summary>
        private static Opted choice = Opted.Menu;
        //use like a bool
        private static bool won;
        //timing
        private static int timer = 0;
        /// <summary>
        /// Input is accepted once timer reaches 11; countTimer stops counting at 20.
        /// </summary>
        private static int timerMax = 10;

        public static Texture2D WinPic
        {
            get { return winPic; }
            set { winPic = value; }
        }
        public static Texture2D LosePic_replay
        {
            get { return losePic_replay; }
            set { losePic_replay = value; }
        }
        public static Texture2D LosePic_menu
        {
            get { return losePic_menu; }
            set { losePic_menu = value; }
        }
        public static Texture2D Cursor
        {
            get { return cursor; }
            set { cursor = value; }
        }
        public static Texture2D BB
        {
            get { return blackbox; }
            set { blackbox = value; }
        }
        public static bool Won
        {
            get { return won; }
            set { won = value; }
        }

        /// <summary>
        /// Plays the move sound, toggles the highlight and restarts the lockout; previous behaves
        /// the same because two options make both directions equal.
        /// </summary>
        public static void next()
        {
            if (timer > timerMax)
            {
                Content.menuMoveSE.Play();
                if (choice == Opted.Menu)
                {
                    choice = Opted.Replay;
                }
                else if (choice == Opted.Replay)
                {
                    choice = Opted.Menu;
                }
                timer = 0;
            }
        }
        public static void previous()
        {
            if (timer > timerMax)
            {
                Content.menuMoveSE.Play();
                if (choice == Opted.Menu)
                {
                    choice = Opted.Replay;
                }
                else if (choice == Opted.Replay)
                {
                    choice = Opted.Menu;
                }
                timer = 0;
            }
        }

        /// <summary>
        /// Returns StartScreen while input is still locked out; otherwise it restarts the timer,
        /// plays the select sound and maps Replay to Playing and Menu to ChooseLevel.
        /// </summary>
        public static GameState.GameMode retrieveChoice()
        {
            //timer test
            if (timer > timerMax)
            {
                timer = 0;
                Content.menuSelectSE.Play();
                switch (choice)
                {
                    case Opted.Replay:
                        return GameState.GameMode.Playing;
                    case Opted.Menu:
                        // The level selector's own input timer is reset before switching to it.
                        LevelSelector.manuallyResetTimer();
                        return GameState.GameMode.ChooseLevel;
                    default:
                        return GameState.GameMode.StartScreen;
                }
            }

            return GameState.GameMode.StartScreen;
        }

        /// <summary>
        /// Menu selects the menu picture; anything else falls back to the replay picture.
        /// </summary>
        public static Texture2D getLosePic()
        {
            switch (choice)
            {
                case Opted.Menu:
                    return losePic_menu;
                default:
                    return losePic_replay;
            }
        }

        public static void Draw(SpriteBatch spriteBatch)
        {
            if (!won)
            {
                // A gray tint with 0.7 alpha, so the black box darkens what is already on screen
                // without fully hiding it.
                Color trans = new Color(0.3f, 0.3f, 0.3f, 0.7f);
                //Draw BEHIND Defeat Screen
                spriteBatch.Begin();
                    spriteBatch.Draw(blackbox, new Vector2(0, 0), trans);
                    // Centres the picture: on a 1280-wide screen a 600-wide picture gets x = (1280
                    // - 600) / 2 = 340.
                    spriteBatch.Draw(getLosePic(),
                        new Vector2((GameEngine.screenW - getLosePic().Width) / 2, (GameEngine.screenH - getLosePic().Height) / 2),
                        Color.White);
                spriteBatch.End();
            }
            else
            {
                GameScreen.drawLevel(spriteBatch, 1);
            }
        }

        //Quick reset for timer, mainly for replaying the same level
        public static void manuallyResetTimer()
        {
            // From -5, sixteen countTimer calls bring the timer to 11, where input is accepted.
            timer = -5;
        }

        public static void manuallyReadyTimer()
        {
            // Leaves a negative timer alone so a pending reset is not cut short; from timerMax,
            // one more countTimer call is still needed because the gates test for above timerMax.
            if (timer >= 0)
            {
                timer = timerMax;
            }
        }

        //Mainly for preventing animation skipping
        public static void countTimer()
        {
            // Caps the timer at 20 so it stops growing while the screen idles.
            if (timer < timerMax + 10)
            {
                timer++;
            }
        }
    }
}
