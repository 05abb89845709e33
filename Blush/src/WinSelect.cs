/*
 * Runs the menu shown after a level is won, with three options: LevelSelect, Replay and Next. A
 * caller ticks countTimer each frame, moves the highlight with nextOption and previousOption, and
 * confirms with retrieveChoice, which returns the next GameState mode. Movement and confirmation
 * are ignored until the timer passes timerMax, so one key press is not read over several frames.
 * Next is skipped and the alternate menu images are used when isEndLevel is true, the following
 * level is locked, or the level is custom. Draw dims the screen, centres the menu image and prints
 * token and move counts.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using BlushLibrary;

namespace Blush
{
    class WinSelect
    {
        public enum Options { LevelSelect, Replay, Next };

        private GameState state;
        /// <summary>
        /// Frames counted since the last accepted move; countTimer caps it at timerMax + 10, which
        /// is 20.
        /// </summary>
        private int timer;
        private int timerMax = 10;

        Texture2D blackbox, men_replay, meNo_replay, men_levsel, menNo_levsel, men_next;

        private BlushLibrary.Level levelRef;
        private int levelNum;
        private Options selected;
        private int tokensCollected;
        private int movesMade;
        /// <summary>
        /// Static, so one set of these textures is shared by every WinSelect.
        /// </summary>
        private static Texture2D tokensNotCollectedTex, parNotMetTex, tokensCollectedTex, parMetTex;

        public WinSelect(GameState state, Texture2D blackbox, Texture2D men_replay, Texture2D meNo_replay, Texture2D men_levsel, Texture2D menNo_levsel, Texture2D men_next)
        {
            this.state = state;
            this.blackbox = blackbox;
            this.men_replay = men_replay;
            this.meNo_replay = meNo_replay;
            this.men_levsel = men_levsel;
            this.menNo_levsel = menNo_levsel;
            this.men_next = men_next;
        }
        public GameState.GameMode retrieveChoice()
        {
            // At least 11 ticks are needed after a reset before a confirm counts. Until then
            // Victory is returned, which keeps the menu open.
            if (timer > timerMax)
            {
                
                Content.menuSelectSE.Play();
                switch (selected)
                {
                    case Options.LevelSelect:
                        return GameState.GameMode.ChooseLevel;
                    case Options.Next:
                       // The level is loaded from CurrentLevelIndex + 1 before the index is
                       // advanced below. Swapping these steps would load the level after the
                       // intended one.
                       state.loadLevel(GameState.Levels.ElementAt(state.CurrentLevelIndex+1));
                       levelNum++;
                       state.resetLevel();
                       state.CurrentLevelIndex = state.CurrentLevelIndex + 1;
                        return GameState.GameMode.Playing;
                    case Options.Replay:
                        return GameState.GameMode.Playing;
                    default:
                        return GameState.GameMode.Victory;
                }
            }
            else
                return GameState.GameMode.Victory;
        }
        /// <summary>
        /// Levels whose ID is 10000 or more are treated as custom, and Next is never offered for
        /// them.
        /// </summary>
        public bool isCustomLevel()
        {
            return (state.getCurrentLevel().ID >= 10000);
        }
        public void countTimer()
        {
            // The cap stops the counter from growing without end while the menu waits.
            if (timer < timerMax + 10)
                timer += 1;
        }
        public void nextOption()
        {
            
            if (timer > timerMax)
            {
                Content.menuMoveSE.Play();
                 // Forward order is Next, then Replay, then LevelSelect. From LevelSelect it wraps
                 // to Next, or to Replay when Next is blocked, so only Replay and LevelSelect
                 // alternate.
                 switch (selected)
                {
                    case Options.Next:
                        selected = Options.Replay;
                        break;
                     case Options.Replay:
                        selected = Options.LevelSelect;
                        break;
                     case Options.LevelSelect:
                        // This is the same three-part test used in previousOption and
                        // getWinTexture. A change to when Next is allowed must be made in all
                        // three places.
                        if (isEndLevel() || !state.isLevelUnlocked(levelNum + 1) || isCustomLevel())
                            selected = Options.Replay;
                        else
                            selected = Options.Next;
                        break;
                }
                // Resetting the timer means holding a key moves the highlight once every 11 ticks
                // instead of every frame.
                timer = 0;
            }
        }
        public void previousOption()
        {
            
            if (timer > timerMax)
            {
                Content.menuMoveSE.Play();
                 // Backward order is Next, then LevelSelect, then Replay. From Replay it wraps to
                 // Next, or to LevelSelect when Next is blocked.
                 switch (selected)
                {
                    case Options.Next:
                        selected = Options.LevelSelect;
                        break;
                     case Options.Replay:
                        if (isEndLevel() || !state.isLevelUnlocked(levelNum + 1) || isCustomLevel())
                            selected = Options.LevelSelect;
                        else
                            selected = Options.Next;
                        break;
                     case Options.LevelSelect:
                        selected = Options.Replay;
                        break;
                }
                timer = 0;
            }
        }
        public void manuallyResetTimer()
        {
            timer = 0;
        }
        public Texture2D getWinTexture()
        {
            // Each option has its own full menu image. When Next is blocked, the meNo_replay and
            // menNo_levsel images replace the usual ones.
            switch (selected)
            {
                        case Options.Next:
                        return men_next;


                    case Options.Replay:
                        if (isEndLevel() || !state.isLevelUnlocked(levelNum + 1) || isCustomLevel())
                             return meNo_replay;
                        else
                        return men_replay;
                     case Options.LevelSelect:
                        if (isEndLevel() || !state.isLevelUnlocked(levelNum + 1) || isCustomLevel())
                            return menNo_levsel;
                        else
                            return men_levsel;
                 
            }
            // This is reached only if selected holds a value outside the three enum cases.
            return men_next;
        }
        public bool isEndLevel()
        {
            // These level numbers are fixed here; for any of them Next is treated as unavailable.
            if (levelNum == 2 || levelNum == 3 || levelNum == 6 || levelNum == 7 || levelNum == 10
                || levelNum == 11 || levelNum == 16 || levelNum == 18 || levelNum == 23 || levelNum == 25
                || levelNum == 30 || levelNum == 31 || levelNum == 32 || levelNum == 39 || levelNum == 42)
                return true;
            else
                return false;
        }
        public void Draw(SpriteBatch spriteBatch, int fadeFactor)
        {
            Console.WriteLine(levelNum);
            // Gray at 70% alpha, drawn over the game to dim it.
            Color c = new Color(0.3f, 0.3f, 0.3f, 0.7f);
            // With BackToFront, a lower layer depth is drawn on top. The box (0.4) is therefore
            // under the menu (0.3), which is under the text (0).
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise);
            spriteBatch.Draw(blackbox, new Vector2(0.0f, 0.0f), null, c, 0.0f, new Vector2(0.0f, 0.0f), 1.0f, SpriteEffects.None, 0.4f);
            // Centred with integer division. For example, a 1280-wide screen and a 400-wide image
            // give x = 440.
            spriteBatch.Draw(getWinTexture(), new Vector2((GameEngine.screenW - getWinTexture().Width)/2, (GameEngine.screenH - getWinTexture().Height)/2), null, Color.White, 0.0f, new Vector2(0.0f, 0.0f), 1.0f, SpriteEffects.None, 0.3f);
            // The counts come from the current level of GameEngine.getState(), not from this
            // object's TokensCollected or MovesMade. The text is rotated by -2π/18 radians, which
            // is -20 degrees.
            spriteBatch.DrawString(Content.textfont, GameEngine.getState().getCurrentLevel().TokensCollected + " / " + GameEngine.getState().getCurrentLevel().TokenList.Count, new Vector2(705, 220), Color.Black, -(float)Math.PI * 2 / 18, new Vector2(0, 0), 0.8f, SpriteEffects.None, 0);
            spriteBatch.DrawString(Content.textfont, GameEngine.getState().getCurrentLevel().MovesMade + " / " + GameEngine.getState().getCurrentLevel().MovePar, new Vector2(700, 180), Color.Black, -(float)Math.PI * 2 / 18, new Vector2(0, 0), 0.8f, SpriteEffects.None, 0);
            spriteBatch.End();
        }

        public int TokensCollected
        {
            get { return tokensCollected; }
            set { tokensCollected = value; }
        }

        public int MovesMade
        {
            get { return movesMade; }
            set { movesMade = value; }
        }
        public static Texture2D TokensNotCollectedTex
        {
            get { return WinSelect.tokensNotCollectedTex; }
            set { WinSelect.tokensNotCollectedTex = value; }
        }

        public static Texture2D ParNotMetTex
        {
            get { return WinSelect.parNotMetTex; }
            set { WinSelect.parNotMetTex = value; }
        }

        public static Texture2D TokensCollectedTex
        {
            get { return WinSelect.tokensCollectedTex; }
            set { WinSelect.tokensCollectedTex = value; }
        }

        public static Texture2D ParMetTex
        {
            get { return WinSelect.parMetTex; }
            set { WinSelect.parMetTex = value; }
        }

       
        public BlushLibrary.Level LevelRef
        {
            get { return levelRef; }
            set { levelRef = value; }
        }


        public Options Selected
        {
            get { return selected; }
            set { selected = value; }
        }


        public int LevelNum
        {
            get { return levelNum; }
            set { levelNum = value; }
        }
         }
}
