using System.Linq;
using Microsoft.Xna.Framework;

namespace BlushLibrary
{
    /// <summary>
    /// One editor click: an instruction code plus the click coordinates. Each constructor sets at
    /// most one of hitObject, hitButton or itemMenu and leaves the rest null; the three-argument
    /// form sets none of them.
    /// </summary>
    public class LERequest
    {
        public const int PICKED_ITEM_BUTTON = 0;
        public const int BUTTON_SELECTED = 1;
        public const int RELEASED_ITEM_BUTTON = 2;
        public const int RELEASED_CONTROL_BUTTON = 3;
        public const int PICKED_OBJECT = 4;
        public const int RELEASED_OBJECT = 5;
        public const int RELEASE_SETTINGS_BUTTON_LEFT = 6;
        public const int RELEASE_SETTINGS_BUTTON_RIGHT = 7;
        public const int RELEASE_ADD_ON_MENU = 8;
        public const int RELEASE_REMOVE_ON_MENU = 9;
        public const int RELEASE_DRAW = 10;
        public const int UNPRESSED_MENU_BUTTON = 11;
        public const int BUTTON_PRESSED = 12;
        public const int MOUSE_DRAGGING = 13;
        public const int RELEASE_ERASE = 14;
        public const int REMOVE_OBJECT = 15;
        public const int CLICKED_ON_GUI_BUTTON = 16;
        public const int PICKED_CONTROL_BUTTON = 17;

        private int instruction;
        private int x; // coordinates recieved from level editor
        private int y;

        private GameObj hitObject; // reference to item that has been clicked (if item was clicked)
        private GUIcomp hitButton; // reference to GUI button that has been clicked (if button was clicked)
        private ItemMenu itemMenu; // reference to current ItemMenu

        /// <summary>
        /// A bare null as the second argument is ambiguous among the button, object and menu
        /// overloads and will not compile, so cast it to pick one.
        /// </summary>
        public LERequest(int instruction, GUIcomp button, int x, int y)
        { // makes the request depending on the type of button request
            this.instruction = instruction;
            this.x = x;
            this.y = y;

            hitButton = button;
        }

        public LERequest(int instruction, GameObj hitObject, int x, int y)
        { // makes the request depending on the type of object clicked
            this.instruction = instruction;
            this.x = x;
            this.y = y;

            this.hitObject = hitObject;
        }

        public LERequest(int instruction, int x, int y)
        {
            this.instruction = instruction;
            this.x = x;
            this.y = y;
        }

        public LERequest(int instruction, ItemMenu menu, int x, int y)
        {
            this.instruction = instruction;
            this.x = x;
            this.y = y;

            itemMenu = menu;
        }

        public int getInstruction()
        {
            return instruction;
        }

        public GameObj getHitObject()
        { // return the item clicked
            return hitObject;
        }

        public GUIcomp getHitButton()
        { // return button clicked
            return hitButton;
        }

        public ItemMenu getMenu()
        { // return the current ItemMenu
            return itemMenu;
        }

        public int getX()
        {
            return x;
        }

        public int getY()
        {
            return y;
        }
    }
}
