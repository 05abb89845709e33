/*
 * A settings control in an item menu that steps left or right through an array of icon textures
 * and passes the chosen index to its menu as a setting. The button's ButtonContents type picks
 * which PlatformMenu or BucketMenu setter changeValue calls, with the index converted through the
 * menu's intToColor or intToFan where needed. initValues must run before layout or arrows are
 * used, since it stores the textures and computes the icon and arrow positions inside the box. A
 * static cooldown shared by every button throttles presses and is counted down by
 * tickButtonCooldown.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using Box2DX.Dynamics;
using Box2DX.Common;
using Box2DX.Collision;

namespace BlushLibrary
{
    public class SettingButton : GUIcomp
    {
        /// <summary>
        /// Shared by all instances: a press on any button blocks presses on every button until
        /// tickButtonCooldown has run BUTTON_COOL times.
        /// </summary>
        public static int changeCool = 0;
        public enum ButtonType
        {
            StartColor,
            EndColor,
            FanDirection,
            Size,
            Bucket,
            BucketColor,
            BG_Music,
            BG_Image
        };
        /// <summary>
        /// Number of cooldown ticks between accepted presses.
        /// </summary>
        private static int BUTTON_COOL = 20;

        private ItemMenu menu;
        private Texture2D texture;
        private Texture2D leftTex;
        private Texture2D leftTex_grey;
        private Texture2D rightTex;
        private Texture2D rightTex_grey;
        private Texture2D[] iconTextures;
        private int currentTexIndex;

        private int iconX;
        private int iconY;
        private int leftX;
        private int leftY;
        private int rightX;
        private int rightY;

        private int maxBuckets;

        private ButtonType buttonContent;

        /// <summary>
        /// The box is shifted 2 pixels right and down; start is the initial icon index and must lie
        /// within the icon array for getIconTex.
        /// </summary>
        public SettingButton(ItemMenu menu, int boxX, int boxY, int w, int h, int start):
            base(boxX +2, boxY +2, w, h)
        {
            this.menu = menu;
            currentTexIndex = start;
        }

        public void initValues(Texture2D tex, Texture2D left, Texture2D left_click ,Texture2D right, Texture2D right_click, Texture2D[] iconTex, int arrowW, int iconW)
        {
            texture = tex;
            leftTex = left;
            leftTex_grey = left_click;
            rightTex = right;
            rightTex_grey = right_click;
            iconTextures = iconTex;

            // Centers the icon horizontally and aligns its bottom with the box bottom, treating
            // the icon as iconW square. For example, box x 100, width 80 and iconW 40 give iconX
            // 120.
            iconX = (getBoxW() - iconW)/2 + getBoxX();
            iconY = getBoxH() - iconW + getBoxY();

            leftX = getBoxX() + 2;
            //set left and right y positions, and right x position
            leftY = (iconW - arrowW)/2 + iconY;
            rightX = (getBoxX() + getBoxW() - arrowW - 2);
            rightY = leftY;
        }

        public bool hasLeftArrow()
        {
            if (currentTexIndex != 0)
                return true;
            return false;
        }

        public bool hasRightArrow()
        {
            // Bucket buttons stop at maxBuckets, because their index is the bucket count, even
            // when more icons exist.
            if (buttonContent == ButtonType.Bucket && currentTexIndex == maxBuckets)
                return false;

            if (currentTexIndex != (iconTextures.Length - 1))
                return true;

            return false;
        }

        /// <summary>
        /// A press during cooldown is ignored; an accepted press restarts the cooldown even at the
        /// first icon, where nothing changes.
        /// </summary>
        public void left()
        {
            if (changeCool > 0)
                return;
            if (currentTexIndex != 0)
            {
                currentTexIndex--;
                changeValue();
            }
            changeCool = BUTTON_COOL;
        }

        public void right()
        {
            if (changeCool > 0)
                return;
            if (buttonContent == ButtonType.Bucket && currentTexIndex == maxBuckets)
                return;

            if (currentTexIndex != (iconTextures.Length - 1))
            {
                currentTexIndex++;
                changeValue();
            }

            changeCool = BUTTON_COOL;
        }

        /// <summary>
        /// Maps the index to a setting on the owning menu; BG_Music and BG_Image buttons, and
        /// buttons whose menu is neither a PlatformMenu nor a BucketMenu, change nothing here.
        /// </summary>
        public void changeValue()
        {
            //if for platform menu buttons
            if (menu is PlatformMenu)
            {
                PlatformMenu platformMenu = (PlatformMenu)menu;

                if (buttonContent == ButtonType.StartColor)
                    platformMenu.setStartColor(platformMenu.intToColor(currentTexIndex));
                if (buttonContent == ButtonType.EndColor)
                    platformMenu.setEndColor(platformMenu.intToColor(currentTexIndex));
                if (buttonContent == ButtonType.Bucket)
                    platformMenu.setNumBuckets(currentTexIndex);
                if (buttonContent == ButtonType.FanDirection)
                    platformMenu.setFanDirection(platformMenu.intToFan(currentTexIndex));
                if (buttonContent == ButtonType.Size)
                    platformMenu.setPlatformSize(currentTexIndex);
            }
            else if (menu is BucketMenu)
            {
                BucketMenu bucketMenu = (BucketMenu)menu;
                if (buttonContent == ButtonType.BucketColor)
                    bucketMenu.setColor(bucketMenu.intToColor(currentTexIndex));
            }
        }

        public static void tickButtonCooldown()
        {
            // Stops at -1; left and right only need the value to be 0 or less, so 20 ticks after a
            // press (20 down to 0) presses work again.
            if (changeCool > -1)
                changeCool--;
        }

        public ButtonType ButtonContents
        {
            get { return buttonContent; }
            set { buttonContent = value; }
        }

        /// <summary>
        /// Lowering the cap below the current index clamps the index and passes the new bucket
        /// count to the menu.
        /// </summary>
        public void setMaxBuckets(int max)
        {
            maxBuckets = max;
            if (currentTexIndex > max)
            {
                currentTexIndex = max;
                changeValue();
            }
        }

        public override Texture2D getTexture()
        {
            return texture;
        }
        public int getCurrentTexIndex()
        {
            return currentTexIndex;
        }
        public Texture2D getIconTex()
        {
            return iconTextures[currentTexIndex];
        }
        public Texture2D[] IconTextures
        {
            get { return iconTextures; }
        }
        public int getIconX()
        {
            return iconX;
        }
        public int getIconY()
        {
            return iconY;
        }
        public int getLeftX()
        {
            return leftX;
        }
        public int getLeftY()
        {
            return leftY;
        }
        public int getRightX()
        {
            return rightX;
        }
        public int getRightY()
        {
            return rightY;
        }
        /// <summary>
        /// Shows the grey texture when no further step is possible in that direction.
        /// </summary>
        public Texture2D getLeftTex()
        {
            if (hasLeftArrow())
                return leftTex;
            return leftTex_grey;
        }
        public Texture2D getRightTex()
        {
            if (hasRightArrow())
                return rightTex;
            return rightTex_grey;
        }
        public int getMaxBuckets()
        {
            return maxBuckets;
        }
    }
}
