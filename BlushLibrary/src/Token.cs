/*
 * A collectible game object. Both constructors give it type Token, a Content size scaled by
 * Level.scale, zero density, friction and restitution, a single still animation and a sensor box.
 * The sensor detects contact without pushing other bodies. The positional constructor runs the
 * parameterless one first, then sets position and color. clone copies position, color and the
 * collected flag onto a freshly built Token.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Box2DX.Dynamics;
using Box2DX.Collision;
using Box2DX.Common;


namespace BlushLibrary
{
    /// <summary>
    /// Shiny token to collect.
    /// </summary>
    public class Token : GameObj
    {
        public enum tokenState { Still }
        private bool collected;

        private tokenState state;

        public Token(Vector2 pos, GameObj.objectColor color) : this() {
            this.type = objectType.Token;
            this.Position = pos;
            this.Color = color;
        }

        public Token()
            : base() {
            type = objectType.Token;
            width = Content.tokenWidth * Level.scale;
            height = Content.tokenHeight * Level.scale;
            density = 0;
            friction = 0;
            restitution = 0;

            state = tokenState.Still;

            animations = loadAnimation();

            addShapes();
        }
        /// <summary>
        /// Adds a SENSOR box for detection.
        /// </summary>
        private void addShapes() {
            // SetAsBox takes half extents, so halving here makes the sensor exactly width by
            // height.
            float halfWidth = width / 2;
            float halfHeight = height / 2;
            PolygonDef boxShape = new PolygonDef();
            boxShape.SetAsBox(halfWidth, halfHeight);
            boxShape.Density = density;
            boxShape.Friction = friction;
            boxShape.Restitution = restitution;
            boxShape.IsSensor = true;
            shapes.Add(boxShape);
        }


        public override BlushLibrary.Animation getAnimation() {
            return animations[0];
        }

        /// <summary>
        /// Sets the size of the animation to the same size of the shape.
        /// </summary>
        /// <returns></returns>
        public List<BlushLibrary.Animation> loadAnimation() {
            List<Animation> anim = new List<Animation>();
            Vector2 animOffset = new Vector2(0, 0);

            Texture2D tex = Content.tokenTex;
            Animation still = new Animation(tex, new int[] { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2}, 1, false, .49f, animOffset, 5);

            anim.Add(still);
            return anim;
        }

        /// <summary>
        /// The copy runs the full constructor, so it gets its own shapes and animation list instead
        /// of sharing this object's.
        /// </summary>
        public override GameObj clone() {
            Token retVal = new Token();
            retVal.Position = this.Position;
            retVal.Color = this.Color;
            retVal.collected = this.collected;
            return retVal;
        }

        /// <summary>
        /// Excluded from XML and content serialization, so a loaded Token starts with collected
        /// false.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [Microsoft.Xna.Framework.Content.ContentSerializerIgnoreAttribute]
        public bool Collected {
            get { return collected; }
            set { collected = value; }
        }
    }
}
