/*
 * Defines a clickable GUIcomp button that inherits hit-testing from its base and draws a normal or
 * clicked texture depending on an integer condition, plus a small request object for level
 * selector clicks. initValues must follow the constructor, since until then every texture is null.
 * ButtonContents tags which action the button stands for, and menu optionally links an ItemMenu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BlushLibrary
{
    public class ControlButton : GUIcomp
    {
        public enum ButtonType { Undo, Clear, Save, Test, Save_Menu, Cancel_Menu, Exit, BG_left, BG_right, Music_left, Music_right };
        private ButtonType buttonContent;

        // Button doesn't have a menu
        public ItemMenu menu = null;
        private Texture2D texture;
        private Texture2D texture_click;
        private Texture2D highlight_tex;
        private int highlight_x;
        private int highlight_y;
        private int condition;

        public ControlButton(int boxX, int boxY, int width, int height) : base(boxX, boxY, width, height)
        {
            this.condition = 0;
        }

        // Init function to set values based off of the builder in the constructor
        public void initValues(Texture2D tex, Texture2D tex_click, Texture2D highlight, int highlight_x, int highlight_y)
        {
            this.texture = tex;
            this.texture_click = tex_click;
            this.highlight_tex = highlight;
            this.highlight_x = highlight_x;
            this.highlight_y = highlight_y;
        }

        // Determines which texture to return based off the condition of a button
        // if it's clicked or not
        public override Texture2D getTexture()
        {
            // Any condition of 1 or more counts as clicked, but without a clicked texture the
            // normal one is shown instead.
            if (this.condition >= 1 && this.texture_click != null)
            {
                return this.texture_click;
            }
            return this.texture;
        }

        public Texture2D getHighlite()
        {
            return this.highlight_tex;
        }

        public Vector2 getHighliteXY()
        {
            // The highlight position is returned as a Vector2 built from the two integers given to
            // initValues.
            return new Vector2((float)highlight_x, (float)highlight_y);
        }

        // Sets the conditino to zero or one (normal or clicked)
        public void setCondition(int condition)
        {
            this.condition = condition;
        }

        public int getCondition()
        {
            return this.condition;
        }

        public ButtonType ButtonContents
        {
            get { return buttonContent; }
            set {  this.buttonContent = value; }
        }

        public ItemMenu getMenu()
        {
            return this.menu;
        }
    }
    /// <summary>
    /// Records which level selector button was hit and where; the button is stored as a GUIcomp, so
    /// callers must cast HitButton back to reach LevelSelectorButton members.
    /// </summary>
    public class LSRequest
    {
        private Vector2 pos;
        private GUIcomp hitButton;

        public LSRequest(LevelSelectorButton button, Vector2 pos)
        {
            this.pos = pos;
            this.hitButton = button;
        }

        public GUIcomp HitButton
        {
            get { return this.hitButton; }
        }

        public Vector2 Pos
        {
            get { return this.pos; }
        }
    }
}
