/*
 * Runs the game's physics pass over a level on top of Box2DX: Simulate prepares objects, steps the
 * world, then applies the queued platform swap, green-platform clinging and removal of dead
 * objects. Contact events from BlushContactListener go to Add, Persist and Remove, which sort each
 * pair by the user-data types of the two bodies (character, platform, bucket, paint, minion,
 * token, sign) and start blending or colour behaviours. A platform's colour selects its behaviour:
 * red fans push nearby objects, yellow flags a bouncing jump, green lets the character cling, blue
 * and purple move the platform vertically or horizontally, and orange teleports to the nearest
 * other orange. Every field is static and shared, so setLevelReferences must run first. Changes
 * that the callbacks do not make directly are queued in replaceMePlat and the move lists, for
 * processPlatformChangeRequest and processMoveList to apply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Box2DX;
using Box2DX.Collision;
using Box2DX.Dynamics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Blush;
using BlushLibrary;

namespace Blush
{
    class Physics
    {
        static World world;
        /// <summary>
        /// The level that every other method reads and writes: objects, gravity, move counter,
        /// token count and clone methods. It is null until setLevelReferences runs, so Simulate and
        /// the contact handlers must not be reached before that.
        /// </summary>
        static Level level;

        /// <summary>
        /// Rebuilt at the start of each Simulate call: platformList receives every object typed
        /// Platform, and nonPlatList all the others, which the red-fan pass then pushes.
        /// </summary>
        private static List<Platform> platformList = new List<Platform>();
        private static List<GameObj> nonPlatList = new List<GameObj>();
        /// <summary>
        /// Single pending platform swap, filled by blend, unconditionalBlend, blue and purple and
        /// consumed by processPlatformChangeRequest after the world step. A second request before
        /// that call overwrites the first. replaceMeDynamic picks whether the clone is dynamic
        /// (true) or static (false).
        /// </summary>
        public static Platform replaceMePlat;
        public static bool replaceMeDynamic;
        /// <summary>
        /// Raised whenever a move is queued; while it is false, processMoveList only resets it.
        /// </summary>
        public static bool moveRequest = false;
        /// <summary>
        /// moveObjectList and moveLocationList are parallel: entry i of one pairs with entry i of
        /// the other, so both must be appended and cleared together, as requestMove and
        /// processMoveList do.
        /// </summary>
        public static List<GameObj> moveObjectList = new List<GameObj>();
        public static List<Vector2> moveLocationList = new List<Vector2>();
        /// <summary>
        /// Orange platforms from which teleport targets are chosen. Simulate clears it and re-adds
        /// each orange platform before stepping, and blend can append during contacts. Not every
        /// add checks for an existing entry, so a platform may appear more than once and Count
        /// counts entries, not platforms.
        /// </summary>
        private static List<Platform> orangeList = new List<Platform>();
        /// <summary>
        /// The character's TouchedCount as Simulate saw it before the step; blend compares against
        /// it to spot a second new platform contact within the same step.
        /// </summary>
        private static int previousTouchCount = 0;

        public Physics()
        {

        }

        /// <summary>
        /// Must run before Simulate, the contact handlers or anything else that uses level, since
        /// level is only assigned here.
        /// </summary>
        public static void setLevelReferences(Level l)
        {
            level = l;
        }

        /// <summary>
        /// Applies the one queued swap: the level builds a dynamic or static clone of
        /// replaceMePlat, chosen by replaceMeDynamic. Clearing the slot afterwards makes each
        /// request run once, and with nothing queued it returns at once. Simulate calls it right
        /// after the world step.
        /// </summary>
        public static void processPlatformChangeRequest()
        {
            if (replaceMePlat == null)
            {
                return;
            }

            if (replaceMeDynamic)
            {
                level.createDynamicPlatformClone(replaceMePlat);
            }
            else
            {
                level.createStaticPlatformClone(replaceMePlat);
            }
            replaceMePlat = null;
        }

        /// <summary>
        /// Queues a position change instead of moving the body now; orange reaches this from inside
        /// contact callbacks through moveOnto. Nothing moves until processMoveList runs.
        /// </summary>
        public static void requestMove(GameObj gObj, Vector2 Pos)
        {
            moveObjectList.Add(gObj);
            moveLocationList.Add(Pos);
            moveRequest = true;
        }

        /// <summary>
        /// Applies every queued move in order, then empties both lists. A moved paint is marked
        /// HasTeleported, so its next orange contact blends and consumes it instead of teleporting
        /// again. A moved character gets a fixed velocity of (0, -12), upward, since smaller Y is
        /// higher throughout this code.
        /// </summary>
        public static void processMoveList()
        {
            if (moveRequest)
            {
                for (int i = 0; i < moveLocationList.Count; i++)
                {
                    GameObj g = moveObjectList.ElementAt(i);
                    g.Position = moveLocationList.ElementAt(i);
                    if (g is Paint)
                    {
                        ((Paint)g).HasTeleported = true;
                    }
                    if (g is Character)
                    {
                        g.Body.SetLinearVelocity(Utils.Convert(new Vector2(0, -12)));
                    }
                }
                moveLocationList.Clear();
                moveObjectList.Clear();
            }
            moveRequest = false;
        }

        //Check to see if Character is within a platform's hitbox.  Cannot use Simulate's getCollisionPointCount()
        //to determine if character is stepping onto an edge of the object.
        private static bool isWithinPlat(Character character, GameObj platform)
        {
            float px = character.Position.X;
            float py = character.Position.Y;
            float left = platform.Position.X - platform.getW() / 2;
            float right = platform.Position.X + platform.getW() / 2;
            float top = platform.Position.Y - platform.getH() / 2;
            float bottom = platform.Position.Y + platform.getH() / 2;
            // && binds tighter than ||, so this reads ((left < px < right) || py < top) && py <
            // bottom: true when the centre is above the bottom edge and either within the width or
            // above the top edge. Example: a platform at (10,20) with w 8 and h 4 gives left 6,
            // right 14, top 18, bottom 22; a character at (16,17) passes via py < top, and one at
            // (16,19) fails.
            return (px < right && px > left || py < top) && py < bottom;
        }

        //Basic collision algorithm for paint splashing.
        public static void processCollision(GameObj a, GameObj b)
        {
            // The pair can arrive in either order, so each case appears twice with a and b
            // swapped. A character, glob or minion against a platform blends into it. Otherwise a
            // character, or a glob meeting a bucket, takes the bucket's colour and starts its
            // splash.
            GameObj.objectType A = a.getType();
            GameObj.objectType B = b.getType();
            if ((A == GameObj.objectType.Character || A == GameObj.objectType.Glob || A == GameObj.objectType.Minion) && B == GameObj.objectType.Platform)
            {
                if (a is Character)
                {
                    ((Character)a).LastBucket = false;
                }

                // Character is the only type checked for CanBlendGreen; globs and minions always
                // go on to blend. greenControls clears the flag near a green platform unless the
                // last landing was in a bucket, and while it is false, platform contacts do not
                // blend.
                if (A == GameObj.objectType.Character && !((Character)a).CanBlendGreen)
                {
                    return;
                }
                blend(a, b);
            }
            else if ((B == GameObj.objectType.Character || B == GameObj.objectType.Glob || B == GameObj.objectType.Minion) && A == GameObj.objectType.Platform)
            {
                if (b is Character)
                {
                    ((Character)b).LastBucket = false;
                }

                if (B == GameObj.objectType.Character && !((Character)b).CanBlendGreen)
                {
                    return;
                }
                blend(b, a);
            }
            else if (A == GameObj.objectType.Character || (A == GameObj.objectType.Glob && B == GameObj.objectType.Bucket))
            {
                if (a is Character)
                {
                    ((Character)a).LastBucket = true;
                }

                // The mover takes the bucket's colour outright, with no mixing. This branch is
                // entered for a Character against any non-platform, and b is cast to Bucket, so
                // callers must send only buckets here, as Add does.
                a.Color = b.Color;

                ((Bucket)b).BucketState = Bucket.bucketState.Splashing;
                Content.landInBuckSE.Play();
                ((Bucket)b).SplashAnim();
            }
            else if (B == GameObj.objectType.Character || (B == GameObj.objectType.Glob && A == GameObj.objectType.Bucket))
            {
                if (b is Character)
                {
                    ((Character)b).LastBucket = true;
                }
                b.Color = a.Color;

                ((Bucket)a).BucketState = Bucket.bucketState.Splashing;
                Content.landInBuckSE.Play();
                ((Bucket)a).SplashAnim();
            }
        }

        /// <summary>
        /// Marks the token dead and collected. The sweep at the end of Simulate removes the dead
        /// object and counts it.
        /// </summary>
        public static void collectToken(Character c, Token t)
        {
            t.die();
            t.Collected = true;
        }

        public static void collideMinionAndCharacter()
        {
            Content.minionHitSE.Play();
        }

        public static void collideMinionAndPaint()
        {
        }

        /// <summary>
        /// Zeroes the body's velocity, then applies a force opposite to its weight at its own
        /// centre, so no torque arises and gravity is cancelled for the coming step. Example: a
        /// gravity Y of 10 and a mass of 2 give a force of (0, -20).
        /// </summary>
        public static void unGrav(GameObj a)
        {
            Vector2 force = new Vector2(0, level.World.Gravity.Y * -1 * a.Body.GetMass());
            a.Body.SetLinearVelocity(Utils.Convert(new Vector2(0, 0)));
            a.Body.ApplyForce(Utils.Convert(force), a.Body.GetPosition());
        }

        //Method to process interactions and physics with its colliding platform.
        //An object's behavior and physics is based on the collision between it and its platform.
        public static void processCollisionPlatformInteractions(GameObj a, Platform plat)
        {
            // Records the platform as the character's PreviousPlatform, which greenControls later
            // clings to, then runs the colour behaviour. Colours other than the five listed, blue
            // among them, do nothing here; blue is driven on every Simulate call through
            // processNonContactInteraction.
            GameObj.objectColor platColor = plat.Color;

            if (a is Character)
            {
                ((Character)a).PreviousPlatform = plat;
                Character c = (Character)a;

                // Near an edge means the centre lies within a quarter of the character's width
                // inside the platform's side, or past it. Example: a platform at X 10 with width 8
                // and a character of width 2 give thresholds of 13.5 and 6.5. The Up key is read
                // directly, so holding it skips dampJump.
                if (a.Position.X > plat.Position.X + plat.getW() / 2 - a.getW() / 4 || a.Position.X < plat.Position.X - plat.getW() / 2 + a.getW() / 4)
                {
                    if (!Keyboard.GetState().IsKeyDown(Keys.Up))
                    {
                        c.dampJump();
                    }
                }
            }

            switch (platColor)
            {
                case GameObj.objectColor.Red:
                    red(a, plat);
                    break;
                case GameObj.objectColor.Yellow:
                    yellow(a, plat);
                    break;
                case GameObj.objectColor.Green:
                    green(a, plat);
                    break;
                case GameObj.objectColor.Purple:
                    purple(a, plat, level);
                    break;
                case GameObj.objectColor.Orange:
                    orange(a, plat);
                    break;
            }
        }

        //Method to process when a platform is affected by a non contact object like an item.
        private static void processNonContactInteraction(GameObj a, GameObj plat)
        {
            // Runs on every Simulate call for each platform, not only on contact: blue and purple
            // move the platform, and red pushes the object. Other colours are ignored.
            switch (plat.Color)
            {
                case GameObj.objectColor.Red:
                    red(a, plat);
                    break;
                case GameObj.objectColor.Blue:
                    blue(a, plat, level);
                    break;
                case GameObj.objectColor.Purple:
                    purple(a, plat, level);
                    break;
            }
        }

        //Blending is based solely on the color of the object.
        //Character blends into object will change color of the platform.
        private static void blend(GameObj a, GameObj p)
        {
            // The checks run in a fixed order, and each early exit leaves the colour unchanged. A
            // platform still cooling down is put in the Blending state instead; a cooling minion
            // is skipped without any state change.
            if (p is Platform && ((Platform)p).BlendCoolDown >= 1)
            {
                ((Platform)p).PlatformState = Platform.platformState.Blending;
                return;
            }

            if (p is Minion && ((Minion)p).BlendCoolDown >= 1)
            {
                return;
            }

            //Do not let the character blend in the same bucket they thrown.
            if (a is Character && ((Character)a).TouchedCount > previousTouchCount)
            {
                ((Platform)p).PlatformState = Platform.platformState.Blending;
                // Example of the touch rule: previousTouchCount is 1 before the step. Add calls
                // blend before raising TouchedCount, so the first new platform contact sees 1 and
                // may blend. A second one in the same step sees 2 and is refused, and its platform
                // is set to Blending.
                return;
            }
            //Blending into platforms are restricted.  Blending into objects have no restrictions.
            if (p is Platform && !((Platform)p).EnableBlending)
            {
                return;
            }

            // The blend is accepted here, and the platform leaves the Blending state.
            if (p is Platform)
            {
                ((Platform)p).PlatformState = Platform.platformState.Still;
            }

            //Play sound effect when not blending with the same colour
            if (a.Color != p.Color && p.Color != GameObj.objectColor.Black && a.Color != GameObj.objectColor.White)
            {
                // A real change costs a move: MovesMade rises only when the colours differ, the
                // target isn't Black and the blender isn't White. If the target was already
                // orange, it is registered and the blender is teleported before the colour is
                // mixed; for a minion, its ParentPlatform is used instead.
                Content.blendSE.Play();
                level.MovesMade++;
                if (p.Color == GameObj.objectColor.Orange)
                {
                    if (p is Minion)
                    {
                        orangeList.Add(((Minion)p).ParentPlatform);
                        orange(a, ((Minion)p).ParentPlatform);
                    }
                    else
                    {
                        orangeList.Add((Platform)p);
                        orange(a, p);
                    }
                }
            }

            // The new colour comes from Utils.getColorMixture of blender and target. A platform
            // that ends up orange is registered and triggers orange again, so a platform that is
            // orange both before and after mixing can be added to orangeList twice.
            p.Color = Utils.getColorMixture(a.Color, p.Color);

            if (p is Platform)
            {
                if (p.Color == GameObj.objectColor.Orange)
                {
                    orangeList.Add((Platform)p);
                    orange(a, p);
                }

                // Paint is used up by blending into a platform; a character or glob survives.
                if (a is Paint)
                {
                    a.die();
                }

                // A dynamic platform whose new colour is neither blue nor purple no longer moves,
                // so it is queued for replacement by a static clone after the step.
                if (p.getBody().IsDynamic() && p.Color != GameObj.objectColor.Blue && p.Color != GameObj.objectColor.Purple)
                {
                    //Need to schedule the platform to get replaced by a static one
                    replaceMePlat = (Platform)p;
                    replaceMeDynamic = false;
                }
                ((Platform)p).BlendCoolDown = Platform.coolDownDuration;

                // The cooldown is set after every accepted platform blend, and Simulate lowers it
                // by one per call. With a duration of 30, the platform refuses blending for the
                // next 30 calls. A blending character also has ActedSinceBlend cleared.
                if (a.getType() == GameObj.objectType.Character)
                {
                    ((Character)a).ActedSinceBlend = false;
                }
            }
            else if (p is Minion)
            {
                (p as Minion).BlendCoolDown = Minion.coolDownDuration;
            }
        }

        //Blend unconditionally.  Used for movement.
        private static void unconditionalBlend(GameObj a, GameObj p)
        {
            // Applies the same colour mixing, move counting and static-swap scheduling as blend,
            // but without the cooldown, touch and EnableBlending checks. p is cast to Platform, so
            // only platforms may be passed; orange uses this on the teleport target and when an
            // already-teleported paint lands.
            if (a.Color != p.Color && p.Color != GameObj.objectColor.Black && a.Color != GameObj.objectColor.White)
            {
                Content.blendSE.Play();
                level.MovesMade++;
            }
            p.Color = Utils.getColorMixture(a.Color, p.Color);
            ((Platform)p).BlendCoolDown = Platform.coolDownDuration;

            if (p.getBody().IsDynamic() && p.Color != GameObj.objectColor.Blue && p.Color != GameObj.objectColor.Purple)
            {
                replaceMePlat = (Platform)p;
                replaceMeDynamic = false;
            }
            ((Platform)p).BlendCoolDown = Platform.coolDownDuration;

            if (a.getType() == GameObj.objectType.Character)
            {
                ((Character)a).ActedSinceBlend = false;
            }
        }

        //Platform executes red when character touches it.  Fan blows character away from platform.
        private static void red(GameObj a, GameObj plat)
        {
            // Minions are never pushed. Red stops the platform moving, starts the whir sound if it
            // is stopped, and pushes the object only if it lies within fanReach in front of the
            // fan's face and inside the platform's span across that axis.
            if (a is Minion)
            {
                return;
            }

            ((Platform)plat).IsMoving = false;

            float fanReach = 20;
            Vector2 ap = Utils.Convert(a.getBody().GetPosition());
            Vector2 pp = Utils.Convert(plat.getBody().GetPosition());

            // The force grows with distance from the fan. With the object 5 units above an Up fan,
            // ap.Y - pp.Y is -5 and the push is -75; at 19 units it is -89. Down fans use the
            // negation, so 5 units below gives 70 - 5 = 65.
            Vector2 upForce = new Vector2(0, -70 + (ap.Y - pp.Y));
            Vector2 sideForce = new Vector2(-70 + (ap.X - pp.X), 0);

            if (Content.fanWhirInst.State == SoundState.Stopped)
            {
                Content.fanWhirInst.Play();
            }

            // Each fan pushes only within fanReach = 20 units in front of its face, and only within the
            // platform's extent across that axis.
            if (((Platform)plat).FanDirection == Platform.fanDirection.Up && pp.Y > ap.Y && pp.Y - ap.Y < fanReach && ap.X < pp.X + plat.getW() / 2 && ap.X > pp.X - plat.getW() / 2)
            {
                if (a is Character)
                {
                    ((Character)a).CharacterState = Character.characterState.OnFan;
                }
                a.Body.SetLinearVelocity(Utils.Convert(new Vector2(a.Body.GetLinearVelocity().X, a.Body.GetLinearVelocity().Y * 0.9f)));//Damping applies before they actually hit the wind tunnel.  Splashing prevention.

                a.getBody().ApplyForce(Utils.Convert(upForce), a.getBody().GetPosition());
            }
            // Down fan: the object is below the platform and is pushed further down by the negated
            // upward force, with no damping.
            if (((Platform)plat).FanDirection == Platform.fanDirection.Down && pp.Y < ap.Y && ap.Y - pp.Y < fanReach && ap.X < pp.X + plat.getW() / 2 && ap.X > pp.X - plat.getW() / 2)
            {
                if (a is Character)
                {
                    ((Character)a).CharacterState = Character.characterState.OnFan;
                }

                a.getBody().ApplyForce(Utils.Convert(upForce * -1), a.getBody().GetPosition());
            }

            // Left fan: the object is to the left of the platform and within its height. sideForce
            // is -75 at 5 units away, pushing it further left.
            if (((Platform)plat).FanDirection == Platform.fanDirection.Left && pp.X > ap.X && pp.X - ap.X < fanReach && ap.Y < pp.Y + plat.getH() / 2 && ap.Y > pp.Y - plat.getH() / 2)
            {
                if (a is Character)
                {
                    ((Character)a).CharacterState = Character.characterState.OnFan;
                }
                a.Body.SetLinearVelocity(Utils.Convert(new Vector2(a.Body.GetLinearVelocity().X * 0.9f, a.Body.GetLinearVelocity().Y)));//Damping to prevent splashing.

                a.getBody().ApplyForce(Utils.Convert(sideForce), a.getBody().GetPosition());
            }
            // Right fan: the object is to the right of the platform. The negated sideForce is 70
            // minus the distance, so 65 at 5 units.
            if (((Platform)plat).FanDirection == Platform.fanDirection.Right && pp.X < ap.X && ap.X - pp.X < fanReach && ap.Y < pp.Y + plat.getH() / 2 && ap.Y > pp.Y - plat.getH() / 2)
            {
                if (a is Character)
                {
                    ((Character)a).CharacterState = Character.characterState.OnFan;
                }
                a.Body.SetLinearVelocity(Utils.Convert(new Vector2(a.Body.GetLinearVelocity().X * 0.9f, a.Body.GetLinearVelocity().Y)));//Damping to prevent splashing.

                a.getBody().ApplyForce(Utils.Convert(sideForce * -1), a.getBody().GetPosition());
            }
        }

        /// <summary>
        /// Yellow only flags the character for a bouncing jump; other objects are unaffected. Add
        /// and Persist also set YellowJump from the platform colour on each character contact.
        /// </summary>
        private static void yellow(GameObj a, GameObj plat)
        {
            if (a is Character)
            {
                ((Character)a).YellowJump = true;
            }
        }

        //Platform executes blue when character hits it.  Platform becomes a dynamic body.  Object gets carried with it as it moves.
        private static void blue(GameObj a, GameObj plat, Level level)
        {
            //Platform changes from static to dynamic.  Used for elevator behavior.
            if (!plat.getBody().IsDynamic())
            {
                // A static blue platform is queued to become dynamic. The clone is only made after
                // the step, by processPlatformChangeRequest.
                replaceMePlat = (Platform)plat;
                replaceMeDynamic = true;
            }
            // The speed is fixed at PLAT_SPEED; only its sign, from getPlatformDirection, changes.
            // A direction of 1 moves toward larger Y (down) and -1 moves up.
            Vector2 newplatvel = new Vector2(0, Platform.PLAT_SPEED);

            ((Platform)plat).IsMoving = true;

            // World limits: the platform turns when its bottom edge reaches Y 100 moving down, or
            // its top edge reaches Y 20 moving up. Example: a centre Y of 97 and a height of 6 put
            // the bottom at 100, so a platform moving down reverses.
            if (plat.Position.Y + plat.getH() / 2 >= 100 && ((Platform)plat).getPlatformDirection() == 1 ||
                plat.Position.Y - plat.getH() / 2 <= 20 && ((Platform)plat).getPlatformDirection() == -1)
            {
                ((Platform)plat).changeDirection();
            }

            // Per-platform limits apply only when both the right and bottom bounds are non-zero;
            // the top and bottom bounds then act like the world limits.
            if (((Platform)plat).getRightBounding() != 0 && ((Platform)plat).getBottomBounding() != 0)
            {
                if (plat.Position.Y + plat.getH() / 2 >= ((Platform)plat).getBottomBounding() && ((Platform)plat).getPlatformDirection() == 1 ||
                    plat.Position.Y - plat.getH() / 2 <= ((Platform)plat).getTopBounding() && ((Platform)plat).getPlatformDirection() == -1)
                {
                    ((Platform)plat).changeDirection();
                }
            }

            // The platform turns back from any nearby platform or token on the side it is heading
            // toward. Nearby means the centres are closer than the summed half-sizes plus one
            // character width across, or one bucket height vertically, both scaled by Level.scale.
            // Each such neighbour flips the direction once, so two of them cancel out. The
            // platform itself never qualifies, because its offset is zero.
            foreach (GameObj i in level.Objects)
            {
                if ((i is Platform) || (i is Token))
                {
                    float H = ((i.getH() / 2) + (plat.getH() / 2));
                    float W = ((i.getW() / 2) + (plat.getW() / 2));
                    if ((Math.Abs(i.Position.X - plat.Position.X) < (W + Content.characterWidth * Level.scale))
                        && (Math.Abs(i.Position.Y - plat.Position.Y) < (H + Content.bucketHeight * Level.scale)))
                    {
                        if ((plat.Position.Y > i.Position.Y) && ((Platform)plat).getPlatformDirection() < 0 ||
                            plat.Position.Y < i.Position.Y && ((Platform)plat).getPlatformDirection() > 0)
                        {
                            if (i != plat)
                            {
                                ((Platform)plat).changeDirection();
                            }
                        }
                    }
                }
            }

            // The velocity is rewritten on every call, so the platform keeps moving only while
            // this runs each frame.
            plat.Body.SetLinearVelocity(Utils.Convert(newplatvel * ((Platform)plat).getPlatformDirection()));
        }

        //Platform executes green when character hits it.  Character becomes gliding body.  This method is really important.
        private static void greenControls(Character character)
        {
            // Runs after the world step, and only while PreviousPlatform is set. It decides
            // whether the character is still near that platform and, if the platform is green,
            // where the character sits around it: at a corner, on a side, underneath or on top,
            // each with its own cling and release rule.
            if (character.PreviousPlatform != null)
            {
                Platform p = character.PreviousPlatform;
                float distX = character.Position.X - p.Position.X;
                float distY = character.Position.Y - p.Position.Y;
                // Near means within half the platform's width plus 0.6 of the character's width
                // horizontally, and half its height plus 0.8 of the character's height vertically.
                // Example: a 10 by 4 platform and a 2 by 3 character give |distX| < 6.2 and
                // |distY| < 4.4. Leaving that box forgets the platform for later calls, though
                // this call still uses p.
                bool nearPlat = (Math.Abs(distX) < (p.getW() * 0.5f + character.getW() * 0.6f) && Math.Abs(distY) < (p.getH() * 0.5f + character.getH() * 0.8));
                if (!nearPlat)
                {
                    character.PreviousPlatform = null;
                }

                // The corner flags are cleared on each call and set again only by the case that
                // holds now.
                character.GreenTopRight = false;
                character.GreenBottomRight = false;
                character.GreenTopLeft = false;
                character.GreenBottomLeft = false;

                if (p.Color == GameObj.objectColor.Green && nearPlat)
                {
                    //This conditional was reversed because everything was backwards...a bug.  threshold must be w/ >= and h/2 was w/2 so don't need to over push the user off the platform
                    if (Math.Abs(distX) >= p.getW() / 2 + character.getW() / 4)
                    {
                        // Entered when the centre sits out sideways by at least half the platform
                        // plus a quarter of the character, 5.5 with the example sizes. Unless the
                        // last landing was in a bucket, CanBlendGreen is cleared so that contacts
                        // while clinging do not blend.
                        if (!character.LastBucket)
                        {
                            character.CanBlendGreen = false;
                        }

                        //For the purpose of taking care of a bug
                        character.getBody().PutToSleep();
                        character.getBody().WakeUp();

                        //Character is top right
                        if (-distY >= p.getH() / 2 + character.getH() / 5 && distX > 0)
                        {
                            // Top-right corner: the centre is above the top edge by at least a
                            // fifth of the character's height (2.6 with the example sizes) and
                            // right of the platform's centre. PizzyLeft sets a velocity of 13 to
                            // the left and PizzyDown sets 13 downward; with neither, the character
                            // hangs there with gravity cancelled.
                            character.GreenRightEdge = true;
                            if (character.PizzyLeft)
                            {
                                character.getBody().SetLinearVelocity(Utils.Convert(new Vector2(-13, 0)));
                            }
                            else if (character.PizzyDown)
                            {
                                character.getBody().SetLinearVelocity(Utils.Convert(new Vector2(0, 13)));
                            }
                            else
                            {
                                character.GreenTopRight = true;
                                unGrav(character);
                            }
                        }
                        // top left
                        else if (-distY >= p.getH() / 2 + character.getH() / 5 && distX < 0)
                        {
                            // The top-left corner mirrors top-right, with PizzyRight sending the
                            // character right at 13.
                            character.GreenLeftEdge = true;
                            if (character.PizzyRight)
                            {
                                character.getBody().SetLinearVelocity(Utils.Convert(new Vector2(13, 0)));
                            }
                            else if (character.PizzyDown)
                            {
                                character.getBody().SetLinearVelocity(Utils.Convert(new Vector2(0, 13)));
                            }
                            else
                            {
                                character.GreenTopLeft = true;
                                unGrav(character);
                            }
                        }
                        //bottom right
                        else if (distY >= p.getH() / 2 + character.getH() / 5 && distX > 0)
                        {
                            // The bottom corners use the same margin below the bottom edge, and
                            // PizzyJump takes the place of PizzyDown, sending the character upward
                            // at 13.
                            character.GreenRightEdge = true;
                            if (character.PizzyLeft)
                            {
                                character.getBody().SetLinearVelocity(Utils.Convert(new Vector2(-13, 0)));
                            }
                            else if (character.PizzyJump)
                            {
                                character.getBody().SetLinearVelocity(Utils.Convert(new Vector2(0, -13)));
                            }
                            else
                            {
                                character.GreenBottomRight = true;
                                unGrav(character);
                            }
                        }
                        //bottom left
                        else if (distY >= p.getH() / 2 + character.getH() / 5 && distX < 0)
                        {
                            character.GreenLeftEdge = true;
                            if (character.PizzyRight)
                            {
                                character.getBody().SetLinearVelocity(Utils.Convert(new Vector2(13, 0)));
                            }
                            else if (character.PizzyJump)
                            {
                                character.getBody().SetLinearVelocity(Utils.Convert(new Vector2(0, -13)));
                            }
                            else
                            {
                                character.GreenBottomLeft = true;
                                unGrav(character);
                            }
                        }
                        else
                        {
                            // Side, between the corners: PizzyDown or PizzyJump sets a vertical
                            // speed of 13; otherwise the character hangs with gravity cancelled.
                            // GreenEdge is raised here and cleared at the end of this call.
                            character.GreenEdge = true;
                            if (character.PizzyDown)
                            {
                                character.getBody().SetLinearVelocity(Utils.Convert(new Vector2(0, 13)));
                            }
                            else if (character.PizzyJump)
                            {
                                character.getBody().SetLinearVelocity(Utils.Convert(new Vector2(0, -13)));
                            }
                            else
                            {
                                unGrav(character);
                            }

                            // On the right side, PizzyRight calls moveLeft. When the centre is
                            // also within a tenth of the platform's height of its middle, the
                            // character is nudged right by a tenth of its width and released, with
                            // CanBlendGreen restored. The left side mirrors this.
                            if (character.Position.X > p.Position.X)
                            {
                                if (character.PizzyRight)
                                {
                                    character.moveLeft();
                                }
                                character.GreenRightEdge = true;
                                if (Math.Abs(distY) < (p.getH() / 10) && character.PizzyRight)
                                {
                                    character.Position = new Vector2(character.Position.X + character.getW() / 10, character.Position.Y);
                                    character.PreviousPlatform = null;
                                    character.CanBlendGreen = true;
                                }
                            }
                            if (character.Position.X < p.Position.X)
                            {
                                if (character.PizzyLeft)
                                {
                                    character.moveRight();
                                }
                                character.GreenLeftEdge = true;
                                if (Math.Abs(distY) < (p.getH() / 10) && character.PizzyLeft)
                                {
                                    character.Position = new Vector2(character.Position.X - character.getW() / 10, character.Position.Y);
                                    character.PreviousPlatform = null;
                                    character.CanBlendGreen = true;
                                }
                            }
                        }
                    }
                    else if (distY > 0 && nearPlat)
                    {
                        // Underneath: the character hangs with gravity cancelled. PizzyDown while
                        // within the platform's half-width nudges the character down by a tenth of
                        // its height and releases it.
                        if (!character.LastBucket)
                        {
                            character.CanBlendGreen = false;
                        }

                        unGrav(character);

                        if (character.PizzyDown && Math.Abs(distX) < (p.getW() * 0.5))
                        {
                            character.Position = new Vector2(character.Position.X, character.Position.Y + character.getH() / 10);
                            character.PreviousPlatform = null;
                            character.CanBlendGreen = true;
                        }
                    }
                    else if (p.Color == GameObj.objectColor.Green && distY < 0)
                    {
                        // On top: nothing holds the character, but blending stays off unless the
                        // last landing was in a bucket.
                        if (nearPlat)
                        {
                            if (!character.LastBucket)
                            {
                                character.CanBlendGreen = false;
                            }
                        }
                    }
                }

                // Jumping from above while within the platform's half-width releases the platform
                // and re-enables blending. This check runs whatever the platform's colour is.
                if (character.PizzyJump && distY < 0)
                {
                    if (Math.Abs(distX) < (p.getW() * 0.5))
                    {
                        character.CanBlendGreen = true;
                        character.PreviousPlatform = null;
                    }
                }

                // The input flags last one call: every call that reaches here clears them, so they
                // must be set again before the next call.
                character.PizzyJump = false;
                character.PizzyDown = false;
                character.PizzyRight = false;
                character.PizzyLeft = false;
                character.GreenEdge = false;
            }
        }

        //Green is some sort of slime substance that character simply walks over.  Nothing.
        private static void green(GameObj a, GameObj plats)
        {
            // On contact, green only plays the splat sound; the clinging itself is handled by
            // greenControls.
            Content.greenSplatSE.Play();
        }

        //Purple is an attraction platform.  It moves toward the character when purple and grounded.
        private static void purple(GameObj a, GameObj plat, Level level)
        {
            // Works like blue but horizontally: a static purple platform is queued to become
            // dynamic, and the platform moves along X at PLAT_SPEED, with the sign from
            // getPlatformDirection.
            if (!plat.getBody().IsDynamic())
            {
                replaceMePlat = (Platform)plat;
                replaceMeDynamic = true;
            }

            Vector2 newplatvel = new Vector2(Platform.PLAT_SPEED, 0);
            ((Platform)plat).IsMoving = true;

            if (a is Character)
            {
                Character character = (Character)a;
                Platform p = (Platform)plat;
                float distY = Math.Abs(p.Position.Y - character.Position.Y);
                float distX = Math.Abs(p.Position.X - character.Position.X);
                // A character standing on top is carried along if it is not pressing left or
                // right. On top means above the centre by less than the platform's height and
                // within half its width. The character moves at 1.46 times PLAT_SPEED in the
                // platform's direction and keeps its own vertical speed.
                if (!character.PizzyLeft && !character.PizzyRight && distY < p.getH()
                    && (p.Position.Y - character.Position.Y) > 0 && distX < (p.getW() / 2))
                {
                    character.getBody().SetLinearVelocity(Utils.Convert(new Vector2(p.getPlatformDirection() * Platform.PLAT_SPEED * 1.46f, character.Velocity.Y)));
                }
            }

            // World limits on X: the platform turns when its right edge reaches 145 moving right,
            // or its left edge reaches 15 moving left. Example: a centre X of 140 and a width of
            // 10 put the right edge at 145.
            if (plat.Position.X + plat.getW() / 2 >= 145 && ((Platform)plat).getPlatformDirection() == 1 ||
                plat.Position.X - plat.getW() / 2 <= 15 && ((Platform)plat).getPlatformDirection() == -1)
            {
                ((Platform)plat).changeDirection();
            }

            // The custom left and right bounds apply only when both the right and bottom bounds
            // are non-zero.
            if (((Platform)plat).getRightBounding() != 0 && ((Platform)plat).getBottomBounding() != 0)
            {
                if (plat.Position.X + plat.getW() / 2 >= ((Platform)plat).getRightBounding() && ((Platform)plat).getPlatformDirection() == 1 ||
                    plat.Position.X - plat.getW() / 2 <= ((Platform)plat).getLeftBounding() && ((Platform)plat).getPlatformDirection() == -1)
                {
                    ((Platform)plat).changeDirection();
                }
            }

            // Uses the same neighbour rule as blue: the platform turns back from a platform or
            // token on the side it is moving toward, and each such neighbour flips it once.
            foreach (GameObj i in level.Objects)
            {
                if ((i is Platform) || (i is Token))
                {
                    float H = ((i.getH() / 2) + (plat.getH() / 2));
                    float W = ((i.getW() / 2) + (plat.getW() / 2));
                    if ((Math.Abs(i.Position.Y - plat.Position.Y) < (H + Content.bucketHeight * Level.scale))
                        && (Math.Abs(i.Position.X - plat.Position.X) < (W + Content.characterWidth * Level.scale)))
                    {
                        //movable to the left// 
                        if ((plat.Position.X > i.Position.X) && ((Platform)plat).getPlatformDirection() < 0 ||
                            plat.Position.X < i.Position.X && ((Platform)plat).getPlatformDirection() > 0)
                        {
                            if (i != plat)
                            {
                                ((Platform)plat).changeDirection();
                            }
                        }
                    }
                }
            }
            plat.Body.SetLinearVelocity(Utils.Convert(newplatvel * ((Platform)plat).getPlatformDirection()));
        }

        /// <summary>
        /// Adds p only if it is not already listed.
        /// </summary>
        private static void orangeListUpdate(Platform p)
        {
            if (!orangeList.Contains(p))
            {
                orangeList.Add(p);
            }
        }

        //Orange is a teleporting platform.  Character blending onto it will teleport to another orange as such after some delay.
        private static void orange(GameObj a, GameObj plat)
        {
            ((Platform)plat).IsMoving = false;

            // A teleport needs a second entry to go to. With fewer than two entries nothing moves,
            // though the platform has still been stopped.
            if (orangeList.Count < 2)
            {
                return;
            }

            // candidateLoc ends as the nearest entry other than plat, by squared distance to the
            // mover; loc only records whether any such entry was seen. Example: entries P (plat),
            // Q at squared distance 25 and R at 9 leave candidateLoc as R.
            Platform loc = null;
            Platform candidateLoc = null;
            float minDist = float.PositiveInfinity;

            if (a is Character)
            {
                for (int i = 0; i < orangeList.Count; i++)
                {
                    if (orangeList.ElementAt(i) != ((Platform)plat))
                    {
                        loc = orangeList.ElementAt(i);
                        float dist = squaredDistance(loc, a);
                        if (dist < minDist || candidateLoc == null)
                        {
                            minDist = dist;
                            candidateLoc = loc;
                        }
                    }
                }
                if (loc == null)
                {
                    return;
                }
                // The move is queued, not applied. The character lands above the target, shifted
                // by half its offset from the source, and the target is then blended without
                // cooldown checks.
                moveOnto(a, candidateLoc, a.Position.X - plat.Position.X);
                Content.orangeTeleSE.Play();
                unconditionalBlend(a, candidateLoc);
            }
            else if (a is Paint)
            {
                // A paint teleports once, since processMoveList sets HasTeleported when the move
                // is applied. A later orange contact blends the paint into that platform and
                // consumes it.
                if (!((Paint)a).HasTeleported)
                {
                    for (int i = 0; i < orangeList.Count; i++)
                    {
                        if (orangeList.ElementAt(i) != ((Platform)plat))
                        {
                            loc = orangeList.ElementAt(i);
                            float dist = squaredDistance(loc, a);
                            if (dist < minDist || candidateLoc == null)
                            {
                                minDist = dist;
                                candidateLoc = loc;
                            }
                        }
                    }
                    if (loc == null)
                    {
                        return;
                    }
                    moveOnto(a, candidateLoc, a.Position.X - plat.Position.X);
                    // The vertical velocity is mirrored, so a paint arriving downward leaves the
                    // target moving upward.
                    a.Body.SetLinearVelocity(Utils.Convert(new Vector2(a.Body.GetLinearVelocity().X, -a.Body.GetLinearVelocity().Y)));
                }
                else
                {
                    unconditionalBlend(a, plat);
                    a.die();
                }
            }
        }

        private static bool isColliding(GameObj a, GameObj plat)
        {
            // True only at an exact touch: either the vertical offset equals the summed
            // half-heights while |X offset| is at most the platform's full width, or the
            // horizontal offset equals the summed half-widths while |Y offset| is at most its full
            // height. Example: heights of 4 and 2 need pos.Y of exactly 3.
            Vector2 pos = (a.Position - plat.Position);
            return ((Math.Abs(pos.X) <= plat.getW() && pos.Y == (plat.getH() / 2) + (a.getH() / 2))
                || (Math.Abs(pos.Y) <= plat.getH() && pos.X == (plat.getW() / 2) + (a.getW() / 2)));
        }

        /// <summary>
        /// Example: a target at (50, 40) with height 4, a mover of height 2 and an HOffset of 6
        /// give (53, 36): half the offset sideways, and the mover's full height above the target's
        /// top edge.
        /// </summary>
        public static void moveOnto(GameObj a, GameObj plat, float HOffset)
        {
            float posX = plat.Position.X + HOffset / 2;
            float posY = plat.Position.Y - (plat.getH() / 2) - (a.getH());
            moveRequest = true;
            requestMove(a, new Vector2(posX, posY));
        }

        //Simulate(float dt) is the pre physics routine.  Things executed here prior to the launching of the physics call step.
        public static void Simulate(float dt)  //run the physics engine at Delta Time.
        {
            // Order matters: upkeep and colour effects run before the world step, contact
            // callbacks fire during it, and the platform swap, green clinging and dead-object
            // sweep come after it. The level must hold a Character, since its fields are used
            // below without a null check.
            List<GameObj> objs = level.getObjectList();
            List<GameObj> remove = new List<GameObj>();
            World TBlushWorld = level.getWorld();
            // Used for both iteration counts passed to Step.
            int iters = 10;
            platformList.Clear();
            nonPlatList.Clear();
            orangeList.Clear();
            Character character = null;
            Vector2 closestFan = new Vector2(0, 0);
            // Objects without a gravity effect get gravity cancelled for the coming step, and the
            // character is found in the same pass.
            foreach (GameObj o in objs)
            {
                if (!o.getGravEffect())
                {
                    unGrav(o);
                }
                if (o is Character)
                {
                    character = o as Character;
                }
            }

            foreach (GameObj o in objs)
            {
                // Objects are split by getType: those typed Platform go to platformList, and
                // everything else, the character included, goes to nonPlatList.
                if (o.getType() == GameObj.objectType.Platform)
                {
                    platformList.Add((Platform)o);
                }
                else
                {
                    nonPlatList.Add(o);
                }

                if (o is Character)
                {
                    character = o as Character;
                    // A snapshot taken for blend's same-step touch rule.
                    previousTouchCount = character.TouchedCount;
                    //Character trail for animation effect
                    if (character.YellowJump)
                    {
                        // While YellowJump is on, positions build a trail of at most TrailCap
                        // entries, with the oldest dropped first; otherwise the trail is emptied.
                        character.PositionTrail.Enqueue(character.Position);
                        if (character.PositionTrail.Count > character.TrailCap)
                        {
                            character.PositionTrail.Dequeue();
                        }
                    }
                    else if (character.PositionTrail.Count > 0)
                    {
                        character.PositionTrail.Clear();
                    }
                    //Reset animation of the previous state
                    if (character.getAnimation(character.PrevState).OneCycle && character.CharacterState != character.PrevState)
                    {
                        // One-cycle animations of a state just left are reset, so they replay from
                        // the start next time.
                        character.getAnimation(character.PrevState).reset();
                    }

                    //Set character state to standing
                    if (character.CharacterState == Character.characterState.Moving && character.Velocity.X == 0)
                    {
                        // Moving with zero horizontal speed counts as standing.
                        character.CharacterState = Character.characterState.Still;
                    }
                }
                else if (o is Bucket)
                {
                    Bucket b = o as Bucket;
                    // At most one finished splash is dequeued per call, and the bucket returns to
                    // Still.
                    if (b.SplashAnimations.Count > 0 && b.SplashAnimations.Peek().Over)
                    {
                        b.SplashAnimations.Dequeue();
                        b.BucketState = Bucket.bucketState.Still;
                    }
                }
                else if (o is Minion)
                {
                    Minion m = o as Minion;
                    m.moveKnownDirection();
                    // The minion's blend cooldown counts down by one per call, in step with the
                    // platform cooldown below.
                    if (m.BlendCoolDown > 0)
                    {
                        m.BlendCoolDown--;
                    }
                }
            }

            //Reset sign reference
            character.SignRef = null;

            //Process all platforms
            foreach (Platform p in platformList)
            {
                //Cool down check
                if (p.BlendCoolDown > 0)
                {
                    // The platform cooldown ticks down here, once per call; blend refuses while it
                    // is 1 or more.
                    p.BlendCoolDown--;
                }

                //Update orange list
                if (p.Color == GameObj.objectColor.Orange)
                {
                    // orangeList was cleared above and is refilled from current colours, so
                    // teleport targets follow the latest blends.
                    orangeList.Add(p);
                }

                // closestFan starts at the origin, so a red platform replaces it only if it is
                // nearer the character than (0,0), and each later one only if it is nearer still.
                if (p.Color == GameObj.objectColor.Red)
                {
                    if ((p.Position.X - character.Position.X) * (p.Position.X - character.Position.X) + (p.Position.Y - character.Position.Y) * (p.Position.Y - character.Position.Y) < (closestFan.X - character.Position.X) * (closestFan.X - character.Position.X) + (closestFan.Y - character.Position.Y) * (closestFan.Y - character.Position.Y))
                    {
                        closestFan = p.Position;
                    }
                    // Every red platform is applied to every non-platform object, so fans push
                    // them whether or not they touch. Other platforms act only with the character,
                    // which moves the blue and purple ones.
                    foreach (GameObj g in nonPlatList)
                    {
                        processNonContactInteraction(g, p);
                    }
                }
                else
                {
                    processNonContactInteraction(level.getCharacterRef(), p);
                }

                //Determine if the platform is an orange platform
                if (p.Color == GameObj.objectColor.Orange)
                {
                    orangeListUpdate(p);
                }

                //Minion affecting platform
                if (p.MyMinion != null)
                {
                    // A platform carrying a minion copies the minion's colour on each call and
                    // cannot be blended directly, only through the minion.
                    p.EnableBlending = false;
                    p.Color = p.MyMinion.Color;//Can be blend on a minion now to change into a different colored platform...
                    p.MyMinion.moveKnownDirection();
                }
                else
                {
                    p.EnableBlending = true;
                }
            }

            // The straight-line distance to the nearest fan is divided by a fixed amount and
            // mapped to a volume of 0.1 minus 0.1 times that scaled distance, so the whir fades
            // with distance. The volume is only set while the sound is playing.
            float fanDistance = (float)Math.Sqrt((closestFan.X - character.Position.X) * (closestFan.X - character.Position.X) + (closestFan.Y - character.Position.Y) * (closestFan.Y - character.Position.Y));
            fanDistance = (float)(fanDistance / Math.Sqrt(40000.00119209291));
            if (Content.fanWhirInst.State == SoundState.Playing)
            {
                Content.fanWhirInst.Volume = 0.1f - fanDistance * 0.1f;
            }

            // Every minion gets a further moveKnownDirection call after the platform pass.
            foreach (GameObj o in objs)
            {
                if (o is Minion)
                {
                    ((Minion)o).moveKnownDirection();
                }
            }

            //Character animations
            if (character.getAnimation().Over)
            {
                // When the current animation finishes, it restarts and states that play once
                // settle. Jumping becomes Still on a platform or in a bucket, otherwise Floating.
                // Landing becomes Still. OnGreen becomes Still only when the character is both on
                // a platform and in a bucket, otherwise Floating.
                character.getAnimation().reset();
                if (character.CharacterState == Character.characterState.Jumping)
                {
                    if (character.IsOnPlatform || character.MyBucket != null)
                    {
                        character.CharacterState = Character.characterState.Still;
                    }
                    else
                    {
                        character.CharacterState = Character.characterState.Floating;
                    }
                }
                else if (character.CharacterState == Character.characterState.Landing)
                {
                    character.CharacterState = Character.characterState.Still;
                }
                else if (character.CharacterState == Character.characterState.OnGreen)
                {
                    if (character.IsOnPlatform && character.MyBucket != null)
                    {
                        character.CharacterState = Character.characterState.Still;
                    }
                    else
                    {
                        character.CharacterState = Character.characterState.Floating;
                    }
                }
            }

            // The edge flags are cleared before the step; greenControls sets them again afterwards
            // while the character clings.
            character.GreenLeftEdge = false;
            character.GreenRightEdge = false;

            // Floating while IsOnPlatform is set is corrected to Still.
            if (character.IsOnPlatform && character.CharacterState == Character.characterState.Floating)
            {
                character.CharacterState = Character.characterState.Still;
            }

            //Simulate all physics calculation
            TBlushWorld.Step(dt, iters, iters);

            //Process any block replacement requests for blend or blocks.
            processPlatformChangeRequest();

            //Green physics.
            greenControls(character);

            // Walks a copy of the object list, so removing objects from the level does not change
            // the sequence being looped over. Each dead token adds one to TokensCollected and
            // plays the collect sound before removal.
            remove.AddRange(objs);
            foreach (GameObj item in remove)
            {
                if (item.IsDead)
                {
                    if (item is Token)
                    {
                        level.TokensCollected++;
                        Content.collectTokSE.Play();
                    }
                    level.removeObject(item);
                }
            }
            remove.Clear();
        }

        //Iterate through objects list and see how many object your character is colliding with.
        //Occlude the ones that you are positioned lower than them.  Reason:  Gravity.
        //Affects platform's of character colliding from above and bucket's the character is colliding with.
        public static bool isOnTopOfObject(GameObj a, Level level)
        {
            // Counts the objects that isColliding reports as touching and whose centre is lower
            // than a's (larger Y), skipping a itself; any one makes the result true.
            int count = 0;
            foreach (GameObj i in level.getObjectList())
            {
                if ((isColliding(a, i)) && (a.Position.Y < i.Position.Y) && (a != i))
                {
                    count++;
                }
            }

            return count > 0;
        }

        /// <summary>
        /// Skips the square root. orange only compares these values to find the nearest entry, and
        /// the squared values keep the same order.
        /// </summary>
        public static float squaredDistance(GameObj o1, GameObj o2)
        {
            return (o1.Position.X - o2.Position.X) * (o1.Position.X - o2.Position.X) + (o1.Position.Y - o2.Position.Y) * (o1.Position.Y - o2.Position.Y);
        }

        //*NOTE: You have to cast the UserData object to its respective class in order to extract the reference of it in the class.

        public class BlushContactListener : ContactListener
        {
            /// <summary>
            /// Forwards each Box2D contact-point event to the static handlers: Add when a point
            /// begins, Persist while it lasts, Remove when it ends.
            /// </summary>
            public override void Add(ContactPoint point)
            {
                Physics.Add(point);
            }

            public override void Persist(ContactPoint point)
            {
                Physics.Persist(point);
            }

            public override void Remove(ContactPoint point)
            {
                Physics.Remove(point);
            }
        }

        ///////////////////////////////////////////////////////////////
        //Collision Listeners//
        //////////////////////////////////////////////////////
        public static void Add(ContactPoint point)
        {
            // Each pair test accepts either shape order and then reads both objects from body user
            // data. The sign case does not return: control continues into the chain below.
            if (point.Shape1.GetBody().GetUserData() is Character && point.Shape2.GetBody().GetUserData() is Sign ||
                point.Shape1.GetBody().GetUserData() is Sign && point.Shape2.GetBody().GetUserData() is Character)
            {
                Character c;
                Sign s;
                if (point.Shape1.GetBody().GetUserData() is Character)
                {
                    c = point.Shape1.GetBody().GetUserData() as Character;
                    s = point.Shape2.GetBody().GetUserData() as Sign;
                }
                else
                {
                    c = point.Shape2.GetBody().GetUserData() as Character;
                    s = point.Shape1.GetBody().GetUserData() as Sign;
                }
                // Simulate clears SignRef before every step, so it names a sign only while Add or
                // Persist keeps setting it. Touching a sign also clears IsOnPlatform.
                c.SignRef = s;

                c.IsOnPlatform = false;
            }

            if (point.Shape1.GetBody().GetUserData() is Character &&
                point.Shape2.GetBody().GetUserData() is Platform ||
                point.Shape1.GetBody().GetUserData() is Platform &&
                point.Shape2.GetBody().GetUserData() is Character)
            {
                Character c;
                Platform platform;
                if (point.Shape1.GetBody().GetUserData() is Character)
                {
                    c = point.Shape1.GetBody().GetUserData() as Character;
                    platform = point.Shape2.GetBody().GetUserData() as Platform;
                }
                else
                {
                    c = point.Shape2.GetBody().GetUserData() as Character;
                    platform = point.Shape1.GetBody().GetUserData() as Platform;
                }

                //Check to see if this character is already on a platform.
                //Next bit of code is to fix the bug where the character touches platform edges and goes into a standing position
                //when they are not actually off the edge of a platform.
                if (c.MyPlatform != null && c.IsOnPlatform)
                {
                    // Runs only when already standing on a platform. A TouchedCount of 1 means
                    // this is the first platform point, shown as Landing with its sound; on green,
                    // only the splat plays. Otherwise the character stands Still if it is fully
                    // stopped on a platform that is not yellow, green or red, or stopped
                    // horizontally on blue.
                    if (c.TouchedCount == 1)
                    {
                        c.CharacterState = Character.characterState.Landing;
                        Content.landSE.Play();
                    }
                    else if (c.MyPlatform.Color == GameObj.objectColor.Green)
                    {
                        Content.greenSplatSE.Play();
                    }
                    else if ((c.Body.GetLinearVelocity().Equals(Utils.Convert(new Vector2(0, 0))) && c.MyPlatform != null &&
                        c.MyPlatform.Color != GameObj.objectColor.Yellow &&
                        c.MyPlatform.Color != GameObj.objectColor.Green &&
                        c.MyPlatform.Color != GameObj.objectColor.Red) ||
                        (c.MyPlatform != null && c.Body.GetLinearVelocity().X == 0 && c.MyPlatform.Color == GameObj.objectColor.Blue))
                    {
                        c.CharacterState = Character.characterState.Still;
                    }
                }

                //More code to fix bug where character collides with a corner barely and gets stuck on a standing position how when he
                //should not be.
                if (isWithinPlat(c, platform))
                {
                    // Only the position test sets IsOnPlatform here; Remove clears it.
                    c.IsOnPlatform = true;
                }

                // MyPlatform becomes the newest platform touched before processCollision and the
                // colour behaviour run, so both see the current contact.
                c.MyPlatform = platform;

                processCollision(c, platform);
                processCollisionPlatformInteractions(c, platform);

                // YellowJump follows the colour of the platform just touched. TouchedCount is
                // raised only after blending, which blend's same-step rule relies on; Remove
                // lowers it, so it counts the live character–platform points.
                if (platform.Color == GameObj.objectColor.Yellow)
                {
                    c.YellowJump = true;
                }
                else
                {
                    c.YellowJump = false;//Orange causes the character to forget that it was bouncing.  Potential bug in the future
                }

                //Increment amount of objects touched
                c.TouchedCount++;
            }
            else if (point.Shape1.GetBody().GetUserData() is Character &&
                point.Shape2.GetBody().GetUserData() is Bucket ||
                point.Shape1.GetBody().GetUserData() is Bucket &&
                point.Shape2.GetBody().GetUserData() is Character)
            {
                Character character;
                Bucket bucket;
                if (point.Shape1.GetBody().GetUserData() is Character)
                {
                    character = point.Shape1.GetBody().GetUserData() as Character;
                    bucket = point.Shape2.GetBody().GetUserData() as Bucket;
                    // A splash happens only when the character's centre is within the bucket's
                    // width and below a line a quarter of the bucket's height above its centre.
                    if (character.Position.X > bucket.Position.X - bucket.getW() / 2 && character.Position.X < bucket.Position.X + bucket.getW() / 2 && character.Position.Y > bucket.Position.Y - bucket.getH() / 4)
                    {
                        processCollision(character, bucket);
                    }
                    //A hack for character jumping while on top of buckets.
                    if (character.Position.X > bucket.Position.X + bucket.getW() / 2 - character.getW() / 4 || character.Position.X < bucket.Position.X - bucket.getW() / 2 + character.getW() / 4)
                    {
                        // Near either bucket rim, within a quarter of the character's width, a
                        // jump is damped unless PizzyJump is set. This rim check runs only when
                        // the character is Shape1.
                        if (!character.PizzyJump)
                        {
                            character.dampJump();
                        }
                    }

                    // With no input and the centre in a band just above the bucket, the character
                    // gets a small downward speed of 1. Example: a bucket at Y 50 with height 8
                    // and a character of height 5 give a band from 44 to 48.
                    if (!character.PizzyRight && !character.PizzyLeft && !character.PizzyDown && !character.PizzyJump &&
                            character.Position.Y > bucket.Position.Y - bucket.getH() / 2 - character.getH() / 2.5 &&
                            character.Position.Y < bucket.Position.Y - bucket.getH() * 0.25)
                    {
                        character.getBody().SetLinearVelocity(Utils.Convert(new Vector2(0, 1)));
                    }
                }
                else
                {
                    character = point.Shape2.GetBody().GetUserData() as Character;
                    bucket = point.Shape1.GetBody().GetUserData() as Bucket;
                    if (character.Position.X > bucket.Position.X - bucket.getW() / 2 && character.Position.X < bucket.Position.X + bucket.getW() / 2 && character.Position.Y > bucket.Position.Y - bucket.getH() / 4)
                    {
                        processCollision(character, point.Shape1.GetBody().GetUserData() as GameObj);
                    }

                    if (!character.PizzyRight && !character.PizzyLeft && !character.PizzyDown && !character.PizzyJump &&
                            character.Position.Y > bucket.Position.Y - bucket.getH() / 2 - character.getH() / 2.5 &&
                            character.Position.Y < bucket.Position.Y - bucket.getH() * 0.25)
                    {
                        character.getBody().SetLinearVelocity(Utils.Convert(new Vector2(0, 1)));
                    }
                }

                // MyBucket holds this bucket until Remove clears it; Simulate's animation settling
                // reads it.
                character.MyBucket = bucket;

                if (isWithinPlat(character, bucket))
                {
                    character.IsOnPlatform = true;
                }
            }
            else if (point.Shape1.GetBody().GetUserData() is Paint &&
                point.Shape2.GetBody().GetUserData() is Platform ||
                point.Shape2.GetBody().GetUserData() is Paint &&
                point.Shape1.GetBody().GetUserData() is Platform)
            {
                Platform platform;
                Paint paint;

                if (point.Shape1.GetBody().GetUserData() is Paint)
                {
                    paint = point.Shape1.GetBody().GetUserData() as Paint;
                    platform = point.Shape2.GetBody().GetUserData() as Platform;
                }
                else
                {
                    paint = point.Shape2.GetBody().GetUserData() as Paint;
                    platform = point.Shape1.GetBody().GetUserData() as Platform;
                }

                // A paint reaching an orange platform with another target either teleports or, if
                // it has already teleported, blends and dies inside orange. Every other paint hit
                // blends, runs the colour behaviour and dies at once.
                if (platform.Color == GameObj.objectColor.Orange && orangeList.Count > 1)
                {
                    //This is basically a special case.
                    orange(paint, platform);
                }
                else
                {
                    processCollision(paint, platform);
                    processCollisionPlatformInteractions(paint, platform);
                    paint.die();
                }
            }
            else if (point.Shape1.GetBody().GetUserData() is Minion &&
                point.Shape2.GetBody().GetUserData() is Bucket ||
                point.Shape2.GetBody().GetUserData() is Minion &&
                point.Shape1.GetBody().GetUserData() is Bucket)
            {
                Minion minion;
                Bucket bucket;
                if (point.Shape1.GetBody().GetUserData() is Minion)
                {
                    minion = point.Shape1.GetBody().GetUserData() as Minion;
                    bucket = point.Shape2.GetBody().GetUserData() as Bucket;
                }
                else
                {
                    minion = point.Shape2.GetBody().GetUserData() as Minion;
                    bucket = point.Shape1.GetBody().GetUserData() as Bucket;
                }
                // A minion turns around when it touches a bucket.
                minion.Direction = minion.Direction * -1;
            }
            else if (point.Shape1.GetBody().GetUserData() is Paint &&
                point.Shape2.GetBody().GetUserData() is Bucket ||
                point.Shape2.GetBody().GetUserData() is Paint &&
                point.Shape1.GetBody().GetUserData() is Bucket)
            {
                Paint paint;
                Bucket bucket;
                if (point.Shape1.GetBody().GetUserData() is Paint)
                {
                    paint = point.Shape1.GetBody().GetUserData() as Paint;
                    bucket = point.Shape2.GetBody().GetUserData() as Bucket;
                }
                else
                {
                    paint = point.Shape2.GetBody().GetUserData() as Paint;
                    bucket = point.Shape1.GetBody().GetUserData() as Bucket;
                }

                // Paint landing in a bucket goes through processCollision and is consumed.
                processCollision(paint, bucket);
                paint.die();
            }
            else if (point.Shape1.GetBody().GetUserData() is Character &&
                point.Shape2.GetBody().GetUserData() is Token ||
                point.Shape2.GetBody().GetUserData() is Character &&
                point.Shape1.GetBody().GetUserData() is Token)
            {
                Character character;
                Token token;
                if (point.Shape1.GetBody().GetUserData() is Character)
                {
                    character = point.Shape1.GetBody().GetUserData() as Character;
                    token = point.Shape2.GetBody().GetUserData() as Token;
                }
                else
                {
                    character = point.Shape2.GetBody().GetUserData() as Character;
                    token = point.Shape1.GetBody().GetUserData() as Token;
                }
                // The token is only marked here; Simulate's sweep removes it and counts it.
                collectToken(character, token);
            }
            else if (point.Shape1.GetBody().GetUserData() is Minion &&
                point.Shape2.GetBody().GetUserData() is Paint ||
                point.Shape1.GetBody().GetUserData() is Paint &&
                point.Shape2.GetBody().GetUserData() is Minion)
            {
                Minion minion;
                Paint paint;
                if (point.Shape1.GetBody().GetUserData() is Minion)
                {
                    minion = point.Shape1.GetBody().GetUserData() as Minion;
                    paint = point.Shape2.GetBody().GetUserData() as Paint;
                }
                else
                {
                    minion = point.Shape2.GetBody().GetUserData() as Minion;
                    paint = point.Shape1.GetBody().GetUserData() as Paint;
                }
                // Paint recolours the minion through blend, subject to the minion's cooldown, and
                // is consumed either way.
                blend(paint, minion);
                paint.die();
            }
        }

        //Character's on top of platform
        public static void Persist(ContactPoint point)
        {
            // Runs for each contact point that lasts past its first step, refreshing the standing
            // state that Simulate and the animations read.
            Shape shapeA = point.Shape1;
            Shape shapeB = point.Shape2;

            //Set sign reference
            if (point.Shape1.GetBody().GetUserData() is Character && point.Shape2.GetBody().GetUserData() is Sign ||
                point.Shape1.GetBody().GetUserData() is Sign && point.Shape2.GetBody().GetUserData() is Character)
            {
                Character c;
                Sign s;
                if (point.Shape1.GetBody().GetUserData() is Character)
                {
                    c = point.Shape1.GetBody().GetUserData() as Character;
                    s = point.Shape2.GetBody().GetUserData() as Sign;
                }
                else
                {
                    c = point.Shape2.GetBody().GetUserData() as Character;
                    s = point.Shape1.GetBody().GetUserData() as Sign;
                }
                c.SignRef = s;

                if (c.MyPlatform == null && c.MyBucket == null)
                {
                    c.IsOnPlatform = false;
                }
            }

            // Puts the shape whose UserData equals Platform.characterSensorName into shapeA, so
            // the next test needs to check only one order.
            if (Platform.characterSensorName.Equals(shapeB.UserData))
            {
                Shape temp = shapeA;
                shapeA = shapeB;
                shapeB = temp;
            }

            // The sensor touching anything other than the character marks the character as on a
            // platform, provided its vertical speed is at most JumpAmt in size. Example: a JumpAmt
            // of 10 accepts vertical speeds from -10 to 10.
            if (Platform.characterSensorName.Equals(shapeA.UserData) && level.getCharacterRef() != shapeB.GetBody().GetUserData()
                && Math.Abs(level.getCharacterRef().Body.GetLinearVelocity().Y) <= level.getCharacterRef().JumpAmt)
            {
                level.getCharacterRef().IsOnPlatform = true;
            }

            if (point.Shape1.GetBody().GetUserData() is Character && point.Shape2.GetBody().GetUserData() is Platform ||
                point.Shape1.GetBody().GetUserData() is Platform && point.Shape2.GetBody().GetUserData() is Character)
            {
                Character character;
                Platform platform;
                if (point.Shape1.GetBody().GetUserData() is Character)
                {
                    character = point.Shape1.GetBody().GetUserData() as Character;
                    platform = point.Shape2.GetBody().GetUserData() as Platform;
                    character.MyPlatform = platform;
                }
                else
                {
                    character = point.Shape2.GetBody().GetUserData() as Character;
                    platform = point.Shape1.GetBody().GetUserData() as Platform;
                    character.MyPlatform = platform;
                }
                // Landing settles into Still once its animation has played out, and YellowJump is
                // refreshed from the platform colour on each step of the contact.
                if (character.CharacterState == Character.characterState.Landing && character.getAnimation().Over)
                {
                    character.CharacterState = Character.characterState.Still;
                }

                if (platform.Color == GameObj.objectColor.Yellow)
                {
                    character.YellowJump = true;
                }
                else
                {
                    character.YellowJump = false;
                }
            }
            if (point.Shape1.GetBody().GetUserData() is Character && point.Shape2.GetBody().GetUserData() is Bucket || point.Shape1.GetBody().GetUserData() is Bucket && point.Shape2.GetBody().GetUserData() is Character)
            {
                Character character;
                Bucket bucket;

                if (point.Shape1.GetBody().GetUserData() is Character)
                {
                    character = point.Shape1.GetBody().GetUserData() as Character;
                    bucket = point.Shape2.GetBody().GetUserData() as Bucket;
                }
                else
                {
                    character = point.Shape2.GetBody().GetUserData() as Character;
                    bucket = point.Shape1.GetBody().GetUserData() as Bucket;
                }

                // Standing on a bucket counts as being on a platform when isWithinPlat passes.
                if (isWithinPlat(character, bucket))
                {
                    character.IsOnPlatform = true;
                }
            }
        }

        ///////////////////////////////////////////////
        //Event that ends
        //////////////////////////////////////////////////
        public static void Remove(ContactPoint point)
        {
            // Ending a character–platform point undoes Add: TouchedCount drops by one, and
            // IsOnPlatform and MyPlatform are cleared. Persist sets MyPlatform again on the next
            // step while another platform point lasts.
            if (point.Shape1.GetBody().GetUserData() is Character && point.Shape2.GetBody().GetUserData() is Platform ||
                point.Shape1.GetBody().GetUserData() is Platform && point.Shape2.GetBody().GetUserData() is Character)
            {
                Character c;
                if (point.Shape1.GetBody().GetUserData() is Character)
                {
                    c = point.Shape1.GetBody().GetUserData() as Character;
                }
                else
                {
                    c = point.Shape2.GetBody().GetUserData() as Character;
                }

                --c.TouchedCount;
                c.IsOnPlatform = false;

                c.MyPlatform = null;
            }

            if (point.Shape1.GetBody().GetUserData() is Character && point.Shape2.GetBody().GetUserData() is Bucket || point.Shape1.GetBody().GetUserData() is Bucket && point.Shape2.GetBody().GetUserData() is Character)
            {
                Character character;
                Bucket bucket;

                if (point.Shape1.GetBody().GetUserData() is Character)
                {
                    character = point.Shape1.GetBody().GetUserData() as Character;
                    bucket = point.Shape2.GetBody().GetUserData() as Bucket;
                }
                else
                {
                    character = point.Shape2.GetBody().GetUserData() as Character;
                    bucket = point.Shape1.GetBody().GetUserData() as Bucket;
                }

                // Leaving a bucket clears IsOnPlatform and MyBucket.
                character.IsOnPlatform = false;
                character.MyBucket = null;
            }
        }
    }
}
