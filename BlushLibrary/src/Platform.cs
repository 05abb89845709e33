/*
 * Models a coloured platform as a GameObj: it holds its size, orientation, target colour, movement
 * bounds and fan direction, builds its Box2D shapes, and picks the textures and blending effects
 * to draw. Setting PlatformSize loads width and height from content, swaps them when Vertical is
 * already true, and rebuilds a solid box plus a character sensor, so Vertical must be set first.
 * loadAnimation fills a fixed-order list of 43 animations for each platform, and getAnimation and
 * getEffectsAnimation index into it by colour, size, orientation and fan direction. Runtime state
 * such as movement flags, buckets, the minion and the physics-unit bounds is kept out of XML and
 * content serialization, while the bounds are exposed in pixel units through properties without
 * that attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Box2DX.Collision;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Content;




namespace BlushLibrary
{
    /// <summary>
    /// Coloured platform in three sizes (0 small, 1 medium, anything else large), optionally
    /// rotated to vertical. Width and height are the content pixel sizes times 0.1, the scale used
    /// for physics.
    /// </summary>
    public class Platform : GameObj
    {
        /// <summary>
        /// Both fields are static, so a single value is shared by every Platform instance, and
        /// changing it changes it for all of them.
        /// </summary>
        public static int coolDownDuration = 10;
        public static float PLAT_SPEED = 7f;
        /// <summary>
        /// Per-platform counter behind BlendCoolDown; this class only stores it and copies it in
        /// clone.
        /// </summary>
        private int coolDown;

        /// <summary>
        /// Target colour: isComplete is true once Color equals it, and getGoalMicrosoftColor maps
        /// it to a draw colour.
        /// </summary>
        private GameObj.objectColor endColor;

        //for fans
        private fanDirection fanDir;
        /// <summary>
        /// Size code: 0 is small, 1 is medium, and any other value is large for dimensions, shapes
        /// and textures; getEffectsAnimation, however, only matches 0, 1 and 2.
        /// </summary>
        private int platformSize;
        public enum fanDirection { Up, Down, Left, Right };

        /// <summary>
        /// Movement flags are only stored here and exposed through IsMoving and ChangeDir; both are
        /// excluded from serialization and are not copied by clone.
        /// </summary>
        private bool isMoving;
        private bool changeDir;

        /// <summary>
        /// Bounds in physics units (pixels times Level.scale); the get*Bounding methods return
        /// their components as stored, and PixelNWBound and PixelSEBound convert to and from
        /// pixels.
        /// </summary>
        private Vector2 nwBound, seBound;

        private bool enableBlending;
        /// <summary>
        /// When true, width and height are swapped, getAnimation rotates the texture a quarter
        /// turn, and getEffectsAnimation picks vertical effects.
        /// </summary>
        private bool vertical;
        private Vector2 animationOffset;

        /// <summary>
        /// Written into each sensor's UserData when addShapes runs, so changing this static string
        /// changes the tag only for sensors built afterwards.
        /// </summary>
        public static string characterSensorName = "Character Platform Sensor";

        //For drawing on screen
        private platformState state;
        /// <summary>
        /// Either 1 or -1; changeDirection flips the sign.
        /// </summary>
        private int platformDirection = -1;
        /// <summary>
        /// Sets the small dimensions, which match the default platformSize of 0, but builds no
        /// shapes; those come later from PlatformSize's setter or from resetShapes.
        /// </summary>
        public Platform(Vector2 position, objectColor color, Bucket bucket, bool vert)
            : this()
        {
            this.Position = position;
            this.Color = color;
            this.width = Content.smallPlatformWidth * Level.scale;
            this.height = Content.smallPlatformHeight * Level.scale;
            vertical = vert;
            // Swaps only if the platform is still wider than tall, so it never turns back into a
            // horizontal shape.
            if (vertical)
                if (width > height)
                    swapWH();
            
        }

        //For drawing on screen
        private float layer = 0.6f;
        /// <summary>
        /// Starts empty for each platform; clone also gives the copy a new empty list rather than
        /// sharing this one.
        /// </summary>
        private List<Bucket> myBuckets = new List<Bucket>();
        private Minion myMinion;

        /// <summary>
        /// Current blending effect to draw; it is an entry of this platform's animations list, or,
        /// right after clone, the original platform's object.
        /// </summary>
        private Animation effectAnimation;

        /// <summary>
        /// Sets no width or height; callers using this constructor get dimensions from the
        /// PlatformSize setter, as clone does.
        /// </summary>
        public Platform()
        {
            type = objectType.Platform;
            this.density = Content.platformDensity;
            this.friction = Content.platformFriction;
            this.restitution = Content.platformRestitution;
            this.setGravEffect(false);
            this.state = platformState.Still;
            // Builds this platform's own list of 43 animations, indices 0 to 42; index 25 below
            // must exist, so the list order matters here too.
            this.animations = loadAnimation();
            // Default effect before getEffectsAnimation picks one by colour and size; index 25
            // depends on the list order built in loadAnimation.
            effectAnimation = animations[25];

        }
        public enum platformState { Blending, Still };


        /// <summary>
        /// Rebuilds the physics shapes for the current size. Width and height must already be set
        /// for that size, because the shapes come from them.
        /// </summary>
        public void resetShapes()
        {
            // Clearing first keeps the list at exactly one box and one sensor; addShapes clears
            // again, so either path gives the same result.
            if (this.shapes.Count > 0)
                this.shapes.Clear();
            // Uses the same size rule as PlatformSize's setter but does not reload dimensions, so
            // width and height that are already swapped for vertical are used as they stand.
            if (this.platformSize == 0)
                this.addSmallShapes();
            else if (this.platformSize == 1)
                this.addMediumShapes();
            else this.addLargeShapes();
        }

        /// <summary>
        /// The three size methods compute identical half extents; the size difference comes only
        /// from width and height set beforehand. Example: width 20 and height 2 give half extents
        /// 10 and 1.
        /// </summary>
        private void addLargeShapes()
        {
            float halfWidth = width / 2;
            float halfHeight = height / 2;
            addShapes(halfWidth, halfHeight);
        }

        private void addMediumShapes()
        {
            float halfWidth = width / 2;
            float halfHeight = height / 2;
            this.addShapes(halfWidth, halfHeight);
        }

        private void addSmallShapes()
        {
            float halfWidth = width / 2;
            float halfHeight = height / 2;
            addShapes(halfWidth, halfHeight);
        }
        /// <summary>
        /// Adds the solid box first and then a thin sensor tagged with characterSensorName, so
        /// contacts with it can be told apart from the box.
        /// </summary>
        private void addShapes(float halfWidth, float halfHeight)
        {
            if (this.shapes.Count > 0)
                this.shapes.Clear();
            // Box2D boxes take half extents, so this yields a box of the full width and height
            // centred on the body.
            PolygonDef platformShape = new PolygonDef();
            platformShape.SetAsBox(halfWidth, halfHeight);
            platformShape.Density = density;
            platformShape.Friction = friction;
            platformShape.Restitution = restitution;
            shapes.Add(platformShape);

            // Centres the sensor on the edge at +halfHeight; it is half the platform's width and
            // 0.1 thick.
            Vector2 sensorPos = new Vector2(0, halfHeight);
            PolygonDef charSensor = new PolygonDef();
            charSensor.IsSensor = true;
            charSensor.UserData = characterSensorName;
            // With width 20 and height 2, the sensor is 10 wide and 0.1 thick, centred at (0, 1)
            // on the body with no rotation; Utils.Convert supplies sensorPos in the form SetAsBox
            // takes.
            charSensor.SetAsBox(halfWidth / 2, .05f, Utils.Convert(sensorPos), 0);
            shapes.Add(charSensor);

        }

        /// <summary>
        /// Starting from -1, one call gives 1 and a second gives -1 again; the PlatformDirection
        /// setter assigns any int without a check, so the ±1 rule holds only while callers keep to
        /// it.
        /// </summary>
        public void changeDirection()
        {
            platformDirection = platformDirection * (-1);
        }

        /// <summary>
        /// Same value as the PlatformDirection getter.
        /// </summary>
        public int getPlatformDirection()
        {
            return platformDirection;
        }


        /// <summary>
        /// Draw colour for the target colour. Purple is shown as Fuchsia, and any colour not listed
        /// falls back to Black.
        /// </summary>
        public Microsoft.Xna.Framework.Color getGoalMicrosoftColor()
        {
            switch (this.endColor)
            {
                case (GameObj.objectColor.White): return Microsoft.Xna.Framework.Color.White;
                case (GameObj.objectColor.Brown): return Microsoft.Xna.Framework.Color.SaddleBrown;
                case (GameObj.objectColor.Red): return Microsoft.Xna.Framework.Color.Red;
                case (GameObj.objectColor.Blue): return Microsoft.Xna.Framework.Color.Blue;
                case (GameObj.objectColor.Yellow): return Microsoft.Xna.Framework.Color.Yellow;
                case (GameObj.objectColor.Green): return Microsoft.Xna.Framework.Color.Green;
                case (GameObj.objectColor.Orange): return Microsoft.Xna.Framework.Color.Orange;
                case (GameObj.objectColor.Purple): return Microsoft.Xna.Framework.Color.Fuchsia;
            }
            return Microsoft.Xna.Framework.Color.Black;
        }

        //Sees if we're done yet.
        public bool isComplete()
        {
            // Complete once the current colour equals EndColor.
            if (color == endColor)
                return true;
            return false;
        }

        /// <summary>
        /// Each bounding getter returns one component in physics units: top and left come from
        /// nwBound, bottom and right from seBound.
        /// </summary>
        public float getTopBounding()
        {
            return nwBound.Y;
        }

        public float getLeftBounding()
        {
            return nwBound.X;
        }

        public float getBottomBounding()
        {
            return seBound.Y;
        }

        public float getRightBounding()
        {
            return seBound.X;
        }

        /// <summary>
        /// The properties marked like this are runtime state kept out of XML and content
        /// serialization; EndColor, the pixel bounds, FanDirection, PlatformSize and Vertical carry
        /// no such attribute.
        /// </summary>
        [XmlIgnore]
        [ContentSerializerIgnore]
        public bool IsMoving
        {
            get { return isMoving; }
            set { isMoving = value; }
        }

        [ContentSerializerIgnore]
        [XmlIgnore]
        public int BlendCoolDown
        {
            get { return coolDown; }
            set { coolDown = value; }
        }

        [XmlIgnore]
        [ContentSerializerIgnore]
        public bool ChangeDir
        {
            get { return changeDir; }
            set { changeDir = value; }
        }

        [XmlIgnore]
        [ContentSerializerIgnore]
        public List<Bucket> MyBuckets
        {
            get { return myBuckets; }
            set { myBuckets = value; }
        }

        [ContentSerializerIgnore]
        [XmlIgnore]
        public Minion MyMinion
        {
            get { return myMinion; }
            set { myMinion = value; }
        }

        [ContentSerializerIgnore]
        [XmlIgnore]
        public Animation EffectAnimation {
            get { return effectAnimation; }
            set { effectAnimation = value; }
        }

        [XmlIgnore]
        [ContentSerializerIgnore]
        public Vector2 AnimationOffSet
        {
            get { return animationOffset; }
        }

        [ContentSerializerIgnore]
        [XmlIgnore]
        public int PlatformDirection
        {
            get { return platformDirection; }
            set { platformDirection = value; }
        }

        /// <summary>
        /// The raw physics-unit bounds are ignored by both serializers; the same values are exposed
        /// through PixelNWBound and PixelSEBound in pixels.
        /// </summary>
        [XmlIgnore]
        [ContentSerializerIgnore]
        public Vector2 NWBound
        {
            get { return nwBound; }
            set { nwBound = value; }
        }

        [ContentSerializerIgnore]
        [XmlIgnore]
        public Vector2 SEBound
        {
            get { return seBound; }
            set { seBound = value; }
        }

        public objectColor EndColor
        {
            get { return endColor; }
            set { endColor = value; }
        }

        /// <summary>
        /// Pixel view of the bounds; physics units are pixels times 0.1, so a pixel value of 500 is
        /// stored as 50.
        /// </summary>
        public Vector2 PixelNWBound
        {
            // Example: an nwBound of (50, 20) reads as (500, 200) pixels, and setting (500, 200)
            // stores (50, 20).
            get { return nwBound / Level.scale; }
            set { nwBound = value * Level.scale; }
        }

        /// <summary>
        /// Same conversion for the south-east bound.
        /// </summary>
        public Vector2 PixelSEBound
        {
            get { return seBound / Level.scale; }
            set { seBound = value * Level.scale; }
        }

        /// <summary>
        /// Read by getEffectsAnimation only for red platforms, where it decides between the
        /// size-based effect and index 35.
        /// </summary>
        public fanDirection FanDirection
        {
            get { return fanDir; }
            set { fanDir = value; }
        }

        /// <summary>
        /// Setting the size resets width and height from content and swaps them if vertical.
        /// Vertical should be set before this, or the swap is skipped.
        /// </summary>
        public int PlatformSize
        {
            get { return platformSize; }
            set
            {
                // The field is stored first; each branch then reloads height and width from
                // content, so any earlier swap or manual size change is discarded.
                platformSize = value;
                if (platformSize == 0)  //small
                {
                    this.height = Content.smallPlatformHeight * Level.scale;
                    this.width = Content.smallPlatformWidth * Level.scale;
                    // Swapping before the shape build means the box and sensor are built for the
                    // rotated shape; a 20 by 2 platform becomes 2 wide and 20 tall.
                    if (vertical)
                        this.swapWH();
                    this.addSmallShapes();
                }
                else if (platformSize == 1) //med
                {
                    this.height = Content.medPlatformHeight * Level.scale;
                    this.width = Content.medPlatformWidth * Level.scale;
                    if (vertical)
                        this.swapWH();
                    this.addMediumShapes();
                }
                else   //large
                {
                    // Any size other than 0 or 1 lands here, including negative values.
                    this.height = Content.largePlatformHeight * Level.scale;
                    this.width = Content.largePlatformWidth * Level.scale;
                    if (vertical)
                        this.swapWH();
                    this.addLargeShapes();
                }
            }
        }
        /// <summary>
        /// Only stores the flag; it neither swaps dimensions nor rebuilds shapes until PlatformSize
        /// is set again.
        /// </summary>
        public bool Vertical
        {
            get { return vertical; }
            set { vertical = value; }
        }
        [XmlIgnore]
        [ContentSerializerIgnore]
        public platformState PlatformState
        {
            get { return state; }
            set { state = value; }
        }
        [ContentSerializerIgnore]
        [XmlIgnore]
        public bool EnableBlending
        {
            get { return enableBlending; }
            set { enableBlending = value; }
        }
        /// <summary>
        /// Vertical is copied before PlatformSize so that the size setter builds rotated dimensions
        /// and shapes. The bucket list is new and empty rather than shared.
        /// </summary>
        public override GameObj clone()
        {
            // The new platform gets its own fresh animation list and the parameterless
            // constructor's defaults.
            Platform p = new Platform();
            p.Position = this.Position;
            p.width = this.width;
            p.height = this.height;
            p.Color = this.Color;
            p.EndColor = this.EndColor;
            p.NWBound = this.NWBound;
            p.SEBound = this.SEBound;
            p.FanDirection = this.FanDirection;
            // Copies the reference, so the original and the clone draw the same effect Animation
            // object until getEffectsAnimation runs on the clone.
            p.effectAnimation = this.EffectAnimation;
            p.platformDirection = this.PlatformDirection;
            p.Vertical = this.Vertical;
            // Overwrites the width and height copied above with the values for this size.
            p.PlatformSize = this.platformSize;
            p.myBuckets = new List<Bucket>();
            // Shares the same Minion reference; isMoving, changeDir and PlatformState are not
            // copied and keep their defaults.
            p.myMinion = this.myMinion;
            p.coolDown = coolDown;
            p.EnableBlending = enableBlending;
            return p;
        }

        /// <summary>
        /// Swaps only the fields; shapes built earlier keep the old orientation until resetShapes
        /// or the PlatformSize setter rebuilds them.
        /// </summary>
        public void swapWH()
        {
            float temp = width;
            width = height;
            height = temp;
        }

        /// <summary>
        /// Indices come from loadAnimation in the order White, Red, Blue, Yellow, Green, Purple,
        /// Orange, Brown, each as small, medium, large, so the index is 3 × colour + size. A colour
        /// not listed keeps animation 0.
        /// </summary>
        public override Animation getAnimation()
        {
            // Default for colours without a case below. Example of the index rule: Blue medium
            // gives 3 × 2 + 1 = 7.
            Animation anim = animations.ElementAt(0);
            switch (color)
            {
                // Within each colour, sizes 0 and 1 pick their own entries and every other size
                // takes the large one.
                case(GameObj.objectColor.White):
                    if (platformSize == 0)
                        anim = animations[0];
                    else if (platformSize == 1)
                        anim = animations[1];
                    else anim = animations[2];
                    break;
                case(GameObj.objectColor.Red):
                    if (platformSize == 0)
                        anim = animations[3];
                    else if (platformSize == 1)
                        anim = animations[4];
                    else anim = animations[5];
                    break;
                case (GameObj.objectColor.Blue):
                    if (platformSize == 0)
                        anim = animations[6];
                    else if (platformSize == 1)
                        anim = animations[7];
                    else anim = animations[8];
                    break;
                case (GameObj.objectColor.Yellow):
                    if (platformSize == 0)
                        anim = animations[9];
                    else if (platformSize == 1)
                        anim = animations[10];
                    else anim = animations[11];
                    break;
                case (GameObj.objectColor.Green):
                    if (platformSize == 0)
                        anim = animations[12];
                    else if (platformSize == 1)
                        anim = animations[13];
                    else anim = animations[14];
                    break;
                case (GameObj.objectColor.Purple):
                    if (platformSize == 0)
                        anim = animations[15];
                    else if (platformSize == 1)
                        anim = animations[16];
                    else anim = animations[17];
                    break;
                case (GameObj.objectColor.Orange):
                    if (platformSize == 0)
                        anim = animations[18];
                    else if (platformSize == 1)
                        anim = animations[19];
                    else anim = animations[20];
                    break;
                case (GameObj.objectColor.Brown):
                    if (platformSize == 0)
                        anim = animations[21];
                    else if (platformSize == 1)
                        anim = animations[22];
                    else anim = animations[23];
                    break;

            }

            //take care of rotation of platforms
            if (vertical)
                anim.Rotation = (float)(Math.PI / 2);

            // The quarter-turn Rotation is written onto the list entry itself, so it stays on that
            // Animation object for later draws.
            return anim;
        }


        /// <summary>
        /// Picks the blending effect from indices 24 to 42 in the order they are added in
        /// loadAnimation. The checks after the switch override the size-based choice for some
        /// orientations.
        /// </summary>
        public void getEffectsAnimation()
        {
            // Colour and size are read once; colours without a case (White, Yellow, Brown) and
            // sizes outside 0 to 2 leave effectAnimation as it was, such as the constructor's
            // default index 25.
            GameObj.objectColor currentColor = Color;
            int size = PlatformSize;
            switch (currentColor)
            {
                // Horizontal blue takes 24 to 26 by size; for vertical blue this choice is
                // replaced after the switch by 27.
                case (GameObj.objectColor.Blue):
                    switch (size)
                    {
                        case 0: effectAnimation = animations[24]; break;
                        case 1: effectAnimation = animations[25]; break;
                        case 2: effectAnimation = animations[26]; break;
                    } break;
                // Vertical purple takes 28 to 30 by size; for horizontal purple this choice is
                // replaced after the switch by 31.
                case (GameObj.objectColor.Purple):
                    switch (size)
                    {
                        case 0: effectAnimation = animations[28]; break;
                        case 1: effectAnimation = animations[29]; break;
                        case 2: effectAnimation = animations[30]; break;
                    } break;
                // Red takes 32 to 34 by size here. Example: a horizontal medium red platform with
                // its fan pointing Left ends on 35, while the same platform with its fan pointing
                // Up keeps 33.
                case (GameObj.objectColor.Red):
                    switch (size)
                    {
                        case 0: effectAnimation = animations[32]; break;
                        case 1: effectAnimation = animations[33]; break;
                        case 2: effectAnimation = animations[34]; break;
                    } break;
                // Orange has no orientation variant, so 36 to 38 serve both orientations.
                case (GameObj.objectColor.Orange):
                    switch (size)
                    {
                        case 0: effectAnimation = animations[36]; break;
                        case 1: effectAnimation = animations[37]; break;
                        case 2: effectAnimation = animations[38]; break;
                    } break;
                case (GameObj.objectColor.Green):
                    // Horizontal green takes 39 to 41 by size.
                    if (!Vertical)
                    {
                        switch (size)
                        {
                            case 0: effectAnimation = animations[39]; break;
                            case 1: effectAnimation = animations[40]; break;
                            case 2: effectAnimation = animations[41]; break;
                        }
                    }
                    else
                    {
                        // The single vertical green animation is shared, so setting its Offset
                        // here affects every user of that object. Size 0 leaves whatever offset
                        // was set before.
                        effectAnimation = animations[42];
                        // Example: a vertical large green platform gets index 42 with its Offset
                        // set to (0, 8).
                        switch (size)
                        {
                            case 0: break;
                            case 1: effectAnimation.Offset = new Vector2(0.0f, 3.0f); break;
                            case 2: effectAnimation.Offset = new Vector2(0.0f, 8.0f); break;
                        }
                    }break;
            }
            // Vertical blue and horizontal purple use one animation for every size. Red uses its
            // orientation-specific animation only when the fan points along the platform's long
            // axis.
            if (Vertical && currentColor == objectColor.Blue)
                effectAnimation = animations[27];
            else if(!Vertical && currentColor == objectColor.Purple)
                effectAnimation = animations[31];
            else if((Vertical && currentColor == objectColor.Red && (FanDirection == fanDirection.Up ||
                FanDirection == fanDirection.Down)) ||
                (!Vertical && currentColor == objectColor.Red && (
                FanDirection == fanDirection.Left || FanDirection == fanDirection.Right)))
                effectAnimation = animations[35];

        }

        /// <summary>
        /// The order of the Adds fixes the indices used by getAnimation and getEffectsAnimation:
        /// 0–23 are still textures, 24–27 blue, 28–31 purple, 32–35 red, 36–38 orange and 39–42
        /// green. Inserting or reordering an entry shifts all of them.
        /// </summary>
        public List<Animation> loadAnimation()
        {
            // Still textures use ani1, a single entry, which Animation.animate treats as a static
            // image that always shows frame 0.
            List<Animation> anis = new List<Animation>();
            int[] ani1 = { 1 };
            // Blend effects draw at layer 0.9, above the platform at 0.6. Green uses 0.59, just
            // below it.
            float blendLayer = layer + .3f;

            Animation whiteSmAnim = new Animation(Content.smallWhitePlatTex, ani1, 1.0f, false, layer);
            anis.Add(whiteSmAnim);
            Animation whiteMedAnim = new Animation(Content.mediumWhitePlatTex, ani1, 1.0f, false, layer);
            anis.Add(whiteMedAnim);
            Animation whiteLrgAnim = new Animation(Content.largeWhitePlatTex, ani1, 1.0f, false, layer);
            anis.Add(whiteLrgAnim);

            Animation redSmAnim = new Animation(Content.smallRedPlatTex, ani1, 1.0f, false, layer);
            anis.Add(redSmAnim);
            Animation redMedAnim = new Animation(Content.mediumRedPlatTex, ani1, 1.0f, false, layer);
            anis.Add(redMedAnim);
            Animation redLrgAnim = new Animation(Content.largeRedPlatTex, ani1, 1.0f, false, layer);
            anis.Add(redLrgAnim);

            Animation blueSmAnim = new Animation(Content.smallBluePlatTex, ani1, 1.0f, false, layer);
            anis.Add(blueSmAnim);
            Animation blueMedAnim = new Animation(Content.mediumBluePlatTex, ani1, 1.0f, false, layer);
            anis.Add(blueMedAnim);
            Animation blueLrgAnim = new Animation(Content.largeBluePlatTex, ani1, 1.0f, false, layer);
            anis.Add(blueLrgAnim);

            Animation yellowSmAnim = new Animation(Content.smallYellowPlatTex, ani1, 1.0f, false, layer);
            anis.Add(yellowSmAnim);
            Animation yellowMedAnim = new Animation(Content.mediumYellowPlatTex, ani1, 1.0f, false, layer);
            anis.Add(yellowMedAnim);
            Animation yellowLrgAnim = new Animation(Content.largeYellowPlatTex, ani1, 1.0f, false, layer);
            anis.Add(yellowLrgAnim);

            Animation greenSmAnim = new Animation(Content.smallGreenPlatTex, ani1, 1.0f, false, layer);
            anis.Add(greenSmAnim);
            Animation greenMedAnim = new Animation(Content.mediumGreenPlatTex, ani1, 1.0f, false, layer);
            anis.Add(greenMedAnim);
            Animation greenLrgAnim = new Animation(Content.largeGreenPlatTex, ani1, 1.0f, false, layer);
            anis.Add(greenLrgAnim);

            Animation purpleSmAnim = new Animation(Content.smallPurplePlatTex, ani1, 1.0f, false, layer);
            anis.Add(purpleSmAnim);
            Animation purpleMedAnim = new Animation(Content.mediumPurplePlatTex, ani1, 1.0f, false, layer);
            anis.Add(purpleMedAnim);
            Animation purpleLrgAnim = new Animation(Content.largePurplePlatTex, ani1, 1.0f, false, layer);
            anis.Add(purpleLrgAnim);

            Animation orangeSmAnim = new Animation(Content.smallOrangePlatTex, ani1, 1.0f, false, layer);
            anis.Add(orangeSmAnim);
            Animation orangeMedAnim = new Animation(Content.mediumOrangePlatTex, ani1, 1.0f, false, layer);
            anis.Add(orangeMedAnim);
            Animation orangeLrgAnim = new Animation(Content.largeOrangePlatTex, ani1, 1.0f, false, layer);
            anis.Add(orangeLrgAnim);

            Animation brownSmAnim = new Animation(Content.smallBrownPlatTex, ani1, 1.0f, false, layer);
            anis.Add(brownSmAnim);
            Animation brownMedAnim = new Animation(Content.mediumBrownPlatTex, ani1, 1.0f, false, layer);
            anis.Add(brownMedAnim);
            Animation brownLrgAnim = new Animation(Content.largeBrownPlatTex, ani1, 1.0f, false, layer);
            anis.Add(brownLrgAnim);

            //BLENDING ANIMATIONS
            int[] ani2 = { 5, 5, 5, 5, 5 };
            // ani2 is five frames of five ticks each, a 25-entry list; ani3 is six frames of one
            // tick each. The strip texture's width is divided by the frame count, 5 or 6.
            int[] ani3 = { 1, 1, 1, 1, 1, 1 };
            Vector2 noOffset = new Vector2(0.0f, 0.0f);
            // noOffset and absOffset are both zero, as is the default offset used by the orange
            // constructor calls.
            Vector2 absOffset = new Vector2(0, 0);

            //BLUE
            Animation blueAnimSmHrz = new Animation(Content.blueSmHrzAnim, ani2, 1.0f, false, blendLayer, absOffset);
            Animation blueAnimMedHrz = new Animation(Content.blueMedHrzAnim, ani2, 1.0f, false, blendLayer, absOffset);
            Animation blueAnimLrgHrz = new Animation(Content.blueLrgHrzAnim, ani2, 1.0f, false, blendLayer, absOffset);
            Animation blueAnimVert = new Animation(Content.blueVertAnim, ani2, 1.0f, false, blendLayer, noOffset);

            //PURPLE
            Animation purpleAnimSmVert = new Animation(Content.purpleSmVertAnim, ani2, 1.0f, false, 
                blendLayer, noOffset);
            Animation purpleAnimMedVert = new Animation(Content.purpleMedVertAnim, ani2, 1.0f, false, 
                blendLayer, noOffset);
            Animation purpleAnimLrgVert = new Animation(Content.purpleLrgVertAnim, ani2, 1.0f, false, 
                blendLayer, noOffset);
            Animation purpleAnimHrz = new Animation(Content.purpleHrzAnim, ani2, 1.0f, false, blendLayer, 
                absOffset);

            //RED
            Animation redAnimSm = new Animation(Content.redSmAnim, ani3, 1.0f, false, 
                blendLayer, noOffset,10);
            // Red effects pass an arrayScale of 10, so each of the six ticks lasts ten updates and
            // a full cycle takes 60 updates.
            Animation redAnimMed = new Animation(Content.redMedAnim, ani3, 1.0f, false, 
                blendLayer, noOffset, 10);
            Animation redAnimLrg = new Animation(Content.redLrgAnim, ani3, 1.0f, false, 
                blendLayer, noOffset, 10);
            Animation redAnimVert = new Animation(Content.redVertAnim, ani3, 1.0f, false, blendLayer,
                noOffset, 10);

            //ORANGE
            Animation orangeAnimSm = new Animation(Content.orangeSmAnim, ani2, 1.0f, false, blendLayer);
            Animation orangeAnimMed = new Animation(Content.orangeMedAnim, ani2, 1.0f, false, blendLayer);
            Animation orangeAnimLrg = new Animation(Content.orangeLrgAnim, ani2, 1.0f, false, blendLayer);

            //GREEN
            int[] ani4 = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            // The green arrays have ten, nine and eight single-tick frames; with an arrayScale of
            // 5, the small cycle takes 50 updates and the vertical one 40.
            int[] ani5 = { 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            int[] ani6 = { 1, 1, 1, 1, 1, 1, 1, 1 };
            Animation greenAnimSm = new Animation(Content.greenSmAnim, ani4, 1.0f, false, 
                layer - .01f, 5);

            Animation greenAnimMed = new Animation(Content.greenMedAnim, ani5, 1.0f, false, 
                layer - .01f, 5);

            // The large green animation uses the six-frame ani3 rather than a green-specific
            // array.
            Animation greenAnimLrg = new Animation(Content.greenLrgAnim, ani3, 1.0f, false, 
                layer - .01f, 5);

            Animation greenAnimVert = new Animation(Content.greenVertAnim, ani6, 1.0f, false,
                layer - .01f, 5);


            // Only this Add order sets the indices; the construction order above does not matter.
            // Blue goes to 24 to 27 and purple to 28 to 31.
            anis.Add(blueAnimSmHrz);
            anis.Add(blueAnimMedHrz);
            anis.Add(blueAnimLrgHrz);
            anis.Add(blueAnimVert);

            anis.Add(purpleAnimSmVert);
            anis.Add(purpleAnimMedVert);
            anis.Add(purpleAnimLrgVert);
            anis.Add(purpleAnimHrz);

            // Red goes to 32 to 35, orange to 36 to 38 and green to 39 to 42.
            anis.Add(redAnimSm);
            anis.Add(redAnimMed);
            anis.Add(redAnimLrg);
            anis.Add(redAnimVert);

            anis.Add(orangeAnimSm);
            anis.Add(orangeAnimMed);
            anis.Add(orangeAnimLrg);

            anis.Add(greenAnimSm);
            anis.Add(greenAnimMed);
            anis.Add(greenAnimLrg);
            anis.Add(greenAnimVert);


            // Every animation is built with oneCycle false, so each starts at a random tick and
            // loops, and platforms built together show their effects out of step.
            return anis;
        }

        /// <summary>
        /// Same reference as MyMinion.
        /// </summary>
        public Minion getMinion()
        {
            return myMinion;
        }

        /// <summary>
        /// Same value as the Vertical getter.
        /// </summary>
        public bool isVerticle()
        {
            return vertical;
        }
    }



}
