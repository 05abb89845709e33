/*
 * Implements a patrolling enemy as a GameObj with one fixed four-vertex box and eight
 * color-specific animations. Each call to moveKnownDirection checks the minion against its parent
 * platform's edges. When it passes one, the minion flips direction and sprite facing and plays a
 * sound. It then sets its velocity relative to the platform's. That method needs parentPlatform
 * set through ParentPlatform and both Box2D bodies created by addToWorld first. The platform is
 * kept both as a serialized id and as a runtime reference that the serializers skip.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Xna.Framework;
using Box2DX.Collision;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using System.Xml.Serialization;
using Box2DX.Common;

namespace BlushLibrary
{
    //A minion is an enemy in the game that just patrols a platform
    public class Minion : GameObj
    {
        /// <summary>
        /// Horizontal patrol speed in Box2D velocity units, added on top of the parent platform's
        /// velocity.
        /// </summary>
        private static float MINION_SPEED = 10.0f;
        public enum minionState { Wandering, Still};

        private minionState state;
        private int direction = 1; //1 is right, -1 is left
        private float layer = 0.5f; // 0.5 is less than platform because need to be ontop of plat
        private Platform parentPlatform;
        private int parentPlatformId;
        private int coolDown;
        public static int coolDownDuration = 10;
       
        /// <summary>
        /// Chains to the parameterless constructor for type, size, animations and shapes; home is
        /// not stored, so ParentPlatform must still be assigned before moveKnownDirection.
        /// </summary>
        public Minion(Vector2 pos, objectColor color, Platform home) : this()
        {
            this.type = objectType.Minion;
            this.Position = pos;
            this.Color = color;
        }

        public Minion()
        {
            this.type = objectType.Minion;
            this.width = Content.minionWidth * Level.scale;
            this.height = Content.minionHeight * Level.scale;
            this.density = Content.minionDensity;
            this.friction = Content.minionFriction;
            this.restitution = Content.minionRestitution;
            this.state = minionState.Wandering;
            // Starting facing matches direction 1, the same effect moveKnownDirection sets when it
            // turns right.
            this.DrawEffect = SpriteEffects.FlipHorizontally;
            this.animations = this.loadAnimation();
            addShapes();
        }

        private void addShapes()
        {
            // Vertices run counter-clockwise, as Box2D polygons require, spanning x -3..3 and y
            // -4.5..0.75; they are fixed and do not use the width and height computed in the
            // constructor.
            PolygonDef boundingBox = new PolygonDef();
            boundingBox.VertexCount = 4;
            boundingBox.Vertices[0] = Utils.Convert(new Vector2(3.00f, 0.75f));
            boundingBox.Vertices[1] = Utils.Convert(new Vector2(-3.00f, 0.75f));
            boundingBox.Vertices[2] = Utils.Convert(new Vector2(-3.00f, -4.5f));
            boundingBox.Vertices[3] = Utils.Convert(new Vector2(3.00f, -4.5f));
            boundingBox.Density = density;
            boundingBox.Friction = friction;
            boundingBox.Restitution = restitution;
            shapes.Add(boundingBox);
        }
        //Used in update to move a known direction given to the minion - helps bounce back and forth
        public void moveKnownDirection()
        {
            // Flips only when past an edge and still heading outward, so a minion left outside
            // after turning does not flip back each call: with the platform centred at x = 20 and
            // 10 wide, a minion at 25.5 moving right turns, but at 25.3 moving left it does not.
            if ((Position.X > parentPlatform.Position.X + parentPlatform.getW()/2 && direction == 1) || Position.X < parentPlatform.Position.X - parentPlatform.getW()/2 && direction == -1)
            {
                direction *= -1;
                if (direction == 1)
                {
                    DrawEffect = SpriteEffects.FlipHorizontally;
                }
                else
                {
                    DrawEffect = SpriteEffects.None;
                }
                //play sound effect when it switches directions
                Content.minionTurnSE.Play();
            }
            // Replaces the whole velocity, vertical part included, with the platform's velocity
            // plus the patrol speed: a platform moving at (2, 0) with direction -1 gives (-8, 0).
            Vec2 vel = Utils.Convert(new Vector2(MINION_SPEED * direction, 0)) + this.parentPlatform.Body.GetLinearVelocity();
            this.Body.SetLinearVelocity(vel);
        }

        //This returns the current animation based of the tint color the minion has
        public override Animation getAnimation()
        {
            // Indexes follow loadAnimation's order; White, Black and any other unlisted color use
            // the white animation at 0.
            Animation anim = animations[0];

            switch (Color)
            {
                case objectColor.Red:
                    anim = animations[1];
                    break;
                case objectColor.Blue:
                    anim = animations[2];
                    break;
                case objectColor.Yellow:
                    anim = animations[3];
                    break;
                case objectColor.Green:
                    anim = animations[4];
                    break;
                case objectColor.Orange:
                    anim = animations[5];
                    break;
                case objectColor.Purple:
                    anim = animations[6];
                    break;
                case objectColor.Brown:
                    anim = animations[7];
                    break;
                default:
                    anim = animations[0];
                    break;
            }
            return anim;
        }

        //This loads all the animation dependent on the color the minion has
        public List<Animation> loadAnimation()
        {
            List<Animation> animationCollection = new List<Animation>();
            // Eight entries of 1, shown at 0.65 at an arrayScale of four. Every colour uses the same
            // timing.
            int[] framesArray = { 1, 1, 1, 1, 1, 1, 1, 1 };
            Vector2 offset = new Vector2(0.0f, 0.0f);
            int arrayScale = 4;
            // List order defines the indexes getAnimation picks from, so both must change
            // together.
            Animation white = new Animation(Content.whiteMinionTex, framesArray, 0.65f, false, layer, offset, arrayScale);
            animationCollection.Add(white);
            Animation red = new Animation(Content.redMinionTex, framesArray, 0.65f, false, layer, offset, arrayScale);
            animationCollection.Add(red);
            Animation blue = new Animation(Content.blueMinionTex, framesArray, 0.65f, false, layer, offset, arrayScale);
            animationCollection.Add(blue);
            Animation yellow = new Animation(Content.yellowMinionTex, framesArray, 0.65f, false, layer, offset, arrayScale);
            animationCollection.Add(yellow);
            Animation green = new Animation(Content.greenMinionTex, framesArray, 0.65f, false, layer, offset, arrayScale);
            animationCollection.Add(green);
            Animation orange = new Animation(Content.orangeMinionTex, framesArray, 0.65f, false, layer, offset, arrayScale);
            animationCollection.Add(orange);
            Animation purple = new Animation(Content.purpleMinionTex, framesArray, 0.65f, false, layer, offset, arrayScale);
            animationCollection.Add(purple);
            Animation brown = new Animation(Content.brownMinionTex, framesArray, 0.65f, false, layer, offset, arrayScale);
            animationCollection.Add(brown);
            return animationCollection;
        }

        //Makes a clone of a minion instance
        public override GameObj clone()
        {
            // Copies position, color, parent id and direction; the platform reference, cool-down,
            // state and facing come from the constructor, so facing starts as FlipHorizontally
            // even when direction is -1.
            Minion copy = new Minion();
            copy.Position = this.Position;
            copy.Color = this.Color;
            copy.parentPlatformId = this.parentPlatformId;
            copy.direction = this.direction;
            
            return copy;
        }

        // SERIALIZER STUFFS

        public int ParentPlatformId
        {
          get { return this.parentPlatformId; }
          set { this.parentPlatformId = value; }
        }
        /// <summary>
        /// The runtime-only fields below are excluded from XML and content serialization;
        /// ParentPlatformId is the serialized link to the platform.
        /// </summary>
        [ContentSerializerIgnore, XmlIgnore]
        public Platform ParentPlatform
        {
            get { return this.parentPlatform; }
            set {  this.parentPlatform = value; }
        }
        [ContentSerializerIgnore, XmlIgnore]
        public int Direction
        {
            get { return this.direction; }
            set { this.direction = value; }
        }
        [ContentSerializerIgnore, XmlIgnore]
        public int BlendCoolDown
        {
            get { return this.coolDown; }
            set { this.coolDown = value; }
        }
    }
}
