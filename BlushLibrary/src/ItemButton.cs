using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BlushLibrary
{
    public class ItemButton : GUIcomp
    {
        /// <summary>
        /// Selects what item a button stands for; set through ButtonContents.
        /// </summary>
        public enum ButtonType { Character, Platform, Coin, Trash };
        private ButtonType buttonContent;

        private Texture2D highlight_tex;
        private int highlight_x;
        private int highlight_y;
        private int condition;
        public ItemButton(int x, int y, int w, int h) : base(x, y, w ,h)
        {
        }

        /// <summary>
        /// Loads images for highlights.
        /// </summary>
        /// <param name="highlight_tex"></param>
        /// <param name="highlight_x"></param>
        /// <param name="highlight_y"></param>
        public void initValues(Texture2D highlight_tex, int highlight_x, int highlight_y)
        {
            this.highlight_tex = highlight_tex;
            this.highlight_x = highlight_x;
            this.highlight_y = highlight_y;
        }

        /// <summary>
        /// Loads the highlight image and postion of highlight image.
        /// </summary>
        /// <param name="highlight_tex"> highlight image to use </param>
        /// <param name="highlight_x"> image x location </param>
        /// <param name="highlight_y"> image y location </param>
        public void initV(Texture2D highlight_tex, int highlight_x, int highlight_y)
        {
            this.highlight_tex = highlight_tex;
            this.highlight_x = highlight_x;
            this.highlight_y = highlight_y;
        }

        /// <summary>
        /// returns the content texture icon. If does not have one, return null
        /// </summary>
        /// <returns> returns null, since Item Buttons do not have texture, only HightLights </returns>
        public override Texture2D getTexture()
        {
            // Callers must handle null here, as item buttons draw only their highlight.
            return null;
        }
        
        /// <summary>
        /// return the highlight texture for drawing
        /// </summary>
        /// <returns> highlight texture </returns>
        public Texture2D getHighlite()
        {
            return highlight_tex;
        }

        /// <summary>
        /// Return the draw location of the highlight tex.
        /// </summary>
        /// <returns> Highlight position </returns>
        public Vector2 getHighliteXY()
        {
            return new Vector2(highlight_x, highlight_y);
        }

        /// <summary>
        /// The condition is stored but not read by any member of this class.
        /// </summary>
        public void setCondition(int condition) { 
            this.condition = condition;
        }


        public ButtonType ButtonContents
        {
            get { return buttonContent; }
            set { buttonContent = value; }
        }








    }
}
