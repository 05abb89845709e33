using Microsoft.Xna.Framework.Graphics;

namespace BlushLibrary
{
    // Abstract class containing a heigth, width, x and y position
    // used when a new platform is being crafted
    public abstract class ItemMenu
    {
        private int mouseX;
        private int mouseY;
        private int w;
        private int h;
        private Texture2D texture;

        public ItemMenu(int mouseX, int mouseY, int w, int h, Texture2D tex)
        {
            this.mouseX = mouseX;
            this.mouseY = mouseY;
            this.w = w;
            this.h = h;
            this.texture = tex;
        }
        
        // gets the new position of the crafting menu based if it's clicked off the edge of the screen
        public int getX()
        {
            if (mouseX + w > 800)
            {
                mouseX = 800 - w;
            }
            return this.mouseX;
        }

        // same for y position
        public int getY()
        {
            if (mouseY + h > 700)
            {
                mouseY = 700 - h;
            }
            return this.mouseY;
        }

        public int getW()
        {
            return this.w;
        }

        public int getH()
        {
            return this.h;
        }

        public Texture2D getTexture()
        {
            return this.texture;
        }
        // Every item crafting menu needs to know how to return their buttons
        public abstract GUIcomp[] getAllButtons();
    }
}
