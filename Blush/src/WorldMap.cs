/*
 * Drives the world-selection map: it turns saved progress into a counter per world, draws each map
 * area in colour or grey from those counters, and walks the player sprite between map nodes.
 * updateWorldLocks fills the counters from GameEngine.state. Draw both renders the map and
 * advances any walk in progress, so a walk only moves forward while Draw is being called.
 * startMove picks a destination from the current world's neighbour tables (leftWorld, rightWorld,
 * upWorld, downWorld) and refuses a secret world whose counter is still -1. It then sets a
 * per-frame step, which Draw applies for num_frames calls before it makes the destination current.
 * A static timer, shared by every instance, gives a separate countdown that callers tick and poll.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using BlushLibrary;

namespace Blush
{
    /// <summary>
    /// Holds one current world and, during a walk, one destination. currentWorld changes only when
    /// a walk finishes inside Draw, so getName, getArrows and the neighbour methods keep reporting
    /// the starting world for the whole walk.
    /// </summary>
    class WorldMap
    {
        /// <summary>
        /// Nothing is what a neighbour method returns for a direction with no path; getPosition
        /// maps it to (0,0), which startMove treats as no valid target. MainMenu and Custom have
        /// positions and names but no progress counter.
        /// </summary>
        public enum World { Nothing, MainMenu, Custom, Red, Yellow, Blue, Orange, Green, Purple, RedYellowBlue, Red_secret, Yellow_secret, Blue_secret, Orange_secret, Green_secret, Purple_secret, RedYellowBlue_secret };
        /// <summary>
        /// Font for the world-name label that Draw writes in the top-left corner.
        /// </summary>
        SpriteFont textfont;
        
        /// <summary>
        /// Reassigned on every Draw from whichever animation is active, so it always holds that
        /// animation's current sheet rather than a constructor argument.
        /// </summary>
        Texture2D pizzy;

        /// <summary>
        /// Drawn at layer depth 1, behind every other layer of the map.
        /// </summary>
        Texture2D entire_background;

        /// <summary>
        /// Each world has a full-colour and a grey picture of its area, and Draw picks one per
        /// frame from that world's counter. The red, yellow and blue sets have no patch pair, while
        /// orange, green, purple and the combined set add a patch layer that turns coloured as soon
        /// as the world is unlocked.
        /// </summary>
        Texture2D red_color;
        Texture2D red_grey;
        /// <summary>
        /// Flower pictures stand for the world's secret and turn coloured only when every level of
        /// that secret is completed.
        /// </summary>
        Texture2D red_flowercolor;
        Texture2D red_flowergrey;
        /// <summary>
        /// Stones are drawn once the matching secret counter leaves -1, at depth .45, which puts
        /// them in front of the .5 area and flower layers.
        /// </summary>
        Texture2D red_stones;

        Texture2D yel_color;
        Texture2D yel_grey;
        Texture2D yel_flowercolor;
        Texture2D yel_flowergrey;
        Texture2D yel_stones;

        Texture2D blue_color;
        Texture2D blue_grey;
        Texture2D blue_flowercolor;
        Texture2D blue_flowergrey;
        Texture2D blue_stones;

        Texture2D or_color;
        Texture2D or_grey;
        Texture2D or_patchcolor;
        Texture2D or_patchgrey;
        Texture2D or_flowercolor;
        Texture2D or_flowergrey;
        Texture2D or_stones;

        Texture2D gr_color;
        Texture2D gr_grey;
        Texture2D gr_patchcolor;
        Texture2D gr_patchgrey;
        Texture2D gr_flowercolor;
        Texture2D gr_flowergrey;
        Texture2D gr_stones;

        Texture2D pur_color;
        Texture2D pur_grey;
        Texture2D pur_patchcolor;
        Texture2D pur_patchgrey;
        Texture2D pur_flowercolor;
        Texture2D pur_flowergrey;
        Texture2D pur_stones;

        /// <summary>
        /// The combined world has no flower or stone layers; its secret is shown instead by the
        /// rainbow or raincloud pair.
        /// </summary>
        Texture2D ryb_color;
        Texture2D ryb_grey;
        Texture2D ryb_patchcolor;
        Texture2D ryb_patchgrey;

        /// <summary>
        /// Exactly one of these two is drawn each frame: rainbow once rybS_state leaves -1,
        /// raincloud before that.
        /// </summary>
        Texture2D rainbow;
        Texture2D raincloud;

        /// <summary>
        /// One arrow overlay for each non-secret node, chosen by getArrows for the current world;
        /// secret worlds have none.
        /// </summary>
        Texture2D arrows_r;
        Texture2D arrows_o;
        Texture2D arrows_y;
        Texture2D arrows_g;
        Texture2D arrows_b;
        Texture2D arrows_p;
        Texture2D arrows_ryb;
        Texture2D arrows_main;
        Texture2D arrows_custom; 

        /// <summary>
        /// Progress counters: -1 means the world's first level is not yet unlocked, 0 means
        /// unlocked, and each completed level in the world's ID range adds one. All of them start
        /// at -1 except red_state, which has no initializer and so starts at 0; getState(Red)
        /// therefore reads as unlocked even before updateWorldLocks runs.
        /// </summary>
        int orange_state = -1;
        int yellow_state = -1;
        int green_state = -1;
        int blue_state = -1;
        int purple_state = -1;
        int ryb_state = -1;
        int redS_state = -1;
        int orangeS_state = -1;
        int yellowS_state = -1;
        int greenS_state = -1;
        int blueS_state = -1;
        int purpleS_state = -1;
        int rybS_state = -1;
        int red_state;

        /// <summary>
        /// Walking animation, used only while isMoving is true; Draw advances it once per call
        /// while it is active.
        /// </summary>
        Animation movingPizzy = new Animation(Content.whiteCharWalkingAnim, new int[] { 1, 2, 1, 1, 6, 1, 1, 1, 1, 1 }, .65f, false, 0.0f);
        /// <summary>
        /// Standing animation, used whenever no walk is running, including on the call in which a
        /// walk finishes.
        /// </summary>
        Animation stillPizzy = new Animation(Content.whiteCharStillAnim, new int[] { 100, 9, 9, 9, 9, 9, 9 }, .65f, false, 0.0f);

        /// <summary>
        /// Horizontal facing of the sprite. Only move sets it, so after a walk the sprite keeps
        /// facing the way it last walked, and it starts unflipped.
        /// </summary>
        SpriteEffects spEff;
        /// <summary>
        /// Sprite centre in screen pixels. It starts on the MainMenu node and afterwards changes
        /// only by adding moveDirection, so after a walk it holds the sum of the float steps rather
        /// than a fresh copy of the destination's coordinates.
        /// </summary>
        float pizzy_x, pizzy_y;

        /// <summary>
        /// Screen coordinates of each map node, read only through getPosition. None of them has a
        /// zero coordinate, which matters because startMove rejects any target whose X or Y is 0.
        /// As named, the ry, yb and br pairs are used for Orange, Green and Purple, and the pairs
        /// with an s suffix for their secrets.
        /// </summary>
        int mm_x = 120, mm_y = 270;
        int c_x = 645, c_y = 266;
        int r_x = 365, r_y = 360;
        int y_x = 150, y_y = 570;
        int b_x = 620, b_y = 580;
        int rs_x = 355, rs_y = 275;
        int ys_x = 40, ys_y = 610;
        int bs_x = 750, bs_y = 590;
        int ry_x = 160, ry_y = 440;
        int yb_x = 415, yb_y = 610;
        int br_x = 650, br_y = 440;
        int rys_x = 40, rys_y = 440;
        int ybs_x = 390, ybs_y = 670;
        int brs_x = 760, brs_y = 460;
        int ryb_x = 410, ryb_y = 490;
        int rybs_x = 400, rybs_y = 90;
        /// <summary>
        /// Start world; the constructor places the sprite on its node.
        /// </summary>
        World currentWorld = World.MainMenu;
        /// <summary>
        /// After a finished walk this equals currentWorld. A refused or missing direction in
        /// startMove leaves it unchanged.
        /// </summary>
        World destination;
        /// <summary>
        /// Per-frame offset set by startMove and added to the sprite position by move.
        /// </summary>
        Vector2 moveDirection = new Vector2(0.0f, 0.0f);
        bool isMoving;
        /// <summary>
        /// Walk length in Draw calls, and also the divisor in startMove, so changing it changes the
        /// walk's duration while it still covers the same distance.
        /// </summary>
        int num_frames = 50;
        /// <summary>
        /// Counts steps from 0 up to num_frames during a walk and is reset to 0 on arrival.
        /// </summary>
        int current_frame;

        /// <summary>
        /// Takes every texture the map draws, stores each one in the matching field, and places the
        /// sprite on the node of the start world.
        /// </summary>
        public WorldMap(SpriteFont textfont, Texture2D entire_background,
            Texture2D red_color, Texture2D red_grey, Texture2D red_flowercolor, Texture2D red_flowergrey, Texture2D red_stones,
            Texture2D yel_color, Texture2D yel_grey, Texture2D yel_flowercolor, Texture2D yel_flowergrey, Texture2D yel_stones,
            Texture2D blue_color, Texture2D blue_grey, Texture2D blue_flowercolor, Texture2D blue_flowergrey, Texture2D blue_stones,
            Texture2D or_color, Texture2D or_grey, Texture2D or_patchcolor, Texture2D or_patchgrey, Texture2D or_flowercolor, Texture2D or_flowergrey, Texture2D or_stones,
            Texture2D gr_color, Texture2D gr_grey, Texture2D gr_patchcolor, Texture2D gr_patchgrey, Texture2D gr_flowercolor, Texture2D gr_flowergrey, Texture2D gr_stones,
            Texture2D pur_color, Texture2D pur_grey, Texture2D pur_patchcolor, Texture2D pur_patchgrey, Texture2D pur_flowercolor, Texture2D pur_flowergrey, Texture2D pur_stones,
            Texture2D ryb_color, Texture2D ryb_grey, Texture2D ryb_patchcolor, Texture2D ryb_patchgrey, Texture2D rainbow, Texture2D raincloud,

            Texture2D arrows_r, Texture2D arrows_o, Texture2D arrows_y, Texture2D arrows_g, Texture2D arrows_b, Texture2D arrows_p, Texture2D arrows_ryb,
            Texture2D arrows_main, Texture2D arrows_custom)
        {
            // getPosition can be used before the texture fields are assigned because the
            // coordinate fields are set by field initializers, which run before the constructor
            // body.
            Vector2 pos = getPosition(currentWorld);
            pizzy_x = pos.X;
            pizzy_y = pos.Y;
            // With destination equal to the start world, a first startMove whose direction is
            // refused leaves destination on the start world, so no walk begins.
            destination = currentWorld;

            this.textfont = textfont;
            this.entire_background = entire_background;
            this.red_color = red_color;
            this.red_grey = red_grey;
            this.red_flowercolor = red_flowercolor;
            this.red_flowergrey = red_flowergrey;
            this.red_stones = red_stones;
            this.yel_color = yel_color;
            this.yel_grey = yel_grey;
            this.yel_flowercolor = yel_flowercolor;
            this.yel_flowergrey = yel_flowergrey;
            this.yel_stones = yel_stones;
            this.blue_color = blue_color;
            this.blue_grey = blue_grey;
            this.blue_flowercolor = blue_flowercolor;
            this.blue_flowergrey = blue_flowergrey;
            this.blue_stones = blue_stones;
            this.or_color = or_color;
            this.or_grey = or_grey;
            this.or_patchcolor = or_patchcolor;
            this.or_patchgrey = or_patchgrey;
            this.or_flowercolor = or_flowercolor;
            this.or_flowergrey = or_flowergrey;
            this.or_stones = or_stones;
            this.gr_color = gr_color;
            this.gr_grey = gr_grey;
            this.gr_patchcolor = gr_patchcolor;
            this.gr_patchgrey = gr_patchgrey;
            this.gr_flowercolor = gr_flowercolor;
            this.gr_flowergrey = gr_flowergrey;
            this.gr_stones = gr_stones;
            this.pur_color = pur_color;
            this.pur_grey = pur_grey;
            this.pur_patchcolor = pur_patchcolor;
            this.pur_patchgrey = pur_patchgrey;
            this.pur_flowercolor = pur_flowercolor;
            this.pur_flowergrey = pur_flowergrey;
            this.pur_stones = pur_stones;
            this.ryb_color = ryb_color;
            this.ryb_grey = ryb_grey;
            this.ryb_patchcolor = ryb_patchcolor;
            this.ryb_patchgrey = ryb_patchgrey;
            this.rainbow = rainbow;
            this.raincloud = raincloud;
            this.arrows_r = arrows_r;
            this.arrows_o = arrows_o;
            this.arrows_y = arrows_y;
            this.arrows_g = arrows_g;
            this.arrows_b = arrows_b;
            this.arrows_p = arrows_p;
            this.arrows_ryb = arrows_ryb;
            this.arrows_main = arrows_main;
            this.arrows_custom = arrows_custom;
        }

        /// <summary>
        /// Static, so one countdown is shared by every WorldMap and used without an instance. Its
        /// value stays between -5 and 18: countTimer stops at timerMax + 10, and only
        /// manuallyResetTimer sets it below zero.
        /// </summary>
        private static int timer = 0;
        private static int timerMax = 8;
        /// <summary>
        /// The cap keeps the count bounded while nobody polls, so a long pause still produces only
        /// one true result from ifTimer.
        /// </summary>
        public static void countTimer() { if (timer < timerMax + 10) timer++; }
        /// <summary>
        /// Puts the timer below zero. From -5 it takes 14 countTimer calls to pass timerMax,
        /// compared with 9 from 0.
        /// </summary>
        public static void manuallyResetTimer() { timer = -5; }
        /// <summary>
        /// Jumps straight to timerMax so that the next countTimer makes ifTimer fire. It does
        /// nothing while the timer is negative, so it cannot shorten the longer wait that
        /// manuallyResetTimer sets.
        /// </summary>
        public static void manuallyReadyTimer() { if (timer >= 0) timer = timerMax; }
        /// <summary>
        /// Fires when the count has passed timerMax and then restarts the count at 0. It returns
        /// true once per lapse, and polling without counting keeps returning false.
        /// </summary>
        public static bool ifTimer()
        {
            if (timer > timerMax)
            {
                timer = 0;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Rebuilds each world's counter from GameEngine.state in two passes. First, each counter
        /// moves from -1 to 0 if the level ID given for that world is unlocked. Then every
        /// completed level adds one to the counter whose ID range contains it. Counters are only
        /// raised here and never reset, so repeated calls on one instance add the completed levels
        /// again.
        /// </summary>
        public void updateWorldLocks()
        {
            // Given level ID = first level of the world
            if (GameEngine.state.isLevelUnlocked(0))
                red_state = 0;

            if (GameEngine.state.isLevelUnlocked(4))
                yellow_state = 0;

            if (GameEngine.state.isLevelUnlocked(8))
                blue_state = 0;

            if (GameEngine.state.isLevelUnlocked(12))
                orange_state = 0;

            if (GameEngine.state.isLevelUnlocked(19))
                purple_state = 0;

            if (GameEngine.state.isLevelUnlocked(26))
                green_state = 0;

            if (GameEngine.state.isLevelUnlocked(33))
                ryb_state = 0;

            // Each secret is unlocked by the first ID of its own range: 3 for red, 7 yellow, 11
            // blue, 17 orange, 24 purple, 31 green and 40 for the combined world.
            if (GameEngine.state.isLevelUnlocked(3))
                redS_state = 0;

            if (GameEngine.state.isLevelUnlocked(17))
                orangeS_state = 0;

            if (GameEngine.state.isLevelUnlocked(7))
                yellowS_state = 0;

            if (GameEngine.state.isLevelUnlocked(31))
                greenS_state = 0;

            if (GameEngine.state.isLevelUnlocked(11))
                blueS_state = 0;

            if (GameEngine.state.isLevelUnlocked(24))
                purpleS_state = 0;

            if (GameEngine.state.isLevelUnlocked(40))
                rybS_state = 0;

            // go thru all the levels we have completed
            List<CompletedLevel> levels = GameEngine.state.getSaveState().CompletedLevels;
            // The ranges are checked in this order: red 0-2 (and any negative ID), red secret 3,
            // yellow 4-6, yellow secret 7, blue 8-10, blue secret 11, orange 12-16, orange secret
            // 17-18, purple 19-23, purple secret 24-25, green 26-30, green secret 31-32, combined
            // 33-39, combined secret 40-99. Because no two ranges overlap, a level whose world is
            // still -1 matches no later branch and is skipped, and IDs of 100 or more are ignored.
            for (int i = 0; i < levels.Count; i++)
            {
                // Example: with levels 0 and 3 unlocked and levels 0, 1, 2 and 3 completed,
                // red_state goes from 0 to 3 and redS_state from 0 to 1, which are exactly the
                // values Draw needs to colour the red area and the red flowers.
                int level_id = levels[i].LevelId;
                // Writes each completed ID to the console as it is counted.
                System.Console.WriteLine("level id : " + level_id);
                if (level_id < 3 && red_state > -1) // red
                    red_state++;
                else if (level_id == 3 && redS_state > -1)
                    redS_state++;
                else if (level_id > 3 && level_id < 7 && yellow_state > -1) // yellow
                    yellow_state++;
                else if (level_id == 7 && yellowS_state > -1)
                    yellowS_state++;
                else if (level_id > 7 && level_id < 11 && blue_state > -1) // blue
                    blue_state++;
                else if (level_id == 11 && blueS_state > -1)
                    blueS_state++;
                else if (level_id > 11 && level_id < 17 && orange_state > -1) // orange
                    orange_state++;
                else if (level_id > 16 && level_id < 19 && orangeS_state > -1)
                    orangeS_state++;
                else if (level_id > 18 && level_id < 24 && purple_state > -1) // purple
                    purple_state++;
                else if (level_id > 23 && level_id < 26 && purpleS_state > -1)
                    purpleS_state++;
                else if (level_id > 25 && level_id < 31 && green_state > -1)
                    green_state++;
                else if (level_id > 30 && level_id < 33 && greenS_state > -1)
                    greenS_state++;
                else if (level_id > 32 && level_id < 40 && ryb_state > -1)
                    ryb_state++;
                else if (level_id > 39 && level_id < 100 && rybS_state > -1)
                {
                    // The combined secret counts every completed ID from 40 through 99, so this
                    // counter has no fixed top the way the other counters do.
                    rybS_state++;
                }
            }
        }

        /// <summary>
        /// Advances a walk in progress by one step and then renders the whole map in a single
        /// SpriteBatch pass. Because movement lives here, a walk proceeds at one step per Draw
        /// call.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            if (isMoving)
            {
                // move runs while current_frame goes from 0 through 49; after the 50th increment
                // the count equals num_frames and the walk ends in the same call. The steps add up
                // to the full distance, for example 50 steps of 4.9 cover the 245 pixels from
                // MainMenu to Red.
                if (current_frame <= num_frames)
                {
                    move();
                    current_frame++;
                }
                if (current_frame == num_frames)
                {
                    current_frame = 0;
                    // This is the only place currentWorld changes, so the name label, the arrows
                    // and the neighbour tables all switch on the last step of the walk.
                    currentWorld = destination;
                    isMoving = false;
                }
            }
            // The animation is chosen after the move step, so the call that finishes a walk
            // already shows the standing sprite.
            Animation pizzyAnim = stillPizzy;
            if (isMoving)
                pizzyAnim = movingPizzy;
            pizzyAnim.animate();
            pizzy = pizzyAnim.Texture;
            Rectangle viewRect = pizzyAnim.ViewRect;
            int frameCount = pizzyAnim.FrameCount;
            float rotate = pizzyAnim.Rotation;

            Vector2 scale = new Vector2(1.0f, 1.0f);
            Vector2 pizzyPos = new Vector2(pizzy_x, pizzy_y);
            // Pivot at the centre of one frame, treating the sheet as frameCount frames side by
            // side: width / (2 × frameCount) is half a frame. This is integer division, so a
            // 600-pixel sheet of 6 frames gives 50.
            Vector2 origin = new Vector2(pizzy.Width / (2 * frameCount), (pizzy.Height) / 2);

            // With BackToFront sorting, the layer depth (the last argument of each Draw) decides
            // what covers what, not the call order; 1 is farthest back and 0 is in front. Depths
            // used: background 1, patches .6, areas and most flowers .5, green flowers .48, stones
            // and the combined area .45, rainbow .4, arrows .3, and sprite, label and raincloud 0.
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise);
            spriteBatch.Draw(entire_background, new Vector2(0.0f, 0.0f), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1f);

            //Draw Red and Secret Red
            if (red_state == 3)
                spriteBatch.Draw(red_color, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            else
                spriteBatch.Draw(red_grey, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            // Secret flowers become coloured once every level of the secret is completed. The red,
            // yellow and blue secrets each hold a single level ID.
            if (redS_state == 1)
                spriteBatch.Draw(red_flowercolor, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            else
                spriteBatch.Draw(red_flowergrey, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            // Stones show as soon as the secret is found, whether or not its level has been
            // completed.
            if (redS_state > -1)
                spriteBatch.Draw(red_stones, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .45f);

            //Draw Yellow and Secret Yellow
            if (yellow_state == 3)
                spriteBatch.Draw(yel_color, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            else
                spriteBatch.Draw(yel_grey, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            if (yellowS_state == 1)
                spriteBatch.Draw(yel_flowercolor, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            else
                spriteBatch.Draw(yel_flowergrey, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            // yellowS_state leaves -1 once level 7 is unlocked, so these stones appear at that
            // point.
            if (yellowS_state > -1)
                spriteBatch.Draw(yel_stones, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .45f);

            //draw blue & blue_secret
            if (blue_state == 3)
                spriteBatch.Draw(blue_color, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            else
                spriteBatch.Draw(blue_grey, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            if (blueS_state == 1)
                spriteBatch.Draw(blue_flowercolor, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            else
                spriteBatch.Draw(blue_flowergrey, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            // Blue covers IDs 8-10, so, as with red and yellow, its area needs exactly three
            // completions to show in colour.
            if (blueS_state > -1)
                spriteBatch.Draw(blue_stones, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .45f);

            //draw purple & purple_secret
            if (purple_state > -1)
                spriteBatch.Draw(pur_patchcolor, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .6f);
            else
                spriteBatch.Draw(pur_patchgrey, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .6f);
            // Orange, green and purple cover five IDs each, so their areas colour at exactly 5.
            // Like every colour test here this is an exact match, so any other count, including
            // one above 5, draws grey.
            if (purple_state == 5)
                spriteBatch.Draw(pur_color, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            else
                spriteBatch.Draw(pur_grey, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            // Purple secret spans two IDs (24-25), so it is coloured once both are completed.
            if (purpleS_state == 2)
                spriteBatch.Draw(pur_flowercolor, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            else
                spriteBatch.Draw(pur_flowergrey, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            if (purpleS_state > -1)
                spriteBatch.Draw(pur_stones, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .45f);

            //draw Green Greens
            if (green_state > -1)
                spriteBatch.Draw(gr_patchcolor, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .6f);
            else
                spriteBatch.Draw(gr_patchgrey, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .6f);
            if (green_state == 5)
                spriteBatch.Draw(gr_color, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            else
                spriteBatch.Draw(gr_grey, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            // Green flowers sit at .48, just in front of the .5 area layers, whereas the other
            // flower sets share the .5 depth.
            if (greenS_state == 2)
                spriteBatch.Draw(gr_flowercolor, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .48f);
            else
                spriteBatch.Draw(gr_flowergrey, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .48f);
            if (greenS_state > -1)
                spriteBatch.Draw(gr_stones, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .45f);

            //draw Orange and Orange_secret
            if (orange_state > -1)
                spriteBatch.Draw(or_patchcolor, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .6f);
            else
                spriteBatch.Draw(or_patchgrey, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .6f);
            if (orange_state == 5)
                spriteBatch.Draw(or_color, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            else
                spriteBatch.Draw(or_grey, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            // The orange secret spans IDs 17-18, so both must be completed before its flowers
            // colour.
            if (orangeS_state == 2)
                spriteBatch.Draw(or_flowercolor, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            else
                spriteBatch.Draw(or_flowergrey, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            if (orangeS_state > -1)
                spriteBatch.Draw(or_stones, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .45f);
            

            //RYB
            if(ryb_state > -1)
                spriteBatch.Draw(ryb_patchcolor, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            else
                spriteBatch.Draw(ryb_patchgrey, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .5f);
            // The combined world covers seven IDs (33-39), so its area needs exactly 7. Its patch
            // is at .5 and its colour or grey area at .45, so the area draws over the patch.
            if(ryb_state == 7)
                spriteBatch.Draw(ryb_color, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .45f);
            else
                spriteBatch.Draw(ryb_grey, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .45f);

            //Secret RYB: rainbow once found, raincloud otherwise
            if (rybS_state > -1)
                spriteBatch.Draw(rainbow, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .4f);
            else
                spriteBatch.Draw(raincloud, new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, 0);



            //Draw arrows
            if (getArrows() != null)
            {
                // getArrows is null for secret worlds, so no arrow overlay shows while the sprite
                // stands on one.
                spriteBatch.Draw(getArrows(), new Vector2(0, 0), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, .3f);
            }

            //Draw pizzy
            spriteBatch.Draw(pizzy, pizzyPos, viewRect, Color.White, 0, origin, .65f, spEff, 0.0f);

            Vector2 textpoint = new Vector2(30, 30);
            // The label names currentWorld, so during a walk it still shows the world being left.
            spriteBatch.DrawString(textfont, getName(), textpoint, Color.Fuchsia, 0, new Vector2(0, 0), 1, SpriteEffects.None, 0);

            // The sorted draws are issued here; nothing queued above reaches the screen before
            // End.
            spriteBatch.End();
        }

        public World getCurrentWorld()
        {
            return currentWorld;
        }

        /// <summary>
        /// Display label for currentWorld; Nothing and any unlisted value give the text "Nothing".
        /// </summary>
        public string getName()
        {
            if (currentWorld == World.MainMenu)
                return "Main Menu";
            else if (currentWorld == World.Custom)
                return "Custom Levels";
            else if (currentWorld == World.Red)
                return "Firey Forest";
            else if (currentWorld == World.Red_secret)
                return "The Rose";
            else if (currentWorld == World.Yellow)
                return "Dandelion Dunes";
            else if (currentWorld == World.Yellow_secret)
                return "The Sunflower";
            else if (currentWorld == World.Blue)
                return "Peaceful Pond";
            else if (currentWorld == World.Blue_secret)
                return "The Violet";
            else if (currentWorld == World.Orange)
                return "Autumn Arboreum";
            else if (currentWorld == World.Orange_secret)
                return "The Wildflower";
            else if (currentWorld == World.Green)
                return "Greeniest Grasslands";
            else if (currentWorld == World.Green_secret)
                return "The Orchid";
            else if (currentWorld == World.Purple)
                return "Blossoming Fields";
            else if (currentWorld == World.Purple_secret)
                return "The Tulip";
            else if (currentWorld == World.RedYellowBlue)
                return "Opal Caverns";
            else if (currentWorld == World.RedYellowBlue_secret)
                return "Diamond Clouds";
            else
                return "Nothing";
        }

        /// <summary>
        /// Starts a walk for direction 0 left, 1 right, 2 up or 3 down; any other value resets
        /// destination to the current world and starts nothing. isMoving is not checked, so a call
        /// during a walk recomputes the step from currentWorld's node rather than the sprite's
        /// position and leaves current_frame where it was.
        /// </summary>
        public void startMove(int direction)
        {
            // The step is measured from the current world's node, not from pizzy_x and pizzy_y.
            Vector2 oldPosition = getPosition(currentWorld);
            switch(direction)
            {
                case (0): // left
                    // A neighbour is refused only when it is this world's own secret and that
                    // secret's counter is -1. getSecretWorld answers RedYellowBlue_secret for
                    // MainMenu, Custom and the secret worlds, so from those only a step into that
                    // world would be tested. For example, from RedYellowBlue the up direction
                    // leads to RedYellowBlue_secret and is refused while rybS_state is -1.
                    if(leftWorld() != getSecretWorld() || getState(getSecretWorld()) != -1)
                        destination = leftWorld();
                    break;
                case (1): // right
                    if (rightWorld() != getSecretWorld() || getState(getSecretWorld()) != -1)
                        destination = rightWorld();
                    break;
                case (2): // up
                    if (upWorld() != getSecretWorld() || getState(getSecretWorld()) != -1)
                        destination = upWorld();
                    break;
                case (3): // down
                    if (downWorld() != getSecretWorld() || getState(getSecretWorld()) != -1)
                        destination = downWorld();
                    break;
                default:
                    // An unknown direction keeps the sprite in place, and the destination !=
                    // currentWorld test below then starts no walk.
                    destination = currentWorld;
                    break;
            }

            //Check if position is initialized
            if (getPosition(destination).X != 0 && getPosition(destination).Y != 0 && destination != currentWorld)
            {
                // The step per frame is the offset divided by num_frames in floats: MainMenu
                // (120,270) to Red (365,360) gives (4.9, 1.8). A destination of Nothing maps to
                // (0,0) and fails the test above, so a direction with no neighbour starts no walk.
                moveDirection = new Vector2((getPosition(destination).X - oldPosition.X) / num_frames, (getPosition(destination).Y - oldPosition.Y) / num_frames);
                isMoving = true;
            }
        }

        /// <summary>
        /// Applies one step and sets the facing from the horizontal direction. A negative X step
        /// flips the sprite, while a zero X step, as on a purely vertical walk, leaves it
        /// unflipped.
        /// </summary>
        public void move()
        {
            if (pizzy_x + moveDirection.X < pizzy_x)
                spEff = SpriteEffects.FlipHorizontally;
            else
                spEff = SpriteEffects.None;
            pizzy_x += moveDirection.X;
            pizzy_y += moveDirection.Y;
        }

        /// <summary>
        /// Maps 0-6 to the main worlds in the order red, orange, yellow, green, blue, purple,
        /// combined, which differs from the order in which the enum declares them. Any other value,
        /// including a negative one, gives Red.
        /// </summary>
        public World intToWorld(int i)
        {
            switch (i)
            {
                case 0:
                    return World.Red;
                case 1:
                    return World.Orange;
                case 2:
                    return World.Yellow;
                case 3:
                    return World.Green;
                case 4:
                    return World.Blue;
                case 5:
                    return World.Purple;
                case 6:
                    return World.RedYellowBlue;
                default:
                    return World.Red;
            }
        }

        /// <summary>
        /// Uses the same index order as intToWorld, but for the secret worlds; out-of-range values
        /// give Red_secret.
        /// </summary>
        public World intToSecretWorld(int i)
        {
            switch (i)
            {
                case 0:
                    return World.Red_secret;
                case 1:
                    return World.Orange_secret;
                case 2:
                    return World.Yellow_secret;
                case 3:
                    return World.Green_secret;
                case 4:
                    return World.Blue_secret;
                case 5:
                    return World.Purple_secret;
                case 6:
                    return World.RedYellowBlue_secret;
                default:
                    return World.Red_secret;
            }
        }

        /// <summary>
        /// Node coordinates for each world. Nothing, and any value without a node, returns (0,0),
        /// which startMove reads as "no node".
        /// </summary>
        public Vector2 getPosition(World world)
        {
            if (world == World.MainMenu)
                return new Vector2(mm_x, mm_y);
            else if (world == World.Custom)
                return new Vector2(c_x, c_y);
            else if (world == World.Red)
                return new Vector2(r_x, r_y);
            else if (world == World.Red_secret)
                return new Vector2(rs_x, rs_y);
            else if (world == World.Yellow)
                return new Vector2(y_x, y_y);
            else if (world == World.Yellow_secret)
                return new Vector2(ys_x, ys_y);
            else if (world == World.Blue)
                return new Vector2(b_x, b_y);
            else if (world == World.Blue_secret)
                return new Vector2(bs_x, bs_y);
            else if (world == World.Orange)
                return new Vector2(ry_x, ry_y);
            else if (world == World.Orange_secret)
                return new Vector2(rys_x, rys_y);
            else if (world == World.Green)
                return new Vector2(yb_x, yb_y);
            else if (world == World.Green_secret)
                return new Vector2(ybs_x, ybs_y);
            else if (world == World.Purple)
                return new Vector2(br_x, br_y);
            else if (world == World.Purple_secret)
                return new Vector2(brs_x, brs_y);
            else if (world == World.RedYellowBlue)
                return new Vector2(ryb_x, ryb_y);
            else if (world == World.RedYellowBlue_secret)
                return new Vector2(rybs_x, rybs_y);
            else return new Vector2(0, 0);
        }

        /// 0 = unlocked, 1 = 1 level completed, ..., 5 = 5 levels completed, -1 = not yet found
        public int getState(World world)
        {
            // MainMenu, Custom and Nothing have no counter and report 0, so they always read as
            // unlocked. The combined world's counter can reach 7.
            if (world == World.Red)
                return red_state;
            else if (world == World.Red_secret)
                return redS_state;
            else if (world == World.Yellow)
                return yellow_state;
            else if (world == World.Yellow_secret)
                return yellowS_state;
            else if (world == World.Blue)
                return blue_state;
            else if (world == World.Blue_secret)
                return blueS_state;
            else if (world == World.Orange)
                return orange_state;
            else if (world == World.Orange_secret)
                return orangeS_state;
            else if (world == World.Green)
                return green_state;
            else if (world == World.Green_secret)
                return greenS_state;
            else if (world == World.Purple)
                return purple_state;
            else if (world == World.Purple_secret)
                return purpleS_state;
            else if (world == World.RedYellowBlue)
                return ryb_state;
            else if (world == World.RedYellowBlue_secret)
                return rybS_state;
            else return 0;
        }

        public void setState(World world, int state)
        {
            int state_val = getState(world);
        }

        // Left World
        public World leftWorld()
        {
            // The four neighbour tables together make up the map's paths, and they are not all
            // mutual: Yellow goes down to Green, but Green goes up to RedYellowBlue. Any world not
            // listed here returns Nothing, so that direction is refused.
            if (currentWorld == World.Custom) return World.MainMenu;
            else if (currentWorld == World.RedYellowBlue) return World.Orange;
            else if (currentWorld == World.Red) return World.Orange;
            else if (currentWorld == World.Orange) return World.Orange_secret;
            else if (currentWorld == World.Yellow) return World.Yellow_secret;
            else if (currentWorld == World.Green) return World.Yellow;
            else if (currentWorld == World.Blue) return World.Green;
            else if (currentWorld == World.Purple) return World.RedYellowBlue;
            else if (currentWorld == World.Blue_secret) return World.Blue;
            else if (currentWorld == World.Purple_secret) return World.Purple;
            else return World.Nothing;
        }

        // Right World
        public World rightWorld()
        {
            // Several worlds lead to the same place: both Red and RedYellowBlue go right to
            // Purple, and Purple_secret returns to Purple by left, right or down.
            if (currentWorld == World.MainMenu) return World.Custom;
            else if (currentWorld == World.RedYellowBlue) return World.Purple;
            else if (currentWorld == World.Red) return World.Purple;
            else if (currentWorld == World.Orange) return World.RedYellowBlue;
            else if (currentWorld == World.Yellow) return World.Green;
            else if (currentWorld == World.Green) return World.Blue;
            else if (currentWorld == World.Blue) return World.Blue_secret;
            else if (currentWorld == World.Purple) return World.Purple_secret;
            else if (currentWorld == World.Orange_secret) return World.Orange;
            else if (currentWorld == World.Yellow_secret) return World.Yellow;
            else if (currentWorld == World.Purple_secret) return World.Purple;
            else return World.Nothing;
        }

        // Up World
        public World upWorld()
        {
            // Up from Orange and up from Purple both lead to Red, and Green_secret and
            // Yellow_secret go up to return to their own worlds.
            if (currentWorld == World.RedYellowBlue) return World.RedYellowBlue_secret;
            else if (currentWorld == World.Red) return World.Red_secret;
            else if (currentWorld == World.Orange) return World.Red;
            else if (currentWorld == World.Yellow) return World.Orange;
            else if (currentWorld == World.Yellow_secret) return World.Yellow;
            else if (currentWorld == World.Green) return World.RedYellowBlue;
            else if (currentWorld == World.Green_secret) return World.Green;
            else if (currentWorld == World.Blue) return World.Purple;
            else if (currentWorld == World.Blue_secret) return World.Blue;
            else if (currentWorld == World.Purple) return World.Red;
            else return World.Nothing;
        }

        // Down World
        public World downWorld()
        {
            // Down from Red is the way back to MainMenu from the coloured worlds, while Custom
            // reaches it by left. Yellow and Blue both lead down to Green.
            if (currentWorld == World.MainMenu) return World.Red;
            else if (currentWorld == World.RedYellowBlue) return World.Green;
            else if (currentWorld == World.RedYellowBlue_secret) return World.RedYellowBlue;
            else if (currentWorld == World.Red) return World.MainMenu;
            else if (currentWorld == World.Red_secret) return World.Red;
            else if (currentWorld == World.Orange) return World.Yellow;
            else if (currentWorld == World.Orange_secret) return World.Orange;
            else if (currentWorld == World.Yellow) return World.Green;
            else if (currentWorld == World.Green) return World.Green_secret;
            else if (currentWorld == World.Blue) return World.Green;
            else if (currentWorld == World.Purple) return World.Blue;
            else if (currentWorld == World.Purple_secret) return World.Purple;
            else return World.Nothing;
        }

        /// <summary>
        /// Arrow overlay for the nine non-secret nodes; secret worlds and Nothing get null, which
        /// Draw checks before drawing.
        /// </summary>
        public Texture2D getArrows()
        {
            if (currentWorld == World.MainMenu)
                return arrows_main;
            else if (currentWorld == World.Custom)
                return arrows_custom;
            else if (currentWorld == World.Red)
                return arrows_r;
            else if (currentWorld == World.Yellow)
                return arrows_y;
            else if (currentWorld == World.Blue)
                return arrows_b;
            else if (currentWorld == World.Orange)
                return arrows_o;
            else if (currentWorld == World.Green)
                return arrows_g;
            else if (currentWorld == World.Purple)
                return arrows_p;
            else if (currentWorld == World.RedYellowBlue)
                return arrows_ryb;
            else
                return null;
        }

        /// <summary>
        /// The secret attached to each main world. Any other current world, including MainMenu,
        /// Custom and the secret worlds, falls through to RedYellowBlue_secret, and startMove uses
        /// that value in its gate.
        /// </summary>
        public World getSecretWorld()
        {
            if (currentWorld == World.Red)
                return World.Red_secret;
            else if (currentWorld == World.Yellow)
                return World.Yellow_secret;
            else if (currentWorld == World.Blue)
                return World.Blue_secret;
            else if (currentWorld == World.Orange)
                return World.Orange_secret;
            else if (currentWorld == World.Green)
                return World.Green_secret;
            else if (currentWorld == World.Purple)
                return World.Purple_secret;
            else if (currentWorld == World.RedYellowBlue)
                return World.RedYellowBlue_secret;
            return World.RedYellowBlue_secret;
        }

        /// <summary>
        /// True from a startMove that begins a walk until the Draw call that completes it.
        /// </summary>
        public Boolean is_Moving()
        {
            return isMoving;
        }
    }
}
