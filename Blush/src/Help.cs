using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using BlushLibrary;

namespace Blush
{
    public class Help//no separate update cause it will update from parent helpmode
    {//game engine deals with calling help
        /// <summary>
        /// Any value other than 0 shows the second help page.
        /// </summary>
        private static int helpIdx; //which help screen?
        /// <summary>
        /// Must be set through BB before Draw runs; Draw reads it with no check.
        /// </summary>
        private static Texture2D blackbox;
        public static Texture2D BB
        {
            get { return blackbox; }
            set { blackbox = value; }
        }

        public static int HelpIdx
        {
            get { return helpIdx; }
            set { helpIdx = value; }
        }

        public static void Draw(SpriteBatch spriteBatch)
        {
            // Alpha 0.7 tints the black box so the game behind stays faintly visible.
            Color Opac=new Color(0.3f, 0.3f, 0.3f, 0.7f); //opac of black screen
            spriteBatch.Begin();
            // Must be drawn before the help page so the page sits above the dimming.
            spriteBatch.Draw(blackbox, new Vector2(0, 0), Opac);
            if (helpIdx==0)
                spriteBatch.Draw(Content.helper1, new Vector2(0, 0), Color.White);
            else
                spriteBatch.Draw(Content.helper2, new Vector2(0, 0), Color.White);
            spriteBatch.End();
        }
    }
}
