/*
 * Runs the game as a state machine over the static GameState's Mode. LoadContent builds every
 * menu, the editor GUI and the shared textures before the first update. Each Update then runs the
 * branch for the current Mode, which acts on boolean "wanna" input flags and on stored request
 * objects and may switch Mode. Draw switches on the same Mode to choose what to render. Flags are
 * set through the public change methods and cleared once handled. AudioPlaying works as a
 * handshake: a branch sets it false to stop the music, and the next mode's branch starts its own
 * song.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using BlushLibrary;

namespace Blush
{
    /// <summary>
    /// One instance holds every menu and editor object, while the current mode lives in the public
    /// static state so other classes can read and change it.
    /// </summary>
    public class GameEngine : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Number of Playing updates that run after a win before Victory mode opens;
        /// decrementVictoryCounter lowers the counter by one per winning update, so with 120 the
        /// victory screen opens on the 120th such update.
        /// </summary>
        private const int VICTORY_SCREEN_DELAY = 120;
        /// <summary>
        /// Base value for the paint throw force: characterThrow uses it for both force components,
        /// so a character at rest facing right pushes the paint with 9 × 25 = 225 horizontally and
        /// -225 vertically before Utils.Convert.
        /// </summary>
        private const float BLOB_FORCE         = 25.0f;
        /// <summary>
        /// Value written to ThrowCoolDown after each throw; characterThrow only fires again once
        /// that counter reads 0, and the Playing branch calls decrementThrowCooldown on every
        /// update before the throw check.
        /// </summary>
        private const int THROW_COOLDOWN       = 30;

        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        /// <summary>
        /// Play area size shared statically; the window is made GUI.guiH pixels taller than screenH
        /// to hold the GUI strip, and processLErequests highlights a fixed GUI component when the
        /// cursor Y exceeds screenH - 10 (590 with the default 600).
        /// </summary>
        public static int screenH = 600, screenW = 800;
        /// <summary>
        /// Static so getState and other classes reach the one GameState; its Mode decides which
        /// branch of Update and Draw runs, and many branches clear its AudioPlaying flag to force a
        /// song change.
        /// </summary>
        public static GameState state;
        /// <summary>
        /// Update calls one of its Check...Input methods in most mode branches and calls clearWants
        /// after every branch.
        /// </summary>
        ControlInterface ci;

        // input boolean things
        bool wannaLeft, wannaRight, wannaJump, wannaThrow, wannaEnter, selectMenu, wannaEsc, wannaSave, wannaLoad, wannaReset, wannaHelp, wannaZoom, wannaScroll, wannaUp, wannaDown;
        /// <summary>
        /// When true, story levels load only if state.isLevelUnlocked agrees; setting it false
        /// bypasses that check both in the ChooseLevel branch and in processLSrequest.
        /// </summary>
        bool restrictLevels = true;
        /// <summary>
        /// UI objects built once in LoadContent; each mode branch of Update and Draw uses the ones
        /// for its own screen.
        /// </summary>
        private GUI guiref;
        private LevelEditorGUI LevEditorRef;
        private Menu menuRef;
        public Editor editor;
        private LevelSelector levSelRef;
        private PauseMenu pauseMenu;
        private WorldMap worldMap;
        
        //interface requests
        public Request req;
        /// <summary>
        /// Pending level editor request; only the Editing branch of Update processes it, and that
        /// branch nulls it afterwards so each request is handled once.
        /// </summary>
        public LERequest LEreq;
        /// <summary>
        /// Pending level selector request, acted on by processLSrequest.
        /// </summary>
        public LSRequest LSReq;
        public PRequest Preq;
        /// <summary>
        /// Level stored by turnOnPauseMenu(true) and made current again by turnOnPauseMenu(false),
        /// which then nulls it.
        /// </summary>
        public Level saveLevel;

        private WinSelect winMenu;
        /// <summary>
        /// Counts down from VICTORY_SCREEN_DELAY while a win is being shown; resetVictoryCounter
        /// restores it when the player confirms a choice on the victory screen.
        /// </summary>
        private int victoryScreenCounter = VICTORY_SCREEN_DELAY;
        /// <summary>
        /// True while a level started from the editor's Test button is running; in that case
        /// escape, help, winning and failing all return to Editing instead of opening the usual
        /// screens.
        /// </summary>
        private bool isTesting;
        /// <summary>
        /// Consecutive Playing updates in which only left (or only right) was held;
        /// characterControls zeroes each one when its key is up and compares the two when both keys
        /// are held.
        /// </summary>
        private int leftHoldTime;
        private int rightHoldTime;

        /// <summary>
        /// Fade counter: it grows by mFadeIncrement on each winning update, and Draw passes 255 -
        /// mAlphaValue to GameScreen.drawLevel, so after 10 winning updates the level is drawn with
        /// 255 - 51 = 204. It is set back to 1 when Victory mode opens.
        /// </summary>
        private int mAlphaValue = 1;
        /// <summary>
        /// Also the divisor applied to the character's velocity on each winning update, so a
        /// velocity of (10, -20) becomes (2, -4) and then (0.4, -0.8).
        /// </summary>
        private int mFadeIncrement = 5;
        /// <summary>
        /// Last mode recorded by the Playing (outside test runs), StartScreen, Editing and Victory
        /// branches; the Defeat branch reads it to send the player back to Editing when that was
        /// the mode recorded most recently.
        /// </summary>
        private GameState.GameMode lastMode;
        /// <summary>
        /// Copies of the pause menu sliders, taken from pauseMenu.Volume and pauseMenu.Effects
        /// whenever left or right is pressed while paused.
        /// </summary>
        private float musicVol = 1.0f;
        private float soundVol = 1.0f;
        /// <summary>
        /// Set once a level is completed outside test mode. It keeps the win sequence running on
        /// later updates even if checkLevelComplete stops reporting completion. Until Victory mode
        /// opens, it also blocks escape, help, checkpoint loading and reset.
        /// </summary>
        private bool hasWon = false;

        /// <summary>
        /// Texture tables for the right-click menus, filled in LoadContent and passed to
        /// PlatformMenu and BucketMenu. allColors runs white, brown, red, orange, yellow, green,
        /// blue, purple. fanDirection runs up, right, down, left. numBuckets is indexed by bucket
        /// count from 0 to 4.
        /// </summary>
        public Texture2D[] allColors;
        public Texture2D[] fanDirection;
        public Texture2D[] platformSize;
        public Texture2D[] buckets;
        public Texture2D[] numBuckets;
        public Texture2D[] buttonBackgrounds;

        /// <summary>
        /// Single-entry arrays handed to the LevelEditorGUI constructor.
        /// </summary>
        public Texture2D[] backgroundMusic;
        public Texture2D[] backgroundImage;

        /// <summary>
        /// The GraphicsDeviceManager is created here, in the Game constructor, so XNA can build the
        /// graphics device before Initialize. ControlInterface receives this engine and the set of
        /// keys it works with.
        /// </summary>
        public GameEngine()
        {

            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            ci = new ControlInterface(this, Keys.Left, Keys.Right, Keys.Up, Keys.Space, Keys.Escape,Keys.Z,Keys.RightControl,
            Keys.Up, Keys.Down, Keys.Enter, Keys.Escape);
        }

        /// <summary>
        /// Sizes the back buffer to the play area plus the GUI strip, e.g. 800 × (600 + GUI.guiH).
        /// base.Initialize calls LoadContent, so every texture, menu and the GameState already
        /// exist when Editor.newLevel runs after it.
        /// </summary>
        protected override void Initialize()
        {
            graphics.PreferredBackBufferWidth = screenW;
            graphics.PreferredBackBufferHeight = screenH + GUI.guiH;
            graphics.ApplyChanges();
            base.Initialize();
            IsMouseVisible = true;
            Editor.newLevel();
            Window.Title = "Blush";
        }

        /// <summary>
        /// Loads all assets and builds the game objects. BlushLibrary.Content.load has to run
        /// before the songs and sound effects that Update later plays. The static textures of
        /// DefeatController, GameScreen and WinSelect are set before those classes draw. state must
        /// exist and hold its default level before LevelEditorGUI, WinSelect and LevelSelector are
        /// constructed from it.
        /// </summary>
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // Fills the static BlushLibrary.Content members that Update plays (menuSong, songs,
            // sound effects) and that Draw uses for the credits image.
            BlushLibrary.Content.load(Content);
         
            DefeatController.LosePic_replay = Content.Load<Texture2D>("Menus/Lose/lose_screen_replay");
            DefeatController.LosePic_menu = Content.Load<Texture2D>("Menus/Lose/lose_screen_level_select");
            DefeatController.WinPic = Content.Load<Texture2D>("tempwin");
            DefeatController.Cursor = Content.Load<Texture2D>("globastar");
            DefeatController.BB = Content.Load<Texture2D>("Menus/Pause/blackbox");
            Help.BB = Content.Load<Texture2D>("Menus/Pause/blackbox");

            GameScreen.MiniMapTexture = Content.Load<Texture2D>("minimapBack");
            GameScreen.BoundingTexture = Content.Load<Texture2D>("LevelEditorTexture/boundingBox");
            GameScreen.GenericSPlatformTexture = Content.Load<Texture2D>("Platforms/White/mm_small_platform");
            GameScreen.GenericMPlatformTexture = Content.Load<Texture2D>("Platforms/White/mm_medium_platform");
            GameScreen.GenericLPlatformTexture = Content.Load<Texture2D>("Platforms/White/mm_large_platform");

            WinSelect.ParMetTex = Content.Load<Texture2D>("tempParAcheived");
            WinSelect.ParNotMetTex = Content.Load<Texture2D>("tempParUnacheived");
            WinSelect.TokensCollectedTex = Content.Load<Texture2D>("tempTokensAcheived");
            WinSelect.TokensNotCollectedTex = Content.Load<Texture2D>("tempTokensUnacheived");

            // The default level is loaded so that getCurrentLevel returns a level for the editor
            // GUI below; the game itself still opens on the start screen.
            state = new GameState(Content);
            state.loadDefaultLevel();
            state.Mode = GameState.GameMode.StartScreen;
            guiref = new GUI(this);
            // Pause menu images in the order the PauseMenu constructor expects; the same blackbox
            // texture is also given to DefeatController, Help and WinSelect.
            pauseMenu = new PauseMenu(Content.Load<Texture2D>("Menus/Pause/blackbox"), Content.Load<Texture2D>("Menus/Pause/pause_screen_replay"),
                Content.Load<Texture2D>("Menus/Pause/pause_screen_save_checkpoint"), Content.Load<Texture2D>("Menus/Pause/pause_screen_load_checkpoint"),
                Content.Load<Texture2D>("Menus/Pause/pause_screen_music"), Content.Load<Texture2D>("Menus/Pause/pause_screen_sfx"),
                Content.Load<Texture2D>("Menus/Pause/pause_screen_level_select"), Content.Load<Texture2D>("Menus/Pause/pause_screen_cancel"),
                Content.Load<Texture2D>("Unused/purple_slider"), Content.Load<Texture2D>("Unused/black_slider"));

            backgroundMusic = new Texture2D[] { Content.Load<Texture2D>("music_1") };
            backgroundImage = new Texture2D[] { Content.Load<Texture2D>("fall_button") };

            // Built from the level that is current at this point; in Editing mode Draw hands
            // Editor.getWorkspace to GameScreen on each frame and then draws this GUI over it.
            LevEditorRef = new LevelEditorGUI(state.getCurrentLevel(), Content.Load<Texture2D>("LevelEditorTexture/level_editor_gui"),
                Content.Load<Texture2D>("LevelSelectTexture/selector"), Content.Load<Texture2D>("LevelEditorTexture/selector_trash"),
                Content.Load<Texture2D>("LevelEditorTexture/selector_platform"), Content.Load<Texture2D>("LevelEditorTexture/selector_words"),
                Content.Load<Texture2D>("LevelEditorTexture/level_editor_undo_black"), Content.Load<Texture2D>("LevelEditorTexture/level_editor_undo_gray"),
                Content.Load<Texture2D>("LevelEditorTexture/level_editor_clear_black"), Content.Load<Texture2D>("LevelEditorTexture/level_editor_clear_gray"),
                Content.Load<Texture2D>("LevelEditorTexture/level_editor_save_black"), Content.Load<Texture2D>("LevelEditorTexture/level_editor_save_gray"),
                Content.Load<Texture2D>("LevelEditorTexture/level_editor_test_black"), Content.Load<Texture2D>("LevelEditorTexture/level_editor_test_gray"),
                Content.Load<Texture2D>("LevelEditorTexture/level_editor_background_arrow_left_black"), Content.Load<Texture2D>("LevelEditorTexture/level_editor_background_arrow_left_gray"),
                Content.Load<Texture2D>("LevelEditorTexture/level_editor_background_arrow_right_black"), Content.Load<Texture2D>("LevelEditorTexture/level_editor_background_arrow_right_gray"),
                Content.Load<Texture2D>("LevelEditorTexture/level_editor_music_arrow_left_black"), Content.Load<Texture2D>("LevelEditorTexture/level_editor_music_arrow_left_gray"),
                Content.Load<Texture2D>("LevelEditorTexture/level_editor_music_arrow_right_black"), Content.Load<Texture2D>("LevelEditorTexture/level_editor_music_arrow_right_gray"), 
                Content.Load<Texture2D>("LevelEditorTexture/boundingBox"), Content.Load<Texture2D>("LevelEditorTexture/level_editor_pizzy_gray"),
                backgroundMusic, backgroundImage, Content.Load<SpriteFont>("Lucidia"),
                Content.Load<Texture2D>("LevelSelectTexture/return_arrow"));

            allColors = new Texture2D[8];
            allColors[0] = Content.Load<Texture2D>("LevelEditorTexture/LEMENUwhitebox");
            allColors[1] = Content.Load<Texture2D>("LevelEditorTexture/LEMENUbrownbox");
            allColors[2] = Content.Load<Texture2D>("LevelEditorTexture/LEMENUredbox");
            allColors[3] = Content.Load<Texture2D>("LevelEditorTexture/LEMENUorangebox");
            allColors[4] = Content.Load<Texture2D>("LevelEditorTexture/LEMENUyellowbox");
            allColors[5] = Content.Load<Texture2D>("LevelEditorTexture/LEMENUgreenbox");
            allColors[6] = Content.Load<Texture2D>("LevelEditorTexture/LEMENUbluebox");
            allColors[7] = Content.Load<Texture2D>("LevelEditorTexture/LEMENUpurplebox");

            fanDirection = new Texture2D[4];
            fanDirection[0] = Content.Load<Texture2D>("LevelEditorTexture/fan_up");
            fanDirection[1] = Content.Load<Texture2D>("LevelEditorTexture/fan_right");
            fanDirection[2] = Content.Load<Texture2D>("LevelEditorTexture/fan_down");
            fanDirection[3] = Content.Load<Texture2D>("LevelEditorTexture/fan_left");

            platformSize = new Texture2D[3];
            platformSize[0] = Content.Load<Texture2D>("LevelEditorTexture/small_plat");
            platformSize[1] = Content.Load<Texture2D>("LevelEditorTexture/medium_plat");
            platformSize[2] = Content.Load<Texture2D>("LevelEditorTexture/large_plat");

            buckets = new Texture2D[3];
            buckets[0] = Content.Load<Texture2D>("LevelEditorTexture/LEMENUredbox");
            buckets[1] = Content.Load<Texture2D>("LevelEditorTexture/LEMENUyellowbox");
            buckets[2] = Content.Load<Texture2D>("LevelEditorTexture/LEMENUbluebox");

            numBuckets = new Texture2D[5];
            numBuckets[0] = Content.Load<Texture2D>("LevelEditorTexture/zero_buckets");
            numBuckets[1] = Content.Load<Texture2D>("LevelEditorTexture/one_bucket");
            numBuckets[2] = Content.Load<Texture2D>("LevelEditorTexture/two_buckets");
            numBuckets[3] = Content.Load<Texture2D>("LevelEditorTexture/three_buckets");
            numBuckets[4] = Content.Load<Texture2D>("LevelEditorTexture/four_buckets");

            buttonBackgrounds = new Texture2D[7];
            buttonBackgrounds[0] = Content.Load<Texture2D>("LevelEditorTexture/pmenu_start");
            buttonBackgrounds[1] = Content.Load<Texture2D>("LevelEditorTexture/pmenu_end");
            buttonBackgrounds[2] = Content.Load<Texture2D>("LevelEditorTexture/pmenu_fan");
            buttonBackgrounds[3] = Content.Load<Texture2D>("LevelEditorTexture/pmenu_platsize");
            buttonBackgrounds[4] = Content.Load<Texture2D>("LevelEditorTexture/pmenu_bucketNum");
            buttonBackgrounds[5] = Content.Load<Texture2D>("LevelEditorTexture/pmenu_minion");
            buttonBackgrounds[6] = Content.Load<Texture2D>("LevelEditorTexture/pmenu_draw");

            menuRef = new Menu(Content.Load<Texture2D>("Menus/Start/start_menu_exit_game"), Content.Load<Texture2D>("Menus/Start/start_menu_play_game"),
                Content.Load<Texture2D>("Menus/Start/start_menu_restart_story"), Content.Load<Texture2D>("Menus/Start/start_menu_credits"));

            // WinSelect gets the replay and level select images in two forms each, with and
            // without a next level, plus an image for the next level option.
            winMenu = new WinSelect(state, Content.Load<Texture2D>("Menus/Pause/blackbox"), Content.Load<Texture2D>("Menus/Win/win_screen_replay"),
                Content.Load<Texture2D>("Menus/Win/win_screen_repaly_no_next_level"), Content.Load<Texture2D>("Menus/Win/win_screen_level_select"), 
                Content.Load<Texture2D>("Menus/Win/win_screen_level_select_no_next_level"), Content.Load<Texture2D>("Menus/Win/win_screen_next_level"));

            levSelRef = new LevelSelector(state, Content.Load<Texture2D>("LevelSelectTexture/story_level_select"), 
                Content.Load<Texture2D>("LevelSelectTexture/custom_level_select"), Content.Load<Texture2D>("LevelEditorTexture/LEMENUwhitebox"),
                Content.Load<Texture2D>("LevelEditorTexture/LEMENUyellowbox"), Content.Load<Texture2D>("LevelSelectTexture/selector"),
                Content.Load<Texture2D>("LevelSelectTexture/large_selector"), Content.Load<Texture2D>("LevelSelectTexture/return_arrow"), Content.Load<SpriteFont>("Lucidia"),
                Content.Load<Texture2D>("LevelSelectTexture/red_world_icon"), Content.Load<Texture2D>("LevelSelectTexture/red_flower_icon"), 
                Content.Load<Texture2D>("LevelSelectTexture/orange_world_icon"), Content.Load<Texture2D>("LevelSelectTexture/orange_flower_icon"), 
                Content.Load<Texture2D>("LevelSelectTexture/yellow_world_icon"), Content.Load<Texture2D>("LevelSelectTexture/yellow_flower_icon"), 
                Content.Load<Texture2D>("LevelSelectTexture/green_world_icon"), Content.Load<Texture2D>("LevelSelectTexture/green_flower_icon"), 
                Content.Load<Texture2D>("LevelSelectTexture/blue_world_icon"), Content.Load<Texture2D>("LevelSelectTexture/blue_flower_icon"), 
                Content.Load<Texture2D>("LevelSelectTexture/purple_world_icon"), Content.Load<Texture2D>("LevelSelectTexture/purple_flower_icon"), 
                Content.Load<Texture2D>("LevelSelectTexture/cavern_world_icon"), Content.Load<Texture2D>("LevelSelectTexture/cloud_world_icon"), Content.Load<Texture2D>("lock"));

            // WorldMap receives, for each world, normal and gray images and patch, flower and
            // stone images, followed by the arrow images; its locks are refreshed later through
            // updateWorldLocks.
            worldMap  = new WorldMap(Content.Load<SpriteFont>("Lucidia"), Content.Load<Texture2D>("WorldMapTextures/world_map_background"),
                Content.Load<Texture2D>("WorldMapTextures/world_map_red"), Content.Load<Texture2D>("WorldMapTextures/world_map_red_gray"), 
                Content.Load<Texture2D>("WorldMapTextures/world_map_red_flower"), Content.Load<Texture2D>("WorldMapTextures/world_map_red_flower_gray"),
                Content.Load<Texture2D>("WorldMapTextures/world_map_red_stones"), Content.Load<Texture2D>("WorldMapTextures/world_map_yellow"), 
                Content.Load<Texture2D>("WorldMapTextures/world_map_yellow_gray"), Content.Load<Texture2D>("WorldMapTextures/world_map_yellow_flower"), 
                Content.Load<Texture2D>("WorldMapTextures/world_map_yellow_flower_gray"), Content.Load<Texture2D>("WorldMapTextures/world_map_yellow_stones"), 
                Content.Load<Texture2D>("WorldMapTextures/world_map_blue"), Content.Load<Texture2D>("WorldMapTextures/world_map_blue_gray"), 
                Content.Load<Texture2D>("WorldMapTextures/world_map_blue_flower"), Content.Load<Texture2D>("WorldMapTextures/world_map_blue_flower_gray"), 
                Content.Load<Texture2D>("WorldMapTextures/world_map_blue_stones"), Content.Load<Texture2D>("WorldMapTextures/world_map_orange"), 
                Content.Load<Texture2D>("WorldMapTextures/world_map_orange_gray"), Content.Load<Texture2D>("WorldMapTextures/world_map_orange_patch"), 
                Content.Load<Texture2D>("WorldMapTextures/world_map_orange_patch_gray"), Content.Load<Texture2D>("WorldMapTextures/world_map_orange_flower"), 
                Content.Load<Texture2D>("WorldMapTextures/world_map_orange_flower_gray"), Content.Load<Texture2D>("WorldMapTextures/world_map_orange_stones"), 
                Content.Load<Texture2D>("WorldMapTextures/world_map_green"), Content.Load<Texture2D>("WorldMapTextures/world_map_green_gray"), 
                Content.Load<Texture2D>("WorldMapTextures/world_map_green_patch"), Content.Load<Texture2D>("WorldMapTextures/world_map_green_patch_gray"), 
                Content.Load<Texture2D>("WorldMapTextures/world_map_green_flower"), Content.Load<Texture2D>("WorldMapTextures/world_map_green_flower_gray"), 
                Content.Load<Texture2D>("WorldMapTextures/world_map_green_stones"), Content.Load<Texture2D>("WorldMapTextures/world_map_purple"),
                Content.Load<Texture2D>("WorldMapTextures/world_map_purple_gray"), Content.Load<Texture2D>("WorldMapTextures/world_map_purple_patch"), 
                Content.Load<Texture2D>("WorldMapTextures/world_map_purple_patch_gray"),Content.Load<Texture2D>("WorldMapTextures/world_map_purple_flower"), 
                Content.Load<Texture2D>("WorldMapTextures/world_map_purple_flower_gray"), Content.Load<Texture2D>("WorldMapTextures/world_map_purple_stones"), 
                Content.Load<Texture2D>("WorldMapTextures/world_map_cavern"), Content.Load<Texture2D>("WorldMapTextures/world_map_cavern_gray"), 
                Content.Load<Texture2D>("WorldMapTextures/world_map_cavern_patch"), Content.Load<Texture2D>("WorldMapTextures/world_map_cavern_patch_gray"),
                Content.Load<Texture2D>("WorldMapTextures/world_map_rainbow"), Content.Load<Texture2D>("WorldMapTextures/world_map_rain_cloud"), 
                Content.Load<Texture2D>("WorldMapTextures/arrows_red"), Content.Load<Texture2D>("WorldMapTextures/arrows_orange"), 
                Content.Load<Texture2D>("WorldMapTextures/arrows_yellow"), Content.Load<Texture2D>("WorldMapTextures/arrows_green"), 
                Content.Load<Texture2D>("WorldMapTextures/arrows_blue"), Content.Load<Texture2D>("WorldMapTextures/arrows_purple"), 
                Content.Load<Texture2D>("WorldMapTextures/arrows_cavern"), Content.Load<Texture2D>("WorldMapTextures/arrows_main"),
                Content.Load<Texture2D>("WorldMapTextures/arrows_town"));

            // Makes whichever song MediaPlayer.Play starts loop until the next Stop or Play call.
            MediaPlayer.IsRepeating = true;
            // Saves once at start-up, after state and all menus have been built.
            state.saveEntireGame();
        }

        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Runs one frame. The branch for the current Mode reads input, acts on the wanna flags and
        /// may switch Mode, and the Draw that follows shows the new mode. Flags are cleared after
        /// use so that a later check in the same update does not act on them again. ci.clearWants
        /// runs after every branch.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            // Audio handshake: when a branch sets AudioPlaying to false, this Stop runs on the
            // next update, and the new mode's branch then starts its own song and sets the flag
            // back. For example, choosing a level sets it false; on the next update the menu song
            // stops and the Playing branch starts the level's Song.
            if (state.AudioPlaying == false)
                MediaPlayer.Stop();
            
            switch (state.Mode)
            {
                case GameState.GameMode.Quit:
                    Exit();
                    break;
                case GameState.GameMode.Playing:
                    // The Editing branch locks the zoom out, so returning to play from the editor
                    // releases that lock first.
                    if (GameScreen.zoomLocked)
                    {
                        GameScreen.unlockZoom();
                    }
                    ci.CheckInput();
                    // Test runs from the editor are not recorded, so lastMode keeps the Editing
                    // value set by the Editing branch.
                    if (!isTesting)
                    {
                        lastMode = GameState.GameMode.Playing;
                    }
                    // pauseMenu's timer advances on each Playing update, and pauseMenu.ifTimer
                    // gates the escape, help, save, load and reset actions below.
                    pauseMenu.incrementTimer();
                    if (!state.AudioPlaying)
                    {
                        // Starts the current level's song after a mode change has cleared
                        // AudioPlaying.
                        MediaPlayer.Play(state.getCurrentLevel().Song);
                        state.AudioPlaying = true;
                    }
                    // The gamepad Back button exits the game directly from play.
                    if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                        Exit();

                    // Both cooldowns are lowered before any input is applied, so characterThrow
                    // below reads this update's ThrowCoolDown value.
                    Character character = state.getCurrentLevel().getCharacterRef();

                    character.decrementJumpCoolDown();
                    character.decrementThrowCooldown();

                    // Escape pauses normal play; during a test run it ends the test and returns to
                    // the editor instead. Both are blocked while a win is being shown.
                    if (wannaEsc && pauseMenu.ifTimer() && !hasWon)
                    {
                        if (!isTesting)
                        {
                            state.Mode = GameState.GameMode.Paused;
                        }
                        else
                        {
                            isTesting = false;
                            state.Mode = GameState.GameMode.Editing;
                        }
                        wannaEsc = false;
                    }

                    // Help opens the help pages, or ends a test run in the same way as escape.
                    if (wannaHelp && pauseMenu.ifTimer() && !hasWon)
                    {
                        if (!isTesting)
                        {
                            state.Mode = GameState.GameMode.Help;
                        }
                        else
                        {
                            isTesting = false;
                            state.Mode = GameState.GameMode.Editing;
                        }
                        wannaEsc = false;
                    }

                    // Saving a checkpoint is not gated by hasWon, unlike loading a checkpoint and
                    // resetting.
                    if (wannaSave && pauseMenu.ifTimer())
                    {
                        state.setCheckpoint();
                        wannaSave = false;
                    }

                    if (wannaLoad && pauseMenu.ifTimer() && !hasWon)
                    {
                        state.revertToCheckpoint();
                        wannaLoad = false;
                    }



                    if (wannaReset && pauseMenu.ifTimer() && !hasWon)
                    {
                        state.resetLevel();
                        wannaReset = false;
                    }

                    // With the zoom modifier held, up zooms in and down zooms out. The direction,
                    // jump and scroll flags are cleared, so the same key press neither scrolls the
                    // camera nor moves the character below.
                    if (wannaZoom)
                    {
                        if (wannaUp)
                        {
                            GameScreen.zoomInLevel();
                            wannaUp = false;
                            wannaJump = false;
                            wannaScroll = false;
                        }
                        if (wannaDown)
                        {
                            GameScreen.zoomOutLevel();
                            wannaDown = false;
                            wannaScroll = false;
                        }
                        wannaZoom = false;
                    }

                    // Scrolling turns camera snapping off and moves the camera with the arrow
                    // flags. Each flag it uses is cleared, along with jump when up is used, so
                    // characterControls sees no movement for those keys. Without the scroll flag,
                    // camera snapping is turned back on.
                    if (wannaScroll)
                    {
                        GameScreen.setCameraSnap(false);
                        if (wannaLeft)
                        {
                            GameScreen.cameraScrollHorizontal(true);
                            wannaLeft = false;
                        }
                        if (wannaRight)
                        {
                            GameScreen.cameraScrollHorizontal(false);
                            wannaRight = false;
                        }
                        if (wannaUp)
                        {
                            GameScreen.cameraScrollVertical(true);
                            wannaUp = false;
                            wannaJump = false;
                        }
                        if (wannaDown)
                        {
                            GameScreen.cameraScrollVertical(false);
                            wannaDown = false;
                        }
                        wannaScroll = false;
                    }
                    else
                    {
                        GameScreen.setCameraSnap(true);
                    }
                    // Set character attributes from input
                    characterControls(character);
                    // Movement and the throw are applied before Physics.Simulate, so this update's
                    // velocity changes and forces take part in the step.
                    characterThrow(character);


                    // Simulate
                    Physics.Simulate((float)gameTime.ElapsedGameTime.TotalSeconds);

                    // Process all the GameObj's that wish to be moved or removed.
                    Physics.processMoveList();
                    // Physics.Simulate advances by this update's elapsed seconds and
                    // processMoveList then applies the queued moves and removals; base.Update
                    // follows so that any registered game components update after physics.
                    base.Update(gameTime);

                    // Handle GUI Requests
                    if (req != null)
                    {
                        // GUI requests (color picks and sliders) are applied after the physics
                        // step and then dropped, so each one is applied once.
                        processGUIrequests();
                        req = null;
                    }

                    // Clear Wants
                    wannaEnter = false;
                    // Win sequence. Outside test mode, hasWon keeps this block running on every
                    // update: it counts down the victory delay, grows the fade and divides the
                    // character's velocity by mFadeIncrement. A test run that completes goes
                    // straight back to the editor.
                    if (getLevel().checkLevelComplete() || hasWon)
                    {
                        DefeatController.Won = true;
                        if (!isTesting)
                        {
                            hasWon = true;
                            decrementVictoryCounter();

                            // Decrement the velocity of the pizza over time
                            mAlphaValue += mFadeIncrement;
                            float currentX = character.getBody().GetLinearVelocity().X;
                            float currentY = character.getBody().GetLinearVelocity().Y;


                            character.getBody().SetLinearVelocity(Utils.Convert(new Microsoft.Xna.Framework.Vector2(currentX / this.mFadeIncrement, currentY / this.mFadeIncrement)));

                            // On the update where the counter reaches 0, Victory mode opens, and
                            // the run's stats, the completion record and the save are written.
                            if (victoryScreenCounter == 0)
                            {
                                winMenu.LevelRef = state.getCurrentLevel();
                                // The default choice is Replay when there is no usable next level:
                                // an end level, a locked level LevelNum + 1, or a custom level;
                                // otherwise it is Next. For example, with LevelNum 4, level 5
                                // unlocked, not an end level and not custom, Next is preselected.
                                if (winMenu.isEndLevel() || !state.isLevelUnlocked(winMenu.LevelNum+1) || winMenu.isCustomLevel())
                                {
                                    winMenu.Selected = WinSelect.Options.Replay;
                                }
                                else
                                {
                                    winMenu.Selected = WinSelect.Options.Next;
                                }


                                BlushLibrary.Content.victorySE.Play();
                                state.Mode = GameState.GameMode.Victory;
                                // The body is put to sleep, and hasWon and the fade value are
                                // reset, so neither carries over into the next play of a level.
                                character.getBody().PutToSleep();
                                hasWon = false;
                                this.mAlphaValue = 1;
                                winMenu.MovesMade = state.getCurrentLevel().MovesMade;
                                winMenu.TokensCollected = state.getCurrentLevel().TokensCollected;
                                // Completion is saved with this run's moves and tokens, then the
                                // whole game is saved.
                                state.saveLevelCompletion(winMenu.LevelRef, winMenu.MovesMade, winMenu.TokensCollected);
                                state.saveEntireGame();
                            }
                        }
                        else
                        {
                            isTesting = false;
                            state.Mode = GameState.GameMode.Editing;
                        }
                    }

                    // Failure opens the defeat screen with its sound, or returns to the editor
                    // during a test run. It is checked after the win block, so when both hold in
                    // one update the mode written here is the one that stays.
                    if (getLevel().checkFailed())
                    {
                        if (!isTesting)
                        {
                            DefeatController.Won = false;
                            state.Mode = GameState.GameMode.Defeat;
                            BlushLibrary.Content.defeatSE.Play();
                        }
                        else
                        {
                            isTesting = false;
                            state.Mode = GameState.GameMode.Editing;
                        }
                    }
                    break;
                // While paused, only help is checked here; the rest of the pause menu input is
                // handled by processPRequests.
                case GameState.GameMode.Paused:
                    ci.CheckInput();

                    if (wannaHelp && pauseMenu.ifTimer() && !hasWon)
                    {
                        if (!isTesting)
                        {
                            state.Mode = GameState.GameMode.Help;
                        }
                        else
                        {
                            isTesting = false;
                            state.Mode = GameState.GameMode.Editing;
                        }
                        wannaEsc = false;
                    }
                    processPRequests();
                    break;    
                // Start menu: the menu song plays, left/up and right/down both step through the
                // options, and Enter switches to the mode the menu returns.
                case GameState.GameMode.StartScreen:
                    if (!state.AudioPlaying)
                    {
                        MediaPlayer.Play(BlushLibrary.Content.menuSong);
                        state.AudioPlaying = true;
                    }
                    ci.CheckInput();
                    lastMode = GameState.GameMode.StartScreen;
                    if (wannaLeft)
                    {
                        menuRef.previousOption();
                        wannaLeft = false;
                    }
                    if (wannaRight)
                    {
                        menuRef.nextOption();
                        wannaRight = false;
                    }
                    if (wannaUp)
                    {
                        menuRef.previousOption();
                        wannaUp = false;
                    }
                    if (wannaDown)
                    {
                        menuRef.nextOption();
                        wannaDown = false;
                    }
                    if (wannaEnter)
                    {
                        wannaEnter = false;
                        // Save data is cleared only when the reset option is confirmed with Enter
                        // while the escape flag is also set and the menu timer allows it.
                        if (menuRef.isReseting() && wannaEsc && menuRef.ifTimer())
                        {
                            state.clearSaveData();
                        }
                        state.Mode = menuRef.retrieveChoiceMode();
                        menuRef.ifTimer();
                        // World locks are refreshed and the world map timer reset whenever a menu
                        // choice is made, including after save data has been cleared above.
                        worldMap.updateWorldLocks();
                        WorldMap.manuallyResetTimer();
                    }
                    menuRef.countTimer();
                    break;
                // Editor: camera snapping stays off, the zoom is locked out and the song at index
                // Editor.bgSng plays. LE requests are processed once and then nulled. Escape
                // leaves for the custom level selection and clears the editor.
                case GameState.GameMode.Editing:
                    lastMode = GameState.GameMode.Editing;
                    pauseMenu.incrementTimer();
                    GameScreen.setCameraSnap(false);
                    
                    if (!state.AudioPlaying)
                    {
                        MediaPlayer.Play(BlushLibrary.Content.songs[Editor.bgSng]);
                        state.AudioPlaying = true;
                    }
                    if (!GameScreen.zoomLocked)
                    {
                        GameScreen.lockZoomOut();
                    }
                    ci.CheckLEInput();
                    // SettingButton's static cooldown is ticked once per Editing update.
                    SettingButton.tickButtonCooldown();

                    if (LEreq != null)
                    {
                        processLErequests();
                        LEreq = null;
                    }

                    if (wannaEsc && pauseMenu.ifTimer())
                    {
                        levSelRef.openLevSel(WorldMap.World.Custom);
                        state.Mode = GameState.GameMode.ChooseLevel;
                        this.isTesting = false;
                        Editor.clear();
                        LevelSelector.manuallyResetTimer();
                        wannaEsc = false;
                    }

                    break;
                // AudioPlaying is set false on every Victory update, so the check at the top of
                // Update keeps MediaPlayer stopped while this screen is shown.
                case GameState.GameMode.Victory:
                    state.AudioPlaying = false;
                    ci.CheckInput();
                    lastMode = GameState.GameMode.Playing;
                    winMenu.LevelRef = state.getCurrentLevel();
                    
                    if (wannaLeft)
                    {
                        winMenu.previousOption();
                        wannaLeft = false;
                    }
                    if (wannaRight)
                    {
                        winMenu.nextOption();
                        wannaRight = false;
                    }
                    if (wannaUp)
                    {
                        winMenu.previousOption();
                        wannaUp = false;
                    }
                    if (wannaDown)
                    {
                        winMenu.nextOption();
                        wannaDown = false;
                    }
                    // Confirming a choice resets the victory counter, the level and the displayed
                    // stats, then switches to whatever mode winMenu.retrieveChoice returns.
                    if (wannaEnter)
                    {
                        LevelSelector.manuallyResetTimer();
                        state.AudioPlaying = false;
                        resetVictoryCounter();
                        state.resetLevel();
                        wannaEnter = false;
                        winMenu.TokensCollected = 0;
                        winMenu.MovesMade = 0;
                        state.Mode = winMenu.retrieveChoice();
                    } 
                    winMenu.countTimer();
                    break;
                // Defeat: the arrows move through DefeatController's options. Enter rewinds to the
                // checkpoint if one exists and otherwise resets the level. It then returns to
                // Editing when that was the last recorded mode, and to DefeatController's chosen
                // mode otherwise.
                case GameState.GameMode.Defeat:
                    ci.CheckInput();
                    if (wannaLeft)
                    {
                        DefeatController.previous();
                        wannaLeft = false;
                    }
                    if (wannaRight)
                    {
                        DefeatController.next();
                        wannaRight = false;
                    }
                    if (wannaUp)
                    {
                        DefeatController.previous();
                        wannaUp = false;
                    }
                    if (wannaDown)
                    {
                        DefeatController.next();
                        wannaDown = false;
                    }
                    if (wannaEnter)
                    {
                        wannaEnter = false;

                        if (state.Checkpoint != null)
                            state.revertToCheckpoint();
                        else state.resetLevel();
                        if (lastMode == GameState.GameMode.Editing)
                        {
                            state.Mode = GameState.GameMode.Editing;
                        }
                        else
                        {
                            state.Mode = DefeatController.retrieveChoice();
                        }
                        DefeatController.manuallyResetTimer();
                        // Clearing AudioPlaying makes the chosen mode's branch start its own song
                        // on the next update.
                        state.AudioPlaying = false;
                    }
                    DefeatController.countTimer();
                    break;
                // Level selector: the arrows move the selection, escape goes back to the world
                // map, and Enter acts on whichever vertical button is selected.
                case GameState.GameMode.ChooseLevel:
                    if (!state.AudioPlaying)
                    {
                        MediaPlayer.Play(BlushLibrary.Content.menuSong);
                        state.AudioPlaying = true;
                    }
                    ci.CheckLevelSelInput();
                    if (wannaLeft)
                    {
                        levSelRef.moveLeft();
                        wannaLeft = false;
                    }
                    if (wannaRight)
                    {
                        levSelRef.moveRight();
                        wannaRight = false;
                    }
                    if (wannaUp)
                    {
                        levSelRef.moveUp();
                        wannaUp = false;
                    }
                    if (wannaDown)
                    {
                        levSelRef.moveDown();
                        wannaDown = false;
                    }
                    if (wannaEsc)
                    {
                        state.Mode = GameState.GameMode.WorldMap;
                        WorldMap.manuallyResetTimer();
                    }
                    if (wannaEnter)
                    {
                        if (levSelRef.getVerticleButton() == LevelSelector.VerticleButton.Levels)
                        {
                            // A story level loads only when a level is selected and it is
                            // unlocked, or restrictLevels is off. The index loaded is
                            // getFinalIndex. state.CurrentLevelIndex is then copied to
                            // winMenu.LevelNum, which the win sequence uses to test whether
                            // LevelNum + 1 is unlocked.
                            if (worldMap.getCurrentWorld() != WorldMap.World.Custom && levSelRef.getCurrentLevel() != null
                                && (state.isLevelUnlocked(levSelRef.getCurrentLevel().ID) || !restrictLevels))
                            {
                                state.loadLevel(levSelRef.getFinalIndex(), levSelRef.StoryMode);
                                winMenu.LevelNum = state.CurrentLevelIndex;
                                state.Mode = GameState.GameMode.Playing;
                                state.AudioPlaying = false;
                            }
                            else if (worldMap.getCurrentWorld() == WorldMap.World.Custom && levSelRef.getCurrentLevel() != null)
                            {
                                // Custom levels load the result of clone() rather than the
                                // selector's own Level object, and skip the unlock check. With no
                                // level selected, throwSE plays and nothing loads.
                                state.loadLevel(levSelRef.getCurrentLevel().clone());
                                state.Mode = GameState.GameMode.Playing;
                                state.AudioPlaying = false;
                            }
                            else BlushLibrary.Content.throwSE.Play();
                        }
                        else if (levSelRef.getVerticleButton() == LevelSelector.VerticleButton.WorldMap)
                        {
                            state.Mode = GameState.GameMode.WorldMap;
                            worldMap.updateWorldLocks();
                            WorldMap.manuallyResetTimer();
                        }
                        else if (levSelRef.getVerticleButton() == LevelSelector.VerticleButton.LevelEditorNew)
                        {
                            // For a new editor level, editor memory is dumped, state assigns the
                            // index the level will be saved under, and NoMorePizzy is cleared so
                            // the character button works again.
                            Editor.dumpEditorMemory();
                            state.assignEditorIndex();
                            state.Mode = GameState.GameMode.Editing;
                            Editor.newLevel();
                            state.AudioPlaying = false;
                            this.LevEditorRef.setNoMorePizzy(false);
                        }
                        else if (levSelRef.getVerticleButton() == LevelSelector.VerticleButton.LevelEditorEdit)
                        {
                            if (levSelRef.getCurrentLevel() != null)
                            {
                                Editor.dumpEditorMemory();
                                // Editing an existing custom level keeps its custom ID as the save
                                // index, and sets NoMorePizzy when the loaded workspace already
                                // has a Character.
                                Editor.assignedLevelIndex = levSelRef.getCustomLevelID();
                                Editor.loadFromLevel(levSelRef.getCurrentLevel());
                                state.Mode = GameState.GameMode.Editing;
                                state.AudioPlaying = false;
                                if (Editor.getWorkspace().Character != null)
                                {
                                    this.LevEditorRef.setNoMorePizzy(true);
                                }
                            }
                        }
                        else if (levSelRef.getVerticleButton() == LevelSelector.VerticleButton.Delete)
                        {
                            // After deletion the custom list is reopened, so the removed level no
                            // longer appears in it.
                            levSelRef.deleteCustomLevel();
                            levSelRef.openLevSel(WorldMap.World.Custom);
                            LevelSelector.manuallyResetTimer();
                        }
                        wannaEnter = false;
                    }
                    LevelSelector.countTimer();
                    break;
                case GameState.GameMode.Credits:
                    ci.CheckInput();
                    menuRef.countTimer();
                    // Credits return to the start screen on Enter or escape once the menu timer
                    // allows.
                    if (wannaEnter || wannaEsc)
                    {
                        if (menuRef.ifTimer())
                            state.Mode = GameState.GameMode.StartScreen;
                    }
                    wannaEnter = false;
                    break;
                case GameState.GameMode.Help:
                    ci.CheckInput();
                    pauseMenu.incrementTimer();
                    // Help has two pages. A help press on page 0 moves to page 1; the next press
                    // returns to Playing and resets to page 0, whichever mode opened the help
                    // screen.
                    if (wannaHelp && pauseMenu.ifTimer())
                    {
                        if (Help.HelpIdx == 0)
                        {
                            Help.HelpIdx++;
                        }
                        else
                        {
                            state.Mode = GameState.GameMode.Playing;
                            Help.HelpIdx = 0;
                        }
                    }
                    break;
                case GameState.GameMode.WorldMap:
                    // Start World Map Music.
                    if(!state.AudioPlaying){
                       // The menu song is shared by the start screen, the level selector and the
                       // world map, so it keeps playing across them until some branch clears
                       // AudioPlaying.
                       MediaPlayer.Play(BlushLibrary.Content.menuSong);
                       state.AudioPlaying = true;
                    }
                    ci.CheckWorldMapInput();

                    // If the player is on the world map, we must prepare the level selector menu for thier decision
                    levSelRef.resetStartI();

                    // levSelRef.resetStartI has already run on this update. A move starts only
                    // when the map is not already moving, with codes 0 for left, 1 for right, 2
                    // for up and 3 for down.
                    if(wannaLeft)
                    {
                        if(!worldMap.is_Moving())
                            worldMap.startMove(0);
                        wannaLeft = false;
                    }
                    if(wannaRight)
                    {
                        if(!worldMap.is_Moving())
                            worldMap.startMove(1);
                        wannaRight = false;
                    }
                    if(wannaUp)
                    {
                        if(!worldMap.is_Moving())
                            worldMap.startMove(2);
                        wannaUp = false;
                    }
                    if(wannaDown)
                    {
                        if(!worldMap.is_Moving())
                            worldMap.startMove(3);
                        wannaDown = false;
                    }
                    if(wannaEsc)
                    {
                        state.Mode = GameState.GameMode.StartScreen;
                    }
                    if(wannaEnter)
                    {
                        if(!worldMap.is_Moving())
                        {
                            // Enter on the main menu node goes back to the start screen. Any other
                            // node opens the level selector for that world, after the selector's
                            // level is dumped when the world is Custom.
                            WorldMap.World current_choice = worldMap.getCurrentWorld();
                            if(current_choice == WorldMap.World.MainMenu)
                            {
                                state.Mode = GameState.GameMode.StartScreen;
                            
                                Menu.manuallyResetTimer();
                            }
                            else
                            {
                                if (current_choice == WorldMap.World.Custom)
                                {
                                    this.levSelRef.dumpLevel();
                                }
                                levSelRef.openLevSel(current_choice);
                                LevelSelector.manuallyResetTimer();
                                state.Mode = GameState.GameMode.ChooseLevel;
                            }
                        }
                        wannaEnter = false;
                    }
                    WorldMap.countTimer();
                    break;
            }
            ci.clearWants();
        }

        /// <summary>
        /// Turning on Pause Menu
        /// </summary>
        public void turnOnPauseMenu(bool on)
        {
            // Pausing stores the current level in saveLevel; unpausing makes it current again and
            // releases the reference, so an off call expects an earlier on call.
            if (on)
            {
                saveLevel = state.getCurrentLevel();
                state.Mode = GameState.GameMode.Paused;
            }
            else
            {
                state.Mode = GameState.GameMode.Playing;
                state.setCurrentLevel(saveLevel);
                saveLevel = null;
            }
        }

        public void setPRequest(PRequest newP)
        {
            this.Preq = newP;
        }

        /// <summary>
        /// Handles pause menu input on each paused update. Escape resumes play, left/right adjust
        /// the selected slider and push both volumes out, up/down move the pointer, and Enter runs
        /// the selected entry. Saving and loading a checkpoint leave the game paused, reset and
        /// cancel resume play, and level select returns to the selector with the music restarted.
        /// </summary>
        public void processPRequests()
        {
            pauseMenu.incrementTimer();
            if (wannaEsc && pauseMenu.ifTimer())
            {
                state.Mode = GameState.GameMode.Playing;
                wannaEsc = false;
            }
            if (wannaLeft)
            {
                pauseMenu.left();
                
                // Both volumes are re-read after any left/right press, whichever slider moved; XNA
                // takes SoundEffect.MasterVolume and MediaPlayer.Volume in the 0 to 1 range.
                musicVol = pauseMenu.Volume;
                soundVol = pauseMenu.Effects;
                SoundEffect.MasterVolume = soundVol;
                MediaPlayer.Volume = musicVol;
                wannaLeft = false;
            }
            if (wannaRight)
            {
                pauseMenu.right();
                musicVol = pauseMenu.Volume;
                soundVol = pauseMenu.Effects;
                SoundEffect.MasterVolume = soundVol;
                MediaPlayer.Volume = musicVol;
                wannaRight = false;
            }
            if (wannaUp)
            {
                pauseMenu.up();
                wannaUp = false;
            }
            if (wannaDown)
            {
                pauseMenu.down();
                wannaDown = false;
            }
            if (wannaEnter && pauseMenu.ifTimer())
            {
                wannaEnter = false;
                BlushLibrary.Content.menuSelectSE.Play();
                // The pointer's selection is compared against each option in turn; loading a
                // checkpoint does nothing while none has been saved.
                if(pauseMenu.getSelection(pauseMenu.getPointer()) == PauseMenu.Mode.SaveCheckpoint)
                {
                    state.setCheckpoint();
                }
                if(pauseMenu.getSelection(pauseMenu.getPointer()) == PauseMenu.Mode.LoadCheckpoint)
                {
                    if(state.Checkpoint != null)
                        state.revertToCheckpoint();
                }
                if(pauseMenu.getSelection(pauseMenu.getPointer()) == PauseMenu.Mode.Reset)
                {
                    state.resetLevel();
                    state.Mode = GameState.GameMode.Playing;
                }
                if (pauseMenu.getSelection(pauseMenu.getPointer()) == PauseMenu.Mode.Cancel)
                {
                    state.Mode = GameState.GameMode.Playing;
                }
                if (pauseMenu.getSelection(pauseMenu.getPointer()) == PauseMenu.Mode.LevelSelect)
                {
                    state.Mode = GameState.GameMode.ChooseLevel;
                    state.AudioPlaying = false;
                    Menu.manuallyResetTimer();
                    LevelSelector.manuallyResetTimer();
                }
            }

        }

        public void setRequest(Request newR)
        {
            this.req = newR;
        }

        /// <summary>
        /// Applies the pending GUI request. A color request recolors its target object. A slider
        /// request routes its value by which: 10 sets the level's gravity, 11
        /// Character.maxSpeedFactor and 12 Character.maxJumpFactor, and any other number is
        /// ignored. Update nulls req afterwards.
        /// </summary>
        private void processGUIrequests()
        {
            req.isReset();
            if (req.isColor())
            {
                req.getObject().Color = req.getColor();
            }

            if (req.isSlider())
            {
                int which = req.getWhich();
                if (which == 10)
                {
                    state.getCurrentLevel().setGravity(req.getValue());
                }

                if (which == 11)
                {
                    Character.maxSpeedFactor = req.getValue();
                }

                if (which == 12)
                {
                    Character.maxJumpFactor = req.getValue();
                }
            }
        }

        public void setLERequest(LERequest newR)
        {
            this.LEreq = newR;
        }

        public void setLSRequest(LSRequest newR)
        {
            this.LSReq = newR;
        }

        /// <summary>
        /// Acts on a level selector button request. Left/right move the selection, load starts the
        /// selected level when it is unlocked or restrictLevels is off, back returns to the world
        /// map, and delete removes the level and reopens the custom list. HitButton must be a
        /// LevelSelectorButton, since the as-cast yields null for any other type.
        /// </summary>
        public void processLSrequest()
        {
            if (LSReq != null)
            {
                LevelSelectorButton lsb = LSReq.HitButton as LevelSelectorButton;
                if (lsb.ButtonContents == LevelSelectorButton.ButtonType.left)
                {
                    levSelRef.moveLeft();
                    LSReq = null;
                }
                else if (lsb.ButtonContents == LevelSelectorButton.ButtonType.right)
                {
                    levSelRef.moveRight();
                    LSReq = null;
                }
                else if (lsb.ButtonContents == LevelSelectorButton.ButtonType.load)
                {
                    // Load uses SelectedIndex both for the unlock check and for loadLevel,
                    // together with the selector's StoryMode.
                    if (state.isLevelUnlocked(levSelRef.SelectedIndex) || !restrictLevels)
                    {
                        state.loadLevel(levSelRef.SelectedIndex, levSelRef.StoryMode);
                        state.Mode = GameState.GameMode.Playing;
                    }
                    LSReq = null;
                }
                else if (lsb.ButtonContents == LevelSelectorButton.ButtonType.back)
                {
                    state.Mode = GameState.GameMode.WorldMap;
                    WorldMap.manuallyResetTimer();
                    LSReq = null; 
                }
                else if (lsb.ButtonContents == LevelSelectorButton.ButtonType.delete)
                {
                    levSelRef.deleteCustomLevel();
                    levSelRef.openLevSel(WorldMap.World.Custom);
                }
                
            }
        }

        // process the request sent over from the level editor input controller
        public void processLErequests()
        {
            // Dispatches one editor request by its instruction code. Picking and releasing come in
            // pairs: PICKED_ITEM_BUTTON or PICKED_OBJECT shows a drag texture, BUTTON_SELECTED
            // moves it, and RELEASED_ITEM_BUTTON or RELEASED_OBJECT applies the change and hides
            // it. Likewise PICKED_CONTROL_BUTTON raises a control button's condition and
            // RELEASED_CONTROL_BUTTON lowers it again before acting.
            switch (LEreq.getInstruction())
            {
                //processes the selection of the screen
                case LERequest.PICKED_ITEM_BUTTON: // Object Selection
                    // Texture codes are 1 for a platform, 0 for the character and 2 for a coin. -1
                    // means no drag texture; it is used for other buttons and for the character
                    // once NoMorePizzy is set. For example, picking the character button after a
                    // character has been placed gives -1 and shows nothing.
                    ItemButton ib = (ItemButton)LEreq.getHitButton();
                    int textureCode;
                    if (ib.ButtonContents == ItemButton.ButtonType.Platform)
                    {
                        textureCode = 1;
                    }
                    else if (ib.ButtonContents == ItemButton.ButtonType.Character)
                    {
                        textureCode = LevEditorRef.getNoMorePizzy() ? -1 : 0;
                    }
                    else if (ib.ButtonContents == ItemButton.ButtonType.Coin)
                    {
                        textureCode = 2;
                    }
                    else
                    {
                        textureCode = -1;
                    }
                    if (textureCode > -1)
                    {
                        this.LevEditorRef.setSelectedTexture(textureCode, LEreq.getX(), LEreq.getY(),false);
                    }
                    break;
                case LERequest.BUTTON_SELECTED: // Set selected object xy
                    // A hit button that is not an ItemButton ends processing at once, which also
                    // skips the GUI-strip highlight check below; the character button only drags
                    // while NoMorePizzy is false.
                    if (LEreq.getHitButton() != null)
                    {
                        if (!(LEreq.getHitButton() is ItemButton))
                        {
                            //do nothing and get out quick
                            return;
                        }
                        ItemButton ibi = (ItemButton)LEreq.getHitButton();
                        if (ibi != null && ibi.ButtonContents == ItemButton.ButtonType.Character)
                        {
                            if (!LevEditorRef.getNoMorePizzy())
                            {
                                LevEditorRef.setSelectedTextureXY(LEreq.getX(), LEreq.getY());
                            }
                        }
                        else
                        {
                            LevEditorRef.setSelectedTextureXY(LEreq.getX(), LEreq.getY());
                        }

                    }
                    else if (LEreq.getHitObject() != null)
                    {
                        LevEditorRef.setSelectedTextureXY(LEreq.getX(), LEreq.getY());
                    }
                    // Near the bottom of the play area (Y above screenH - 10, 590 by default) the
                    // component at allGUIcomp[7] is highlighted.
                    if (LEreq.getY() > screenH - 10)
                    {
                        LevEditorRef.setHighlight(LevelEditorGUI.allGUIcomp[7]);
                    }
                    break;
                case LERequest.RELEASED_ITEM_BUTTON: // Adding Platform to level
                    // Dropping an item adds it at the release point. A character is added only
                    // while NoMorePizzy is false, and adding one sets the flag. The drag texture
                    // is hidden in every case.
                    Vector2 pos = new Vector2(LEreq.getX(), LEreq.getY());
                    ItemButton ib2 = (ItemButton)LEreq.getHitButton();
                    if (ib2.ButtonContents == ItemButton.ButtonType.Platform)
                    {
                        Editor.addPlatform(pos);
                    }
                    else if (ib2.ButtonContents == ItemButton.ButtonType.Character)
                    {
                        if (!LevEditorRef.getNoMorePizzy())
                        {
                            Editor.addCharacterStartingPos(pos);
                            LevEditorRef.setNoMorePizzy(true);
                        }
                    }
                    else if (ib2.ButtonContents == ItemButton.ButtonType.Coin)
                    {
                        Editor.addToken(pos);
                    }
                    LevEditorRef.turnOffSelectedTexture();
                    break;
                case LERequest.RELEASED_CONTROL_BUTTON: // Control Board Request
                    ControlButton button = (ControlButton)LEreq.getHitButton();
                    // Pairs with the + 1 in PICKED_CONTROL_BUTTON, so the condition returns to its
                    // value from before the press.
                    button.setCondition(button.getCondition() - 1);
                    if (button.ButtonContents == ControlButton.ButtonType.Clear)
                    {
                        Editor.clear();
                        LevEditorRef.setNoMorePizzy(false);
                    }
                    if (button.ButtonContents == ControlButton.ButtonType.Save)
                    {
                        // The level is stored in state only when the workspace has a Character; it
                        // is stored as a clone under Editor.assignedLevelIndex.
                        Editor.save();
                        if (Editor.getWorkspace().Character != null)
                        {
                            state.saveLevel(Editor.getWorkspace().clone(), Editor.assignedLevelIndex); 
                        }
                    }
                    if (button.ButtonContents == ControlButton.ButtonType.Undo)
                    {
                        // After undo, NoMorePizzy is recomputed by scanning the workspace objects
                        // and stopping at the first Character, because the undone step may have
                        // added or removed the character.
                        Editor.undo();
                        bool yesCharacter = false;
                        List<GameObj> li = Editor.getWorkspace().getObList();
                        for (int i = 0; !yesCharacter && i < li.Count; i++ )
                        {
                            if( li[i] is Character)
                            {
                                yesCharacter = true;
                            }
                        }
                        if(!yesCharacter)
                        {
                            this.LevEditorRef.setNoMorePizzy(false);
                        }
                        else if (yesCharacter == true)
                        {
                            this.LevEditorRef.setNoMorePizzy(true);
                        }
                    }
                    if (button.ButtonContents == ControlButton.ButtonType.Test)
                    {
                        // A test starts only with at least one platform and NoMorePizzy set. The
                        // workspace is loaded as a clone only when it has a Character. isTesting
                        // then routes escape, help, winning and failing back to Editing.
                        Editor.test();
                        if (Editor.getWorkspace().PlatformList.Count > 0 && LevEditorRef.getNoMorePizzy())
                        {
                            if (Editor.getWorkspace().Character != null)
                            {
                                state.loadLevel(Editor.getWorkspace().clone());
                            }
                            state.Mode = GameState.GameMode.Playing;
                            isTesting = true;
                        }
                    }
                    if (button.ButtonContents == ControlButton.ButtonType.Exit)
                    {
                        // Exit does the same as escape in the Editing branch, but starts the menu
                        // song directly instead of going through AudioPlaying.
                        this.levSelRef.openLevSel(WorldMap.World.Custom);
                        state.Mode = GameState.GameMode.ChooseLevel;
                        this.isTesting = false;
                        Editor.clear();
                        LevelSelector.manuallyResetTimer();
                        MediaPlayer.Play(BlushLibrary.Content.menuSong);
                    }
                    if (button.ButtonContents == ControlButton.ButtonType.BG_left)
                    {
                        Editor.prevBG();
                    }
                    if (button.ButtonContents == ControlButton.ButtonType.BG_right)
                    {
                        Editor.nextBG();
                    }
                    if (button.ButtonContents == ControlButton.ButtonType.Music_left)
                    {
                        Editor.prevBGSong();
                    }
                    if (button.ButtonContents == ControlButton.ButtonType.Music_right)
                    {
                        Editor.nextBGSong();
                    }
                    break;
                case LERequest.PICKED_OBJECT: // Prepare obj selector
                    // Picking an existing object builds the drag preview from that object. The
                    // character and tokens use the fixed codes 0 and 2, a platform uses its own
                    // texture and vertical flag, and a bucket uses its front and back textures.
                    GameObj go = LEreq.getHitObject();
                    if (go is Character)
                    {
                        this.LevEditorRef.setSelectedTexture(0, LEreq.getX(), LEreq.getY(),false);
                    }
                    else if (go is Platform)
                    {
                        Animation anim = go.getAnimation();
                        LevEditorRef.setJustSelectedTexture(anim.Texture, null, ((Platform) go).isVerticle());
                        LevEditorRef.setSelectedTextureXY(LEreq.getX(), LEreq.getY());
                    }
                    else if (go is Token)
                    {
                        LevEditorRef.setSelectedTexture(2, LEreq.getX(), LEreq.getY(),false);
                    }
                    else if (go is Bucket)
                    {
                        Animation anim = go.getAnimation();
                        Bucket bucket = (Bucket)go;
                        Animation anim2 = bucket.BucketBack;
                        LevEditorRef.setJustSelectedTexture(anim.Texture, anim2.Texture, false);
                        LevEditorRef.setSelectedTextureXY(LEreq.getX(), LEreq.getY());
                    }
                    break;
                case LERequest.RELEASED_OBJECT: // Change position of object.
                    LEreq.getHitObject();

                    // The object is moved to the release point through Editor.changePosition, and
                    // the preview is then hidden.
                    Editor.changePosition(LEreq.getHitObject(), new Vector2(LEreq.getX(), LEreq.getY()));
                    // take the object with an x and y and change the position of the object on the level
                    LevEditorRef.turnOffSelectedTexture();
                    break;
                case LERequest.RELEASE_SETTINGS_BUTTON_LEFT: // Goes left 1 spot
                    // The setting arrows act only when the hit button is a SettingButton; other
                    // buttons are ignored.
                    GUIcomp gui6 = LEreq.getHitButton();
                    if (gui6 is SettingButton)
                    {
                        ((SettingButton)gui6).left();
                    }
                    break;
                case LERequest.RELEASE_SETTINGS_BUTTON_RIGHT: // Goes right 1 spot
                    GUIcomp gui7 = LEreq.getHitButton();
                    if (gui7 is SettingButton)
                    {
                        ((SettingButton)gui7).right();
                    }
                    break;
                case LERequest.RELEASE_ADD_ON_MENU: // turn the platform into the platform with the set conditions.
                    // Saving a right-click menu writes its choices back through
                    // Editor.platformMenu or Editor.BucketMenu, then closes the menu in both the
                    // GUI and ci. Afterwards the drawn box corners are set to (-1, -1) for either
                    // menu type.
                    if (LEreq.getMenu() is PlatformMenu)
                    {
                        PlatformMenu platMenu = ((PlatformMenu)LEreq.getMenu());
                        Editor.platformMenu(
                            platMenu.getPlatform(),
                            platMenu.getStartColor(),
                            platMenu.getEndColor(),
                            platMenu.getFanDirection(),
                            platMenu.getPlatformSize(),
                            platMenu.getNumBuckets(),
                            platMenu.getHasMinion(),
                            platMenu.getBoundNW(),
                            platMenu.getBoundSE());
                        LevEditorRef.turnOffMenu();
                        this.ci.turnOffMenu();

                    }
                    else if (LEreq.getMenu() is BucketMenu)
                    {
                        BucketMenu bucketMenu = ((BucketMenu)LEreq.getMenu());
                        Editor.BucketMenu(
                            bucketMenu.getBucket(),
                            bucketMenu.getColor());
                        LevEditorRef.turnOffMenu();
                        this.ci.turnOffMenu();
                    }
                    LevEditorRef.setBottomRight(new Vector2(-1f, -1f));
                    LevEditorRef.setTopLeft(new Vector2(-1f, -1f));
                    break;
                // Cancel closes the menu in the same way, without applying any setting.
                case LERequest.RELEASE_REMOVE_ON_MENU: // Turn Off the Menu but do not delete the object
                    LevEditorRef.turnOffMenu();
                    this.ci.turnOffMenu();
                    LevEditorRef.setBottomRight(new Vector2(-1f, -1f));
                    LevEditorRef.setTopLeft(new Vector2(-1f, -1f));
                    break;
                // Draw mode lets the platform menu's bounding box be dragged out through
                // BUTTON_PRESSED and MOUSE_DRAGGING.
                case LERequest.RELEASE_DRAW: // Turn on "Draw"/whatever change you want - a true
                    ((ControlMenuButton)LEreq.getHitButton()).setCondition(true);
                    this.LevEditorRef.setDraw();
                    break;
                // Leaving draw mode copies the drawn bounds into the open menu. The casts require
                // that menu to be a PlatformMenu and the hit button a ControlMenuButton; otherwise
                // an InvalidCastException is thrown.
                case LERequest.UNPRESSED_MENU_BUTTON: // Turn off "Draw"/whatever change you want - a false
                    ((PlatformMenu)LevEditorRef.getMenu()).setBoundNW(LevEditorRef.getNWBound());
                    ((PlatformMenu)LevEditorRef.getMenu()).setBoundSE(LevEditorRef.getSEBound());
                    ((ControlMenuButton)LEreq.getHitButton()).setCondition(false);
                    LevEditorRef.turnOffDraw();
                    break;
                // Both corners start at the press point, giving an empty box; MOUSE_DRAGGING then
                // moves only the bottom-right corner, so a press at (100, 50) followed by a drag
                // to (180, 120) gives the box from (100, 50) to (180, 120).
                case LERequest.BUTTON_PRESSED: // Draw the top left point
                    LevEditorRef.setTopLeft(LEreq.getX(), LEreq.getY());
                    LevEditorRef.setBottomRight(LEreq.getX(), LEreq.getY());
                    break;
                case LERequest.MOUSE_DRAGGING: // Draw the bottom right point
                    LevEditorRef.setBottomRight(LEreq.getX(), LEreq.getY());
                    break;
                case LERequest.RELEASE_ERASE: // Toggle the condition of the menu button
                    ((ControlMenuButton)LEreq.getHitButton()).toggleCondition();
                    break;
                case LERequest.REMOVE_OBJECT: // Right click menu
                    // A right click on a platform or bucket opens its settings menu at the cursor
                    // and gives the menu to both the GUI and ci. ContentManager returns its cached
                    // asset when Load is called again with the same name. For a platform, the
                    // stored bounds go through Editor.untranslatePosition before the GUI shows
                    // them.
                    GameObj go1 = LEreq.getHitObject();
                    if (go1 is Platform)
                    {
                        PlatformMenu pm = new PlatformMenu((Platform)go1, LEreq.getX(), LEreq.getY(),
                            Content.Load<Texture2D>("LevelEditorTexture/level_editor_right_click_menu_background"), buttonBackgrounds,
                            Content.Load<Texture2D>("LevelEditorTexture/left_arrow"), Content.Load<Texture2D>("LevelEditorTexture/left_arrow_yes"),
                            Content.Load<Texture2D>("LevelEditorTexture/right_arrow"), Content.Load<Texture2D>("LevelEditorTexture/right_arrow_yes"), allColors,
                            allColors, fanDirection, platformSize, numBuckets, Content.Load<Texture2D>("LevelEditorTexture/menu_save"),
                            Content.Load<Texture2D>("LevelEditorTexture/menu_cancel"), Content.Load<Texture2D>("LevelEditorTexture/draw_on"),
                            Content.Load<Texture2D>("LevelEditorTexture/draw_off"), Content.Load<Texture2D>("LevelEditorTexture/draw_set"));
                        this.LevEditorRef.setMenu(pm, LEreq.getX(), LEreq.getY());
                        this.ci.setMenu(pm);

                        LevEditorRef.setTopLeft(Editor.untranslatePosition(((PlatformMenu)LevEditorRef.getMenu()).getBoundNW()));
                        LevEditorRef.setBottomRight(Editor.untranslatePosition(((PlatformMenu)LevEditorRef.getMenu()).getBoundSE()));
                    }
                    else if (go1 is Bucket)
                    {
                        BucketMenu bucm = new BucketMenu((Bucket)go1, LEreq.getX(), LEreq.getY(),
                            Content.Load<Texture2D>("LevelEditorTexture/bucket_menu"), Content.Load<Texture2D>("LevelEditorTexture/bmenu_color"),
                            Content.Load<Texture2D>("LevelEditorTexture/left_arrow"), Content.Load<Texture2D>("LevelEditorTexture/left_arrow_yes"),
                            Content.Load<Texture2D>("LevelEditorTexture/right_arrow"), Content.Load<Texture2D>("LevelEditorTexture/right_arrow_yes"),
                            Content.Load<Texture2D>("LevelEditorTexture/menu_save"), Content.Load<Texture2D>("LevelEditorTexture/menu_cancel"), buckets);
                        this.LevEditorRef.setMenu(bucm, LEreq.getX(), LEreq.getY());
                        this.ci.setMenu(bucm);
                    }
                       
                        
                    break;
                case LERequest.CLICKED_ON_GUI_BUTTON: // Highlighting an object
                    LevEditorRef.setHighlight(LEreq.getHitButton());
                    break;
                case LERequest.PICKED_CONTROL_BUTTON:
                    {
                        ControlButton controlButton = (ControlButton)LEreq.getHitButton();
                        controlButton.setCondition(controlButton.getCondition() + 1);
                        break;
                    }
            }
        }

        /// <summary>
        /// This function get the level in the GameState and returns it so that GameObj's may
        /// interact with the level without giving them a reference to the State Object itself.
        /// </summary>
        /// <returns></returns>
        public Level getLevel()
        {
            return state.getCurrentLevel();
        }

        /// <summary>
        /// Renders the current mode: the play screens draw the level first and overlay their menu.
        /// The fade value 255 - mAlphaValue is used during the win sequence, while paused and on
        /// defeat; 0 is used under the victory and help screens.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {      
            switch (state.Mode)
            {
                case GameState.GameMode.Playing:
                    // Once a win has been detected the level fades and the GUI is no longer drawn;
                    // in normal play the minimap is enabled and the GUI is drawn on top.
                    if (DefeatController.Won)
                    {
                        GraphicsDevice.Clear(Color.White);
                        GameScreen.drawLevel(spriteBatch, 255 - mAlphaValue);
                    }
                    else
                    {
                        GameScreen.enableMinimap = true;
                        GraphicsDevice.Clear(Color.White);
                        GameScreen.drawLevel(spriteBatch);
                        guiref.Draw(spriteBatch);
                    }
                    break;
                case GameState.GameMode.Paused:
                    GameScreen.drawLevel(spriteBatch, 255 - this.mAlphaValue);
                    this.pauseMenu.Draw(spriteBatch, state.findBestTokensforLevel(state.getCurrentLevel()), state.findBestParforLevel(state.getCurrentLevel()));
                    break;
                case GameState.GameMode.StartScreen:
                    menuRef.Draw(spriteBatch);
                    break;
                case GameState.GameMode.WorldMap:
                    this.worldMap.Draw(this.spriteBatch);
                    break;
                case GameState.GameMode.ChooseLevel:
                    levSelRef.drawPreview(spriteBatch);
                    break;
                case GameState.GameMode.Editing:
                    // The editor workspace is handed to GameScreen on every frame and the minimap
                    // is disabled, so the shared renderer draws the level being edited.
                    GameScreen.setLevel(Editor.getWorkspace());
                    GameScreen.enableMinimap = false;
                    GraphicsDevice.Clear(Color.White);
                    GameScreen.drawLevel(spriteBatch);
                    LevEditorRef.Draw(spriteBatch);
                    break;
                case GameState.GameMode.Victory:
                    GameScreen.drawLevel(spriteBatch, 0);
                    winMenu.Draw(spriteBatch, 1);
                    break;
                case GameState.GameMode.Help:
                    GameScreen.drawLevel(spriteBatch, 0);
                    Help.Draw(spriteBatch);
                    break;
                case GameState.GameMode.Defeat: 
                    GameScreen.drawLevel(spriteBatch, 255 - mAlphaValue);
                    DefeatController.Draw(spriteBatch);
                    break;
                case GameState.GameMode.Credits:
                    // Credits draw a single image at the origin in their own sprite batch pass.
                    spriteBatch.Begin();
                    spriteBatch.Draw(BlushLibrary.Content.credits, new Vector2(0.0f, 0.0f), Color.White);
                    spriteBatch.End();
                    break;
                case GameState.GameMode.Quit:
                    break;
            }
        }

        /// <summary>
        /// Turns this update's direction, jump and down flags into character actions, then clears
        /// them. Holding one direction counts its hold time. When both are held, the call is chosen
        /// by which hold time is smaller: after 10 updates of left alone, adding right gives
        /// rightHoldTime 0 &lt; 10 and moveRightFromLeft. Hold times stay frozen while both are
        /// held, and a tie, such as both pressed on the same update, calls moveLeftFromRight.
        /// </summary>
        public void characterControls(Character character)
        {
            if (!wannaLeft)
            {
                leftHoldTime = 0;
            }
            if (!wannaRight)
            {
                rightHoldTime = 0;
            }
            if (wannaLeft && wannaRight)
            {
                if (rightHoldTime < leftHoldTime)
                {
                    character.moveRightFromLeft();
                }
                else
                {
                    character.moveLeftFromRight();
                }
            }
            else if (wannaLeft)
            {
                leftHoldTime++;
                character.moveLeft();
            }
            else if (wannaRight)
            {
                rightHoldTime++;
                character.moveRight();
            }
            else
            {
                // With no direction held, both noMove and damp are called on the character.
                character.noMove();
                character.damp();
            }

            if (wannaJump)
            {
                character.jump();

                // A jump made with left and throw held also throws here; characterThrow then
                // clears wannaThrow, so the call in Update after this method does nothing more on
                // that update.
                if (wannaJump && wannaLeft && wannaThrow)
                {
                    this.characterThrow(character);
                }
            }

            if (wannaDown)
            {
                // Only PizzyDown is set here; the flag is cleared below but PizzyDown is not.
                character.PizzyDown = true;
            }

            wannaLeft = false;
            wannaRight = false;
            wannaJump = false;
            wannaDown = false;
        }

        /// <summary>
        /// Spawns one paint blob when a throw is requested and ThrowCoolDown is 0, then sets the
        /// cooldown; wannaThrow is cleared either way, so a request made during the cooldown is
        /// dropped rather than kept.
        /// </summary>
        public void characterThrow(Character character)
        {
            if (wannaThrow && character.ThrowCoolDown == 0)
            {
                character.CharacterState = Character.characterState.Throwing;
                BlushLibrary.Content.throwSE.Play();

                // The blob starts at the character's X, half the character's height above its
                // position, in the character's color.
                Paint paint = new Paint(new Vector2(
                    character.Position.X,
                    character.Position.Y - character.getH() / 2.0f),
                    character.Color);

                // deltaX places the blob just outside the character's half width, so a width of 40
                // gives 21. deltaX and deltaY flip sign when the character faces left, while
                // deltaYb keeps the positive BLOB_FORCE for the vertical part.
                float deltaX = character.getW() / 2.0f + 1, deltaY = BLOB_FORCE, deltaYb = BLOB_FORCE;

                if (!character.FacingRight)
                {
                    deltaX = -deltaX;
                    deltaY = -deltaY;
                }

                // At a green left edge, the paint must be thrown to the left.
                if (character.GreenLeftEdge)
                {
                    deltaX = -System.Math.Abs(deltaX);
                    deltaY = -System.Math.Abs(deltaY);
                }

                // At a green right edge, the paint must be thrown to the right.
                if (character.GreenRightEdge)
                {
                    // If both green edges are set, the right edge applies because it is checked
                    // last.
                    deltaX = System.Math.Abs(deltaX);
                    deltaY = System.Math.Abs(deltaY);
                }

                paint.Position = paint.Position + new Vector2(deltaX, 0);

                float vx = character.Velocity.X;
                float vy = character.Velocity.Y;

                // The blob is added to the level and then pushed once through its Body at its
                // local center.
                state.getCurrentLevel().addObject(paint);
                // The force is X = 9 × deltaY + 11 × vx and Y = -|9 × -25 + 11 × vy|, so the Y
                // part is never positive. Facing right at rest gives (225, -225); facing left with
                // vy = 30 gives X = -225 + 11 × vx and Y = -|-225 + 330| = -105.
                paint.Body.ApplyForce(Utils.Convert(new Vector2(9.0f * deltaY + 11.0f * vx, -System.Math.Abs(9.0f * -deltaYb + 11.0f * vy))), paint.Body.GetLocalCenter());
                
                character.ThrowCoolDown = THROW_COOLDOWN;
            }
            wannaThrow = false;
        }

        //call this when the corresponding direction button is pressed
        public void changeLeft(bool boolean)
        {
            wannaLeft = boolean;
        }

        /// <summary>
        /// Each change method only stores its flag; Update, characterControls and characterThrow
        /// read the flags and clear them once handled.
        /// </summary>
        public void changeRight(bool boolean)
        {
            wannaRight = boolean;
        }

        public void changeJump(bool boolean)
        {
            wannaJump = boolean;
        }

        public void changeThrow(bool boolean)
        {
            wannaThrow = boolean;
        }

        public void changeMenu(bool boolean)
        {
            selectMenu = boolean;
        }
        public void changeZoom(bool z)
        {
            wannaZoom = z;
        }
        public void changeScroll(bool s)
        {
            wannaScroll = s;
        }
        public void changeUp(bool u)
        {
            wannaUp = u;
        }
        public void changeDown(bool d)
        {
            wannaDown = d;
        }

        public void changeEnt(bool e)
        {
            wannaEnter = e;
        }
        public void changeEsc(bool e)
        {
            wannaEsc = e;
        }
        public void changeSave(bool s)
        {
            wannaSave = s;
        }
        public void changeLoad(bool e)
        {
            wannaLoad = e;
        }
        public void changeReset(bool e)
        {
            wannaReset = e;
        }
        public void changeHelp(bool e)
        {
            wannaHelp = e;
        }

        /// <summary>
        /// Math.Max stops the count at 0, so the == 0 test in Update stays true until
        /// resetVictoryCounter runs.
        /// </summary>
        public void decrementVictoryCounter()
        {
            victoryScreenCounter = System.Math.Max(victoryScreenCounter - 1, 0);
        }

        /// <summary>
        /// Called when a victory choice is confirmed, so the next win waits the full
        /// VICTORY_SCREEN_DELAY again.
        /// </summary>
        public void resetVictoryCounter()
        {
            victoryScreenCounter = VICTORY_SCREEN_DELAY;
        }
        /// <summary>
        /// Static access to the shared GameState for code that has no reference to the engine.
        /// </summary>
        public static GameState getState()
        {
            return state;
        }
    }
}
