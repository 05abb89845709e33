using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Box2DX.Dynamics;
using Box2DX.Collision;
using Box2DX.Common;

namespace BlushLibrary
{
    /// <summary>
    /// sign that allows the user to come up with clever names.
    /// </summary>
    public class Sign : GameObj
    {
        public enum signState { Still }

        private string signContents = "";

        private signState state;

        //
        //Most of the work is done by the other constructor.
        //
        public Sign(Vector2 pos, GameObj.objectColor color) : this() {
            this.type = objectType.Sign;
            this.Position = pos;
            this.Color = color;
        }

        
        /// <summary>
        /// creates the sign with the right size and animation, etc.
        /// </summary>
        public Sign()
            : base() {
            type = objectType.Sign;
            // Texture dimensions are scaled by 0.1 to physics units; a 200 pixel wide texture
            // gives a 20 unit wide sensor.
            width = Content.signWidth * Level.scale;
            height = Content.signHeight * Level.scale;
            // Density, friction and restitution are zero because the box is only a sensor and
            // never pushes bodies.
            density = 0;
            friction = 0;
            restitution = 0;

            state = signState.Still;

            // Animations must be loaded before getAnimation is called, which always reads index 0.
            animations = loadAnimation();

            addShapes();
        }
        /// <summary>
        /// Adds a SENSOR box for detection.
        /// </summary>
        private void addShapes() {
            // SetAsBox takes half extents, so the sizes are halved to make a box of the full width
            // and height.
            float halfWidth = width / 2;
            float halfHeight = height / 2;
            PolygonDef boxShape = new PolygonDef();
            boxShape.SetAsBox(halfWidth, halfHeight);
            boxShape.Density = density;
            boxShape.Friction = friction;
            boxShape.Restitution = restitution;
            boxShape.IsSensor = true;
            // The user data tags this sensor so contacts with it can be told apart from other
            // shapes by name.
            boxShape.UserData = Character.signSensorName;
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

            Texture2D tex = Content.signTex;
            // A single frame that does not loop, since the sign has only the Still state.
            Animation still = new Animation(tex, new int[]{1}, 1, false, 0.6f);
            
            anim.Add(still);
            return anim;
        }


        /// <summary>
        /// Draws the text panel at a fixed screen position with the text drawn over it; the lower
        /// layer depth of the text puts it in front of the background.
        /// </summary>
        public void DrawMessage(SpriteBatch spriteBatch) {

            Vector2 backgroundXY = new Vector2(0, 535);
            Vector2 textXY = new Vector2(175f, 550);
            //Editable sign
            spriteBatch.Draw(Content.signGUITex, backgroundXY, null, Microsoft.Xna.Framework.Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, 0.19f);
            spriteBatch.DrawString(Content.textfont, SignContents, textXY, Microsoft.Xna.Framework.Color.Black, 0, new Vector2(0, 0), 0.6f, SpriteEffects.None, 0.18f);
        }

        /// <summary>
        /// A fresh Sign is built so the copy gets its own shapes and animation; only position,
        /// colour and text are carried over.
        /// </summary>
        public override GameObj clone() {
            Sign retVal = new Sign();
            retVal.Position = this.Position;
            retVal.Color = this.Color;
            retVal.signContents = this.signContents;
            return retVal;
        }

        public string SignContents {
            get { return signContents; }
            set { signContents = value; }
        }


    }
}
