/*
 * Defines a level selector GUIcomp button whose drawn texture depends on an integer condition set
 * by the caller, tagged with a ButtonType for its action.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlushLibrary
{
    // Similar to the GUI component, has a height and width as well as textures
    public class LevelSelectorButton : GUIcomp
    {
        public enum ButtonType {left, right, load, custom_story, back, delete};
        private ButtonType buttonContent;

        private Texture2D texture;
        private Texture2D texture_yes;
        private Texture2D texture_no;
        private int condition;

        public LevelSelectorButton(int boxX, int boxY, int width, int height) : base(boxX, boxY, width, height)
        {
        }

        public void initValues(Texture2D tex, Texture2D tex_yes, Texture2D tex_no)
        {
            texture = tex;
            texture_yes = tex_yes;
            texture_no = tex_no;
        }

        public override Texture2D getTexture()
        {
            // condition starts at 0: 1 picks the yes texture, 2 the no texture, and anything else
            // the base one; unlike ControlButton there is no fallback when the chosen texture is
            // null.
            if (this.condition == 1)
            {
                return texture_yes;
            }
            else if (this.condition == 2)
            {
                return texture_no;
            }
            return texture;
        }

        public void setCondition(int condition)
        {
            this.condition = condition;
        }

        public ButtonType ButtonContents
        {
            get { return buttonContent; }
            set {  this.buttonContent = value; }
        }

    }
}
