/*
 * Drives the player character as a Box2D body with a color, a state and a set of animations. The
 * constructor sets the physics values, builds a body polygon and a thin sensor box, and loads a
 * fixed-order animation list that getAnimation indexes by color and state. The movement methods
 * either push the body sideways with a force or clamp its speed. They also set facing and sprite
 * flip, and report the input to updateLastCommand, which clears YellowJump whenever the command
 * changes. jump and canThrow are gated by cooldown counters that only the decrement methods count
 * down. Most other state is flags that outside code writes through properties excluded from
 * serialization.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using Box2DX.Collision;
using Box2DX.Common;
using Box2DX.Dynamics;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BlushLibrary
{
    public class Character : GameObj
    {
        /// <summary>
        /// OnFan, OnGreen and Throwing have no animation of their own in getAnimation and fall back
        /// to the color's static sprite.
        /// </summary>
        public enum characterState { Moving, Jumping, Landing, Throwing, Floating, Still, OnFan, OnGreen };
        public static string signSensorName = "Sign Sensor";
        /// <summary>
        /// The pizzy flags record which inputs were given and are all cleared by noMove. The four
        /// green corner flags each block movement toward their side, and greenEdge stops the sprite
        /// flip.
        /// </summary>
        private bool isOnPlatform, canBlendGreen, actedSinceBlend, facingRight, pizzyLeft, pizzyRight, pizzyJump, pizzyDown, greenEdge, greenLeftEdge, greenRightEdge, lastBucket, greenTopRight, greenBottomRight, greenTopLeft, greenBottomLeft, yellowJump;
        private Character.characterState state;
        private Character.characterState prevState;
        /// <summary>
        /// jumpCoolDown and throwCoolDown count down to zero, one step per decrement call, and
        /// jumps or throws are refused until they reach it.
        /// </summary>
        private int jumpCoolDown, throwCoolDown, touchedCount, trailCap = 10;
        private const int JUMP_COOLDOWN = 40;
        /// <summary>
        /// currentMaxSpeed is overwritten by every move call, taking CHARACTER_MAXYELLOWSPEED while
        /// YellowJump holds and CHARACTER_MAXHSPEEDNORMAL otherwise.
        /// </summary>
        private float moveForce, jumpAmt = 20, layer = 0.5f, currentMaxSpeed = 15, CHARACTER_MAXHSPEEDNORMAL = 15, CHARACTER_MAXYELLOWSPEED = 25;
        private const float CHARACTER_FORCE = 100f, DAMPING_FORCE = 50f, CHARACTER_MAXUPSPEED = 20f;
        /// <summary>
        /// These are static, so every Character shares them, and a move call on any instance
        /// rewrites maxSpeedFactor for all of them.
        /// </summary>
        public static float maxJumpFactor = 1, maxSpeedFactor = 1;
        /// <summary>
        /// Holds 'n', 'l' or 'r' for no input, left or right; updateLastCommand compares against it
        /// to spot a change of input.
        /// </summary>
        char lastCommand = 'n'; 
        private Queue<Vector2> positionTrail = new Queue<Vector2>();
        private List<GameObj> allTouchedObjs;
        private Platform myPlatform;
        private Platform previousPlatform;
        private Bucket myBucket;
        private Sign signRef;
        /// <summary>
        /// this() runs first and sets White, so the color passed in replaces that default.
        /// </summary>
        public Character(Vector2 pos, objectColor color)
            : this()
        {
            this.Position = pos;
            this.Color = color;
            // yellowJump is false on a new object and nothing before this point sets it, so the
            // Enqueue only runs if the field is already set by then.
            if (YellowJump)
            {
                PositionTrail.Enqueue(Position);
            }
        }

        public Character() : base()
        {
            this.type = objectType.Character;
            isOnPlatform = false;
            myPlatform = null;
            this.facingRight = true;
            this.canBlendGreen = true;
            this.lastBucket = false;
            this.allTouchedObjs = new List<GameObj>();
            // Size is the content constant times Level.scale; addShapes reads width and height, so
            // they must be set before it is called below.
            width = Content.characterWidth * Level.scale;
            height = Content.characterHeight * Level.scale;
            density = Content.characterDensity;
            friction = Content.characterFriction;
            restitution = Content.characterRestitution;
            this.Color = objectColor.White;
            this.PrevState = characterState.Still;
            this.state = characterState.Still;
            // The list order produced here is what getAnimation's fixed indices rely on.
            this.animations = loadAnimation();
            pizzyLeft = false;
            pizzyRight = false;
            pizzyJump = false;
            pizzyDown = false;
            addShapes();
        }
        /// <summary>
        /// Adds two fixtures to shapes: the solid body polygon carrying the density, friction and
        /// restitution set in the constructor, and a sensor that takes part in contacts but not in
        /// collision response.
        /// </summary>
        private void addShapes()
        {
            // Seven points trace a convex outline, widest at y = 0 (x = ±3) and coming to a point
            // at (0, -2.2); Utils.Convert maps each point into Box2D space.
            PolygonDef bodyShape = new PolygonDef();
            bodyShape.VertexCount = 7;
            bodyShape.Vertices[0] = Utils.Convert(new Vector2(-.75f, 1.4f));
            bodyShape.Vertices[1] = Utils.Convert(new Vector2(-3f, 0f));
            bodyShape.Vertices[2] = Utils.Convert(new Vector2(-1.3f, -1.4f));
            bodyShape.Vertices[3] = Utils.Convert(new Vector2(0f, -2.2f));
            bodyShape.Vertices[4] = Utils.Convert(new Vector2(1.3f, -1.4f));
            bodyShape.Vertices[5] = Utils.Convert(new Vector2(3f, 0f));
            bodyShape.Vertices[6] = Utils.Convert(new Vector2(.75f, 1.4f));
            bodyShape.Density = density;
            bodyShape.Friction = friction;
            bodyShape.Restitution = restitution;
            shapes.Add(bodyShape);

            // SetAsBox takes half-extents, so passing width_of_sensor/2 makes the box a quarter of
            // the character width in total; with width 8 the sensor is 2 wide and 0.1 tall.
            float width_of_sensor = width/4;
            // The sensor is centered half a character height from the body origin on the y axis,
            // so it sits along one edge of the character.
            Vector2 center_of_sensor = new Vector2(0, height/2);
            PolygonDef character_sensor = new PolygonDef();
            character_sensor.IsSensor = true;
            // The UserData string is the Platform.characterSensorName tag, which lets contact code
            // tell this sensor apart from the body polygon.
            character_sensor.UserData = Platform.characterSensorName;
            character_sensor.SetAsBox(width_of_sensor/2, .05f, Utils.Convert(center_of_sensor), 0);
            shapes.Add(character_sensor);
        }

        /// <summary>
        /// When both left and right are true, none of the three branches matches, so lastCommand
        /// and YellowJump are left unchanged.
        /// </summary>
        public void updateLastCommand(bool left, bool right)
        {
            // YellowJump is cleared whenever the command differs from the previous one, so it
            // lasts only while the same command keeps repeating. For example, 'l' followed by 'n'
            // clears it, while 'l' followed by 'l' keeps it.
            if(!left && !right)
            {
                if (this.lastCommand != 'n')
                {
                    YellowJump = false;
                }
                lastCommand = 'n';
            }
            if (left && !right)
            {
                if (this.lastCommand != 'l')
                {
                    YellowJump = false;
                }
                lastCommand = 'l';
            }
            if (!left && right)
            {
                if (this.lastCommand != 'r')
                {
                    YellowJump = false;
                }
                lastCommand = 'r';
            }
           
        }
        /// <summary>
        /// Clears all four pizzy input flags and reports a no-input command, which clears
        /// YellowJump if the last command was left or right.
        /// </summary>
        public void noMove()
        {
            updateLastCommand(false, false);
            pizzyRight = false;
            pizzyLeft = false;
            pizzyJump = false;
            pizzyDown = false;
        }

        /// <summary>
        /// Does nothing except set pizzyLeft when a left green corner flag is set. Otherwise it
        /// speeds the body up to the cap with a leftward force, or holds it at the cap once
        /// reached.
        /// </summary>
        public void moveLeft()
        {
                pizzyLeft = true;
                if (!greenTopLeft && !greenBottomLeft)
                {
                    // The walk state is entered only while grounded, not jumping and actually
                    // moving. The state field is written directly, so PrevState is not updated
                    // here.
                    if (isOnPlatform && state != characterState.Jumping && Velocity != new Vector2(0, 0))
                    {
                        // A one-cycle animation of the previous state is rewound so it can play
                        // from its first frame again later.
                        if (getAnimation(PrevState).OneCycle)
                        {
                            getAnimation(PrevState).reset();
                        }
                        // Throwing is kept so that a throw animation is not cut off by walking.
                        if (state != characterState.Throwing)
                        {
                            state = characterState.Moving;
                        }
                    }
                    // moveForce is reset before the subtraction, so it is always exactly
                    // -CHARACTER_FORCE here and never builds up across calls.
                    moveForce = 0;
                    facingRight = false;
                    moveForce -= CHARACTER_FORCE;
                    if (YellowJump)
                    {
                        maxSpeedFactor = 1.5f;
                        currentMaxSpeed = CHARACTER_MAXYELLOWSPEED;
                    }
                    else
                    {
                        maxSpeedFactor = 1;
                        currentMaxSpeed = CHARACTER_MAXHSPEEDNORMAL;
                    }
                    // The cap is checked against currentMaxSpeed times the factor but clamped to
                    // currentMaxSpeed alone. In normal mode the threshold is 15 and the clamp is
                    // -15; with YellowJump the threshold is 25 × 1.5 = 37.5 and X becomes -25.
                    // Vertical speed is kept.
                    if (Math.Abs(Velocity.X) >= currentMaxSpeed * maxSpeedFactor)
                    {
                        // Math.Abs followed by * -1 makes the new X velocity point left no matter
                        // which way the body was moving.
                        getBody().SetLinearVelocity(Utils.Convert(new Vector2(Math.Abs((Math.Sign(Velocity.X)) * currentMaxSpeed) * -1, Velocity.Y)));
                    }
                    
                    else
                    {
                        // Below the cap the force is applied at the body's position, so it pushes
                        // the body sideways without adding torque.
                        getBody().ApplyForce(Utils.Convert(new Vector2(moveForce, 0)), Utils.Convert(Position));
                    }
                    // While greenEdge is set, facingRight still changes but the sprite keeps its
                    // current flip.
                    if (!this.greenEdge)
                    {
                        DrawEffect = SpriteEffects.FlipHorizontally;
                    }
                    updateLastCommand(true, false);
                }
        }

        /// <summary>
        /// Mirror image of moveLeft: it is blocked by the right green corner flags, pushes with
        /// +CHARACTER_FORCE, clamps to +currentMaxSpeed and clears the sprite flip.
        /// </summary>
        public void moveRight()
        {
                pizzyRight = true;
                if (!greenTopRight && !greenBottomRight)
                {
                    if (isOnPlatform && state != characterState.Jumping && Velocity != new Vector2(0, 0))
                    {
                        if (getAnimation(PrevState).OneCycle)
                        {
                            getAnimation(PrevState).reset();
                        }
                        if (state != characterState.Throwing)
                        {
                            state = characterState.Moving;
                        }
                    }
                    moveForce = 0;
                    facingRight = true;
                    moveForce += CHARACTER_FORCE;
                    if (YellowJump)
                    {
                        maxSpeedFactor= 1.5f;
                        currentMaxSpeed = CHARACTER_MAXYELLOWSPEED;
                    }
                    else
                    {
                        maxSpeedFactor = 1;
                        currentMaxSpeed = CHARACTER_MAXHSPEEDNORMAL;
                    }
                    if (Math.Abs(Velocity.X) >= currentMaxSpeed * maxSpeedFactor)
                    {
                        // Math.Abs makes the clamped X velocity positive, so past the threshold
                        // the body is set to move right at currentMaxSpeed.
                        getBody().SetLinearVelocity(Utils.Convert(new Vector2(Math.Abs((Math.Sign(Velocity.X)) * currentMaxSpeed), Velocity.Y)));
                    }
                    
                    else
                    {
                        getBody().ApplyForce(Utils.Convert(new Vector2(moveForce, 0)), Utils.Convert(Position));
                    }
                    if (!this.greenEdge)
                    {
                        DrawEffect = SpriteEffects.None;
                    }
                    updateLastCommand(false, true);
                }
        }

        /// <summary>
        /// Does the same as moveRight, except that the command is reported before the sprite flip
        /// is updated.
        /// </summary>
        public void moveRightFromLeft()
        {
            pizzyRight = true;
            if (!greenTopRight && !greenBottomRight)
            {
                if (isOnPlatform && state != characterState.Jumping && Velocity != new Vector2(0, 0))
                {
                    if (getAnimation(PrevState).OneCycle)
                    {
                        getAnimation(PrevState).reset();
                    }
                    if (state != characterState.Throwing)
                    {
                        state = characterState.Moving;
                    }
                }
                
                moveForce = 0;
                facingRight = true;
                moveForce += CHARACTER_FORCE;
                if (YellowJump)
                {
                    maxSpeedFactor = 1.5f;
                    currentMaxSpeed = CHARACTER_MAXYELLOWSPEED;
                }
                else
                {
                    maxSpeedFactor = 1;
                    currentMaxSpeed = CHARACTER_MAXHSPEEDNORMAL;
                }
                if (Math.Abs(Velocity.X) >= currentMaxSpeed * maxSpeedFactor)
                {
                    getBody().SetLinearVelocity(Utils.Convert(new Vector2(Math.Abs((Math.Sign(Velocity.X)) * currentMaxSpeed), Velocity.Y)));
                }
                
                else
                {
                    getBody().ApplyForce(Utils.Convert(new Vector2(moveForce, 0)), Utils.Convert(Position));
                }

                updateLastCommand(false, true);
                if (!greenEdge)
                {
                    DrawEffect = SpriteEffects.None;
                }
            }
        }

        /// <summary>
        /// Does the same as moveLeft, except that the command is reported before the flip. It also
        /// reads the state through CharacterState, which returns the same field.
        /// </summary>
        public void moveLeftFromRight()
        {
            pizzyLeft = true;
            if (!greenTopLeft && !greenBottomLeft)
            {
                if (this.isOnPlatform && this.CharacterState != characterState.Jumping && this.Velocity != new Vector2(0, 0))
                {
                    if (getAnimation(PrevState).OneCycle)
                    {
                        getAnimation(PrevState).reset();
                    }
                    if (state != characterState.Throwing)
                    {
                        state = characterState.Moving;
                    }
                }
                
                moveForce = 0;
                facingRight = false;   
                moveForce -= CHARACTER_FORCE;
                if (YellowJump)
                {
                    maxSpeedFactor = 1.5f;
                    currentMaxSpeed = CHARACTER_MAXYELLOWSPEED;
                }
                else
                {
                    maxSpeedFactor = 1;
                    currentMaxSpeed = CHARACTER_MAXHSPEEDNORMAL;
                }
                if (Math.Abs(Velocity.X) >= currentMaxSpeed * maxSpeedFactor)
                {
                    getBody().SetLinearVelocity(Utils.Convert(new Vector2(Math.Abs((Math.Sign(Velocity.X)) * currentMaxSpeed) * -1, Velocity.Y)));
                }
                
                else
                {
                    getBody().ApplyForce(Utils.Convert(new Vector2(moveForce, 0)), Utils.Convert(Position));
                }
                updateLastCommand(true, false);
                if (!greenEdge)
                {
                    DrawEffect = SpriteEffects.FlipHorizontally;
                }
            }
        }

        /// <summary>
        /// pizzyJump is set even when the jump is refused. The impulse is applied only while
        /// IsOnPlatform is true and the cooldown has run out.
        /// </summary>
        public void jump()
        {
            pizzyJump = true;
            if (IsOnPlatform && jumpCoolDown == 0)
            {
                if (this.yellowJump)
                {
                    Content.yellowJumpSE.Play();
                }
                else
                {
                    Content.jumpSE.Play();
                }
                // The state is set before getAnimation() is called, so the frame index reset below
                // applies to the color's jump animation. The field is written directly, so
                // PrevState is not updated.
                state = characterState.Jumping;
                getAnimation().TimeArrayIndex = 0;
                
                // The impulse is -10 on Y scaled by the shared maxJumpFactor; with a factor of 1.5
                // it would be -15.
                Vector2 jumpForce = new Vector2(0, -10 * maxJumpFactor);
                getBody().ApplyImpulse(Utils.Convert(jumpForce), Utils.Convert(Position));
                // After a jump, 40 calls to decrementJumpCoolDown are needed before the next jump
                // is allowed.
                jumpCoolDown = JUMP_COOLDOWN;
            }
        }

        /// <summary>
        /// Pushes against horizontal motion with a constant force of 50 and snaps X velocity to
        /// zero once it is below 2. For example, X = 1.5 gets the force and is then set to 0 with Y
        /// kept, while X = 5 only gets the force.
        /// </summary>
        public void damp()
        {
            if (Math.Abs(Velocity.X) != 0)
            {
                Vector2 dampingForce = new Vector2(-Math.Sign(Velocity.X) * DAMPING_FORCE, 0);
                getBody().ApplyForce(Utils.Convert(dampingForce), Utils.Convert(Position));
                if (Math.Abs(Velocity.X) < 2)
                {
                    getBody().SetLinearVelocity(Utils.Convert(new Vector2(0, Velocity.Y)));
                }
            }
        }

        /// <summary>
        /// Acts only while Y velocity is below -2, the sign that jump's impulse produces. It
        /// applies an opposing +4 × maxJumpFactor impulse, so calling it on each step shortens a
        /// rising jump.
        /// </summary>
        public void dampJump()
        {
            if (Velocity.Y < -2)
            {
                Vector2 dampJump = new Vector2(0, 4 * maxJumpFactor);
                getBody().ApplyImpulse(Utils.Convert(dampJump), Utils.Convert(Position));
            }
        }
        #region Load Animation
        /// <summary>
        /// Uses the current state; movement code calls the overload with PrevState to reach the
        /// previous animation.
        /// </summary>
        public override Animation getAnimation()
        {
            return getAnimation(state);
        }

        /// <summary>
        /// The state parameter hides the field of the same name, while the color comes from
        /// this.color. An unmatched state keeps the color's static sprite (index 0 to 3), and a
        /// color outside the four cases returns index 0.
        /// </summary>
        public Animation getAnimation(characterState state)
        {
            Animation toReturn = animations[0];
            switch (this.color)
            {
                case objectColor.White:
                    {
                        // Indices follow loadAnimation's grouping, in the order blue, red, yellow,
                        // white: 4–7 jump, 8–11 walk, 12–15 still, 16–19 float and 20–23 land.
                        // White still is therefore 12 + 3 = 15.
                        if(state == characterState.Still)
                        {
                            toReturn = animations[15];
                        }
                        else if(state == characterState.Jumping)
                        {
                            toReturn = animations[7];
                        }
                        else if(state == characterState.Landing)
                        {
                            toReturn = animations[23];
                        }
                        else if (state == characterState.Moving)
                        {
                            toReturn = animations[11];
                        }
                        else if(state == characterState.Floating)
                        {
                            toReturn = animations[19];
                        }
                        else if(state == characterState.OnFan )
                        {
                            break;
                        }
                        else if( state ==characterState.OnGreen)
                        {
                            break;
                        }
                        break;
                    }
                case objectColor.Red:
                    {
                        // The red default is set before the checks, so OnFan, OnGreen and Throwing
                        // return the plain red sprite.
                        toReturn = animations[1];
                        if (state == characterState.Still)
                        {
                            toReturn = animations[13];
                        }
                        else if(state == characterState.Jumping)
                        {
                            toReturn = animations[5];
                        }
                        else if(state == characterState.Landing)
                        {
                            toReturn = animations[21];
                        }
                        else if (state == characterState.Moving)
                        {
                            toReturn = animations[9];
                        }
                        else if( state == characterState.Floating)
                        {
                            toReturn = animations[17];
                        }
                        else if( state == characterState.OnFan )
                        {
                            break;
                        }
                        else if( state == characterState.OnGreen)
                        {
                            break;
                        }
                        break;
                    }
                case objectColor.Blue:
                    {
                        toReturn = animations[2];
                        if(state == characterState.Still)
                        {
                            toReturn = animations[12];
                        }
                        else if (state == characterState.Jumping)
                        {
                            toReturn = animations[4];
                        }
                        else if (state == characterState.Landing)
                        {
                            toReturn = animations[20];
                        }
                        else if (state == characterState.Moving)
                        {
                            toReturn = animations[8];
                        }
                        else if (state == characterState.Floating)
                        {
                            toReturn = animations[16];
                        }
                        else if (state == characterState.OnFan )
                        {
                            break;
                        }
                        else if( state == characterState.OnGreen)
                        {
                            break;
                        }
                        break;
                    }
                case objectColor.Yellow:
                    {
                        // Yellow has no OnGreen branch, but that state falls through to the same
                        // default, animations[3], anyway.
                        toReturn = animations[3];
                        if(state == characterState.Still)
                        {
                            toReturn = animations[14];
                        }
                        else if (state == characterState.Jumping)
                        {
                            toReturn = animations[6];
                        }
                        else if(state == characterState.Landing)
                        {
                            toReturn = animations[22];
                        }
                        else if (state == characterState.Moving)
                        {
                            toReturn = animations[10];
                        }
                        else if (state == characterState.Floating)
                        {
                            toReturn = animations[18];
                        }
                        else if (state == characterState.OnFan )
                        {
                            break;
                        }
                        break;
                    }
            }
            return toReturn;
        }

        /// <summary>
        /// Builds 24 animations: four static color sprites first, then groups of four per state,
        /// always in the order blue, red, yellow, white. Reordering any Add call breaks
        /// getAnimation's indices.
        /// </summary>
        public List<Animation> loadAnimation()
        {
            // The still animations are drawn with a (0, -1) offset and all the others with (0, 0).
            Vector2 stillOffset = new Vector2(0, -1);
            List<Animation> animations = new List<Animation>();
            Vector2 jumpOffset = new Vector2(0, 0);
            Animation whiteChar = new Animation(Content.whiteCharTex, new int[] { 1 }, .65f, false, layer);
            animations.Add(whiteChar);
            Animation redChar = new Animation(Content.redCharTex, new int[] { 1 }, .65f, false, layer);
            animations.Add(redChar);
            Animation blueChar = new Animation(Content.blueCharTex, new int[] { 1 }, .65f, false, layer);
            animations.Add(blueChar);
            Animation yellowChar = new Animation(Content.yellowCharTex, new int[] { 1 }, .65f, false, layer);
            animations.Add(yellowChar);
            // Every color shares the same jump and float index arrays; only the textures differ.
            int[] jumpIndexArray = { 1, 2, 3, 4, 5, 6, 7, 8, 7, 5, 5 };
            int[] floatingIndexArray = { 0, 0, 1, 1, 1 };
            Animation blueJump = new Animation(Content.blueCharJumpingAnim, jumpIndexArray, .65f, true, layer, jumpOffset);
            Animation blueStill = new Animation(Content.blueCharStillAnim, new int[] { 100, 9, 9, 9, 9, 9, 9 }, .65f, true, layer, stillOffset);
            Animation blueWalk = new Animation(Content.blueCharWalkingAnim, new int[] { 1, 2, 1, 1, 6, 1, 1, 1, 1, 1 }, .65f, false, layer, jumpOffset);
            Animation redJump = new Animation(Content.redCharJumpingAnim, jumpIndexArray, .65f, true, layer, jumpOffset);
            Animation redStill = new Animation(Content.redCharStillAnim, new int[] { 100, 9, 9, 9, 9, 9, 9 }, .65f, true, layer, stillOffset);
            Animation redWalk = new Animation(Content.redCharWalkingAnim, new int[] { 1, 2, 1, 1, 6, 1, 1, 1, 1, 1 }, .65f, false, layer, jumpOffset);
            Animation yellowJump = new Animation(Content.yellowCharJumpingAnim, jumpIndexArray, .65f, true, layer, jumpOffset);
            Animation yellowStill = new Animation(Content.yellowCharStillAnim, new int[] { 100, 9, 9, 9, 9, 9, 9 }, .65f, true, layer, stillOffset);
            Animation yellowWalk = new Animation(Content.yellowCharWalkingAnim, new int[] { 1, 2, 1, 1, 6, 1, 1, 1, 1, 1 }, .65f, false, layer, jumpOffset);
            Animation whiteJump = new Animation(Content.whiteCharJumpingAnim, jumpIndexArray, .65f, true, layer, jumpOffset);
            Animation whiteStill = new Animation(Content.whiteCharStillAnim, new int[] { 100, 9, 9, 9, 9, 9, 9 }, .65f, true, layer, stillOffset);
            Animation whiteWalk = new Animation(Content.whiteCharWalkingAnim, new int[] { 1, 2, 1, 1, 6, 1, 1, 1, 1, 1 }, .65f, false, layer, jumpOffset);
            Animation whiteFloat = new Animation(Content.whiteCharFloatAnim, floatingIndexArray, .65f, false, layer, jumpOffset, 10);
            Animation redFloat = new Animation(Content.redCharFloatAnim, floatingIndexArray, .65f, false, layer, jumpOffset, 10);
            Animation blueFloat = new Animation(Content.blueCharFloatAnim, floatingIndexArray, .65f, false, layer, jumpOffset, 10);
            Animation yellowFloat = new Animation(Content.yellowCharFloatAnim, floatingIndexArray, .65f, false, layer, jumpOffset, 10);
            Animation whiteLand = new Animation(Content.whiteCharLandAnim, new int[] { 1 ,1,1,1,1,1,1}, .65f, true, layer, jumpOffset);
            Animation redLand = new Animation(Content.redCharLandAnim, new int[] { 1,1,1,1,1,1,1 }, .65f, true, layer, jumpOffset);
            Animation blueLand = new Animation(Content.blueCharLandAnim, new int[] { 1,1,1,1,1,1,1 }, .65f, true, layer, jumpOffset);
            Animation yellowLand = new Animation(Content.yellowCharLandAnim, new int[] { 1,1,1,1,1,1,1 }, .65f, true, layer, jumpOffset);
            // Jump group, indices 4 to 7.
            animations.Add(blueJump);
            animations.Add(redJump);
            animations.Add(yellowJump);
            animations.Add(whiteJump);
            // Walk group, indices 8 to 11.
            animations.Add(blueWalk);
            animations.Add(redWalk);
            animations.Add(yellowWalk);
            animations.Add(whiteWalk);
            // Still group, indices 12 to 15.
            animations.Add(blueStill);
            animations.Add(redStill);
            animations.Add(yellowStill);
            animations.Add(whiteStill);
            // Float group, indices 16 to 19.
            animations.Add(blueFloat);
            animations.Add(redFloat);
            animations.Add(yellowFloat);
            animations.Add(whiteFloat);
            // Land group, indices 20 to 23.
            animations.Add(blueLand);
            animations.Add(redLand);
            animations.Add(yellowLand);
            animations.Add(whiteLand);
            return animations;
        }
        #endregion
        /// <summary>
        /// These attributes keep the runtime-only properties out of both XML serialization and the
        /// XNA content serializer.
        /// </summary>
        [XmlIgnore, ContentSerializerIgnore]
        public bool IsOnPlatform
        {
            get
            {
                return this.isOnPlatform;
            }
            set
            {
                this.isOnPlatform = value;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public bool GreenTopRight
        {
            get
            {
                return this.greenTopRight;
            }
            set
            {
                this.greenTopRight = value;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public bool GreenTopLeft
        {
            get
            {
                return this.greenTopLeft;
            }
            set
            {
                this.greenTopLeft = value;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public bool GreenBottomRight
        {
            get
            {
                return this.greenBottomRight;
            }
            set
            {
                this.greenBottomRight = value;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public bool GreenBottomLeft
        {
            get
            {
                return this.greenBottomLeft;
            }
            set
            {
                this.greenBottomLeft = value;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public bool LastBucket
        {
            get
            {
                return this.lastBucket;
            }
            set
            {
                this.lastBucket = value;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public bool CanBlendGreen
        {
            get
            {
                return this.canBlendGreen;
            }
            set
            {
                this.canBlendGreen = value;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public Platform MyPlatform
        {
            get
            {
                return this.myPlatform;
            }
            set
            {
                this.myPlatform = value;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public int ThrowCoolDown
        {
            get
            {
                return this.throwCoolDown;
            }
            set
            {
                this.throwCoolDown = value;
            }
        }
        /// <summary>
        /// Read-only: jumpAmt starts at 20 and nothing here changes it.
        /// </summary>
        [XmlIgnore, ContentSerializerIgnore]
        public float JumpAmt
        {
            get
            {
                return this.jumpAmt;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public bool ActedSinceBlend
        {
            get
            {
                return this.actedSinceBlend;
            }
            set
            {
                this.actedSinceBlend = value;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public int TouchedCount
        {
            get
            {
                return this.touchedCount;
            }
            set
            {
                this.touchedCount = value;
            }
        }
        /// <summary>
        /// No setter, but the getter returns the live list, so callers can add and remove its
        /// entries.
        /// </summary>
        [XmlIgnore, ContentSerializerIgnore]
        public List<GameObj> AllTouchedObjs
        {
            get
            {
                return this.allTouchedObjs;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public int TrailCap
        {
            get
            {
                return this.trailCap;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public bool YellowJump
        {
            get
            {
                return this.yellowJump;
            }
            set
            {
                this.yellowJump = value;
            }
        }
        /// <summary>
        /// FacingRight has no ignore attributes, so unlike its neighbors it takes part in
        /// serialization.
        /// </summary>
        public bool FacingRight
        {
            get
            {
                return this.facingRight;
            }
            set
            {
                this.facingRight = value;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public Platform PreviousPlatform
        {
            get
            {
                return this.previousPlatform;
            }
            set
            {
                this.previousPlatform = value;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public int JumpCoolDown
        {
            get
            {
                return this.jumpCoolDown;
            }
            set
            {
                this.jumpCoolDown = value;
            }
        }
        /// <summary>
        /// The setter copies the old state into PrevState before storing the new one. Code that
        /// writes the state field directly, as the move and jump methods do, skips that copy.
        /// </summary>
        [XmlIgnore, ContentSerializerIgnore]
        public characterState CharacterState
        {
            get
            {
                return this.state;
            }
            set
            {
                PrevState = this.state;
                this.state = value;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public characterState PrevState
        {
            get
            {
                return this.prevState;
            }
            set
            {
                this.prevState = value;
            }
        }
        /// <summary>
        /// The setter swaps in a new queue object rather than clearing the existing one.
        /// </summary>
        [XmlIgnore, ContentSerializerIgnore]
        public Queue<Vector2> PositionTrail
        {
            get
            {
                return this.positionTrail;
            }
            set
            {
                this.positionTrail = value;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public bool PizzyLeft
        {
            get
            {
                return this.pizzyLeft;
            }
            set
            {
                this.pizzyLeft = value;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public bool PizzyRight
        {
            get
            {
                return this.pizzyRight;
            }
            set
            {
                this.pizzyRight = value;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public bool PizzyJump
        {
            get
            {
                return this.pizzyJump;
            }
            set
            {
                this.pizzyJump = value;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public bool PizzyDown
        {
            get
            {
                return this.pizzyDown;
            }
            set
            {
                this.pizzyDown = value;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public Bucket MyBucket
        {
            get
            {
                return this.myBucket;
            }
            set
            {
                this.myBucket = value;
            }
        }
        /// <summary>
        /// Exposes the list that loadAnimation built; it is indexed as described in getAnimation.
        /// </summary>
        [XmlIgnore, ContentSerializerIgnore]
        public List<Animation> Animations
        {
            get
            {
                return this.animations;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public Sign SignRef
        {
            get
            {
                return this.signRef;
            }
            set
            {
                this.signRef = value;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public bool GreenEdge
        {
            get
            {
                return this.greenEdge;
            }
            set
            {
                this.greenEdge = value;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public bool GreenLeftEdge
        {
            get
            {
                return this.greenLeftEdge;
            }
            set
            {
                this.greenLeftEdge = value;
            }
        }
        [XmlIgnore, ContentSerializerIgnore]
        public bool GreenRightEdge
        {
            get
            {
                return this.greenRightEdge;
            }
            set
            {
                this.greenRightEdge = value;
            }
        }
        /// <summary>
        /// The copy is built by the parameterless constructor, so it gets fresh shapes, animations
        /// and default flags. Only Position, Color, FacingRight and the myBucket value are carried
        /// over, and cooldowns, state and platform links start from their defaults.
        /// </summary>
        public override GameObj clone()
        {
            Character toReturn = new Character();
            toReturn.Position = this.Position;
            toReturn.Color = this.Color;
            toReturn.FacingRight = this.FacingRight;
            toReturn.myBucket = this.myBucket;
            return toReturn;
        }
        /// <summary>
        /// Stops at zero, so extra calls after the cooldown ends have no effect.
        /// </summary>
        public void decrementJumpCoolDown()
        {
            if (jumpCoolDown > 0)
            {
                jumpCoolDown--;
            }
        }

        /// <summary>
        /// Only positive values count down. A negative value set through ThrowCoolDown stays where
        /// it is, and canThrow keeps returning false.
        /// </summary>
        public void decrementThrowCooldown()
        {
            if (throwCoolDown > 0)
            {
                throwCoolDown--;
            }
        }
        /// <summary>
        /// True only when throwCoolDown is exactly zero.
        /// </summary>
        public bool canThrow()
        {
            if (throwCoolDown != 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Returns the constant push strength used by the move methods, 100.
        /// </summary>
        public float getCharForce()
        {
            return CHARACTER_FORCE;
        }
    }
}
