/*
 * Builds a small menu for choosing a bucket's color: a color selector above a row of save and
 * cancel buttons. The chosen color is kept in this menu, starting from the bucket's current color,
 * and setColor changes it without touching the bucket. colorToInt and intToColor translate between
 * colors and the selector's indexes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;



namespace BlushLibrary
{
    public class BucketMenu : ItemMenu
    {
        private Bucket bucket; //bucket this menu is linked to
        private GameObj.objectColor color; //color to turn the bucket to if we save
        /// <summary>
        /// Fixed order: 0 is the color selector, 1 is save and 2 is cancel. The layout in
        /// setupOptions depends on it.
        /// </summary>
        private GUIcomp[] buttons;

        private Texture2D menuBackground;
        private Texture2D color_bg;
        private Texture2D left;
        private Texture2D left_click;
        private Texture2D right;
        private Texture2D right_click;
        private Texture2D save;
        private Texture2D cancel;
        private Texture2D[] colorTextures;
    

        /// <summary>
        /// Passes a fixed 180 by 110 box to the base menu. The textures are stored before
        /// setupOptions runs because it hands them to the buttons.
        /// </summary>
        public BucketMenu(Bucket bucket, int x, int y, 
            Texture2D menuBackground, Texture2D color_bg,
            Texture2D left, Texture2D left_click,
            Texture2D right, Texture2D right_click,
            Texture2D save, Texture2D cancel,
            Texture2D[] colorTextures)
            : base(x, y, 180, 110, menuBackground)
        {
            this.bucket = bucket;
            this.color = bucket.Color;
            buttons = new GUIcomp[3];

            this.menuBackground = menuBackground;
            this.color_bg = color_bg;
            this.left = left;
            this.left_click = left_click;
            this.right = right;
            this.right_click = right_click;
            this.save = save;
            this.cancel = cancel;
            this.colorTextures = colorTextures;
            
            setupOptions();
        }

        /// <summary>
        /// Builds the color selector and the save and cancel buttons.
        /// </summary>
        public void setupOptions()
        {
            int button_w = 84;
            int button_h = 54;
            int btn_w = 86;
            int button_h_extra = 35;


            // Centers the selector horizontally, and vertically centers the selector plus one row
            // of control buttons. If getW() and getH() return 180 and 110, it sits 48 right of and
            // 10 below the menu's corner.
            int b1x = getX() + ((getW() - (button_w)) / 2);
            int b1y = getY() + ((getH() - button_h - button_h_extra) / 2);
            // Starts the selector on the index of the bucket's current color.
            buttons[0] = new SettingButton(this, b1x, b1y, button_w, button_h, 
                                           colorToInt(bucket.Color));
            ((SettingButton)buttons[0]).initValues(color_bg, left, left_click, right, 
                                                   right_click, colorTextures, 20, 35);
            ((SettingButton)buttons[0]).ButtonContents = SettingButton.ButtonType.BucketColor;

            // Centers two 86-wide buttons with a 3-pixel gap. With a width of 180, the row starts
            // (180 - 175) / 2 = 2 pixels in.
            int b2x = getX() + ( (getW() - ( (2 * btn_w) +3  ) ) / 2 );
            // Placed 3 pixels under the selector, so buttons[0] must exist before this line.
            int b2y = buttons[0].getBoxY() + button_h + 3;
            buttons[1] = new ControlButton(b2x, b2y, btn_w, button_h_extra);
            ((ControlButton)buttons[1]).initValues(save, null, null, 0, 0);
            ((ControlButton)buttons[1]).ButtonContents = ControlButton.ButtonType.Save_Menu;

            // Cancel sits one button width plus the 3-pixel gap to the right of save, on the same
            // row.
            int b3x = buttons[1].getBoxX() + btn_w + 3;
            int b3y = buttons[1].getBoxY();
            buttons[2] = new ControlButton(b3x, b3y, btn_w, button_h_extra);
            ((ControlButton)buttons[2]).initValues(cancel, null, null, 0, 0);
            ((ControlButton)buttons[2]).ButtonContents = ControlButton.ButtonType.Cancel_Menu;
        }

        /// <summary>
        /// Red gives 0, Yellow gives 1, and every other color gives 2.
        /// </summary>
        public int colorToInt(GameObj.objectColor color)
        {
            if (color == GameObj.objectColor.Red)
                return 0;
            else if (color == GameObj.objectColor.Yellow)
                return 1;
            else
                return 2;
        }

        /// <summary>
        /// Inverse of colorToInt for 0 and 1. Any other index, out of range or not, gives Blue.
        /// </summary>
        public GameObj.objectColor intToColor(int index)
        {
            if (index == 0)
                return GameObj.objectColor.Red;
            else if (index == 1)
                return GameObj.objectColor.Yellow;
            else return GameObj.objectColor.Blue;
        }

        public Bucket getBucket()
        {
            return bucket;
        }

        public void setColor(GameObj.objectColor color)
        {
            this.color = color;
        }
        /// <summary>
        /// Returns the stored array itself, in the fixed order noted on the field.
        /// </summary>
        public override GUIcomp[] getAllButtons()
        {
            return buttons;
        }
        public GameObj.objectColor getColor()
        {
            return color;
        }
    }
}
