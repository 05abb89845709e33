/*
 * Translates keyboard and mouse state into requests and flags on the GameEngine, each time one of
 * its Check methods polls the devices. CheckInput serves play and menus, CheckWorldMapInput and
 * CheckLevelSelInput serve those two screens, and CheckLEInput serves the level editor. Held keys
 * only ever set engine flags to true, and clearWants is what sets most of them back to false.
 * Editor input is a press/release state machine: a left or right press records what was under the
 * cursor in a field, and the following release sends the matching release request and clears that
 * field. setMenu and turnOffMenu switch editor clicks between picking level content and an open
 * item menu, and hasDraw layers a drawing mode over a platform menu.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Blush;
using BlushLibrary;
namespace Blush
{
    class ControlInterface
    {
        /// <summary>
        /// Engine that receives every flag change and level-editor request produced here.
        /// </summary>
        GameEngine ge;
        /// <summary>
        /// Key bindings fixed at construction; F5, F9, R, H and Delete are read as literal keys in
        /// the methods below instead.
        /// </summary>
        Keys kLeft, kRight, kJump, kPaint, kMenu, kZoom, kScroll, kEsc, kUp, kDown, kEnt;
        /// <summary>
        /// Cursor position from the latest poll, sent with every editor request.
        /// </summary>
        int mouseX;
        int mouseY;
        GUIcomp GUIbuttonSelected;
        /// <summary>
        /// Menu given by setMenu; draw mode casts it to PlatformMenu and reads its button at index
        /// 6, so it must then be a PlatformMenu with at least seven buttons.
        /// </summary>
        ItemMenu itemMenu;
        /// <summary>
        /// hasMenu follows setMenu/turnOffMenu, hasDraw is entered and left through the draw-menu
        /// button, and alreadyDrawClickedOnce with isDragging mark a drawing stroke in progress.
        /// </summary>
        bool hasMenu, hasDraw, alreadyDrawClickedOnce, isDragging, clickedDown, clickedEnter, hasPauseMenu, pressedEsc, pressedEsc2;
        /// <summary>
        /// Editor GUI button that took the current left press; it stays set until the left button
        /// is released.
        /// </summary>
        GUIcomp LEbuttonSelected;
        /// <summary>
        /// Level object picked by the current left press, resent on every held frame and released
        /// when the left button goes up.
        /// </summary>
        GameObj selectedObject;
        /// <summary>
        /// Item-menu button that took the current left press; the release decides what it does.
        /// </summary>
        GUIcomp menuButtonSelected;
        /// <summary>
        /// Object under the cursor while the right button is held; it is removed on release.
        /// </summary>
        GameObj RightSelectedObject;
        int drawX, drawY;
        LevelSelectorButton LevelSelButton;
        /// <summary>
        /// Parameter order is left, right, jump, paint, menu, zoom, scroll, up, down, enter,
        /// escape; no menu or draw mode is active at start.
        /// </summary>
        public ControlInterface(GameEngine g, Keys l, Keys r, Keys j, Keys p, Keys m, Keys z, Keys scro, Keys up, Keys dow, Keys ent, Keys esc)
        {
            ge = g;
            kLeft = l;
            kRight = r;
            kJump = j;
            kPaint = p;
            kMenu = m;
            kZoom = z;
            kScroll = scro;
            kUp = up;
            kDown = dow;
            kEnt = ent;
            hasMenu = false;
            hasDraw = false;
            hasPauseMenu = false;
            itemMenu = null;
            alreadyDrawClickedOnce = false;
            kEsc = esc;
        }
        public void CheckLEInput()
        {
            // State is sampled fresh on each call, so a held button yields a request on every
            // call, not just once.
            KeyboardState state = Keyboard.GetState();
            MouseState mouseState = Mouse.GetState();
            mouseX = mouseState.X;
            mouseY = mouseState.Y;
            bool esc, left, right, jump, paint, menu, zoomin, scrollUp, scrollDown;
            left = state.IsKeyDown(kLeft);
            right = state.IsKeyDown(kRight);
            jump = state.IsKeyDown(kJump);
            paint = state.IsKeyDown(kPaint);
            menu = state.IsKeyDown(kMenu);
            zoomin = state.IsKeyDown(kZoom);
            scrollUp = state.IsKeyDown(kUp);
            scrollDown = state.IsKeyDown(kDown);
            esc = state.IsKeyDown(kEsc);

            var leftClick = mouseState.LeftButton;
            GUIcomp leButton;
            // Sent whenever the cursor is over an editor button, whether or not a mouse button is
            // down.
            leButton = LevelEditorGUI.getLEButtonOnScreenAt(mouseX,mouseY);
            if (leButton != null)
            {
                ge.setLERequest(new LERequest(LERequest.CLICKED_ON_GUI_BUTTON, leButton, 0,0));
            }

            //SET AND REMOVE THE RIGHT SELECTED OBJECT(FOR DELETION)
            if (mouseState.RightButton == ButtonState.Pressed)
            {
                // Re-picked on every held frame, so the removal target is whatever was under the
                // cursor on the last held frame; if that lookup yields null, the release removes
                // nothing.
                RightSelectedObject = Editor.getObjectOnScreenAt(new Vector2((float)mouseX, (float)mouseY));  
            }
            
            // Clearing the field after the request makes removal fire once per right release.
            if (mouseState.RightButton == ButtonState.Released && RightSelectedObject != null)
            {
                ge.setLERequest(new LERequest(LERequest.REMOVE_OBJECT, RightSelectedObject,mouseX,mouseY));
                RightSelectedObject = null;
            }

            //CHECK BUTTONS
            if (leftClick == ButtonState.Pressed)
            {
                // Only one branch runs per frame, in priority order: held editor button, held
                // object, draw mode, open menu, then a fresh pick.
                if (LEbuttonSelected != null)
                {
                    // Resent each frame with the current cursor so the engine can follow the held
                    // button as it moves.
                    ge.setLERequest(new LERequest(LERequest.BUTTON_SELECTED, LEbuttonSelected, mouseX, mouseY));
                }
                else if (selectedObject != null)
                {
                    ge.setLERequest(new LERequest(LERequest.BUTTON_SELECTED, selectedObject, mouseX, mouseY));
                }
                else if (hasDraw)
                {
                    // In draw mode the button at index 6 is tested before drawing, so pressing it
                    // records it and the release can leave draw mode.
                    GUIcomp button = ((PlatformMenu)itemMenu).getAllButtons()[6];
                    if (button.clickedInside(mouseX, mouseY)){
                        menuButtonSelected = button;
                    }
                    else if (alreadyDrawClickedOnce && isDragging)
                    {
                        // Every later frame of the same stroke reports the cursor as a drag
                        // position.
                        ge.setLERequest(new LERequest(LERequest.MOUSE_DRAGGING, mouseX, mouseY));
                    }
                    else if (!isDragging)
                    {
                        // The first frame of a stroke sends BUTTON_PRESSED once; setting both
                        // flags turns later frames into MOUSE_DRAGGING until release.
                        ge.setLERequest(new LERequest(LERequest.BUTTON_PRESSED, mouseX, mouseY));
                        alreadyDrawClickedOnce = true;
                        isDragging = true;
                    }
                    
                }
                else if (hasMenu)
                {
                    if (itemMenu is BucketMenu)
                    {
                        BucketMenu bm = (BucketMenu)itemMenu;
                        // The scan stops once a button is recorded, so the first match in array
                        // order wins and a button recorded earlier in the same press is not
                        // rescanned.
                        for (int i = 0; menuButtonSelected == null && i < bm.getAllButtons().Length; i++)
                        {
                            GUIcomp button = bm.getAllButtons()[i];
                            if (button is SettingButton){
                                // Either half of a setting button selects it; continue then ends
                                // the loop through its condition, skipping the ControlButton test.
                                bool clickLeft = button.clickedInsideLeft(mouseX,mouseY);
                                bool clickRight = button.clickedInsideRight(mouseX, mouseY);
                                if (clickLeft || clickRight){
                                    menuButtonSelected = button;
                                    continue;
                                }          
                            }
                            if (button is ControlButton )
                            {
                                if (button.clickedInside(mouseX, mouseY)){
                                    menuButtonSelected = button;
                                }
                            }
                        }
                    }
                    else if (itemMenu is PlatformMenu)
                    {
                        PlatformMenu pm = (PlatformMenu)itemMenu;
                        // Same scan as the bucket menu, with ControlMenuButton entries handled in
                        // addition.
                        for (int i = 0; menuButtonSelected == null && i < pm.getAllButtons().Length; i++)
                        {
                            GUIcomp button = pm.getAllButtons()[i];
                            if (button is SettingButton)
                            {
                                bool clickLeft = button.clickedInsideLeft(mouseX, mouseY);
                                bool clickRight = button.clickedInsideRight(mouseX, mouseY);
                                if (clickLeft || clickRight)
                                {
                                    menuButtonSelected = button;
                                    continue;
                                }
                            }
                            if (button is ControlButton && button.clickedInside(mouseX, mouseY))
                            {
                                menuButtonSelected = button;
                            }
                            else if (button is ControlMenuButton)
                            {
                                bool clickButton = button.clickedInside(mouseX, mouseY);
                                // The draw-menu button is taken only while not already drawing;
                                // the minion-menu button is taken in any case.
                                if (clickButton && ((ControlMenuButton)button).ButtonContents == ControlMenuButton.ButtonType.Draw_Menu)
                                {
                                    if (!hasDraw)
                                    {
                                        menuButtonSelected = button;
                                    }

                                }
                                else if (clickButton && ((ControlMenuButton)button).ButtonContents == ControlMenuButton.ButtonType.Minion_Menu)
                                {
                                    menuButtonSelected = button;
                                }
                            }
                        }

                    }
                    
                }
                else
                {
                    // With no menu and nothing held, a level object under the cursor takes
                    // precedence over an editor button there.
                    GameObj selObj = Editor.getObjectOnScreenAt(new Vector2((float)mouseX, (float)mouseY));
                    if (selObj != null)
                    {
                        // Storing the pick makes the remaining frames of this press go through the
                        // held-object branch.
                        selectedObject = selObj;
                        ge.setLERequest(new LERequest(LERequest.PICKED_OBJECT, selectedObject, mouseX, mouseY));
                    }
                    else
                    {
                        GUIcomp lebut;
                        lebut = LevelEditorGUI.getLEButtonOnScreenAt(mouseX, mouseY);
                        if (lebut != null)
                        {
                            // Recorded for any button type, but only item and control buttons
                            // announce the pick; the two type checks run independently.
                            LEbuttonSelected = lebut;
                            if (lebut is ItemButton)
                            {
                                ge.setLERequest(new LERequest(LERequest.PICKED_ITEM_BUTTON, lebut, mouseX, mouseY));
                            }
                            if (lebut is ControlButton)
                            {
                                ge.setLERequest(new LERequest(LERequest.PICKED_CONTROL_BUTTON, lebut, mouseX, mouseY));
                            }
                        }
                            
                    }


                }

            }

            // Release handling mirrors the press priority; each branch sends one request and
            // clears its field so it fires once per release, and an idle release sends nothing.
            if (leftClick == ButtonState.Released)
            {
                if (LEbuttonSelected != null)
                {
                    // Any held button that is not an ItemButton is released as a control button.
                    if (LEbuttonSelected is ItemButton)
                    {
                        ge.setLERequest(new LERequest(LERequest.RELEASED_ITEM_BUTTON, LEbuttonSelected, mouseX, mouseY));
                        LEbuttonSelected = null;
                    }
                    else
                    {
                        ge.setLERequest(new LERequest(LERequest.RELEASED_CONTROL_BUTTON, LEbuttonSelected, mouseX, mouseY));
                        LEbuttonSelected = null;
                    }
                }
                else if (selectedObject != null)
                {
                    ge.setLERequest(new LERequest(LERequest.RELEASED_OBJECT, selectedObject, mouseX, mouseY));
                    selectedObject = null;
                }
                else if (hasDraw)
                {
                    // Releasing the draw-menu button leaves draw mode; any other release in draw
                    // mode ends the stroke with a last drag position and resets the flags so the
                    // next press starts a new stroke with BUTTON_PRESSED.
                    if (menuButtonSelected != null && ((ControlMenuButton)menuButtonSelected).ButtonContents == (ControlMenuButton.ButtonType.Draw_Menu))
                    {
                        hasDraw = false;
                        ge.setLERequest(new LERequest(LERequest.UNPRESSED_MENU_BUTTON, menuButtonSelected, mouseX, mouseY));
                        menuButtonSelected = null;
                    }
                    else if (isDragging)
                    {
                        ge.setLERequest(new LERequest(LERequest.MOUSE_DRAGGING, mouseX, mouseY));
                        alreadyDrawClickedOnce = false;
                        isDragging = false;
                    }
                }
                else if (hasMenu && menuButtonSelected != null)
                {
                    // A setting button fires only if the release is still over its left or right
                    // half; either way the release lets go of it.
                    if (menuButtonSelected is SettingButton)
                    {
                        if (menuButtonSelected.clickedInsideLeft(mouseX, mouseY))
                        {
                            ge.setLERequest(new LERequest(LERequest.RELEASE_SETTINGS_BUTTON_LEFT, menuButtonSelected, mouseX, mouseY));
                            menuButtonSelected = null;
                        }
                        else if (menuButtonSelected.clickedInsideRight(mouseX, mouseY))
                        {
                            ge.setLERequest(new LERequest(LERequest.RELEASE_SETTINGS_BUTTON_RIGHT, menuButtonSelected, mouseX, mouseY));
                            menuButtonSelected = null;
                        }
                        menuButtonSelected = null;
                    }
                    else if (menuButtonSelected is ControlMenuButton)
                    {
                        // Releasing the draw-menu button enters draw mode, which the next left
                        // press will use.
                        if (((ControlMenuButton)menuButtonSelected).ButtonContents == ControlMenuButton.ButtonType.Draw_Menu)
                        {
                            if (!hasDraw)
                            {
                                hasDraw = true;
                                ge.setLERequest(new LERequest(LERequest.RELEASE_DRAW, menuButtonSelected, mouseX, mouseY));
                                menuButtonSelected = null;
                            }

                        }
                        else if (((ControlMenuButton)menuButtonSelected).ButtonContents == ControlMenuButton.ButtonType.Minion_Menu)
                        {
                            // Releasing the minion-menu button sends RELEASE_ERASE.
                            ge.setLERequest(new LERequest(LERequest.RELEASE_ERASE, menuButtonSelected, mouseX, mouseY));
                            menuButtonSelected = null;
                        }
                    }
                    else if (menuButtonSelected is ControlButton)
                    {
                        // Save and cancel send the whole item menu instead of the button that was
                        // pressed.
                        if (((ControlButton)menuButtonSelected).ButtonContents == ControlButton.ButtonType.Save_Menu)
                        {
                            ge.setLERequest(new LERequest(LERequest.RELEASE_ADD_ON_MENU, itemMenu, mouseX, mouseY));
                            menuButtonSelected = null;
                        }
                        else if (((ControlButton)menuButtonSelected).ButtonContents == ControlButton.ButtonType.Cancel_Menu)
                        {
                            ge.setLERequest(new LERequest(LERequest.RELEASE_REMOVE_ON_MENU, itemMenu, mouseX, mouseY));
                            menuButtonSelected = null;
                        }
                    }
                }

            }
            // Escape only raises the engine flag here; nothing in this method lowers it.
            if (esc)
            {
                ge.changeEsc(true);
            }
        }
        /// <summary>
        /// Routes later editor clicks to this menu; hasDraw is left unchanged.
        /// </summary>
        public void setMenu(ItemMenu itemMenu)
        {
            this.itemMenu = itemMenu;
            hasMenu = true;
        }
        /// <summary>
        /// Returns editor clicks to picking objects and editor buttons.
        /// </summary>
        public void turnOffMenu()
        {
            hasMenu = false;
            itemMenu = null;
        }

        /// <summary>
        /// Play and menu polling: each held key raises its engine flag, and no flag is lowered
        /// here.
        /// </summary>
        public void CheckInput()
        {
            KeyboardState state = Keyboard.GetState();
            MouseState mouseState = Mouse.GetState();
            mouseX = mouseState.X;
            mouseY = mouseState.Y;

            bool esc, left, right, jump, paint, menu, zoomin, scroll, scrollUp, scrollDown, ent, reset, save, load, help;
            ent = state.IsKeyDown(kEnt);
            right = state.IsKeyDown(kRight);
            left = state.IsKeyDown(kLeft);
            jump = state.IsKeyDown(kJump);
            paint = state.IsKeyDown(kPaint);
            menu = state.IsKeyDown(kMenu);
            zoomin = state.IsKeyDown(kZoom);
            scroll = state.IsKeyDown(kScroll);
            scrollUp = state.IsKeyDown(kUp);
            scrollDown = state.IsKeyDown(kDown);
            // When no key is down at all, the world map, pause menu, menu, level selector and
            // defeat timers are readied; releasing one key while another is still held does not
            // ready them.
            if(state.GetPressedKeys().Count() == 0)
            {
                WorldMap.manuallyReadyTimer();
                PauseMenu.manuallyReadyTimer();
                Menu.manuallyReadyTimer();
                LevelSelector.manuallyReadyTimer();
                DefeatController.manuallyReadyTimer();
            }
            var leftClick = mouseState.LeftButton;
            esc = state.IsKeyDown(kEsc);
            var escup = state.IsKeyUp(kEsc);
            // Save, load, reset and help use fixed keys rather than bindings.
            save = state.IsKeyDown(Keys.F5);
            load = state.IsKeyDown(Keys.F9);
            reset = state.IsKeyDown(Keys.R);
            help = state.IsKeyDown(Keys.H);
            
            // The paint binding drives the engine's throw flag.
            if (paint)
            {
                ge.changeThrow(true);
            }
            if (right)
            {
                ge.changeRight(true);
            }
            if (left)
            {
                ge.changeLeft(true);
            }
            if (jump)
            {
                ge.changeJump(true);
            }
            if (menu)
            {
                ge.changeMenu(true);
            }
            if (zoomin)
            {
                ge.changeZoom(true);
                
            }
            if (scroll)
            {
                ge.changeScroll(true);
            }
            if (scrollUp)
            {
                ge.changeUp(true);
            }
            if (scrollDown)
            {
                ge.changeDown(true);
            }
            if (ent)
            {
                ge.changeEnt(true);
            }
            if (esc)
            {
                ge.changeEsc(true);
            }
            if (save)
            {
                ge.changeSave(true);
            }
            if (load)
            {
                ge.changeLoad(true);
            }
            if (reset)
            {
                ge.changeReset(true);
            }
            if (help)
            {
                ge.changeHelp(true);
            }
        }
        public void CheckWorldMapInput()
        {
            KeyboardState state = Keyboard.GetState();
            bool esc, left, right, ent, down, up;
            ent = state.IsKeyDown(kEnt);
            left = state.IsKeyDown(kLeft);
            right = state.IsKeyDown(kRight);
            esc = state.IsKeyDown(kEsc);
            down = state.IsKeyDown(kDown);
            up = state.IsKeyDown(kUp);
            

            // While the world-map timer is not ready, no key is forwarded and the timer is not
            // readied from here.
            if (WorldMap.ifTimer())
            {
                // An idle keyboard readies the timer from inside the gated block.
                if (state.GetPressedKeys().Count() == 0)
                {
                    WorldMap.manuallyReadyTimer();
                }

                if (left)
                {
                    ge.changeLeft(true);
                }
                if (right)
                {
                    ge.changeRight(true);
                }
                if (down)
                {
                    ge.changeDown(true);
                }
                if (up)
                {
                    ge.changeUp(true);
                }
                if (ent)
                {
                    ge.changeEnt(true);
                }
                if (esc)
                {
                    ge.changeEsc(true);
                }
            }  
        }

        public void CheckLevelSelInput()
        {
            KeyboardState state = Keyboard.GetState();
            bool esc, left, right, ent, down, up, delete;
            ent = state.IsKeyDown(kEnt);
            left = state.IsKeyDown(kLeft);
            right = state.IsKeyDown(kRight);
            esc = state.IsKeyDown(kEsc);
            down = state.IsKeyDown(kDown);
            up = state.IsKeyDown(kUp);
            // The Delete key is read but not forwarded to the engine here.
            delete = state.IsKeyDown(Keys.Delete);

            // Same timer gate as the world map, using the level selector's timer.
            if (LevelSelector.ifTimer())
            {
                if (state.GetPressedKeys().Count() == 0)
                {
                    LevelSelector.manuallyReadyTimer();
                }
                if (left)
                {
                    ge.changeLeft(true);
                }
                if (right)
                {
                    ge.changeRight(true);
                }
                if (down)
                {
                    ge.changeDown(true);
                }
                if (up)
                {
                    ge.changeUp(true);
                }
                if (ent)
                {
                    ge.changeEnt(true);
                }
                if (esc)
                {
                    ge.changeEsc(true);
                }
               
            }    
        }

        /// <summary>
        /// Lowers twelve engine flags; the save, load and reset flags are not changed here.
        /// </summary>
        public void clearWants()
        {
            ge.changeLeft(false);
            ge.changeRight(false);
            ge.changeJump(false);
            ge.changeThrow(false);
            ge.changeMenu(false);
            ge.changeZoom(false);
            ge.changeScroll(false);
            ge.changeUp(false);
            ge.changeDown(false);
            ge.changeEnt(false);
            ge.changeEsc(false);
            ge.changeHelp(false);
        }
    }
}
