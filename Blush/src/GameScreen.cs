/*
 * Draws the current level through a static, zoomable camera. It also keeps that camera inside the
 * level's bounds. Camera methods change pixel offsets and a zoom value, and getScale() turns these
 * into the draw factor. clampCamera() pulls the offsets back inside the level after every snap or
 * scroll. drawLevel reads that shared state once per call and draws the background, the bottom
 * panel and counters, and then each level object by its type. An optional minimap is drawn into
 * the same SpriteBatch pass. setLevel must run before cameraSnap or drawLevel, because both
 * dereference the stored level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Box2DX.Dynamics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using BlushLibrary;

namespace Blush
{
    /// <summary>
    /// Every member is static, so there is exactly one camera and one current level; any caller
    /// that changes zoom or offsets changes them for every later draw.
    /// </summary>
    public class GameScreen
        
    {
        //Level/scene in question
        private static Level levelRef;
        private static float scale = 10;//equates to 1280:720 ratio screen, however, experimentation has found this to work on 16:9 aspect ratios and others
        /// <summary>
        /// getScale() subtracts this from scale, so the default 5 gives a draw factor of 10 - 5 =
        /// 5; larger values zoom out.
        /// </summary>
        private static float zoomLevel = 5;
        private static float cameraHOffset, cameraVOffset;//determines camera lateral and horizonal movement
        /// <summary>
        /// Rebuilt from the two offsets at the start of every drawLevel call and subtracted from
        /// each camera-relative draw position.
        /// </summary>
        private static Vector2 cameraOffset;
        /// <summary>
        /// Each zoom call moves zoomLevel by this step, which changes the draw factor by 0.1.
        /// </summary>
        private static float zoomSpeed = 0.1f;
        /// <summary>
        /// Pixels added to or taken from an offset per scroll call, before clamping.
        /// </summary>
        private static float scrollSpeed = 20f;
        /// <summary>
        /// When true, drawLevel re-centres on the character every frame, so manual scrolling is
        /// overwritten on the next draw.
        /// </summary>
        private static bool cameraSnapOn = false;

        /// <summary>
        /// Only lockZoomOut and unlockZoom set this; none of this file's zoom methods read it.
        /// </summary>
        public static bool zoomLocked = false;

        /// <summary>
        /// A static initializer runs once, so this reads GameEngine.screenH when the class is first
        /// used; later screen size changes do not move the minimap.
        /// </summary>
        private static Vector2 miniMapOffset = new Vector2(20, GameEngine.screenH - 40);
        /// <summary>
        /// At 1, a level position maps to the same number of pixels from miniMapOffset, and minimap
        /// sprites are sized by Level.scale alone.
        /// </summary>
        private static float miniMapScale = 1;
        public static bool enableMinimap = false;
        private static float miniMapTextureScale=5f;
        private static Texture2D miniMapTexture,genericSmallPlatformTexture,genericMedPlatformTexture,genericLargePlatformTexture;
        private static Texture2D platBounding;//debug thing
        /// <summary>
        /// The texture properties are plain pass-throughs; the minimap Platform branch draws with
        /// the three platform textures and BoundingTexture, so they must be set before the minimap
        /// is enabled.
        /// </summary>
        public static Texture2D MiniMapTexture
        {
            get { return miniMapTexture; }
            set { miniMapTexture = value; }
        }
        public static Texture2D BoundingTexture
        {
            get { return platBounding; }
            set { platBounding = value; }
        }
        public static Texture2D GenericSPlatformTexture
        {
            get { return genericSmallPlatformTexture; }
            set { genericSmallPlatformTexture = value; }
        }
        public static Texture2D GenericMPlatformTexture
        {
            get { return genericMedPlatformTexture; }
            set { genericMedPlatformTexture = value; }
        }
        public static Texture2D GenericLPlatformTexture
        {
            get { return genericLargePlatformTexture; }
            set { genericLargePlatformTexture = value; }
        }

        //responsible for house keeping: level setting
        public static void setLevel(BlushLibrary.Level lv)
        {
            // Only stores the reference; camera offsets and zoom keep their current values.
            levelRef = lv;

        }
        

        /// <summary>
        /// This section of methods is responsible for camera orientation and positioning.
        /// </summary>
        
        public static void zoomOutLevel()
        {


            // Example: with scale 10 and zoomLevel 5, one call gives a factor of 4.9; if the level
            // height times 4.9 times Level.scale is below the screen height, the step is undone
            // and the factor stays 5.
            zoomLevel += zoomSpeed;
            if (((Level.height * (scale - zoomLevel) * Level.scale) < GameEngine.screenH))
                zoomLevel -= zoomSpeed;
            // The same test for width against the 1600 unit level width; the step is undone at
            // most once.
            else if ((Level.width * (scale - zoomLevel) * Level.scale) < GameEngine.screenW)
                zoomLevel -= zoomSpeed;

        }

        /// <summary>
        /// Lowering zoomLevel raises getScale(); the floor of 0 caps the draw factor at scale.
        /// </summary>
        public static void zoomInLevel()
        {
            zoomLevel -= zoomSpeed;
            if (zoomLevel < 0)
                zoomLevel = 0;
        }

        /// <summary>
        /// Does exactly the same as zoomInLevel.
        /// </summary>
        public static void zoomInAuto()
        {
            zoomLevel -= zoomSpeed;
            if (zoomLevel < 0)
                zoomLevel = 0;
        }
        /// <summary>
        /// locks camera at max zoom outtage here until we release it
        /// </summary>
        /// 
        public static void lockZoomOut()
        {
            // Resets the view to the top-left corner, then zooms out one step per recursive call
            // until the level would be smaller than the screen in height or width. It then backs
            // off one step and sets zoomLocked.
            cameraHOffset = 0;
            cameraVOffset = 0;
            zoomLevel += zoomSpeed;
            if (((Level.height * (scale - zoomLevel) * Level.scale) < GameEngine.screenH))
            {
                zoomLevel -= zoomSpeed;
                zoomLocked = true;
                
                
            }
            else if ((Level.width * (scale - zoomLevel) * Level.scale) < GameEngine.screenW)
            {
                zoomLevel -= zoomSpeed;
                zoomLocked = true;
                
            }
            else
            {
                // Each recursion adds 0.1 to zoomLevel. This shrinks the level's on-screen size
                // until one of the two tests above passes and stops the recursion.
                lockZoomOut();//repeat this thing to reset zoom level
            }

        }

        public static void unlockZoom()
        {
            // Zoom returns to the default 5 but offsets are not re-clamped here; the next snap or
            // scroll does that.
            resetZoomToLevel();
            zoomLocked = false;

        }

        public static void cameraSnap()
        {
            //snaps the camera to the center of the character if possible
            // Centres on the character; positions are multiplied by getScale() here, the same
            // factor used for object draw positions.
            cameraHOffset = levelRef.getCharacterRef().Position.X * getScale() - GameEngine.screenW / 2;
            cameraVOffset = levelRef.getCharacterRef().Position.Y * getScale() - GameEngine.screenH / 2;
            // Clamping after centring stops a character near an edge from pulling the view past
            // the level's border.
            clampCamera();
        }

        /// <summary>
        /// Keeps the view inside the 1600 by 1200 level.
        /// </summary>
        private static void clampCamera()
        {
            // Both values give the visible area in level units. Example: with Level.scale 2 and
            // getScale() 5, a 1280 pixel wide screen shows 1280 / 2 / 5 = 128 units.
            float visibleWBounds = GameEngine.screenW / Level.scale / getScale();
            float visibleHBounds = GameEngine.screenH / (Level.scale * getScale());

            // Converts the pixel offset back to level units. If the right edge of the view would
            // pass Level.width, the offset is pulled back so the view ends exactly at that edge.
            if ((cameraHOffset / (Level.scale * getScale())) + visibleWBounds > Level.width)
                cameraHOffset = ((Level.width - visibleWBounds) * (Level.scale * getScale()));
            // The camera never scrolls past the level's left or top edge. This clamp runs last,
            // so a view larger than the level starts at its edge.
            if (cameraHOffset < 0)
                cameraHOffset = 0;

            // Same rule vertically against Level.height, followed by the same floor at 0.
            if ((cameraVOffset / (Level.scale * getScale())) + visibleHBounds > Level.height)
                cameraVOffset = ((Level.height - visibleHBounds) * (Level.scale * getScale()));
            if (cameraVOffset < 0)
                cameraVOffset = 0;

        }

        public static void cameraScrollHorizontal(bool left)
        {
            // Left subtracts 20 pixels and right adds 20; clampCamera then undoes any move past an
            // edge.
            cameraHOffset += left ? -scrollSpeed : scrollSpeed;
            clampCamera();
        }
        public static void cameraScrollVertical(bool up)
        {
            cameraVOffset += up ? -scrollSpeed : scrollSpeed;
            clampCamera();
        }

        public static void setInitScale(float f)
        {

            // Replaces the base value that zoomLevel is subtracted from, so the draw factor and
            // the zoom-out fit tests use the new value from the next call on.
            scale = f;
        }

        public static void resetZoomToLevel()
        {
            // Matches the field's initial value, giving a draw factor of scale - 5.
            zoomLevel = 5.0f;
        }

        /// <summary>
        /// draw level section
        /// </summary>

        public static float getScale()
        {
            
            // Combined with Level.scale, this factor sizes sprites; object positions are
            // multiplied by it alone.
            return scale - zoomLevel;
        }

        public static void setCameraSnap(bool b)
        {
            // Takes effect on the next drawLevel call.
            cameraSnapOn = b;
        }


        /// <summary>
        /// fadeFactor is clamped to 0 to 255 and used for all four colour channels of most object
        /// sprites. The background, the panel, the text and the character's main sprite ignore it.
        /// </summary>
        public static void drawLevel(SpriteBatch spriteBatch,int fadeFactor)
        {
            // c starts as the level's Character and is replaced by any Character found in the
            // object list; after the loop it decides whose sign message is drawn.
            List<GameObj> objects = levelRef.getObjectList();
            Character c = levelRef.Character;
            // Snapping runs before cameraOffset is built, so this frame already uses the new
            // centre.
            if (cameraSnapOn)
                cameraSnap();
            cameraOffset = new Vector2(cameraHOffset, cameraVOffset);
           

            // BackToFront sorting means the last layerDepth argument, not call order, decides what
            // covers what; lower layers are drawn later, on top.
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise);
            
            // With no background, only the panel, the counters and the objects are drawn.
            if (levelRef.Background != null)
            {
                // The background is drawn at twice the object scale and at layer 1.0, so it sorts
                // first and sits behind everything else.
                spriteBatch.Draw(levelRef.Background, new Vector2(0, 0) - cameraOffset, null, Color.White, 0f, new Vector2(0, 0), getScale()*Level.scale*2, SpriteEffects.None, 1.0f);
            }
                //draw bottom display behind level as well.
                int errorCorrector = 100;
                // Screen-fixed, not camera-relative: the top edge sits at screenH + 100 - 165 =
                // screenH - 65. At layer 0.35, anything with a lower layer value covers it.
                spriteBatch.Draw(Content.bottomDisp, new Vector2(0, GameEngine.screenH+errorCorrector-165), null, Color.White, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0.35f);
                // Tokens collected over total tokens. These counts come from GameEngine's current
                // level, not from levelRef. Layer 0.21 keeps the text in front of the panel.
                spriteBatch.DrawString(Content.textfont, GameEngine.getState().getCurrentLevel().TokensCollected + " / " + GameEngine.getState().getCurrentLevel().TokenList.Count, new Vector2(540, GameEngine.screenH + 30), Color.Black, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0.21f);
                // Moves made over the level's move par, drawn left of the token count at the same
                // height and layer.
                spriteBatch.DrawString(Content.textfont,GameEngine.getState().getCurrentLevel().MovesMade+ " / " + GameEngine.getState().getCurrentLevel().MovePar, new Vector2(360, GameEngine.screenH + 30), Color.Black, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 0.21f);
                
                foreach (GameObj go in objects)
                {

                    Animation a = go.getAnimation();
                    // animate() is called once per object per drawLevel call, before the frame
                    // texture and view rectangle are read.
                    a.animate();
                    Texture2D txt = a.Texture;
                    Rectangle rect = a.ViewRect;
                    int frames = a.FrameCount;
                    float layer = a.Layer;
                    float scaleMult = a.Scale;
                    float rotation = a.Rotation;
                    Vector2 offset = a.Offset;
                    // The position is scaled by the draw factor but the animation offset is added
                    // in raw pixels.
                    Vector2 drawLocation = getScale() * go.Position + offset - cameraOffset;
                    // The centre of one frame in a horizontal strip, using integer division.
                    // Example: a 512 pixel texture with 4 frames gives 512 / 8 = 64, the middle of
                    // a 128 pixel frame.
                    Vector2 origin = new Vector2(txt.Width / (2 * frames), txt.Height / 2);

                    if (go is Character)
                    {
                        c = go as Character;
                        
                        // Always drawn in full white with no rotation, whatever fadeFactor and the
                        // animation's rotation are.
                        spriteBatch.Draw(txt, drawLocation, rect, Color.White, 0f, origin, getScale() * Level.scale*scaleMult, go.DrawEffect, layer);

                        // The trail only shows while YellowJump is set and the character is
                        // moving.
                        if (((Character)go).YellowJump && go.Velocity != new Vector2(0, 0))
                        {
                            // h counts down from the trail length, so the first stored point gets
                            // the largest alpha and the deepest layer.
                            int h = ((Character)go).PositionTrail.Count;
                            foreach (Vector2 v in ((Character)go).PositionTrail)
                            {
                                // Placed like the main sprite: the trail point is scaled, the
                                // offset is not.
                                Vector2 location = (getScale() * v + offset - cameraOffset);
                                // The float Color constructor clamps each channel to 0..1.
                                // Example: with 3 points the alphas are 0.3, 0.2 and 0.1; 10 or
                                // more points make the first ones fully opaque.
                                Color trailColor = new Color(255f, 255f, 255f, 0.1f * h);
                                // Trail copies sit 0.09 to 0.1 layers deeper than the character, so
                                // with BackToFront they draw behind it.
                                spriteBatch.Draw(txt, location, rect, trailColor, 0f, origin, getScale() * Level.scale*scaleMult, go.DrawEffect, layer + 0.09f + 0.001f * h);
                                // Decremented after drawing, so the last point uses h = 1.
                                h--;
                            }
                        }
                    }
                    else if (go is Bucket)
                    {
                        Bucket b = go as Bucket;
                        //Draw back of bucket first, then drainage
                        Animation back = b.BucketBack;
                        // Unlike other types, the bucket's offsets are multiplied by the draw
                        // factor and added to this unoffset location.
                        Vector2 actualLocation = getScale() * go.Position - cameraOffset;

                        // The back is drawn one pixel lower and 10% larger, using the main
                        // texture's frame origin rather than its own.
                        spriteBatch.Draw(back.Texture, (getScale() * go.Position) + getScale() *back.Offset + new Vector2(0, 1) - cameraOffset, null, new Color((byte)MathHelper.Clamp(fadeFactor, 0, 255), (byte)MathHelper.Clamp(fadeFactor, 0, 255), (byte)MathHelper.Clamp(fadeFactor, 0, 255), (byte)MathHelper.Clamp(fadeFactor, 0, 255)), rotation, origin, 1.1f * getScale() * Level.scale*scaleMult, go.DrawEffect, back.Layer);
                        // All four channels use the clamped fadeFactor. Example: 128 gives
                        // (128,128,128,128), and with AlphaBlend's premultiplied blending this
                        // dims and fades the sprite evenly.
                        spriteBatch.Draw(txt, actualLocation +getScale()*offset, rect, new Color((byte)MathHelper.Clamp(fadeFactor, 0, 255), (byte)MathHelper.Clamp(fadeFactor, 0, 255), (byte)MathHelper.Clamp(fadeFactor, 0, 255), (byte)MathHelper.Clamp(fadeFactor, 0, 255)), rotation, origin, 1.1f * getScale() * Level.scale*scaleMult, go.DrawEffect, layer);
                        if (b.SplashAnimations.Count > 0)
                        {
                            foreach (Animation splash in b.SplashAnimations)
                            {
                                splash.animate();
                                // The origin is recomputed for each splash's own frame width; the
                                // main origin is not needed again for this bucket.
                                origin = new Vector2(splash.Texture.Width / (2 * splash.FrameCount), splash.Texture.Height / 2);
                                spriteBatch.Draw(splash.Texture, actualLocation + getScale() * splash.Offset, splash.ViewRect, new Color((byte)MathHelper.Clamp(fadeFactor, 0, 255), (byte)MathHelper.Clamp(fadeFactor, 0, 255), (byte)MathHelper.Clamp(fadeFactor, 0, 255), (byte)MathHelper.Clamp(fadeFactor, 0, 255)), rotation, origin, 1.1f * getScale() * Level.scale*splash.Scale, go.DrawEffect, splash.Layer);
                            }
                        }
                    }
                    else if (go is Platform)
                    {
                        Platform p = go as Platform;
                        
                        
                       
                             


                        // Only these five colours draw an effect overlay under or over the body;
                        // other platform colours draw the body alone.
                        if (p.Color == GameObj.objectColor.Red || p.Color == GameObj.objectColor.Orange || p.Color == GameObj.objectColor.Blue || p.Color == GameObj.objectColor.Purple || p.Color == GameObj.objectColor.Green) {
                            //Fan, cloud, arrow, ice
                     
                                 //first, draw effects
                           
                                p.getEffectsAnimation();
                                // EffectAnimation is read after getEffectsAnimation() is called.
                                Animation effects = p.EffectAnimation;

                                effects.animate();
                                Rectangle effectRect = effects.ViewRect;
                                Texture2D effectText = effects.Texture;
                                Vector2 effectOrigin = new Vector2(effectText.Width / (2 * effects.FrameCount), effectText.Height / 2);

                                // directionalOffset is multiplied by this; it stays 1 for
                                // everything except arrows.
                                float effectDirection = 1.0f;
                                float drawRotation = effects.Rotation;
                                if (p.Color == GameObj.objectColor.Blue || p.Color == GameObj.objectColor.Purple)//arrow
                                {
                                    // Example: an arrow stored at PI/2 with a negative direction
                                    // is drawn at -PI/2, and one stored at 0 is turned to PI.
                                    if (p.PlatformDirection < 0 && drawRotation == Convert.ToSingle(Math.PI / 2))//down
                                        drawRotation *= -1;//reverses the tip
                                    else if (p.PlatformDirection < 0 && drawRotation == 0)
                                    {

                                        drawRotation = Convert.ToSingle(Math.PI);
                                    }

                                    // Vertical purple arrows get a further half turn on top of the
                                    // direction correction.
                                    if (p.Color == GameObj.objectColor.Purple && p.Vertical == true)
                                    {
                                        drawRotation += Convert.ToSingle(Math.PI);
                                    }
                                    // Example: PlatformDirection 1 gives -1, mirroring the
                                    // directional offset computed below.
                                    effectDirection = -1 * p.PlatformDirection;//changes flip direction on moving arrows


                                }
                                else
                                {
                                    //fan
                                    if (p.Color == GameObj.objectColor.Red)
                                    {

                                        // fanDirection.Left keeps the stored rotation.
                                        switch (p.FanDirection)
                                        {
                                            // Green platforms reach none of these cases, so their
                                            // effect keeps its stored rotation and a zero
                                            // directional offset.
                                            case Platform.fanDirection.Right:
                                                //goes left by default, no rotation change needed
                                                drawRotation = -1 * Convert.ToSingle(Math.PI);
                                                break;
                                            case Platform.fanDirection.Down:
                                                drawRotation = -1 * Convert.ToSingle(Math.PI) / 2;

                                                break;
                                            case Platform.fanDirection.Up:
                                                drawRotation = Convert.ToSingle(Math.PI) / 2;

                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    else if (p.Color == GameObj.objectColor.Orange)//cloud
                                    {
                                        //cloud
                                        if (p.Vertical)
                                            drawRotation = Convert.ToSingle(Math.PI) / 2;
                                    }
                                }

                                //display arrows
                                Vector2 directionalOffset = new Vector2(0, 0);
                                // These offsets move the effect relative to the body, scaled like
                                // the sprite by getScale() * Level.scale * effects.Scale.
                                if (p.Color == GameObj.objectColor.Purple)
                                {
                                    if (!p.Vertical)
                                        directionalOffset += new Vector2(getScale() * Level.scale * effects.Scale * (txt.Width / 2 - (effectText.Width / (9.3f * effects.FrameCount))), 0);
                                    else if (p.Vertical)
                                    {
                                        effectOrigin += new Vector2(30, 0);
                                        // rotation is the platform's own animation rotation, so
                                        // negating it here also flips the body drawn below and its
                                        // minimap marker.
                                        rotation *= -1;
                                        // 13 * txt.Height / 6 uses integer division before
                                        // scaling.
                                        directionalOffset += new Vector2(getScale() * Level.scale * effects.Scale * (13 * txt.Height / 6), 0);

                                    }
                                    else
                                        directionalOffset += new Vector2(getScale() * Level.scale * effects.Scale * (effectText.Width / (3.5f * effects.FrameCount)), 0) * -1;

                                }
                                else if (p.Color == GameObj.objectColor.Blue)
                                {
                                    if (!p.Vertical)
                                        directionalOffset += new Vector2(0, getScale() * Level.scale * effects.Scale * (effectText.Height / (3.5f)));
                                    else
                                    {
                                        // Size 1 moves the origin 60 pixels, size 2 moves it 96,
                                        // and any other size moves it 30.
                                        float measurement = 1;
                                        if (p.PlatformSize == 1)
                                            measurement = 2;
                                        else if (p.PlatformSize == 2)
                                            measurement = 3.2f;
                                        effectOrigin += new Vector2(0, measurement * 30);
                                        directionalOffset += new Vector2(0, getScale() * Level.scale * effects.Scale * (txt.Height / 2));
                                    }
                                }
                                else if (p.Color == GameObj.objectColor.Red)
                                {
                                    // Fans shift by half an effect frame sideways when vertical,
                                    // or half the effect height when horizontal. The sign follows
                                    // the blow direction, and any other combination gets no shift.
                                    if (p.Vertical && p.FanDirection == Platform.fanDirection.Down)
                                        directionalOffset += new Vector2(-1 * (getScale() * Level.scale * effects.Scale * effectText.Width / (2 * effects.FrameCount)), 0);
                                    else if (p.Vertical && p.FanDirection == Platform.fanDirection.Up)
                                        directionalOffset += new Vector2(getScale() * Level.scale * effects.Scale * effectText.Width / (2 * effects.FrameCount), 0);
                                    else if (!p.Vertical && p.FanDirection == Platform.fanDirection.Left)
                                        directionalOffset += new Vector2(0, -1 * (getScale() * Level.scale * effects.Scale * effectText.Height / 2));
                                    else if (!p.Vertical && p.FanDirection == Platform.fanDirection.Right)
                                        directionalOffset += new Vector2(0, getScale() * Level.scale * effects.Scale * effectText.Height / 2);

                                   
                                }


                                // Example: an arrow with PlatformDirection 1 and a +10 pixel
                                // offset ends up 10 pixels to the left of the platform's scaled
                                // position.
                                Vector2 effectLocation = getScale() * go.Position - cameraOffset + directionalOffset * effectDirection;
                                // The effect's own offset is scaled here, unlike the body's
                                // offset.
                                spriteBatch.Draw((effectText), effectLocation + getScale() * effects.Offset, effectRect, new Color((byte)MathHelper.Clamp(fadeFactor, 0, 255), (byte)MathHelper.Clamp(fadeFactor, 0, 255), (byte)MathHelper.Clamp(fadeFactor, 0, 255), (byte)MathHelper.Clamp(fadeFactor, 0, 255)), drawRotation, effectOrigin, getScale() * Level.scale * effects.Scale, go.DrawEffect, effects.Layer);

                            }
                        
                        // The body is drawn after its effect in call order, but the two layer
                        // values alone decide which one covers the other.
                        spriteBatch.Draw(txt, drawLocation, rect, new Color((byte)MathHelper.Clamp(fadeFactor, 0, 255), (byte)MathHelper.Clamp(fadeFactor, 0, 255), (byte)MathHelper.Clamp(fadeFactor, 0, 255), (byte)MathHelper.Clamp(fadeFactor, 0, 255)), rotation, origin, getScale() * Level.scale*scaleMult, go.DrawEffect, layer);
                        
                    }

                    else
                    {
                        // Other object types ignore the animation offset and draw at their scaled
                        // position.
                        spriteBatch.Draw(txt, getScale() * go.Position - cameraOffset, rect, new Color((byte)MathHelper.Clamp(fadeFactor, 0, 255), (byte)MathHelper.Clamp(fadeFactor, 0, 255), (byte)MathHelper.Clamp(fadeFactor, 0, 255), (byte)MathHelper.Clamp(fadeFactor, 0, 255)), rotation, origin, getScale() * Level.scale*scaleMult, go.DrawEffect, layer);

                    }
                    
                    //Minimap
                    

                    if (enableMinimap)
                    {

                        // minimapLayer is the layer depth of minimap platform markers, so they
                        // sort last, in front of everything.
                        float minimapLayer = 0;
                        // Near-black at 10% alpha, used to shade the rectangle between an arrow
                        // platform's NWBound and SEBound.
                        Color goalColor = new Color(0, 0, 0, 0.1f);
                        if (go is Character)
                        {
                            // Subtracting 0.3 from the layer puts the marker in front of the
                            // object's own main sprite.
                            spriteBatch.Draw(txt, (miniMapScale * go.Position) + miniMapOffset, rect, new Color(255,255,255,(int)(byte)MathHelper.Clamp(fadeFactor, 0, 255)), 0f, origin, (miniMapScale) * Level.scale*scaleMult, go.DrawEffect, (layer - .3f));
                        }
                        else if (go is Bucket)
                        {

                            Bucket b = go as Bucket;
                            Animation back = b.BucketBack;
                            Vector2 actualLocation = go.Position;
                            // Buckets use each texture's full-size centre as the origin, without
                            // the frame-strip division used for the main draw.
                            spriteBatch.Draw(back.Texture, (miniMapScale * actualLocation) + miniMapOffset, null, Color.White, 0f, new Vector2(back.Texture.Width / 2, back.Texture.Height / 2), (miniMapScale) * Level.scale*scaleMult, go.DrawEffect, back.Layer - .3f);
                            spriteBatch.Draw(txt, (miniMapScale * actualLocation) + miniMapOffset, rect, Color.White, 0f, new Vector2(txt.Width / (2 * frames), txt.Height / 2), (miniMapScale) * Level.scale*scaleMult, go.DrawEffect, layer - .3f);
                        }
                        else if (go is Platform)
                        {
                           

                            if (go.Color == GameObj.objectColor.Blue || go.Color == GameObj.objectColor.Purple)
                            {
                                // This Draw overload uses layer 0, so the shaded rectangle sorts
                                // with the front-most sprites.
                                spriteBatch.Draw(platBounding, new Rectangle((int)(miniMapScale * ((Platform)go).NWBound + miniMapOffset).X, (int)(miniMapScale * ((Platform)go).NWBound + miniMapOffset).Y, (int)(miniMapScale * (((Platform)go).SEBound - ((Platform)go).NWBound)).X, (int)(miniMapScale * (((Platform)go).SEBound - ((Platform)go).NWBound)).Y), goalColor);
                            }


                            //platform sized circle
                            Texture2D markerTexture = genericSmallPlatformTexture;
                            // Sizes other than 1 and 2 keep the small texture.
                            if (((Platform)go).PlatformSize == 1)
                            {
                                //medium
                                markerTexture = genericMedPlatformTexture;
                            }
                            if (((Platform)go).PlatformSize == 2)
                            {
                                //large
                                markerTexture = genericLargePlatformTexture;
                            }
                            // Tinted with the platform's goal colour and drawn with the main
                            // animation's origin and rotation.
                            spriteBatch.Draw(markerTexture, (miniMapScale * go.Position) + miniMapOffset, null, ((Platform)go).getGoalMicrosoftColor(), rotation, origin, (miniMapScale) * Level.scale*scaleMult, go.DrawEffect, minimapLayer);
                        }
                    }
                    
            }
            
            // The sign message is drawn inside the same batch, so its own layer values decide its
            // order against the level.
            if (c != null)
            {
                if (c.SignRef != null)
                {
                    c.SignRef.DrawMessage(spriteBatch);
                }
                
                
                
            }
                
            // Nothing is submitted to the GPU until End, because BackToFront sorting needs the
            // whole batch.
            spriteBatch.End();
        }

		public static void drawLevel(SpriteBatch spriteBatch)
		{
            // 255 means full colour and full opacity for every faded sprite.
            drawLevel(spriteBatch, 255);

		}
       
    }
}
