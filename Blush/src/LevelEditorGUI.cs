using System;
using System.Linq;

namespace Blush
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    using BlushLibrary;
    using Microsoft.Xna.Framework.Input;

    class LevelEditorGUI
    {
        public Level currentLevel;

        //Backdrop of the display
        private Texture2D bg;

        //These are the buttons
        private Texture2D sel_items;
        private Texture2D sel_trash;
        private Texture2D sel_plat;
        private Texture2D sel_words;
        private Texture2D undo_black;
        private Texture2D undo_grey;
        private Texture2D clear_black;
        private Texture2D clear_grey;
        private Texture2D save_black;
        private Texture2D save_grey;
        private Texture2D test_black;
        private Texture2D test_grey;
        private Texture2D bg_left_b;
        private Texture2D bg_left_g;
        private Texture2D bg_right_b;
        private Texture2D bg_right_g;
        private Texture2D mus_left_b;
        private Texture2D mus_left_g;
        private Texture2D mus_right_b;
        private Texture2D mus_right_g;
        private Texture2D drawbox;
        private Texture2D grey_pizzy;
        private Texture2D return_arrow;
        private Texture2D[] allMusic;
        private Texture2D[] allBG;

        //Font of the text
        private SpriteFont textfont;

        //Selection textures
        private Texture2D pizzy;
        private Texture2D platform;
        private Texture2D coin;

        //Back of the selection
        private Texture2D bucketBack;

        //Special texture
        private Animation coinAnimation;

        //Collection of all the GUIs
        public static GUIcomp[] allGUIcomp;
        public static int guiH = 100;

        //See if a selection from the GUI was just made, and not stamped down
        public bool hasSelectedTexture;
        public Texture2D selectedTexture; //object being moved around or stamped down
        public int selectedItemX; //x of the selected item
        public int selectedItemY; //y of the selected item
        public int selectedItemW; //width of the selected item
        public int selectedItemH; //height of the selected item
        public bool selectedOrient; //It's vertical?

        //Reference to the item that must be deleted
        public GameObj item_to_delete;

        //Don't allow more pizzy
        public bool noMorePizzy;

        //There's an item menu on the screen
        public bool hasMenu;
        public ItemMenu menu; //the menu on the screen
        public int menuX; //Top left position of menu
        public int menuY;

        //Flags for drawing
        public bool hasDraw;
        /// <summary>
        /// -1 is the "not set" marker that Draw checks before drawing the drag box.
        /// </summary>
        public float TopLeftCornerX = -1f;
        public float TopLeftCornerY = -1f;
        public float BottomRightCornerX = -1f;
        public float BottomRightCornerY = -1f;

        //Layer it will be placed on
        public float bglayer = 1f;
        public float buttonLayer = 0.6f;
        public float pmenulayer = 0.5f;
        public float pmenucomplayer = 0.49f;
        public float bottomdisplayer = 0.35f;

        //Button that's lighted up
        GUIcomp highlighted_button;
        #region The Constructor

        /*
            In order:  The backdrop display
                        The fields of the selection pane
                        The buttons
                        The text fields to the corners of the GUIButtons
                        The bottom display
                        The pizzy that will be the width and height of the screen to make the GUI look greyer
                        The music paths
                        The background paths
                        The font of the text of the display
                        The backarrow texture
        */
        public LevelEditorGUI(Level currentLevel, Texture2D bg, Texture2D sel_items, Texture2D sel_trash, Texture2D sel_plat,
            Texture2D sel_words, Texture2D undo_black, Texture2D undo_grey, Texture2D clear_black, Texture2D clear_grey, 
            Texture2D save_black, Texture2D save_grey, Texture2D test_black, Texture2D test_grey, Texture2D bg_left_b,
            Texture2D bg_left_g, Texture2D bg_right_b, Texture2D bg_right_g, Texture2D mus_left_b, Texture2D mus_left_g, 
            Texture2D mus_right_b, Texture2D mus_right_g, Texture2D drawbox, Texture2D grey_pizzy, Texture2D[] allMusic, 
            Texture2D[] allBG, SpriteFont textfont, Texture2D return_arrow)
        {
            //Copy the level
            this.currentLevel = currentLevel;

            //Copy all incoming parameters
            this.bg = bg;
            this.sel_items = sel_items;
            this.sel_trash = sel_trash;
            this.sel_plat = sel_plat;
            this.sel_words = sel_words;
            this.undo_black = undo_black;
            this.undo_grey = undo_grey;
            this.clear_black = clear_black;
            this.clear_grey = clear_grey;
            this.save_black = save_black;
            this.save_grey = save_grey;
            this.test_black = test_black;
            this.test_grey = test_grey;
            this.bg_left_b = bg_left_b;
            this.bg_left_g = bg_left_g;
            this.bg_right_b = bg_right_b;
            this.bg_right_g = bg_right_g;
            this.mus_left_b = mus_left_b;
            this.mus_left_g = mus_left_g;
            this.mus_right_b = mus_right_b;
            this.mus_right_g = mus_right_g;
            this.drawbox = drawbox;
            this.grey_pizzy = grey_pizzy;
            this.allMusic = allMusic;
            this.allBG = allBG;
            this.textfont = textfont;
            this.return_arrow = return_arrow;

            //Prepare selection textures
            this.platform = new Animation(Content.smallWhitePlatTex, new int[] { 1 }, 1, false, this.buttonLayer).Texture;
            this.pizzy = new Animation(Content.whiteCharTex, new int[] { 1 }, 0.65f, false, this.buttonLayer).Texture;
            Vector2 textureXY = new Vector2(0f, 0f);
            // The coin animation keeps 18 frames of 2 each and stays stored, because Draw takes
            // its ViewRect to choose the frame to show.
            Animation cAnimation = new Animation(Content.tokenTex, new int[18] { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 }, 1, false, this.pmenucomplayer, textureXY, 5);
            this.coinAnimation = cAnimation;
            this.coinAnimation.animate();
            this.coin = cAnimation.Texture;

            createGUIcomp();
        }

        /// <summary>
        /// Creates all the comps for the display
        /// </summary>
        public void createGUIcomp()
        {

            // This array is static, so building a second LevelEditorGUI replaces the buttons for
            // every instance. The indexes are fixed: setNoMorePizzy reaches the Test button as
            // index 5, so reordering the entries breaks that lookup.
            allGUIcomp = new GUIcomp[13];
            //INDEXED:0
            //Selection pane buttons - Squares for the items, and the platforms
            allGUIcomp[0] = new ItemButton(213, 612, 80, 70);
            ((ItemButton)allGUIcomp[0]).ButtonContents = ItemButton.ButtonType.Character;
            ((ItemButton)allGUIcomp[0]).initValues(this.sel_items, 195, 587);

            allGUIcomp[1] = new ItemButton(293, 612, 156, 70);
            ((ItemButton)allGUIcomp[1]).ButtonContents = ItemButton.ButtonType.Platform;
            ((ItemButton)allGUIcomp[1]).initValues(this.sel_plat, 268, 591);
            //INDEXED:2
            //Selection pane buttons - undo clear save and test
            allGUIcomp[2] = new ControlButton(0, 550, 100, 75);
            ((ControlButton)allGUIcomp[2]).ButtonContents = ControlButton.ButtonType.Undo;
            ((ControlButton)allGUIcomp[2]).initValues(this.undo_black, this.undo_grey, this.sel_words, -21, 536);

            allGUIcomp[3] = new ControlButton(100, 550, 100, 75);
            ((ControlButton)allGUIcomp[3]).ButtonContents = ControlButton.ButtonType.Clear;
            ((ControlButton)allGUIcomp[3]).initValues(this.clear_black, this.clear_grey, this.sel_words, 72, 536);


            allGUIcomp[4] = new ControlButton(0, 625, 100, 75);
            ((ControlButton)allGUIcomp[4]).ButtonContents = ControlButton.ButtonType.Save;
            ((ControlButton)allGUIcomp[4]).initValues(this.save_black, this.save_grey, this.sel_words, -21, 594);

            allGUIcomp[5] = new ControlButton(100, 625, 100, 75);
            ((ControlButton)allGUIcomp[5]).ButtonContents = ControlButton.ButtonType.Test;
            ((ControlButton)allGUIcomp[5]).initValues(this.test_black, this.test_grey, this.sel_words, 72, 594);
            ((ControlButton)allGUIcomp[5]).setCondition(1);
            //INDEXED:6
            //Token selection and delete button
            allGUIcomp[6] = new ItemButton(449, 612, 80, 70);
            ((ItemButton)allGUIcomp[6]).ButtonContents = ItemButton.ButtonType.Coin;
            ((ItemButton)allGUIcomp[6]).initValues(this.sel_trash, 432, 588);

            allGUIcomp[7] = new ItemButton(530, 600, 100, 100);
            ((ItemButton)allGUIcomp[7]).ButtonContents = ItemButton.ButtonType.Trash;
            ((ItemButton)allGUIcomp[7]).initValues(this.sel_trash, 500, 583);
            //INDEXED:8
            //Scroller buttons that flips the pages
            allGUIcomp[8] = new ControlButton(683, 563, 60, 60);
            ((ControlButton)allGUIcomp[8]).ButtonContents = ControlButton.ButtonType.BG_left;
            ((ControlButton)allGUIcomp[8]).initValues(this.bg_left_b, this.bg_left_g, this.sel_items, 660, 532);

            allGUIcomp[9] = new ControlButton(743, 563, 60, 60);
            ((ControlButton)allGUIcomp[9]).ButtonContents = ControlButton.ButtonType.BG_right;
            ((ControlButton)allGUIcomp[9]).initValues(this.bg_right_b, this.bg_right_g, this.sel_items, 716, 532);

            allGUIcomp[10] = new ControlButton(683, 623, 60, 60);
            ((ControlButton)allGUIcomp[10]).ButtonContents = ControlButton.ButtonType.Music_left;
            ((ControlButton)allGUIcomp[10]).initValues(this.mus_left_b, this.mus_left_g, this.sel_items, 660, 592);

            allGUIcomp[11] = new ControlButton(743, 623, 60, 60);
            ((ControlButton)allGUIcomp[11]).ButtonContents = ControlButton.ButtonType.Music_right;
            ((ControlButton)allGUIcomp[11]).initValues(this.mus_right_b, this.mus_right_g, this.sel_items, 716, 592);
            //INDEXED:12
            //Back button
            allGUIcomp[12] = new ControlButton(22, 22, 45, 45);
            ((ControlButton)allGUIcomp[12]).ButtonContents = ControlButton.ButtonType.Exit;
            ((ControlButton)allGUIcomp[12]).initValues(this.return_arrow, this.return_arrow, this.sel_items, -13, -13);
        }

        #endregion
        #region Drawing Related
        /// <summary>
        /// Draws all items in the LevelEditorGUI
        /// </summary>
        /// <param name="spriteBatch"></param>
        public void Draw(SpriteBatch spriteBatch)
        {
            Color gray = new Color(0.3f, 0.3f, 0.3f, 0.1f);
            // With BackToFront sorting, the layer depth passed to each Draw call decides what ends
            // up over what, not the order of the calls in this method; lower layers go on top.
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise); //Begin

            #region DRAW DRAWBOX ON GRID

            // A corner at -1 means it has not been set yet, so the box is drawn only after both
            // corners are set and dragging is on. The width and height are bottom-right minus
            // top-left, taken after each value is cut to an int.
            if (this.hasDraw && TopLeftCornerX != -1 && TopLeftCornerY != -1 && BottomRightCornerX != -1 && BottomRightCornerY != -1)
            {
                //draws the drawbox
                spriteBatch.Draw(drawbox,
                    new Rectangle((int)TopLeftCornerX, (int)TopLeftCornerY, (int)BottomRightCornerX - (int)TopLeftCornerX, (int)BottomRightCornerY - (int)TopLeftCornerY),
                    gray);
            }
            #endregion

            #region DRAW BACKGROUND
            //Draw background image
            spriteBatch.Draw(bg, new Vector2(0, 0), null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, bglayer);
            #endregion

            #region DRAW BUTTONS
            //Loops through allGUIcomps[] and draws on screen, all in black
            for (int i = 0; i < allGUIcomp.Length; i++)
            {
                GUIcomp button = allGUIcomp[i];
                if (button.getTexture() != null)
                {
                    //Special case - Return button
                    if (button is ControlButton && ((ControlButton)button).ButtonContents == ControlButton.ButtonType.Exit)
                    {
                        // The Return arrow is a small texture, so it is drawn at its own box
                        // corner, (22, 22).
                        spriteBatch.Draw(button.getTexture(), new Vector2(button.getBoxX(), button.getBoxY()), null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, buttonLayer);
                    }
                    else
                    {
                        // Every button except Return is drawn at the screen origin. Their textures
                        // must be screen-sized with the art already in place; getBoxX and getBoxY
                        // are used only for hit testing.
                        spriteBatch.Draw(button.getTexture(), new Vector2(0f, 0f), null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, buttonLayer);
                    }
                }

                //Special case - Setting buttons
                if (button is SettingButton)
                {
                    SettingButton settingbutton = (SettingButton)button;
                    spriteBatch.Draw(settingbutton.getLeftTex(), new Vector2(0f, 0f), null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, buttonLayer);
                    spriteBatch.Draw(settingbutton.getRightTex(), new Vector2(0f, 0f), null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, buttonLayer);
                }
                //Lit up buttons in grey
                //Must be "reset" 
                if (highlighted_button != null && button == highlighted_button)
                {
                    if (button is ItemButton)
                    {
                        // The Characters button gets no highlight once noMorePizzy is set, so it
                        // does not look pickable when no more characters may be placed.
                        if (((ItemButton)button).ButtonContents != ItemButton.ButtonType.Character || (!this.noMorePizzy))
                        {
                            spriteBatch.Draw(((ItemButton)button).getHighlite(), ((ItemButton)button).getHighliteXY(),
                                null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, buttonLayer);
                        }
                    }

                    if (button is ControlButton)
                    {
                        // The Test button is the reverse: it lights up only when noMorePizzy is
                        // true. This follows the condition setNoMorePizzy gives allGUIcomp[5].
                        if (((ControlButton)button).ButtonContents != ControlButton.ButtonType.Test || (this.noMorePizzy))
                        {
                            spriteBatch.Draw(((ControlButton)button).getHighlite(), ((ControlButton)button).getHighliteXY(), 
                                null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, buttonLayer);
                        }
                    }

                    // The highlight is cleared once it has been drawn. A caller has to call
                    // highlight or setHighlight again every frame to keep a button lit.
                    highlighted_button = null;
                }

            }
            #endregion

            #region DRAW SELECTIONPANE ITEMS
            //Draw the selection item if there's one selected from the selection menu
            //Putting this statement here allows it to be in drag mode too
            if (hasSelectedTexture)
            {
                // The character is drawn at 0.32 scale, offset so the cursor sits at the centre of
                // the scaled sprite. For a 100x200 texture the corner is at (x-16, y-32).
                if (selectedTexture == pizzy)
                {
                    //To maintain the pizzy position values
                    spriteBatch.Draw(selectedTexture, new Vector2(selectedItemX - 0.32f * selectedItemW / 2, selectedItemY - 0.32f * selectedItemH / 2),
                        null, Color.White, 0f, new Vector2(0f, 0f), 0.32f, SpriteEffects.None, 0f);
                }
                else if (selectedTexture == coin)
                {
                    //Special animation

                    spriteBatch.Draw(selectedTexture, new Vector2(106 + selectedItemX - 0.5f * selectedItemW / 2,
                        selectedItemY - 0.5f * selectedItemH / 2),
                        this.coinAnimation.ViewRect,
                        Color.White, 0f, new Vector2(0f, 0f), 0.5f, SpriteEffects.None, 0f);
                }
                else
                {
                    float orient = 0;
                    if (bucketBack != null)
                    {
                        // The bucket back is drawn behind the item at depth 0.1, using the item's
                        // centre origin and half scale.
                        spriteBatch.Draw(bucketBack, new Vector2(selectedItemX, selectedItemY),
                            null, Color.White, 0f, new Vector2(selectedItemW / 2, selectedItemH / 2), 0.5f, SpriteEffects.None, 0.1f);
                    }
                    if (selectedOrient) //Vertical
                    {
                        //Horizontal image is used, a 90 degree CW turn is drawn, thus this is how I determine the vertical class
                        orient = (float)Math.PI / 2f;
                    }
                    // The origin is the texture centre, so (selectedItemX, selectedItemY) is where
                    // the item's middle is drawn. W=156 gives an origin x of 78.
                    spriteBatch.Draw(selectedTexture, new Vector2(selectedItemX, selectedItemY),
                        null, Color.White, orient, new Vector2(selectedItemW / 2, selectedItemH / 2), 0.5f, SpriteEffects.None, 0f);

                }
            }
            #endregion

            #region DRAW MENU
            // Draw reads menu whenever hasMenu is true. turnOffMenu clears both together, and
            // setMenu sets both together.
            if (hasMenu)
            {
                //Menus are parts of the editor GUI
                if (menu is PlatformMenu)
                {
                    spriteBatch.Draw(menu.getTexture(), new Vector2(menu.getX(), menu.getY()),
                        null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, pmenulayer);
                }
                else
                {
                    // Menus other than PlatformMenu are drawn 15 pixels left of their stored x.
                    spriteBatch.Draw(menu.getTexture(), new Vector2(menu.getX() - 15, menu.getY()),
                        null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, pmenulayer);
                }

                //Draw the comps of the menu
                for (int i = 0; i < menu.getAllButtons().Length; i++)
                {
                    GUIcomp button = menu.getAllButtons()[i];

                    //Every menu button must have a texture
                    if (button is SettingButton)
                    {
                        // A SettingButton is drawn at its own box corner, with its optional icon
                        // and arrows at their own positions, one layer above the menu backdrop.
                        spriteBatch.Draw(button.getTexture(), new Vector2(button.getBoxX(), button.getBoxY()),
                            null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, pmenucomplayer);

                        SettingButton settingButton = ((SettingButton)button);

                        if (settingButton.getIconTex() != null)
                        {
                            spriteBatch.Draw(settingButton.getIconTex(), new Vector2(settingButton.getIconX(), settingButton.getIconY()),
                                null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, pmenucomplayer);
                        }

                        if (settingButton.hasLeftArrow())
                        {
                            spriteBatch.Draw(settingButton.getLeftTex(), new Vector2(settingButton.getLeftX(), settingButton.getLeftY()),
                                null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, pmenucomplayer);
                        }

                        if (settingButton.hasRightArrow())
                        {
                            spriteBatch.Draw(settingButton.getRightTex(), new Vector2(settingButton.getRightX(), settingButton.getRightY())
                            , null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, pmenucomplayer);
                        }

                    }

                    if (button is ControlButton)
                    {
                        spriteBatch.Draw(button.getTexture(), new Vector2(button.getBoxX(), button.getBoxY()),
                            null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, pmenucomplayer);
                    }

                    if (button is ControlMenuButton)
                    {
                        ControlMenuButton menuButton = ((ControlMenuButton)button);
                        // A ControlMenuButton always draws its icon as well, so it must have an
                        // icon texture.
                        spriteBatch.Draw(button.getTexture(), new Vector2(button.getBoxX(), button.getBoxY()),
                            null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, pmenucomplayer);
                        spriteBatch.Draw(menuButton.getIconTexture(), new Vector2(menuButton.getIconX(), menuButton.getIconY()),
                            null, Color.White, 0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, pmenucomplayer);

                    }
                }
            }
            #endregion

            #region DRAW AREA GREYER
            // The grey sheet covers the whole screen at the button layer when no more characters
            // may be placed.
            if (noMorePizzy)
            {
                //Bit clunky, draws over the present buttons
                spriteBatch.Draw(this.grey_pizzy, new Vector2(0f, 0f), null, Color.White, 0f, new Vector2(0f, 0f),
                    1f, SpriteEffects.None, buttonLayer);
            }
            #endregion

            #region TEXT
            //Text
            spriteBatch.DrawString(textfont, "Drag an item to the screen", new Vector2(400, 10), Color.MintCream);
            spriteBatch.DrawString(textfont, "Right-click item to adjust", new Vector2(400, 45), Color.MintCream);
            spriteBatch.DrawString(textfont, "ESC", new Vector2(57, 10), Color.MintCream);
            #endregion

            spriteBatch.End(); //end
        }
        #endregion
        #region Button Handling

        /// <summary>
        /// Highlights a button
        /// </summary>
        /// <param name="button"></param>
        public void highlight(GUIcomp button)
        {
            this.highlighted_button = button;
        }

        /// <summary>
        /// Finds a button for a given coordinate
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static GUIcomp getLEButtonOnScreenAt(int x, int y)
        {
            GUIcomp answer = null;
            // The first component whose box contains the point wins, so array order sets the
            // priority where boxes touch or overlap. A miss, or an empty array, gives null.
            for (int i = 0; answer == null && i < allGUIcomp.Length; i++)
            {
                if (allGUIcomp[i].clickedInside(x, y))
                {
                    return allGUIcomp[i];
                }
            }

            return null;
        }

        #endregion
        #region Misc. Method

        /// <summary>
        /// Gets the item to delete
        /// </summary>
        /// <returns></returns>
        public GameObj getItemToDelete()
        {
            return this.item_to_delete;
        }
        /// <summary>
        /// Sets the item to delete
        /// </summary>
        /// <param name="trash"></param>
        public void setItemToDelete(GameObj trash)
        {
            this.item_to_delete = trash;
        }

        /// <summary>
        /// Gets the item menu
        /// </summary>
        /// <returns></returns>
        public ItemMenu getMenu()
        {
            return this.menu;
        }

        /// <summary>
        /// Sets the item menu
        /// </summary>
        /// <param name="menu"></param>
        public void setMenu(ItemMenu menu, int x, int y)
        {
            // menuX and menuY are kept apart from the menu, but Draw places the menu by
            // menu.getX() and menu.getY().
            this.hasMenu = true;
            this.menu = menu;
            this.menuX = x;
            this.menuY = y;
        }

        /// <summary>
        /// Turns off the item menu
        /// </summary>
        public void turnOffMenu()
        {
            // The flag and the menu reference are cleared together, so Draw never reads a null
            // menu while hasMenu is true.
            this.hasMenu = false;
            this.menu = null;
        }

        /// <summary>
        /// Highlights a button that is on the screen
        /// </summary>
        /// <param name="button"></param>
        public void setHighlight(GUIcomp button)
        {
            this.highlighted_button = button;
        }
        #endregion
        #region SELECTION METHODS

        /// <summary>
        /// Set the selectedTexture from the sel_gui to be dragged in the Level Editor Screen
        /// Orientation count from the verticle or horizontal
        /// </summary>
        /// <param name="texture"></param>
        public void setJustSelectedTexture(Texture2D texture, Texture2D bucketBack, bool verticle)
        {
            this.selectedTexture = texture;
            this.bucketBack = bucketBack;
            this.selectedOrient = verticle;
            // X and Y are left as they were, so a caller should follow up with
            // setSelectedTextureXY before the next Draw.
            this.hasSelectedTexture = true;
            //Default position at top left corner
            this.selectedItemW = this.selectedTexture.Width;
            this.selectedItemH = this.selectedTexture.Height;
        }

        /// <summary>
        /// Set a selectedTexture to be placed on the screen
        /// Orientation counts from vertical or horizontal
        /// </summary>
        /// <param name="type"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void setSelectedTexture(int texture, int x, int y, bool verticle)
        {
            // The orientation is stored even when the texture code turns out to be unknown.
            this.selectedOrient = verticle;

            // 0 selects the character, 1 the platform and 2 the coin.
            switch (texture)
            {
                case 0:
                    this.selectedTexture = pizzy;
                    break;
                case 1:
                    this.selectedTexture = platform;
                    break;
                case 2:
                    this.selectedTexture = coin;
                    break;

                // Codes other than 0, 1 and 2 leave the selection state unchanged, apart from the
                // orientation already set.
                default:
                    return;
            }
            this.hasSelectedTexture = true;
            //Default position at top left corner
            this.selectedItemX = x;
            this.selectedItemY = y;
            this.selectedItemW = this.selectedTexture.Width;
            this.selectedItemH = this.selectedTexture.Height;
        }

        /// <summary>
        /// Set the x and y of the selected texture
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void setSelectedTextureXY(int x, int y)
        {
            this.selectedItemX = x;
            this.selectedItemY = y;
        }

        /// <summary>
        /// Turns off the item selected from the menu
        /// </summary>
        public void turnOffSelectedTexture()
        {
            // Only the flag is cleared. The texture and position stay in place until the next
            // selection overwrites them.
            this.hasSelectedTexture = false;
        }

        /// <summary>
        /// Enables the drag box draw
        /// </summary>
        public void setDraw()
        {
            this.hasDraw = true;
        }

        /// <summary>
        /// Disables the drag box draw
        /// </summary>
        public void turnOffDraw()
        {
            this.hasDraw = false;
        }

        /// <summary>
        /// Sets the top left coordinate
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void setTopLeft(int x, int y)
        {
            // The int and Vector2 overloads both write the same fields. The Vector2 one keeps
            // fractions, and Draw truncates them.
            this.TopLeftCornerX = x;
            this.TopLeftCornerY = y;
        }

        /// <summary>
        /// Sets the top left corner bounds
        /// </summary>
        /// <param name="xy"></param>
        public void setTopLeft(Vector2 xy)
        {
            this.TopLeftCornerX = xy.X;
            this.TopLeftCornerY = xy.Y;
        }

        /// <summary>
        /// Sets the bottom right corner bounds
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void setBottomRight(int x, int y)
        {
            this.BottomRightCornerX = x;
            this.BottomRightCornerY = y;
        }

        /// <summary>
        /// Sets the bottom right corner bounds
        /// </summary>
        /// <param name="xy"></param>
        public void setBottomRight(Vector2 xy)
        {
            this.BottomRightCornerX = xy.X;
            this.BottomRightCornerY = xy.Y;
        }

        /// <summary>
        /// Gets the top left corner
        /// </summary>
        /// <returns></returns>
        public Vector2 getNWBound()
        {
            // The corners come back as stored, including -1 for one that has not been set.
            return new Vector2(this.TopLeftCornerX, this.TopLeftCornerY);
        }

        /// <summary>
        /// Gets the bottom right corner
        /// </summary>
        /// <returns></returns>
        public Vector2 getSEBound()
        {
            return new Vector2(this.BottomRightCornerX, this.BottomRightCornerY);
        }

        /// <summary>
        /// Sets the option to no have any more pizzy
        /// </summary>
        /// <param name="boolean"></param>
        public void setNoMorePizzy(bool boolean)
        {
            this.noMorePizzy = boolean;
            // This keeps the Test button's condition in step with the flag: 0 when no more
            // characters may be placed, 1 otherwise. It depends on index 5 being the Test button.
            if (noMorePizzy)
            {
                ((ControlButton)allGUIcomp[5]).setCondition(0);
            }
            else
            {
                ((ControlButton)allGUIcomp[5]).setCondition(1);
            }
        }

        /// <summary>
        /// Test if there's any pizzy for another pizzy object
        /// </summary>
        public bool getNoMorePizzy()
        {
            return this.noMorePizzy;
        }

        
        #endregion

    }
}
