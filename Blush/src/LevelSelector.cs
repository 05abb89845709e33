/*
 * Drives a level-selection screen. It splits the story level list into fourteen fixed world groups
 * and keeps a filtered custom list, tracks which level or side button has focus, and draws the
 * preview. openLevSel picks a world and resets focus. The move methods then change selectedIndex,
 * selectedLevel, selectedVerticle and, for custom levels, the scroll offset startI, which
 * getLevels, getFinalIndex and drawPreview all read. A static timer shared by every instance lets
 * callers throttle repeated input through countTimer and ifTimer.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using BlushLibrary;

namespace Blush
{
    class LevelSelector
    {
        /// <summary>
        /// Static, so every LevelSelector shares one input cooldown. It climbs through countTimer
        /// and is consumed by ifTimer, which resets it to 0 once it passes timerMax.
        /// </summary>
        private static int timer = 0;
        private static int timerMax = 6;

        private int selectedIndex;
        private Level selectedLevel;
        private Texture2D backgroundCustom;
        private Texture2D backgroundStory;
        /// <summary>
        /// previewScale multiplies the screen background and the preview background; universalScale
        /// shrinks every preview object's position and size.
        /// </summary>
        private float previewScale = 1;
        private float universalScale = 0.70f;
        private Texture2D noLevels;
        private Texture2D levelnum;
        private Texture2D levelnum_yes;
        private Texture2D worldmap;
        private Texture2D highlight_short;
        private Texture2D highlight_long;
        private SpriteFont textfont;
        /// <summary>
        /// Icons returned by getIcon, one per world. redW, redF and similar pairs go to a normal
        /// world and its secret world.
        /// </summary>
        private Texture2D redW, redF, orangeW, orangeF, yellowW, yellowF, greenW, greenF, blueW, blueF, purpleW, purpleF, cavern, cloud, lockedTex;

        private GameState gameStateRef;

        /// <summary>
        /// shortCustomLevels is null until updateCustomLevels runs. getLevels returns it for the
        /// custom world.
        /// </summary>
        private List<Level> storyLevels, customLevels, shortCustomLevels;
        private List<List<Level>> allWorlds;
        private WorldMap.World currentWorld;

        /// <summary>
        /// The fourteen story world groups filled by divideLevels. Each *_s list is what getLevels
        /// returns for the matching *_secret world.
        /// </summary>
        private List<Level> r, r_s, y, y_s, b, b_s, ry, ry_s, yb, yb_s, br, br_s, ryb, ryb_s;

        /// <summary>
        /// Index of the custom level shown in the leftmost of up to five slots. moveLeft and
        /// moveRight shift it with wraparound, and drawPreview labels the slots from it.
        /// </summary>
        private int startI = 0;

        /// <summary>
        /// Current focus: the level row, or one of the side buttons that are reachable only in the
        /// custom world.
        /// </summary>
        VerticleButton selectedVerticle = VerticleButton.Levels;
        /// <summary>
        /// The declared order does not drive navigation. moveUp and moveDown define the column
        /// order as WorldMap, LevelEditorNew, LevelEditorEdit, Delete, Levels.
        /// </summary>
        public enum VerticleButton
        {
            WorldMap, LevelEditorNew, Delete, Levels, LevelEditorEdit
        }

        public LevelSelector(GameState gs, Texture2D backgroundS, Texture2D backgroundC, Texture2D levelnum, Texture2D levelnum_yes, Texture2D highlight_short, Texture2D highlight_long, Texture2D worldmap, SpriteFont textfont, Texture2D redW, Texture2D redF, Texture2D orangeW, Texture2D orangeF, Texture2D yellowW, Texture2D yellowF, Texture2D greenW, Texture2D greenF, Texture2D blueW, Texture2D blueF, Texture2D purpleW, Texture2D purpleF, Texture2D cavern, Texture2D cloud, Texture2D locked)
        {

            storyLevels = GameState.Levels;
            customLevels = GameState.CustomLevels;
            gameStateRef = gs;
            this.backgroundStory = backgroundS;
            this.backgroundCustom = backgroundC;
            this.levelnum = levelnum;
            this.levelnum_yes = levelnum_yes;
            this.worldmap = worldmap;
            this.textfont = textfont;
            this.highlight_short = highlight_short;
            this.highlight_long = highlight_long;
            // selectedIndex is still its default of 0 here, so the window starts at the first
            // level.
            startI = selectedIndex;
            this.redW = redW;
            this.redF = redF;
            this.orangeW = orangeW;
            this.orangeF = orangeF;
            this.yellowW = yellowW;
            this.yellowF = yellowF;
            this.greenW = greenW;
            this.greenF = greenF;
            this.blueW = blueW;
            this.blueF = blueF;
            this.purpleW = purpleW;
            this.purpleF = purpleF;
            this.cavern = cavern;
            this.cloud = cloud;
            this.lockedTex = locked;

            // Needs at least 43 story levels. A shorter list makes the fixed indexing in
            // divideLevels throw ArgumentOutOfRangeException.
            divideLevels();
            
            
        }

        public void updateCustomLevels()
        {
            // Rebuilt from scratch on each call. Only the first 101 entries of customLevels are
            // examined; entries with ID 0 are skipped, and the Count check keeps shorter lists in
            // range.
            shortCustomLevels = new List<Level>();
            for (int i = 0; i < 101; i++)
            {
                if (customLevels.Count > i && customLevels[i].ID != 0)
                {
                    shortCustomLevels.Add(customLevels[i]);
                }
            }
        }

        public void divideLevels()
        {
            // The indices are consecutive from 0 to 42, and allWorlds below lists the groups in
            // that same index order. getFinalIndex depends on this ordering.
            r = new List<Level>() { storyLevels[0], storyLevels[1], storyLevels[2] };
            r_s = new List<Level>() { storyLevels[3] };
            y = new List<Level>() { storyLevels[4], storyLevels[5], storyLevels[6] };
            y_s = new List<Level>() { storyLevels[7] };
            b = new List<Level>() { storyLevels[8], storyLevels[9], storyLevels[10] };
            b_s = new List<Level>() { storyLevels[11] };
            ry = new List<Level>() { storyLevels[12], storyLevels[13], storyLevels[14], storyLevels[15], storyLevels[16] };
            ry_s = new List<Level>() { storyLevels[17], storyLevels[18] };
            br = new List<Level>() { storyLevels[19], storyLevels[20], storyLevels[21], storyLevels[22], storyLevels[23] };
            br_s = new List<Level>() { storyLevels[24], storyLevels[25] };
            yb = new List<Level>() { storyLevels[26], storyLevels[27], storyLevels[28], storyLevels[29], storyLevels[30] };
            yb_s = new List<Level>() { storyLevels[31], storyLevels[32] };
            ryb = new List<Level>() { storyLevels[33], storyLevels[34], storyLevels[35], storyLevels[36], storyLevels[37], storyLevels[38], storyLevels[39] };
            ryb_s = new List<Level>() { storyLevels[40], storyLevels[41], storyLevels[42] };

            allWorlds = new List<List<Level>>() {r, r_s, y, y_s, b, b_s, ry, ry_s, br, br_s, yb, yb_s, ryb, ryb_s};
            }

        public int getFinalIndex()
        {
            // Counts how many levels lie in the groups before the current one and adds
            // selectedIndex, which gives the position in the story list. For example, Orange (ry)
            // with selectedIndex 2 sits after 3+1+3+1+3+1 = 12 levels, so the result is 14, which
            // is storyLevels[14]. For the custom world IndexOf returns -1, the loop does not run,
            // and selectedIndex is returned unchanged.
            int worldNum = allWorlds.IndexOf(getLevels());
            int total = selectedIndex;
            for (int i = 0; i < worldNum; i++) { total += allWorlds[i].Count; }
            return total;
        }

        public void openLevSel(WorldMap.World world)
        {
            this.currentWorld = world;
            // The custom list is refreshed before getLevels is used below, so levels added or
            // removed since the last visit are reflected.
            if (this.currentWorld == WorldMap.World.Custom) { updateCustomLevels(); }
            selectedIndex = 0;
            // An empty custom list leaves selectedLevel as whatever it held before.
            if(getLevels().Count > 0){ selectedLevel = getLevels()[0]; }
            selectedVerticle = VerticleButton.Levels;
        }
        public static void countTimer()
        {
            // Capped at timerMax + 10 so a long idle period cannot grow the counter without bound.
            if (timer < timerMax + 10) { timer++; }
        }

        public static void manuallyResetTimer()
        {
            // Negative start: twelve countTimer calls are needed before ifTimer succeeds again,
            // versus seven after a normal reset to 0.
            timer = -5;
        }

        public static void manuallyReadyTimer()
        {
            // Setting timer to timerMax means one more countTimer lets ifTimer succeed. The guard
            // keeps a negative cooldown from manuallyResetTimer in place.
            if (timer >= 0) { timer = timerMax; }
        }

        public static bool ifTimer()
        {
            // Consumes the ready state. A true result resets the counter, so each readiness yields
            // exactly one true.
            if (timer > timerMax)
            {
                timer = 0;
                return true;
            }
            else { return false; }
        }

        /// <summary>
        /// After deletion moveLeft picks a neighbouring level; if the list is now empty,
        /// selectedLevel stays null.
        /// </summary>
        public void deleteCustomLevel()
        {
            if (currentWorld == WorldMap.World.Custom && selectedLevel != null)
            {
                gameStateRef.deleteLevel(selectedLevel);
                selectedLevel = null;
                moveLeft();
            }
        }

        public int getCustomLevelID()
        {
            // Custom IDs are offset by 10000, so ID 10003 gives 3. The result is 0 outside the
            // custom world or when nothing is selected.
            if(currentWorld == WorldMap.World.Custom && selectedLevel != null) { return selectedLevel.ID - 10000; }
            return 0;
        }

        public Level getCurrentLevel() { return selectedLevel; }
        
        
        public void moveLeft()
        {
            // Story worlds: stepping left past the first level moves focus to the world map button
            // and leaves selectedIndex at -1. Pressing left again from that button wraps to the
            // last level.
            if (currentWorld != WorldMap.World.Custom)
            {
                if (selectedVerticle == VerticleButton.Levels)
                {
                    selectedIndex--;
                    if (selectedIndex < 0) { selectedVerticle = VerticleButton.WorldMap; }
                    else { selectedLevel = getLevels()[selectedIndex]; }
                }
                else if (selectedVerticle == VerticleButton.WorldMap)
                {
                    selectedVerticle = VerticleButton.Levels;
                    selectedIndex = getLevels().Count - 1;
                    selectedLevel = getLevels()[selectedIndex];
                }
            }
            // Custom worlds move only while the level row has focus. With an empty list nothing
            // changes.
            if (currentWorld == WorldMap.World.Custom && selectedVerticle == VerticleButton.Levels)
            {
                if (getLevels().Count == 0) { return; }

                if (getLevels().Count > 0 && getLevels().Count < 5){
                    selectedIndex--;
                    if (selectedIndex < 0) { selectedIndex = getLevels().Count - 1; }
                    selectedLevel = getLevels()[selectedIndex];
                }
                // With five or more levels only a five-slot window starting at startI is drawn.
                // When the selection is on the window's first slot, the window scrolls left first.
                // For example, with 7 levels, startI 0 and selectedIndex 0, both become 6, and the
                // window shows 6,0,1,2,3.
                if (getLevels().Count >= 5)
                {
                    if (selectedIndex == startI) 
                    {
                        startI--;
                        if (startI < 0) { startI = getLevels().Count - 1; }
                    }
                    selectedIndex--;
                    if (selectedIndex < 0) { selectedIndex = getLevels().Count - 1; }
                    selectedLevel = getLevels()[selectedIndex];
                }
            }
        }
        public void resetStartI() { startI = 0; }

        public void moveRight()
        {
            // Mirrors moveLeft: past the last level focus moves to the world map button, and right
            // from that button re-enters at index 0.
            if (currentWorld != WorldMap.World.Custom)
            {
                if (selectedVerticle == VerticleButton.Levels)
                {
                    selectedIndex++;
                    if (selectedIndex > getLevels().Count - 1) { selectedVerticle = VerticleButton.WorldMap; }
                    else { selectedLevel = getLevels()[selectedIndex]; }
                }
                else if (selectedVerticle == VerticleButton.WorldMap)
                {
                    selectedIndex = 0;
                    selectedLevel = getLevels()[selectedIndex];
                    selectedVerticle = VerticleButton.Levels;
                }
            }

            if (currentWorld == WorldMap.World.Custom && selectedVerticle == VerticleButton.Levels)
            {
                if (getLevels().Count == 0) { return; }

                if (getLevels().Count > 0 && getLevels().Count < 5){
                    selectedIndex++;
                    if (selectedIndex > getLevels().Count - 1) { selectedIndex = 0; }
                    selectedLevel = getLevels()[selectedIndex];

                }
                if (getLevels().Count >= 5)
                {
                    // (startI + 4) % Count is the window's last visible slot, wrapping around.
                    // With 7 levels, startI 0 and selectedIndex 4, startI becomes 1 and the
                    // selection becomes 5, so the window shows 1..5.
                    if (selectedIndex == (startI + 4) % getLevels().Count)
                    {
                        startI++;
                        if (startI > getLevels().Count - 1) { startI = 0; }
                    }
                    selectedIndex++;
                    if (selectedIndex > getLevels().Count - 1) { selectedIndex = 0; }
                    selectedLevel = getLevels()[selectedIndex];
                }
            }
            
        }

        public void moveUp()
        {
            // Only the custom world has a vertical column. Up walks Levels, Delete,
            // LevelEditorEdit, LevelEditorNew, WorldMap and stays on WorldMap at the top. Story
            // worlds ignore the key.
            if (this.currentWorld == WorldMap.World.Custom)
            {
                if(selectedVerticle == VerticleButton.LevelEditorNew){
                    selectedVerticle = VerticleButton.WorldMap;
                }else if(selectedVerticle == VerticleButton.LevelEditorEdit){
                    selectedVerticle = VerticleButton.LevelEditorNew;
                }else if(selectedVerticle == VerticleButton.Delete){
                    selectedVerticle = VerticleButton.LevelEditorEdit;
                }else if(selectedVerticle == VerticleButton.Levels){
                    selectedVerticle = VerticleButton.Delete;
                }else{
                    selectedVerticle = VerticleButton.WorldMap;
                }
            }
        }

        public void moveDown()
        {
            // Reverse of moveUp: focus walks down to Levels and stays there.
            if (this.currentWorld == WorldMap.World.Custom)
            {
                if (selectedVerticle == VerticleButton.WorldMap)
                {
                    selectedVerticle = VerticleButton.LevelEditorNew;
                }
                else if(selectedVerticle == VerticleButton.LevelEditorNew)
                {
                    selectedVerticle = VerticleButton.LevelEditorEdit;
                }
                else if (selectedVerticle == VerticleButton.LevelEditorEdit)
                {
                    selectedVerticle = VerticleButton.Delete;
                }
                else if (selectedVerticle == VerticleButton.Delete)
                {
                    selectedVerticle = VerticleButton.Levels;
                }
                else {
                    selectedVerticle = VerticleButton.Levels;
                }
            }
        }

        public List<Level> getLevels() {

            // Orange maps to ry, Green to yb and Purple to br. Any world not listed, including
            // Custom, falls through to shortCustomLevels.
            if (WorldMap.World.Red == currentWorld) { return r; }
            else if (WorldMap.World.Red_secret == currentWorld) { return r_s; }
            else if(WorldMap.World.Yellow == currentWorld){ return y; }
            else if(WorldMap.World.Yellow_secret == currentWorld){ return y_s; }
            else if(WorldMap.World.Blue == currentWorld){ return b; }
            else if(WorldMap.World.Blue_secret == currentWorld){ return b_s; }
            else if (WorldMap.World.Orange == currentWorld) { return ry; }
            else if (WorldMap.World.Orange_secret == currentWorld) { return ry_s; }
            else if (WorldMap.World.Green == currentWorld) { return yb; }
            else if (WorldMap.World.Green_secret == currentWorld) { return yb_s; }
            else if (WorldMap.World.Purple == currentWorld) { return br; }
            else if (WorldMap.World.Purple_secret == currentWorld) { return br_s; }
            else if (WorldMap.World.RedYellowBlue == currentWorld) { return ryb; }
            else if (WorldMap.World.RedYellowBlue_secret == currentWorld) { return ryb_s; }
            else { return shortCustomLevels; }
        }

        public Texture2D getIcon()
        {
            // Same world mapping as getLevels. Custom and any other unlisted world get null, so
            // drawPreview draws no icon.
            if (WorldMap.World.Red == currentWorld) { return redW; }
            else if (WorldMap.World.Red_secret == currentWorld) { return redF; }
            else if (WorldMap.World.Yellow == currentWorld) { return yellowW; }
            else if (WorldMap.World.Yellow_secret == currentWorld) { return yellowF; }
            else if (WorldMap.World.Blue == currentWorld) { return blueW; }
            else if (WorldMap.World.Blue_secret == currentWorld) { return blueF; }
            else if (WorldMap.World.Orange == currentWorld) { return orangeW; }
            else if (WorldMap.World.Orange_secret == currentWorld) { return orangeF; }
            else if (WorldMap.World.Green == currentWorld) { return greenW; }
            else if (WorldMap.World.Green_secret == currentWorld) { return greenF; }
            else if (WorldMap.World.Purple == currentWorld) { return purpleW; }
            else if (WorldMap.World.Purple_secret == currentWorld) { return purpleF; }
            else if (WorldMap.World.RedYellowBlue == currentWorld) { return cavern; }
            else if (WorldMap.World.RedYellowBlue_secret == currentWorld) { return cloud; }
            else { return null; }
        }
        public void drawPreview(SpriteBatch spriteBatch)
        {
            Vector2 origin = new Vector2(0, 0);
            Texture2D backgroundTex = backgroundStory;
            if (currentWorld == WorldMap.World.Custom) { backgroundTex = backgroundCustom; }
            Vector2 previewPosition = new Vector2(326, 138);
            Color lockedTint = new Color(0.3f, 0.3f, 0.3f, 0.7f);

            // BackToFront sorting: draws with a larger layer depth appear behind those with a
            // smaller one. The screen background at 1 and the preview background at 0.9 sit behind
            // objects, text and the lock overlay at 0.
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise);
            spriteBatch.Draw(backgroundTex, new Vector2(0, 0), null, Color.White,
                                    0.0f, origin, previewScale, SpriteEffects.None, 1f);

            // In the custom world the side button with focus is highlighted. The level row draws
            // its own highlight further down.
            if (currentWorld == WorldMap.World.Custom)
            {
                if (selectedVerticle == VerticleButton.LevelEditorNew)
                {
                    spriteBatch.Draw(highlight_long, new Vector2(15, 207), Color.White);
                }
                else if (selectedVerticle == VerticleButton.LevelEditorEdit)
                {
                    spriteBatch.Draw(highlight_long, new Vector2(15, 306), Color.White);
                }
                else if (selectedVerticle == VerticleButton.Delete)
                {
                    spriteBatch.Draw(highlight_long, new Vector2(15, 408), Color.White);
                }
                else if (selectedVerticle == VerticleButton.WorldMap)
                {
                    spriteBatch.Draw(highlight_short, new Vector2(80, 95), Color.White);
                }
            }
            else
            {
                // Story worlds show best moves against par and tokens collected against the
                // level's token count. This assumes selectedLevel is set, which openLevSel
                // guarantees for the non-empty story groups.
                spriteBatch.DrawString(Content.textfont, GameEngine.getState().findBestParforLevel(selectedLevel) + " / " + selectedLevel.MovePar,
                    new Vector2(170, 335), Color.Black, -0.241661f, new Vector2(0, 0), .8f, SpriteEffects.None, 0);

                spriteBatch.DrawString(Content.textfont, GameEngine.getState().findBestTokensforLevel(selectedLevel) + " / " + selectedLevel.TokenList.Count,
                    new Vector2(170, 380), Color.Black, -0.241661f, new Vector2(0, 0), .8f, SpriteEffects.None, 0);
            }

            int slotX = 0;
            int start = 0;
            int numLevels;

            if (currentWorld != WorldMap.World.Custom)
            {
                numLevels = getLevels().Count;
                // Centres a row of numLevels + 1 slots, the world map button plus each level, each
                // slot levelnum.Width wide with gaps of a third of that width. The button takes
                // the first slot.
                start = (GameEngine.screenW - levelnum.Width * ((numLevels) + 1) - ((levelnum.Width / 3) * ((numLevels) + 1 - 1))) / 2;
                spriteBatch.Draw(worldmap, new Vector2(start-10, 548), Color.White);
                if (selectedVerticle == VerticleButton.WorldMap)
                {
                    spriteBatch.Draw(highlight_short, new Vector2(start-45, 512), Color.White);
                }
            }
            else {
                spriteBatch.Draw(worldmap, new Vector2(117, 132), Color.White);
                // At most five custom slots are drawn. A full window starts at a fixed x; fewer
                // slots are centred and shifted right by 112.
                numLevels = System.Math.Min(5, (shortCustomLevels).Count); 
                if (numLevels == 5) { start = 390 + 15; }
                else start = 112 + (GameEngine.screenW - levelnum.Width * (numLevels) - ((levelnum.Width / 3) * (numLevels - 1))) / 2;

            }

            // Slot pitch is one width plus one gap. Story slots start one pitch in because the
            // world map button occupies slot 0.
            int numSpace = 4 * levelnum.Width / 3;
            //CUSTOM: get 0 on 1st, 1 on 2nd, 2 on 3rd
            //STORY: get 1 on 1st, 2 on 2nd, 3 on 3rd

  
            if(getLevels().Count >= 1)
            {
                for (int i = 0; i < numLevels; i++)
                {
                    if (currentWorld == WorldMap.World.Custom)
                    {
                        slotX = start + i * numSpace;
                    }
                    else { slotX = start + (i+1) * numSpace; }
                    // Each slot shows level (startI + i) modulo the count, labelled from 1. With 7
                    // custom levels and startI 6, the labels read 7,1,2,3,4. The slot holding
                    // selectedIndex is highlighted only while the level row has focus.
                    if ((startI+i) % (getLevels().Count) == selectedIndex && selectedVerticle == VerticleButton.Levels)
                    {
                        spriteBatch.Draw(highlight_short, new Vector2(slotX-41, 512), null, Color.White,
                                0.0f, new Vector2(0, 0), 1.0f, SpriteEffects.None, 0.5f);
                    }
                    spriteBatch.DrawString(textfont, "" + ((startI + i) % (getLevels().Count) + 1), new Vector2(slotX + 10, 554), Color.Black, 
                        0.0f, new Vector2(0, 0), 1.0f, SpriteEffects.None, 0.0f);
                }
            }
            // Preview objects are placed at three times their level position, scaled by
            // universalScale and offset to previewPosition.
            if (selectedLevel != null)
            {
                Level preview = selectedLevel;
                Texture2D back = preview.Background;
                List<GameObj> previewObjs = preview.Objects;

                // The preview background is drawn at 0.65 × 0.7 = 0.455 of full size. Level
                // positions are multiplied by 3 × 0.7 = 2.1 before being offset to
                // previewPosition.
                spriteBatch.Draw(back, (universalScale * (3 * new Vector2(0, 0))) + previewPosition, null, Color.White,
                                    0.0f, origin * 0.65f * universalScale, 0.65f * previewScale * universalScale, SpriteEffects.None, 0.9f);
                for (int i = 0; i < previewObjs.Count; i++)
                {
                    Animation anim = previewObjs[i].getAnimation();
                    // Drawing the preview advances each object's animation, so the preview
                    // animates only while it is drawn.
                    anim.animate();

                    Texture2D tex = anim.Texture;
                    Rectangle viewRect = anim.ViewRect;
                    int numFrames = anim.FrameCount;
                    float layer = anim.Layer;
                    float scale = anim.Scale;
                    float rotation = anim.Rotation;
                    // The origin is the centre of a single frame, using integer division of the
                    // texture width by 2 × FrameCount. Objects are drawn at 0.3 × 0.7 = 0.21 of
                    // their own scale.
                    Vector2 center = new Vector2(tex.Width / (2*numFrames), tex.Height / 2);

                    spriteBatch.Draw(tex, (universalScale * (3 * previewObjs[i].Position)) + previewPosition, new Rectangle?(viewRect), Color.White,
                                    rotation, center*scale*universalScale, 0.3f*scale*universalScale, previewObjs[i].DrawEffect, layer);

                    // A bucket also draws its back texture, using the front animation's frame
                    // rectangle and origin but its own layer.
                    if (previewObjs[i] is Bucket)
                    {
                        Bucket b = previewObjs[i] as Bucket;
                        Animation anim2 = b.BucketBack;
                        spriteBatch.Draw(anim2.Texture, (universalScale * (3 * previewObjs[i].Position)) + previewPosition, new Rectangle?(viewRect), Color.White,
                                0.0f, center * scale*universalScale, 0.3f * scale*universalScale, previewObjs[i].DrawEffect, anim2.Layer);
                    }
                    

                }

                // Locked levels get the lock explanation text and a dark, semi-transparent overlay
                // of the same size as the preview background. The overlay's depth of 0 keeps it in
                // front of the preview.
                if (!gameStateRef.isLevelUnlocked(getCurrentLevel().ID))
                {
                    spriteBatch.DrawString(Content.textfont, gameStateRef.getLockString(getCurrentLevel().ID),
                    new Vector2(280, 475), Color.Black, 0, new Vector2(0, 0), .6f, SpriteEffects.None, 0.18f);
                    spriteBatch.Draw(lockedTex, (universalScale * (3 * new Vector2(0, 0))) + previewPosition, null, lockedTint,
                                        0.0f, origin * 0.65f * universalScale, 0.65f * previewScale * universalScale, SpriteEffects.None, 0.00f);
                }

            }

            Texture2D icon = getIcon();

            if (icon != null){
                // The icon is centred on the point (140, 140).
                spriteBatch.Draw(icon, new Vector2(140-icon.Width/2,140-icon.Height/2), Color.White);
            }

            spriteBatch.End();
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
        }

        /// <summary>
        /// Clears the selection without touching selectedIndex or focus.
        /// </summary>
        public void dumpLevel() { selectedLevel = null; }

        
        public bool StoryMode
        {
            // Every world other than Custom counts as story mode.
            get{
                if (currentWorld != WorldMap.World.Custom) { return true; }
                else { return false; }
            }
        }
        public VerticleButton getVerticleButton() { return selectedVerticle; }
    }
}
