using Microsoft.Xna.Framework;

namespace BlushLibrary
{
    public class Request
    {
        int which;
        float value;
        GameObj ob;
        GameObj.objectColor c;

        bool slider;
        bool color;
        bool reset;
        //0 - reset
        //9 to 13 - slider
        //anything else - color
        //
        //If slider, value is between 0-100. The resulting number will be on its proper 
        // linear scale.
        //NOTE: only use .getValue with if this is a slider request.
        //
        public Request(int which, float value, GameObj ob, GameObj.objectColor c) {
            this.which = which;
            if (which == 0) {
                reset = true;
            }
            else if (which >= 9 && which <= 13) {
                slider = true;
            }
            else { 
                color = true;
            }

            // value is stored only for slider requests; for others getValue returns 0.
            if (slider) {
                this.value = value;
            }

            // Object and colour are stored only for colour requests; otherwise getObject returns
            // null.
            if (color) {
                this.ob = ob;
                this.c = c;
            }
        }

        public bool isSlider() {
            return slider;
        }

        public bool isColor() {
            return color;
        }

        public bool isReset() {
            return reset;
        }

        public float getValue() {
            return value;
        }

        public int getWhich() {
            return which;
        }

        public GameObj getObject() {
            return ob;
        }

        public GameObj.objectColor getColor() {
            return c;
        }
    }
}
