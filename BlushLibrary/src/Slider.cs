/*
 * Maps a numeric range onto the horizontal pin position of a fixed 200 by 50 GUIcomp; initValues
 * must run after construction to set the range, texture and starting pin.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlushLibrary
{
    // Not used, but helped with building controls if we ever wanted to add dynamic volume
    public class Slider : GUIcomp
    {
        public int y;
        public int pinW = 20, pinH = 20;
        public int minx, maxx, currX;
        public double minValue, maxValue;
        private Texture2D tex;
        private String name = "";

        public Slider(int boxX, int boxY) : base(boxX, boxY, 200, 50)
        {

            // Pin travel limits: with boxX = 100 and pinW = 20, minx = 100 and maxx = 280, and the
            // pin sits at boxY + 16 because 50 / 3 truncates.
            this.minx = boxX + 10 - pinW / 2;
            this.maxx = boxX + boxW - 10 - pinW / 2;
            this.y = boxY + boxH / 3;
        }

        public void initValues(Texture2D text, String name, double minValue, double maxValue, double initValue)
        {
            this.tex = text;
            this.name = name;
            this.minValue = minValue;
            this.maxValue = maxValue;
            this.currX = calculateXpos(initValue);
        }

        // Calculates the pin position that represents a slider value
        public int calculateXpos(double value)
        {
            // Clamps to the ends before dividing, so equal min and max values never reach the
            // division; for the range 0..1, a value of 0.5 gives 100 + 0.5 × 180 = 190.
            if (value <= minValue)
            {
                return minx;
            }
            else if (value >= maxValue)
            {
                return maxx;
            }
            else
            {
                double tempval = ((value-minValue)/(maxValue-minValue))*(this.maxx-this.minx);
                return this.minx+((int)tempval);
            }
        }
        public double calculateValue(int xpos)
        {
            // Inverse of calculateXpos without clamping, so positions outside minx..maxx yield
            // values outside the range.
            double tempvalue = ((double)(xpos-minx)/(double)(maxx-minx))*(this.maxValue-this.minValue);
            return this.minValue+tempvalue;
        }

        public void changePosition(int mX)
        {
            // Centres the pin under the mouse (mX - 10), clamped when mX <= 110 or mX >= 290 for
            // the example box.
            if (mX <= minx+pinW/2)
            {
                this.currX = minx;
            }
            else if (mX >= maxx+pinW / 2)
            {
                this.currX = maxx;
            }
            else
            {
                this.currX = mX - pinW / 2;
            }
        }

        public int getPinX()
        {
            return this.currX;
        }
        
        public int getPinY()
        {
            return this.y;
        }

        // Virtual function that returns it's textures
        public override Texture2D getTexture()
        {
            return this.tex;
        }
    }

}
