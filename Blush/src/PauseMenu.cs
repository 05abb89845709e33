/*
 * Runs a pause overlay with seven selectable rows, drawing a row-specific background over a fogged
 * black box, two volume sliders and the level's best-move and best-token results. Up, down, left
 * and right act only once the static timer exceeds timerMax, and then zero it, so the caller must
 * advance it each frame with incrementTimer to pace repeated input. The music and sound-effect
 * levels move in steps of 10 and are exposed as 0 to 1 fractions through Volume and Effects.
 * Because the timer is static, every instance shares one cooldown, which the static manual methods
 * can lengthen or shorten.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace Blush
{
    class PauseMenu
    {
        /// <summary>
        /// Shared by all instances; incrementTimer caps it at timerMax + 5, which is 20.
        /// </summary>
        private static int timer = 0;
        private static int timerMax = 15;
        Texture2D blackbox;
        Texture2D bg_reset;
        Texture2D bg_save;
        Texture2D bg_load;
        Texture2D bg_music;
        Texture2D bg_sfx;
        Texture2D bg_levsel;
        Texture2D bg_cancel;
        Texture2D slide_purple;
        Texture2D slide_black;
        int pointer;
        int numButtons;
        BlushLibrary.Level level;
        /// <summary>
        /// Held on a 0 to 100 scale and changed only in steps of 10 by left and right.
        /// </summary>
        float musicVolume = 100;
        float soundEffectsVolume = 100;
        float maxMusic = 100;
        float maxSoundEffects = 100;
        public enum Mode { Reset, SaveCheckpoint, LoadCheckpoint, Music, SoundEffects, LevelSelect, Cancel, PauseScreen }
        public PauseMenu(Texture2D blackbox, Texture2D bg_reset, Texture2D bg_save, Texture2D bg_load, Texture2D bg_music, Texture2D bg_sfx, Texture2D bg_levsel, Texture2D bg_cancel, Texture2D slider_purple, Texture2D slider_black)
        {
            this.blackbox = blackbox;
            this.bg_reset = bg_reset;
            this.bg_save = bg_save;
            this.bg_load = bg_load;
            this.bg_music = bg_music;
            this.bg_sfx = bg_sfx;
            this.bg_levsel = bg_levsel;
            this.bg_cancel = bg_cancel;
            slide_purple = slider_purple;
            slide_black = slider_black;
            pointer = 0;
            // Seven rows map to indices 0 to 6 in getSelection; PauseScreen has no row.
            numButtons = 4 + 3;
        }
        public void Draw(SpriteBatch spriteBatch, int tokens, int moves)
        {
            Color fog = new Color(0.3f, 0.3f, 0.3f, 0.7f);
            spriteBatch.Begin();
            spriteBatch.Draw(blackbox, new Vector2(0, 0), fog);
            // The background image itself shows which row is highlighted, chosen from pointer.
            spriteBatch.Draw(getTexture(), new Vector2(0,0), Color.White);
            if (pointer == 3)
            {
                // The slider's x grows 1.7 pixels per volume point, so 50 draws at 443 and 100 at
                // 528; the purple knob marks the selected row.
                spriteBatch.Draw(slide_purple, new Vector2(358 + (musicVolume * 1.7f), 309), Color.White);
            }
            else
            {
                spriteBatch.Draw(slide_black, new Vector2(358 + (musicVolume * 1.7f), 309), Color.White);
            }
            if (pointer == 4)
            {
                spriteBatch.Draw(slide_purple, new Vector2(358 + (soundEffectsVolume * 1.7f), 384), Color.White);
            }
            else
            {
                spriteBatch.Draw(slide_black, new Vector2(358 + (soundEffectsVolume * 1.7f), 384), Color.White);
            }
            // Shows best moves against the level's MovePar, rotated -20 degrees and scaled to 0.8.
            spriteBatch.DrawString(BlushLibrary.Content.textfont, GameEngine.getState().findBestParforLevel(GameEngine.getState().getCurrentLevel()) + " / " + GameEngine.getState().getCurrentLevel().MovePar, new Vector2(675, 105), Color.Black, -20.0f * (float)Math.PI / 180.0f, new Vector2(0, 0), 0.8f, SpriteEffects.None, 0f);
            spriteBatch.DrawString(BlushLibrary.Content.textfont, GameEngine.getState().findBestTokensforLevel(GameEngine.getState().getCurrentLevel()) + " / " + GameEngine.getState().getCurrentLevel().TokenList.Count, new Vector2(675, 145), Color.Black, -20.0f * (float)Math.PI / 180.0f, new Vector2(0, 0), 0.8f, SpriteEffects.None, 0f);
            spriteBatch.End();
        }
        public int getPointer()
        {
            return pointer;
        }
        public Texture2D getTexture()
        {
            switch (pointer)
            {
                case 0: return bg_reset;
                case 1: return bg_save;
                case 2: return bg_load;
                case 3: return bg_music;
                case 4: return bg_sfx;
                case 5: return bg_levsel;
                case 6: return bg_cancel;
                // An out-of-range pointer falls back to the reset background.
                default: return bg_reset;
            }
        }
        public void down()
        {
            if (timer > timerMax)
            {
                BlushLibrary.Content.menuMoveSE.Play();
                // Wraps from the last row, index 6, back to the first.
                if (pointer == numButtons - 1)
                {
                    pointer = 0;
                }
                else
                {
                    pointer++;
                }
                timer = 0;
            }
        }
        public void up() 
        {
            if (timer > timerMax)
            {
                BlushLibrary.Content.menuMoveSE.Play();
                if (pointer == 0)
                {
                    // Wraps from the first row to the last, index 6.
                    pointer = numButtons - 1;
                }
                else
                {
                    pointer--;
                }
                timer = 0;
            }
        }
        public void left() 
        {
            if (timer > timerMax)
            {
                BlushLibrary.Content.menuMoveSE.Play();
                // On rows other than the two volume rows, the sound still plays and the cooldown
                // restarts, but nothing changes.
                if (getSelection(pointer) == PauseMenu.Mode.Music)
                {
                    // Starting from 100 and stepping by 10 keeps the value on multiples of 10, so
                    // the != 0 check stops it at exactly 0.
                    if (musicVolume != 0) musicVolume -= 10;
                }
                if (getSelection(pointer) == PauseMenu.Mode.SoundEffects)
                {
                    if (soundEffectsVolume != 0) soundEffectsVolume -= 10;
                }
                timer = 0;
            }
        }
        public void right() 
        {
            if (timer > timerMax)
            {
                BlushLibrary.Content.menuMoveSE.Play();
                if (getSelection(pointer) == PauseMenu.Mode.Music)
                {
                    // Stops at the maximum; at 100 a further right press leaves it at 100.
                    if (musicVolume != maxMusic) musicVolume += 10;
                }
                if (getSelection(pointer) == PauseMenu.Mode.SoundEffects)
                {
                    if (soundEffectsVolume != maxSoundEffects) soundEffectsVolume += 10;
                }
                timer = 0;
            }
        }
        public void setLevel(BlushLibrary.Level level)
        {
            this.level = level;
        }
        public void incrementTimer()
        {
            // The cap keeps a long idle stretch from growing the counter without limit.
            if (timer < timerMax + 5) timer++;
        }
        /// <summary>
        /// Returns true at most once per cooldown, because reporting readiness also restarts the
        /// timer.
        /// </summary>
        public bool ifTimer()
        {
            if (timer > timerMax)
            {
                timer = 0;
                return true;
            }
            return false;
        }
        public PauseMenu.Mode getSelection(int i)
        {
            switch (i)
            {
                case 0:   return PauseMenu.Mode.Reset;
                case 1:   return PauseMenu.Mode.SaveCheckpoint;
                case 2:   return PauseMenu.Mode.LoadCheckpoint;
                case 3:   return PauseMenu.Mode.Music;
                case 4:   return PauseMenu.Mode.SoundEffects;
                case 5:   return PauseMenu.Mode.LevelSelect;
                case 6:   return PauseMenu.Mode.Cancel;
                // Any index outside 0 to 6 is treated as Cancel.
                default: return PauseMenu.Mode.Cancel;
            }
        }
        public float Volume
        {
            // Gives a 0 to 1 fraction; for example, 70 / 100 gives 0.7.
            get { return musicVolume / maxMusic; }
        }
        public float Effects
        {
            get { return soundEffectsVolume / maxSoundEffects; }
        }
        public static void manuallyResetTimer()
        {
            // Starting at -5 means 21 increments are needed before timer exceeds 15 again, longer
            // than the usual 16.
            timer = -5;
        }
        public static void manuallyReadyTimer()
        {
            // A negative timer is left alone so a fresh manual reset is not cut short.
            if (timer >= 0)
            {
                // Equal to timerMax is not yet ready; one more increment (16 > 15) enables input.
                timer = timerMax;
            }
        }
    }
}
