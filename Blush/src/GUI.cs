/*
 * Holds an engine reference and a shared height value for a GUI whose Draw method renders nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using BlushLibrary;
namespace Blush
{
    class GUI
    {
        public GameEngine ge;
        public static int guiH = 100;
        public GUI(GameEngine ge)
        {
            this.ge = ge;
        }
        public void Draw(SpriteBatch spriteBatch)
        {

        }
    }
}
