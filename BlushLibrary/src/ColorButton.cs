/*
 * A fixed 50 by 50 GUI button that carries one object color and the texture drawn for it. Until
 * initValues is called, getTexture returns null and getColor returns the enum's default value.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BlushLibrary
{
    public class ColorButton : GUIcomp
    {
        private GameObj.objectColor color;


        private Texture2D texture;

        public ColorButton(int boxX, int boxY) : base(boxX, boxY, 50, 50) { 
            
        }

        //Getter for the color
        public GameObj.objectColor getColor() {
            return color;
        }

        public void initValues(Texture2D text, GameObj.objectColor color) {
            this.color = color;
            this.texture = text;
        }

        public override Texture2D getTexture()
        {
            return texture;
        }
    }
}
