/*
 * A 188x288 level-editor popup menu that edits the settings of one Platform. The constructor
 * copies the platform's current settings into fields, stores the textures it is given, and then
 * calls setupOptions to build nine buttons in a two-column grid. The setters change only these
 * copies and never the platform itself, and the getters expose them. Changing the fan direction or
 * the platform size recomputes how many buckets the bucket button allows. The conversion helpers
 * map colors and fan directions to the integer indices that the setting buttons use, and back
 * again.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using BlushLibrary;

namespace BlushLibrary
{
    public class PlatformMenu : ItemMenu
    {
        /// <summary>
        /// Read for its values during construction and setupOptions, and never reassigned.
        /// </summary>
        private Platform platform; // subject (reference to object menu is describing)
        /// <summary>
        /// Holds nine entries once setupOptions has run. setFanDirection and setPlatformSize cast
        /// index 4 to SettingButton, so they depend on that layout.
        /// </summary>
        private GUIcomp[] buttons;

        /// <summary>
        /// Pending copies of the platform's settings, changed only through the setters below.
        /// </summary>
        private GameObj.objectColor startColor;
        private GameObj.objectColor endColor;
        private Platform.fanDirection fanDirection;
        private int platformSize;
        private int numBuckets;
        private bool hasMinion;
        /// <summary>
        /// The bounds start as the platform's NWBound and SEBound and are replaced only through
        /// setBoundNW and setBoundSE.
        /// </summary>
        private Vector2 boundNW;
        private Vector2 boundSE;

        private Texture2D left;
        private Texture2D left_click;
        private Texture2D right;
        private Texture2D right_click;
        private Texture2D save;
        private Texture2D cancel;
        private Texture2D draw_on;
        private Texture2D draw_off;
        private Texture2D draw_set;
        /// <summary>
        /// Each array is handed to one SettingButton through initValues, for the values it cycles
        /// through.
        /// </summary>
        private Texture2D[] starttex;
        private Texture2D[] endtex;
        private Texture2D[] fantex;
        private Texture2D[] sizetex;
        private Texture2D[] buckettex;
        /// <summary>
        /// Indexed 0 to 6, one background per button from buttons[0] to buttons[6]. The save and
        /// cancel buttons use their own textures.
        /// </summary>
        private Texture2D[] settingbutton_bg;

        public PlatformMenu(Platform platform, int x, int y, Texture2D menuTex,
            Texture2D[] setting,
            Texture2D left, Texture2D left_click, Texture2D right, Texture2D right_click, 
            Texture2D[] starttex, Texture2D[] endtex, Texture2D[] fantex, Texture2D[] sizetex, Texture2D[] buckettex,
            Texture2D save, Texture2D cancel,
            Texture2D draw_on, Texture2D draw_off, Texture2D draw_set)
             : base(x, y, 188, 288, menuTex)
        {
            // Store game information
            this.platform = platform;
            
            // Slots 0 to 4 are setting buttons, 5 and 6 are control menu buttons, and 7 and 8 are
            // the save and cancel buttons.
            buttons = new GUIcomp[9];

            // Store platform information
			startColor   = platform.Color;
			endColor     = platform.EndColor;
            fanDirection = platform.FanDirection;
            platformSize = platform.PlatformSize;
            // The initial bucket count is the number of buckets already attached to the platform.
            numBuckets = platform.MyBuckets.Count;

            // A minion is considered present exactly when the platform's MyMinion reference is
            // non-null.
            if (platform.MyMinion != null)
            {
                hasMinion = true;
            }
            else
            {
                hasMinion = false;
            }

            boundNW = platform.NWBound;
            boundSE = platform.SEBound;

            // Store new texutre references
            this.settingbutton_bg = setting;
            this.left = left;
            this.left_click = left_click;
            this.right = right;
            this.right_click = right_click;
            this.starttex = starttex;
            this.endtex = endtex;
            this.fantex = fantex;
            this.sizetex = sizetex;
            this.buckettex = buckettex;
            this.save = save;
            this.cancel = cancel;
            this.draw_on = draw_on;
            this.draw_off = draw_off;
            this.draw_set = draw_set;

            // Called last, because setupOptions reads the texture fields assigned above and would
            // otherwise receive nulls.
            setupOptions();
        }

        // Creates instances of buttons, depending on which platform is passed in.
        public void setupOptions()
        {
            // configure the start color button
            buttons[0] = new SettingButton(this, getX() + 10 , getY() + 6, 84, 54, colorToInt(platform.Color));
            ((SettingButton)buttons[0]).initValues(settingbutton_bg[0], left, left_click, right, right_click, starttex, 20, 35);
            ((SettingButton)buttons[0]).ButtonContents = SettingButton.ButtonType.StartColor;

            // configure the end color button
            buttons[1] = new SettingButton(this, 94 + getX(), getY() + 6, 84, 54, colorToInt(platform.EndColor));
            ((SettingButton)buttons[1]).initValues(settingbutton_bg[1], left, left_click, right, right_click, endtex, 20, 35);
            ((SettingButton)buttons[1]).ButtonContents = SettingButton.ButtonType.EndColor;

            // configure the fan direction button
            buttons[2] = new SettingButton(this, getX() + 10, 60 + getY() + 2, 84, 54, fanToInt(platform.FanDirection));
            ((SettingButton)buttons[2]).initValues(settingbutton_bg[2], left, left_click, right, right_click, fantex, 20, 35);
            ((SettingButton)buttons[2]).ButtonContents = SettingButton.ButtonType.FanDirection;

            // configure the platform size button
            buttons[3] = new SettingButton(this, 94 + getX(), 60 + getY() + 2, 84, 54, platform.PlatformSize);
            ((SettingButton)buttons[3]).initValues(settingbutton_bg[3], left, left_click, right, right_click, sizetex, 20, 35);
            ((SettingButton)buttons[3]).ButtonContents = SettingButton.ButtonType.Size;

            // configure the bucket count button
            buttons[4] = new SettingButton(this, getX() + 10, 120 + getY() + 2, 84, 54, numBuckets);
            ((SettingButton)buttons[4]).initValues(settingbutton_bg[4], left, left_click, right, right_click, buckettex, 20, 35);
            ((SettingButton)buttons[4]).ButtonContents = SettingButton.ButtonType.Bucket;

            // Limit the number of buckets
            ((SettingButton)buttons[4]).setMaxBuckets(Math.Min(sizeToMaxBuckets(platformSize), fanToMaxBuckets(fanDirection)));

            // configure the minion menu button
            buttons[5] = new ControlMenuButton(this, 94 + getX(), 120 + getY() + 2, 84, 54, settingbutton_bg[5]);
            // b is reused for both control menu buttons so their icons can be positioned from
            // their own box geometry.
            ControlMenuButton b = ((ControlMenuButton)buttons[5]);
            // The icon sits 25 px right of the box's left edge and 35 px above its bottom. For the
            // box at getY()+122 with height 54, the icon y is getY()+122+19, which is getY()+141.
            b.initIcon(b.getBoxX() + 25,
                               b.getBoxH() - 35 + b.getBoxY(),
                                   draw_off, draw_on);
            b.ButtonContents = ControlMenuButton.ButtonType.Minion_Menu;

            // if the platform has a minion, configure the button accordingly
            if (platform.MyMinion != null)
            {
                // The condition is set only when a minion already exists; otherwise the button
                // keeps whatever its default is.
                b.setCondition(true);
            }

            // configure the draw bounds button
            buttons[6] = new ControlMenuButton(this, getX() + 10, 180 + getY() + 2, 84, 54, settingbutton_bg[6]);
            // The draw-bounds button uses draw_set as its second icon, and no condition is ever
            // set on it here.
            b = ((ControlMenuButton)buttons[6]);
            b.initIcon(b.getBoxX() + 25,
                               b.getBoxH() - 35 + b.getBoxY(),
                                  draw_off, draw_set);
            b.ButtonContents = ControlMenuButton.ButtonType.Draw_Menu;

            // configure the save button
            buttons[7] = new ControlButton(getX() + 15, 240 + getY() + 2 , 86, 35);
            ((ControlButton)buttons[7]).initValues(save, null, null, 0, 0);
            ((ControlButton)buttons[7]).ButtonContents = ControlButton.ButtonType.Save_Menu;

            // configure the cancel button
            buttons[8] = new ControlButton(98 + getX(), 240 + getY() + 2, 86, 35);
            ((ControlButton)buttons[8]).initValues(cancel, null, null, 0, 0);
            ((ControlButton)buttons[8]).ButtonContents = ControlButton.ButtonType.Cancel_Menu;
        }

        /// <summary>
        /// Maps size 0 to 2 buckets and size 1 to 3; every other value, including negatives, maps
        /// to 4.
        /// </summary>
        public int sizeToMaxBuckets(int platformSize)
        {
            if (platformSize == 0)
            {
                return 2;
            }
            else if (platformSize == 1)
            {
                return 3;
            }
            else
            {
                return 4;
            }
        }

        /// <summary>
        /// Sideways fans allow one bucket, while Up, Down and any other direction allow four.
        /// Combined with Math.Min, a size-2 platform with a Left fan gets min(4, 1) = 1 bucket, and
        /// a size-0 platform with an Up fan gets min(2, 4) = 2.
        /// </summary>
        public int fanToMaxBuckets(Platform.fanDirection dir)
        {
            if (dir == Platform.fanDirection.Left || dir == Platform.fanDirection.Right)
            {
                return 1;
            }
            else
            {
                return 4;
            }
        }

        /// <summary>
        /// Static, unlike the other converters. White to Blue map to 0 to 6, and any untested color
        /// falls through to 7, which intToColor turns into Purple.
        /// </summary>
        public static int colorToInt(GameObj.objectColor color)
        {
            if (color == GameObj.objectColor.White)
            {
                return 0;
            }
            else if (color == GameObj.objectColor.Brown)
            {
                return 1;
            }
            else if (color == GameObj.objectColor.Red)
            {
                return 2;
            }
            else if (color == GameObj.objectColor.Orange)
            {
                return 3;
            }
            else if (color == GameObj.objectColor.Yellow)
            {
                return 4;
            }
            else if (color == GameObj.objectColor.Green)
            {
                return 5;
            }
            else if (color == GameObj.objectColor.Blue)
            {
                return 6;
            }
            else
            {
                return 7;
            }
        }

        /// <summary>
        /// Index order is Up 0, Right 1, Down 2, and anything else 3; intToFan reverses it.
        /// </summary>
        public int fanToInt(Platform.fanDirection dir)
        {
            if (dir == Platform.fanDirection.Up)
            {
                return 0;
            }
            else if (dir == Platform.fanDirection.Right)
            {
                return 1;
            }
            else if (dir == Platform.fanDirection.Down)
            {
                return 2;
            }
            else
            {
                return 3;
            }
        }

        /// <summary>
        /// Any index outside 0 to 6, including negatives, yields Purple.
        /// </summary>
        public GameObj.objectColor intToColor(int index)
        {
            if (index == 0)
            {
                return GameObj.objectColor.White;
            }
            else if (index == 1)
            {
                return GameObj.objectColor.Brown;
            }
            else if (index == 2)
            {
                return GameObj.objectColor.Red;
            }
            else if (index == 3)
            {
                return GameObj.objectColor.Orange;
            }
            else if (index == 4)
            {
                return GameObj.objectColor.Yellow;
            }
            else if (index == 5)
            {
                return GameObj.objectColor.Green;
            }
            else if (index == 6)
            {
                return GameObj.objectColor.Blue;
            }
            else
            {
                return GameObj.objectColor.Purple;
            }
        }

        /// <summary>
        /// Any value other than 0, 1 or 2 yields Left, so an out-of-range index never throws.
        /// </summary>
        public Platform.fanDirection intToFan(int dir)
        {
            if (dir == 0)
            {
                return Platform.fanDirection.Up;
            }
            else if (dir == 1)
            {
                return Platform.fanDirection.Right;
            }
            else if (dir == 2)
            {
                return Platform.fanDirection.Down;
            }
            else
            {
                return Platform.fanDirection.Left;
            }
        }

        /// <summary>
        /// This updates only the pending copy; the platform keeps its color.
        /// </summary>
        public void setStartColor(GameObj.objectColor color)
        {
            startColor = color;
        }

        public void setEndColor(GameObj.objectColor color)
        {
            endColor = color;
        }

        /// <summary>
        /// Because the cap is recomputed here, switching a size-2 platform from Up to Right drops
        /// the allowed bucket count from 4 to 1.
        /// </summary>
        public void setFanDirection(Platform.fanDirection direction)
        {
            fanDirection = direction;

            // Limit the number of buckets
            ((SettingButton)buttons[4]).setMaxBuckets(Math.Min(sizeToMaxBuckets(platformSize), fanToMaxBuckets(fanDirection)));
        }

        /// <summary>
        /// This uses the stored fanDirection, so a size change keeps any cap the fan already
        /// imposes. For example, size 0 with a Down fan gives min(2, 4) = 2.
        /// </summary>
        public void setPlatformSize(int size)
        {
            platformSize = size;

            // Limit the number of buckets
            ((SettingButton)buttons[4]).setMaxBuckets(Math.Min(sizeToMaxBuckets(platformSize), fanToMaxBuckets(fanDirection)));
        }

        /// <summary>
        /// The count is stored without checking it against the current bucket cap.
        /// </summary>
        public void setNumBuckets(int num)
        {
            numBuckets = num;
        }

        /// <summary>
        /// This changes only the flag, not the minion button's condition.
        /// </summary>
        public void setHasMinion(bool has)
        {
            hasMinion = has;
        }

        /// <summary>
        /// Stored as given, with no check against boundSE.
        /// </summary>
        public void setBoundNW(Vector2 vector)
        {
            boundNW = vector;
        }

        public void setBoundSE(Vector2 vector)
        {
            boundSE = vector;
        }

        /// <summary>
        /// Returns the platform being edited, not a copy.
        /// </summary>
        public Platform getPlatform()
        {
            return platform;
        }

        /// <summary>
        /// Returns the internal array itself, so changes made by a caller to its entries alter this
        /// menu's buttons.
        /// </summary>
        public override GUIcomp[] getAllButtons()
        {
            return buttons;
        }

        /// <summary>
        /// Returns the pending value, which can differ from platform.Color after setStartColor.
        /// </summary>
        public GameObj.objectColor getStartColor()
        {
            return startColor;
        }

        public GameObj.objectColor getEndColor()
        {
            return endColor;
        }

        public Platform.fanDirection getFanDirection()
        {
            return fanDirection;
        }

        public int getPlatformSize()
        {
            return platformSize;
        }

        /// <summary>
        /// The pending bucket count, which may exceed the cap if it was set past it.
        /// </summary>
        public int getNumBuckets()
        {
            return numBuckets;
        }

        public bool getHasMinion()
        {
            return hasMinion;
        }

        /// <summary>
        /// Both bounds reflect the latest setter calls, or the platform's bounds if no setter was
        /// called.
        /// </summary>
        public Vector2 getBoundNW()
        {
            return boundNW;
        }

        public Vector2 getBoundSE()
        {
            return boundSE;
        }
    }
}
