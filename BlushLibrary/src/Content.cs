/*
 * Loads the game's textures, songs, sound effects and font into public static fields, and keeps
 * shared physics tuning values and object sizes in pixels. A single call to load with a
 * ContentManager fills every asset field. Until that call, each asset field and list is null, and
 * so is anything the colorTo methods return. The colorTo methods map a GameObj.objectColor to one
 * of the loaded textures and fall back to a default color for any value they do not list. The
 * physics values are static, and instance properties read and write them, so a change made through
 * any Content object is seen by every reader of the static field.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace BlushLibrary
{
    /// <summary>
    /// Holds nothing per instance: every field is static, and the instance properties only forward
    /// to static fields, so all Content objects share one set of values.
    /// </summary>
    public class Content
    {
        public static Texture2D startMenu_create_lev;
        public static Texture2D startMenu_play_game;
        public static Texture2D selectionMenu;
        /// <summary>
        /// Filled by load with bg0 through bg7, so valid indices are 0 to 7; the list is null
        /// before load runs.
        /// </summary>
        public static List<Texture2D> backgrounds;
        /// <summary>
        /// Filled by load with snow0 through snow6, so it holds seven frames at indices 0 to 6.
        /// </summary>
        public static List<Texture2D> snow_fall;
        /// <summary>
        /// Filled by load with twinkle0 through twinkle4, so it holds five frames at indices 0 to
        /// 4.
        /// </summary>
        public static List<Texture2D> stars_twinkle;
        /// <summary>
        /// Filled by load with song0 through song7 from the SoundEffects folder, so valid indices
        /// are 0 to 7.
        /// </summary>
        public static List<Song> songs;
        public static Song menuSong;

        public static Texture2D whiteCharTex;
        public static Texture2D redCharTex;
        public static Texture2D yellowCharTex;
        public static Texture2D blueCharTex;
        /// <summary>
        /// Loaded from a strip at the content root rather than from a per-color Character folder
        /// like the other character textures.
        /// </summary>
        public static Texture2D pizzyWalkingAnim;
        /// <summary>
        /// Each of the four character colors has five animation textures (still, walking, jumping,
        /// float, land), all loaded from Character/&lt;Color&gt;/ in load.
        /// </summary>
        public static Texture2D blueCharStillAnim;
        public static Texture2D blueCharWalkingAnim;
        public static Texture2D blueCharJumpingAnim;
        public static Texture2D blueCharFloatAnim;
        public static Texture2D blueCharLandAnim;
        public static Texture2D redCharStillAnim;
        public static Texture2D redCharWalkingAnim;
        public static Texture2D redCharJumpingAnim;
        public static Texture2D redCharFloatAnim;
        public static Texture2D redCharLandAnim;
        public static Texture2D yellowCharStillAnim;
        public static Texture2D yellowCharWalkingAnim;
        public static Texture2D yellowCharJumpingAnim;
        public static Texture2D yellowCharFloatAnim;
        public static Texture2D yellowCharLandAnim;
        public static Texture2D whiteCharStillAnim;
        public static Texture2D whiteCharWalkingAnim;
        public static Texture2D whiteCharJumpingAnim;
        public static Texture2D whiteCharFloatAnim;
        public static Texture2D whiteCharLandAnim;
        /// <summary>
        /// One throwing texture for each of the four character colors, loaded after the five
        /// animation sets.
        /// </summary>
        public static Texture2D whiteCharThrowing;
        public static Texture2D redCharThrowing;
        public static Texture2D blueCharThrowing;
        public static Texture2D yellowCharThrowing;
        /// <summary>
        /// Base platform textures, one per each of eight colors; colorToPlatformTexture returns
        /// only these, never the sized variants below.
        /// </summary>
        public static Texture2D whitePlatTex;
        public static Texture2D brownPlatTex;
        public static Texture2D redPlatTex;
        public static Texture2D orangePlatTex;

        public static Texture2D yellowPlatTex;
        public static Texture2D greenPlatTex;
        public static Texture2D bluePlatTex;
        public static Texture2D purplePlatTex;
        /// <summary>
        /// Large, medium and small variants exist for the same eight colors; their pixel widths are
        /// largePlatformWidth, medPlatformWidth and smallPlatformWidth further down.
        /// </summary>
        public static Texture2D largeBluePlatTex;
        public static Texture2D largeBrownPlatTex;
        public static Texture2D largeGreenPlatTex;
        public static Texture2D largeOrangePlatTex;
        public static Texture2D largePurplePlatTex;
        public static Texture2D largeYellowPlatTex;
        public static Texture2D largeRedPlatTex;
        public static Texture2D largeWhitePlatTex;
        public static Texture2D mediumBluePlatTex;
        public static Texture2D mediumBrownPlatTex;
        public static Texture2D mediumGreenPlatTex;
        public static Texture2D mediumOrangePlatTex;
        public static Texture2D mediumPurplePlatTex;
        public static Texture2D mediumYellowPlatTex;
        public static Texture2D mediumRedPlatTex;
        public static Texture2D mediumWhitePlatTex;
        public static Texture2D smallBluePlatTex;
        public static Texture2D smallBrownPlatTex;
        public static Texture2D smallGreenPlatTex;
        public static Texture2D smallOrangePlatTex;
        public static Texture2D smallPurplePlatTex;
        public static Texture2D smallYellowPlatTex;
        public static Texture2D smallRedPlatTex;
        public static Texture2D smallWhitePlatTex;

        /// <summary>
        /// Blue has three horizontal animations by size and one vertical animation with no size.
        /// </summary>
        public static Texture2D blueSmHrzAnim;
        public static Texture2D blueMedHrzAnim;
        public static Texture2D blueLrgHrzAnim;
        public static Texture2D blueVertAnim;

        /// <summary>
        /// Purple is the reverse of blue: three vertical animations by size and one horizontal
        /// animation.
        /// </summary>
        public static Texture2D purpleSmVertAnim;
        public static Texture2D purpleMedVertAnim;
        public static Texture2D purpleLrgVertAnim;
        public static Texture2D purpleHrzAnim;

        /// <summary>
        /// The orange animation paths name only a size and no direction.
        /// </summary>
        public static Texture2D orangeLrgAnim;
        public static Texture2D orangeMedAnim;
        public static Texture2D orangeSmAnim;

        /// <summary>
        /// Red follows the blue pattern, with sized animations loaded from horizontal paths plus
        /// one vertical animation.
        /// </summary>
        public static Texture2D redLrgAnim;
        public static Texture2D redMedAnim;
        public static Texture2D redSmAnim;
        public static Texture2D redVertAnim;

        /// <summary>
        /// Green has three sized animations and one vertical animation.
        /// </summary>
        public static Texture2D greenLrgAnim;
        public static Texture2D greenMedAnim;
        public static Texture2D greenSmAnim;
        public static Texture2D greenVertAnim;

        /// <summary>
        /// Only red, yellow and blue have bucket textures, each with a main, front and splash
        /// image, and bucketBackTex is shared by all three.
        /// </summary>
        public static Texture2D redBucketTex;
        public static Texture2D redBucketFrontTex;
        public static Texture2D yellowBucketTex;
        public static Texture2D yellowBucketFrontTex;
        public static Texture2D blueBucketTex;
        public static Texture2D blueBucketFrontTex;
        public static Texture2D bucketBackTex;
        public static Texture2D redBucketSplash;
        public static Texture2D blueBucketSplash;
        public static Texture2D yellowBucketSplash;

        /// <summary>
        /// Globs come in the same four colors as the characters, and colorToGlobTexture selects
        /// among them.
        /// </summary>
        public static Texture2D whiteGlobTex;
        public static Texture2D redGlobTex;
        public static Texture2D yellowGlobTex;
        public static Texture2D blueGlobTex;

        public static Texture2D tokenTex;

        public static Texture2D signTex;
        public static Texture2D signGUITex;

        /// <summary>
        /// Eight minion colors, one texture each, loaded from assets whose paths end in _animated.
        /// </summary>
        public static Texture2D redMinionTex;
        public static Texture2D blueMinionTex;
        public static Texture2D yellowMinionTex;
        public static Texture2D greenMinionTex;
        public static Texture2D orangeMinionTex;
        public static Texture2D purpleMinionTex;
        public static Texture2D whiteMinionTex;
        public static Texture2D brownMinionTex;

        public static Texture2D bottomDisp;

        /// <summary>
        /// Loaded from the SpriteFont asset named Lucidia.
        /// </summary>
        public static SpriteFont textfont;

        public static Texture2D helper1;
        public static Texture2D helper2;
        public static Texture2D credits;

        /// <summary>
        /// blendSE, minionTurnSE, minionHitSE and victorySE all load the same asset path.
        /// ContentManager caches by asset name, so these fields refer to one SoundEffect object.
        /// </summary>
        public static SoundEffect blendSE;              // white ability
        public static SoundEffect jumpSE;
        public static SoundEffect landSE;
        public static SoundEffect landInBuckSE;
        public static SoundEffect collectTokSE;
        public static SoundEffect minionTurnSE;
        public static SoundEffect minionHitSE;
        public static SoundEffect yellowJumpSE;
        public static SoundEffect fanWhirSE;            // red ability - needs to be looped

        /// <summary>
        /// Because this is one shared instance, every caller controls the same playback: starting
        /// it from two places still gives one sound, and a Stop from anywhere silences it. It is
        /// null until load creates it.
        /// </summary>
        public static SoundEffectInstance fanWhirInst;  // So the sound effect will loop when necessary.
        
        // New Sounds:
        public static SoundEffect greenSplatSE;         // green ability
        public static SoundEffect orangeTeleSE;         // orange ability

        public static SoundEffect throwSE;

        // Menu sounds
        public static SoundEffect menuMoveSE;
        /// <summary>
        /// The menu sounds are loaded last in load, after the fan instance has been created.
        /// </summary>
        public static SoundEffect menuSelectSE;
        public static SoundEffect victorySE;
        public static SoundEffect defeatSE;

        // Story Mode
        public static int storyGravity = 100;

        // Physics - Densities, Frictions, and Restitutions; how much mass per pixel, etc.
        public static float platformDensity = 0.0f;
        /// <summary>
        /// Compared with characterDensity at 0.02, this is 100000 / 0.02 = 5,000,000 times denser
        /// per pixel, so a moving platform is far heavier than anything that rides on it, while
        /// platformDensity stays at 0.
        /// </summary>
        public static float movingPlatformDensity = 100000.0f;
        /// <summary>
        /// Instance accessor over the static field. Setting it on any Content object changes the
        /// value for all objects and for code that reads platformDensity directly.
        /// </summary>
        public float PlatformDensity
        {
            get { return platformDensity; }
            set { platformDensity = value; }
        }
        /// <summary>
        /// Forwards to the static movingPlatformDensity, so the same sharing rule applies.
        /// </summary>
        public float MovingPlatformDensity
        {
            get { return movingPlatformDensity; }
            set { movingPlatformDensity = value; }
        }
        public static float platformFriction = 0.0f;
        /// <summary>
        /// Forwards to the static platformFriction, which starts at 0.
        /// </summary>
        public float PlatformFriction
        {
            get { return platformFriction; }
            set { platformFriction = value; }
        }
        public static float platformRestitution = 0.0f;
        /// <summary>
        /// Forwards to the static platformRestitution, which starts at 0. The friction and
        /// restitution values for platforms, buckets, characters, globs and minions all start at 0.
        /// </summary>
        public float PlatformRestitution
        {
            get { return platformRestitution; }
            set { platformRestitution = value; }
        }
        /// <summary>
        /// Buckets start at density 1.0, between the static platform value of 0 and the moving
        /// platform value of 100000.
        /// </summary>
        public static float bucketDensity = 1.0f;
        /// <summary>
        /// Forwards to the static bucketDensity; writes are shared by all Content objects.
        /// </summary>
        public float BucketDensity
        {
            get { return bucketDensity; }
            set { bucketDensity = value;  }
        }
        public static float bucketFriction = 0.0f;
        /// <summary>
        /// Forwards to the static bucketFriction.
        /// </summary>
        public float BucketFriction
        {
            get { return bucketFriction; }
            set { bucketFriction = value; }
        }
        public static float bucketRestitution = 0.0f;
        /// <summary>
        /// Forwards to the static bucketRestitution.
        /// </summary>
        public float BucketRestitution
        {
            get { return bucketRestitution; }
            set { bucketRestitution = value; }
        }
        /// <summary>
        /// The per-pixel values below pair with the sizes further down. A character is 55 * 45 =
        /// 2475 pixels and a glob is 25 * 25 = 625 pixels, so density times area gives 2475 * 0.02
        /// = 49.5 for a character against 625 * 0.025 = 15.625 for a glob.
        /// </summary>
        public static float characterDensity = 0.02f;
        /// <summary>
        /// Forwards to the static characterDensity.
        /// </summary>
        public float CharacterDensity
        {
            get { return characterDensity; }
            set { characterDensity = value; }
        }
        public static float characterFriction = 0.0f;
        /// <summary>
        /// Forwards to the static characterFriction.
        /// </summary>
        public float CharacterFriction
        {
            get { return characterFriction; }
            set { characterFriction = value; }
        }
        public static float characterRestitution = 0.0f;
        /// <summary>
        /// Forwards to the static characterRestitution.
        /// </summary>
        public float CharacterRestitution
        {
            get { return characterRestitution; }
            set { characterRestitution = value; }
        }
        /// <summary>
        /// A glob is slightly denser per pixel than a character (0.025 against 0.02), but much
        /// smaller in area.
        /// </summary>
        public static float globDensity = 0.025f;
        /// <summary>
        /// Forwards to the static globDensity.
        /// </summary>
        public float GlobDensity
        {
            get { return globDensity; }
            set { globDensity = value; }
        }
        public static float globFriction = 0.0f;
        /// <summary>
        /// Forwards to the static globFriction.
        /// </summary>
        public float GlobFriction
        {
            get { return globFriction; }
            set { globFriction = value; }
        }
        public static float globRestitution = 0.0f;
        /// <summary>
        /// Forwards to the static globRestitution.
        /// </summary>
        public float GlobRestitution
        {
            get { return globRestitution; }
            set { globRestitution = value; }
        }

        // Minions
        public static float minionDensity = 0.02f;
        /// <summary>
        /// Unlike the other groups, the minion values have no instance properties and are reached
        /// only through the static fields. minionDensity matches characterDensity at 0.02, and
        /// minions share the character size of 55 by 45.
        /// </summary>
        public static float minionFriction = 0.0f;
        public static float minionRestitution = 0.0f;

        // Width and Height constants, in pixels
        public static float smallPlatformWidth = 150;
        /// <summary>
        /// All three platform sizes are 40 pixels tall and differ only in width: 150, 220 and 320.
        /// </summary>
        public static float smallPlatformHeight = 40;
        public static float medPlatformWidth = 220;
        public static float medPlatformHeight = 40;
        public static float largePlatformWidth = 320;
        public static float largePlatformHeight = 40;
        /// <summary>
        /// Buckets and signs share one size of 75 by 90. Globs and tokens share 25 by 25, and
        /// characters and minions share 55 by 45.
        /// </summary>
        public static float bucketWidth = 75;
        public static float bucketHeight = 90;
        public static float characterWidth = 55;
        public static float characterHeight = 45;
        public static float globWidth = 25;
        public static float globHeight = 25;
        public static float tokenWidth = 25;
        public static float tokenHeight = 25;
        public static float minionWidth = 55;
        public static float minionHeight = 45;
        public static float signWidth = 75;
        public static float signHeight = 90;

        /// <summary>
        /// Needs a ContentManager that can resolve every asset path named here. If any load fails,
        /// the exception stops the method, and every field after that point stays unset. The four
        /// lists are created anew on each call, so a second call replaces them instead of appending
        /// a second copy of each entry.
        /// </summary>
        public static void load(ContentManager cm)
        {
            // The lists must exist before the loops below call Add on them.
            backgrounds = new List<Texture2D>();
            songs = new List<Song>();
            snow_fall = new List<Texture2D>();
            stars_twinkle = new List<Texture2D>();
            // The loop count has to match the number of bg assets. With 8, it asks for bg0 through
            // bg7, and a missing bg7 would throw.
            for (int i = 0; i < 8; i++) // background images
            {
                backgrounds.Add(cm.Load<Texture2D>("LevelBackgrounds/bg" + i));
            }
            // Asks for song0 through song7. The song index and the background index both run from
            // 0 to 7.
            for (int i = 0; i < 8; i++) // songs
            {
                songs.Add(cm.Load<Song>("SoundEffects/song" + i));
            }
            // Seven snow frames, snow0 to snow6. Changing the count needs matching assets.
            for (int i = 0; i < 7; i++) // snow faall images
            {
                snow_fall.Add(cm.Load<Texture2D>("LevelBackgrounds/SnowFall/snow" + i));
            }
            // Five twinkle frames, twinkle0 to twinkle4.
            for (int i = 0; i < 5; i++) // stars twinkle images
            {
                stars_twinkle.Add(cm.Load<Texture2D>("LevelBackgrounds/Stars/twinkle" + i));
            }
            menuSong = cm.Load<Song>("SoundEffects/menu");

            //characters and standing animations
            whiteCharTex = cm.Load<Texture2D>("Character/White/white_pizzy");
            redCharTex = cm.Load<Texture2D>("Character/Red/red_pizzy");
            yellowCharTex = cm.Load<Texture2D>("Character/Yellow/yellow_pizzy");
            blueCharTex = cm.Load<Texture2D>("Character/Blue/blue_pizzy");
            pizzyWalkingAnim = cm.Load<Texture2D>("pizzy_walking_film_strip");

            // Only the standing0 asset is loaded for the still animation. The other four per-color
            // animations load from paths with no number.
            blueCharStillAnim = cm.Load<Texture2D>("Character/Blue/blue_pizzy_standing0");
            blueCharJumpingAnim = cm.Load<Texture2D>("Character/Blue/blue_pizzy_jumping");
            blueCharWalkingAnim = cm.Load<Texture2D>("Character/Blue/blue_pizzy_walking");
            blueCharLandAnim = cm.Load<Texture2D>("Character/Blue/blue_pizzy_landing");
            blueCharFloatAnim = cm.Load<Texture2D>("Character/Blue/blue_pizzy_floating");

            redCharStillAnim = cm.Load<Texture2D>("Character/Red/red_pizzy_standing0");
            redCharJumpingAnim = cm.Load<Texture2D>("Character/Red/red_pizzy_jumping");
            redCharWalkingAnim = cm.Load<Texture2D>("Character/Red/red_pizzy_walking");
            redCharLandAnim = cm.Load<Texture2D>("Character/Red/red_pizzy_landing");
            redCharFloatAnim = cm.Load<Texture2D>("Character/Red/red_pizzy_floating");

            yellowCharStillAnim = cm.Load<Texture2D>("Character/Yellow/yellow_pizzy_standing0");
            yellowCharJumpingAnim = cm.Load<Texture2D>("Character/Yellow/yellow_pizzy_jumping");
            yellowCharWalkingAnim = cm.Load<Texture2D>("Character/Yellow/yellow_pizzy_walking");
            yellowCharLandAnim = cm.Load<Texture2D>("Character/Yellow/yellow_pizzy_landing");
            yellowCharFloatAnim = cm.Load<Texture2D>("Character/Yellow/yellow_pizzy_floating");

            whiteCharStillAnim = cm.Load<Texture2D>("Character/White/white_pizzy_standing0");
            whiteCharJumpingAnim = cm.Load<Texture2D>("Character/White/white_pizzy_jumping");
            whiteCharWalkingAnim = cm.Load<Texture2D>("Character/White/white_pizzy_walking");
            whiteCharLandAnim = cm.Load<Texture2D>("Character/White/white_pizzy_landing");
            whiteCharFloatAnim = cm.Load<Texture2D>("Character/White/white_pizzy_floating");
            
            // Throwing textures use the same Character/<Color>/ layout as the animations.
            redCharThrowing = cm.Load<Texture2D>("Character/Red/red_pizzy_throwing");
            blueCharThrowing = cm.Load<Texture2D>("Character/Blue/blue_pizzy_throwing");
            yellowCharThrowing = cm.Load<Texture2D>("Character/Yellow/yellow_pizzy_throwing");
            whiteCharThrowing = cm.Load<Texture2D>("Character/White/white_pizzy_throwing");

            // platforms
            whitePlatTex = cm.Load<Texture2D>("Platforms/White/white_platform");
            brownPlatTex = cm.Load<Texture2D>("Platforms/Brown/brown_platform");
            redPlatTex = cm.Load<Texture2D>("Platforms/Red/red_platform");
            orangePlatTex = cm.Load<Texture2D>("Platforms/Orange/orange_platform");
            yellowPlatTex = cm.Load<Texture2D>("Platforms/Yellow/yellow_platform");
            greenPlatTex = cm.Load<Texture2D>("Platforms/Green/green_platform");
            bluePlatTex = cm.Load<Texture2D>("Platforms/Blue/blue_platform");
            purplePlatTex = cm.Load<Texture2D>("Platforms/Purple/purple_platform");

            // Sized variants load in a different color order from their field declarations. Order
            // here does not matter, because each assignment is independent.
            largeBluePlatTex = cm.Load<Texture2D>("Platforms/Blue/large_blue_platform");
            largeBrownPlatTex = cm.Load<Texture2D>("Platforms/Brown/large_brown_platform");
            largeGreenPlatTex = cm.Load<Texture2D>("Platforms/Green/large_green_platform");
            largePurplePlatTex = cm.Load<Texture2D>("Platforms/Purple/large_purple_platform");
            largeRedPlatTex = cm.Load<Texture2D>("Platforms/Red/large_red_platform");
            largeWhitePlatTex = cm.Load<Texture2D>("Platforms/White/large_white_platform");
            largeYellowPlatTex = cm.Load<Texture2D>("Platforms/Yellow/large_yellow_platform");
            largeOrangePlatTex = cm.Load<Texture2D>("Platforms/Orange/large_orange_platform");

            mediumBluePlatTex = cm.Load<Texture2D>("Platforms/Blue/medium_blue_platform");
            mediumBrownPlatTex = cm.Load<Texture2D>("Platforms/Brown/medium_brown_platform");
            mediumGreenPlatTex = cm.Load<Texture2D>("Platforms/Green/medium_green_platform");
            mediumPurplePlatTex = cm.Load<Texture2D>("Platforms/Purple/medium_purple_platform");
            mediumRedPlatTex = cm.Load<Texture2D>("Platforms/Red/medium_red_platform");
            mediumWhitePlatTex = cm.Load<Texture2D>("Platforms/White/medium_white_platform");
            mediumYellowPlatTex = cm.Load<Texture2D>("Platforms/Yellow/medium_yellow_platform");
            mediumOrangePlatTex = cm.Load<Texture2D>("Platforms/Orange/medium_orange_platform");

            smallBluePlatTex = cm.Load<Texture2D>("Platforms/Blue/small_blue_platform");
            smallBrownPlatTex = cm.Load<Texture2D>("Platforms/Brown/small_brown_platform");
            smallGreenPlatTex = cm.Load<Texture2D>("Platforms/Green/small_green_platform");
            smallPurplePlatTex = cm.Load<Texture2D>("Platforms/Purple/small_purple_platform");
            smallRedPlatTex = cm.Load<Texture2D>("Platforms/Red/small_red_platform");
            smallWhitePlatTex = cm.Load<Texture2D>("Platforms/White/small_white_platform");
            smallYellowPlatTex = cm.Load<Texture2D>("Platforms/Yellow/small_yellow_platform");
            smallOrangePlatTex = cm.Load<Texture2D>("Platforms/Orange/small_orange_platform");

            // Horizontal Platform Animations:
            blueSmHrzAnim = cm.Load<Texture2D>("Platforms/Blue/blue_small_horizontal_platform_animation");
            blueMedHrzAnim = cm.Load<Texture2D>("Platforms/Blue/blue_medium_horizontal_platform_animation");
            blueLrgHrzAnim = cm.Load<Texture2D>("Platforms/Blue/blue_large_horizontal_platform_animation");
            blueVertAnim = cm.Load<Texture2D>("Platforms/Blue/blue_vertical_platform_animation");

            purpleSmVertAnim = cm.Load<Texture2D>("Platforms/Purple/purple_small_vertical_platform_animation");
            purpleMedVertAnim = cm.Load<Texture2D>("Platforms/Purple/purple_medium_vertical_platform_animation");
            purpleLrgVertAnim = cm.Load<Texture2D>("Platforms/Purple/purple_large_vertical_platform_animation");
            purpleHrzAnim = cm.Load<Texture2D>("Platforms/Purple/purple_horizontal_platform_animation");

            redSmAnim = cm.Load<Texture2D>("Platforms/Red/red_small_horizontal_platform_animation");
            redMedAnim = cm.Load<Texture2D>("Platforms/Red/red_medium_horizontal_platform_animation");
            redLrgAnim = cm.Load<Texture2D>("Platforms/Red/red_large_horizontal_platform_animation");
            redVertAnim = cm.Load<Texture2D>("Platforms/Red/red_vertical_platform_animation");
            
            // The orange paths name a size but no direction, unlike the red and blue paths.
            orangeSmAnim = cm.Load<Texture2D>("Platforms/Orange/orange_small_platform_animation");
            orangeMedAnim = cm.Load<Texture2D>("Platforms/Orange/orange_medium_platform_animation");
            orangeLrgAnim = cm.Load<Texture2D>("Platforms/Orange/orange_large_platform_animation");

            greenSmAnim = cm.Load<Texture2D>("Platforms/Green/green_small_animation");
            greenMedAnim = cm.Load<Texture2D>("Platforms/Green/green_medium_animation");
            greenLrgAnim = cm.Load<Texture2D>("Platforms/Green/green_large_animation");
            greenVertAnim = cm.Load<Texture2D>("Platforms/Green/green_vertical_animation");

            // buckets
            redBucketTex = cm.Load<Texture2D>("Bucket/Red/red_bucket");
            redBucketFrontTex = cm.Load<Texture2D>("Bucket/Red/red_bucket_front");
            redBucketSplash = cm.Load<Texture2D>("Bucket/Red/red_bucket_splash");
            yellowBucketTex = cm.Load<Texture2D>("Bucket/Yellow/yellow_bucket");
            yellowBucketFrontTex = cm.Load<Texture2D>("Bucket/Yellow/yellow_bucket_front");
            yellowBucketSplash = cm.Load<Texture2D>("Bucket/Yellow/yellow_bucket_splash");
            blueBucketTex = cm.Load<Texture2D>("Bucket/Blue/blue_bucket");
            blueBucketFrontTex = cm.Load<Texture2D>("Bucket/Blue/blue_bucket_front");
            blueBucketSplash = cm.Load<Texture2D>("Bucket/Blue/blue_bucket_splash");
            bucketBackTex = cm.Load<Texture2D>("Bucket/bucket_back");

            // globs
            whiteGlobTex = cm.Load<Texture2D>("Paint/white_glob");
            redGlobTex = cm.Load<Texture2D>("Paint/red_glob");
            yellowGlobTex = cm.Load<Texture2D>("Paint/yellow_glob");
            blueGlobTex = cm.Load<Texture2D>("Paint/blue_glob");

            // minions
            whiteMinionTex = cm.Load<Texture2D>("Minion/white_minion_animated");
            blueMinionTex = cm.Load<Texture2D>("Minion/blue_minion_animated");
            brownMinionTex = cm.Load<Texture2D>("Minion/brown_minion_animated");
            redMinionTex = cm.Load<Texture2D>("Minion/red_minion_animated");
            orangeMinionTex = cm.Load<Texture2D>("Minion/orange_minion_animated");
            greenMinionTex = cm.Load<Texture2D>("Minion/green_minion_animated");
            yellowMinionTex = cm.Load<Texture2D>("Minion/yellow_minion_animated");
            purpleMinionTex = cm.Load<Texture2D>("Minion/purple_minion_animated");

            // tokens
            tokenTex = cm.Load<Texture2D>("token");

            // signs
            signTex = cm.Load<Texture2D>("sign");
            signGUITex = cm.Load<Texture2D>("sign_display");

            // GUI
            bottomDisp = cm.Load<Texture2D>("bottom_display");

            // items under other items
            textfont = cm.Load<SpriteFont>("Lucidia");

             // Helper Images
            helper1 = cm.Load<Texture2D>("Helpers/helper1");
            helper2 = cm.Load<Texture2D>("Helpers/helper2");
            credits = cm.Load<Texture2D>("Credits");

            // Sounds
            blendSE = cm.Load<SoundEffect>("SoundEffects/silence");
            throwSE = cm.Load<SoundEffect>("SoundEffects/HiccupingThrow");
            jumpSE = cm.Load<SoundEffect>("SoundEffects/PizzyJump");
            landSE = cm.Load<SoundEffect>("SoundEffects/splitsplat");
            landInBuckSE = cm.Load<SoundEffect>("SoundEffects/LandInBucket");
            collectTokSE = cm.Load<SoundEffect>("SoundEffects/collectToken");
            minionTurnSE = cm.Load<SoundEffect>("SoundEffects/silence");
            minionHitSE = cm.Load<SoundEffect>("SoundEffects/silence");
            yellowJumpSE = cm.Load<SoundEffect>("SoundEffects/yellowJumpSoft");

            // New Sound Effects
            fanWhirSE = cm.Load<SoundEffect>("SoundEffects/Fans");
            greenSplatSE = cm.Load<SoundEffect>("SoundEffects/Slime_Splash_Green");
            orangeTeleSE = cm.Load<SoundEffect>("SoundEffects/Banana_teleport");
            // One instance is created per load call, so calling load again replaces fanWhirInst. A
            // copy kept elsewhere would then point to the old instance.
            fanWhirInst = fanWhirSE.CreateInstance(); // To allow the fan sound to loop when necessary.


            // Menu Sound Effects
            menuMoveSE = cm.Load<SoundEffect>("SoundEffects/pop_3");
            menuSelectSE = cm.Load<SoundEffect>("SoundEffects/Button_Press_2");
            victorySE = cm.Load<SoundEffect>("SoundEffects/silence");
            defeatSE = cm.Load<SoundEffect>("SoundEffects/dun_dun_dun_die");
        }
         
        /// <summary>
        /// Only White, Red and Yellow have their own cases. Any other value, such as Brown or
        /// Green, falls to the default and gets the blue character texture. The result is null if
        /// load has not run.
        /// </summary>
        public static Texture2D colorToCharacterTexture(GameObj.objectColor c)
        {
            switch (c)
            {
                case GameObj.objectColor.White:
                    return whiteCharTex;
                case GameObj.objectColor.Red:
                    return redCharTex;
                case GameObj.objectColor.Yellow:
                    return yellowCharTex;
                default:
                    return blueCharTex;
            }
        }

        /// <summary>
        /// Same mapping as colorToCharacterTexture: White, Red and Yellow are explicit, and every
        /// other color returns blueGlobTex.
        /// </summary>
        public static Texture2D colorToGlobTexture(GameObj.objectColor c)
        {
            switch (c)
            {
                case GameObj.objectColor.White:
                    return whiteGlobTex;
                case GameObj.objectColor.Red:
                    return redGlobTex;
                case GameObj.objectColor.Yellow:
                    return yellowGlobTex;
                default:
                    return blueGlobTex;
            }
        }

        /// <summary>
        /// There is no White case, so White, like every color other than Red and Yellow, returns
        /// blueBucketTex. Only the main bucket texture comes back; the front, back and splash
        /// textures are not reachable through this method.
        /// </summary>
        public static Texture2D colorToBucketTexture(GameObj.objectColor c)
        {
            switch (c)
            {
                case GameObj.objectColor.Red:
                    return redBucketTex;
                case GameObj.objectColor.Yellow:
                    return yellowBucketTex;
                default:
                    return blueBucketTex;
            }
        }

        /// <summary>
        /// Seven colors have explicit cases, and any other value returns purplePlatTex through the
        /// default. For example, Green returns greenPlatTex, while any color not listed gets the
        /// purple texture. Only the base platform texture is returned, never a large, medium, small
        /// or animated one.
        /// </summary>
        public static Texture2D colorToPlatformTexture(GameObj.objectColor c)
        {
            switch (c)
            {
                case GameObj.objectColor.White:
                    return whitePlatTex;
                case GameObj.objectColor.Brown:
                    return brownPlatTex;
                case GameObj.objectColor.Red:
                    return redPlatTex;
                case GameObj.objectColor.Orange:
                    return orangePlatTex;
                case GameObj.objectColor.Yellow:
                    return yellowPlatTex;
                case GameObj.objectColor.Green:
                    return greenPlatTex;
                case GameObj.objectColor.Blue:
                    return bluePlatTex;
                default:
                    return purplePlatTex;
            }
        }
    }

}
