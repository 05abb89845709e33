using System;
using Microsoft.Xna.Framework.Graphics;

namespace BlushLibrary
{
    // A GUI component in the Menu that has a height and width as well as a texture
    public abstract class GUIcomp
    {
        int boxY, boxX;
        public int boxW, boxH;

        public GUIcomp(int x, int y, int w, int h)
        {
            this.boxX = x;
            this.boxY = y;
            this.boxW = w;
            this.boxH = h;
        }

        // Virtual - used to return thet texture of the component
        public abstract Texture2D getTexture();

        // determines if the user clicked within the component
        public Boolean clickedInside(int mX, int mY)
        {
            if (mX >= boxX && mX <= (boxX + boxW) && mY >= boxY && mY <= (boxY + boxH))
            {
                return true;
            }
            return false;
        }

        // checks if the user clicked on the left side
        public Boolean clickedInsideLeft(int mX, int mY)
        {
            if (mX >= boxX && mX <= (boxX + boxW/4) && mY >= boxY && mY <= (boxY + boxH))
            {
                return true;
            }
            return false;
        }

        // checks if the user clicked on the right side
        public Boolean clickedInsideRight(int mX, int mY)
        {
            if (mX >= (boxX + boxW - boxW/4) && mX <= (boxX + boxW) && mY >= boxY && mY <= (boxY + boxH))
            {
                return true;
            }
            return false;
        }

        public int getBoxX()
        {
            return this.boxX;
        }

        public int getBoxY()
        {
            return this.boxY;
        }

        public int getBoxW()
        {
            return this.boxW;
        }

        public int getBoxH()
        {
            return this.boxH;
        }
    }
}
