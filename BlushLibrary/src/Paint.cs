/*
 * Defines the paint glob game object: a box body sized from Content constants times Level.scale,
 * drawn with one of four single-frame textures picked by its color. The parameterless constructor
 * sets the physics values, the box shape and the animation list. The positioned constructor runs
 * it first, then sets position and color, and clone builds a fresh glob the same way.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Box2DX.Collision;

namespace BlushLibrary
{
    public class Paint : GameObj
    {
        private bool hasTeleported;

        //For drawing on screen
        private paintState state;
        /// <summary>
        /// Chains to the parameterless constructor so the shape and animations exist before
        /// position and color are set.
        /// </summary>
        public Paint(Vector2 pos, GameObj.objectColor color)
            : this()
        {
            this.Position = pos;
            this.Color = color;
        }

        //For drawing on screen
        private float layer = .5f;
        public Paint()
        {
            this.type = objectType.Glob;
            this.width = Content.globWidth * Level.scale;
            this.height = Content.globHeight * Level.scale;
            this.density = Content.globDensity;
            this.friction = Content.globFriction;
            this.restitution = Content.globRestitution;
            this.state = paintState.Still;
            this.animations = loadAnimation();
            addShapes();
        }

        /// <summary>
        /// SetAsBox takes half extents, so the box comes out width by height.
        /// </summary>
        private void addShapes()
        {
            float halfWidth = width / 2;
            float halfHeight = height / 2;
            PolygonDef paintShape = new PolygonDef();
            paintShape.SetAsBox(halfWidth, halfHeight);
            paintShape.Density = density;
            paintShape.Friction = friction;
            paintShape.Restitution = restitution;
            shapes.Add(paintShape);
        }
       

        /// <summary>
        /// The indexes must match the order in loadAnimation. Any color other than Red, Blue or
        /// Yellow falls back to the white animation at index 0.
        /// </summary>
        public override Animation getAnimation()
        {
            Animation anim = animations[0];
            switch (Color)
            {
                case (GameObj.objectColor.Red):
                    anim = animations[1];
                    break;
                case (GameObj.objectColor.Blue):
                    anim = animations[2];
                    break;
                case (GameObj.objectColor.Yellow):
                    anim = animations[3];
                    break;
            }

            return anim;
        }

        public List<Animation> loadAnimation()
        {
            List<Animation> anis = new List<Animation>();
            // A duration array of {1} makes each animation a single whole-texture frame that
            // animate() never advances.
            int[] ani1 = { 1 };
            Vector2 offset = new Vector2(0.0f, 0.0f);

            Animation whiteAnim = new Animation(Content.whiteGlobTex, ani1, 1.0f, false, layer, offset);
            anis.Add(whiteAnim);
            Animation redAnim = new Animation(Content.redGlobTex, ani1, 1.0f, false, layer, offset);
            anis.Add(redAnim);
            Animation blueAnim = new Animation(Content.blueGlobTex, ani1, 1.0f, false, layer, offset);
            anis.Add(blueAnim);
            Animation yellowAnim = new Animation(Content.yellowGlobTex, ani1, 1.0f, false, layer, offset);
            anis.Add(yellowAnim);

            return anis;
        }


        public enum paintState { Floating, Still };

        public bool HasTeleported
        {
            get { return hasTeleported; }
            set { hasTeleported = value; }
        }

        /// <summary>
        /// Only position, color and HasTeleported carry over. The state, shape and animations come
        /// fresh from the constructor.
        /// </summary>
        public override GameObj clone()
        {
            Paint retVal = new Paint(this.Position, this.Color);
            retVal.HasTeleported = this.HasTeleported;
            return retVal;
        }
    }
}
