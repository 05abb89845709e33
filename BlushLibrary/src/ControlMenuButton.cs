/*
 * A GUI button linked to an ItemMenu. It draws a fixed background plus an icon whose texture
 * follows a boolean condition. toggleCondition flips that condition and then changeValue passes it
 * to the menu. The menu changes only when it is a PlatformMenu and the button is a Minion_Menu
 * button; in that case its hasMinion flag is set. setCondition changes only the icon and leaves
 * the menu alone. initIcon must run before the icon getters return textures or positions.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace BlushLibrary
{
    public class ControlMenuButton : GUIcomp
    {
        public enum ButtonType { Draw_Menu, Minion_Menu }
        private ButtonType buttonContent;


        public ItemMenu menu;
        private int iconX;
        private int iconY;
        private Texture2D texture;

        private Texture2D texture_yes;
        private Texture2D background;


        /// <summary>
        /// Selected state: it picks texture_yes or texture in getIconTexture and, for minion
        /// buttons, becomes the menu's hasMinion value.
        /// </summary>
        private bool condition;
        public ControlMenuButton(ItemMenu menu, int boxX, int boxY, int width, int height, Texture2D background)
            : base(boxX, boxY, width, height)
        {
            this.menu = menu;
            this.background = background;
            condition = false; //default to false.
            
        }
        public void initIcon(int iconX, int iconY, Texture2D icontex, Texture2D icontex_yes) {
            this.iconX = iconX;
            this.iconY = iconY;
            this.texture = icontex;
            this.texture_yes = icontex_yes;
        }

        public override Texture2D getTexture()
        {
            return background;
        }

        /// <summary>
        /// Sets the condition of the selectness.
        /// </summary>
        /// <param name="condition"></param>
        public void setCondition(bool condition) {
            this.condition = condition;
        }


        /// <summary>
        /// Draw_Menu is the first enum member, so a button whose type is never set does nothing in
        /// changeValue.
        /// </summary>
        public ButtonType ButtonContents
        {
            get { return buttonContent; }
            set { buttonContent = value; }
        }
        //Getting info about the menu.
        public ItemMenu getMenu() {
            return menu;
        }

        public int getIconX() {
            return iconX; 
        }

        public int getIconY() {
            return iconY;
        }

        public Texture2D getIconTexture() {
            if (condition) {
                return texture_yes;
            } else {
                return texture;
            }
        }

        /// <summary>
        /// Pushes the current condition into the menu. Draw_Menu buttons return early, and
        /// non-platform menus fall through untouched.
        /// </summary>
        public void changeValue() {
            if (menu is PlatformMenu) {
                PlatformMenu pm = (PlatformMenu)menu;
                if (buttonContent == ButtonType.Draw_Menu) {
                    return;
                }
                else if (buttonContent == ButtonType.Minion_Menu) {
                    pm.setHasMinion(condition);
                }
            }

        }
        //Internal to control menus.
        public void toggleCondition() {
            condition = !condition;
            // changeValue reads condition, so flipping first is what sends the new value to the
            // menu rather than the old one.
            changeValue();
            
        }

    }
}
