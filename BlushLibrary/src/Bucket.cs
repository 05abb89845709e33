/*
 * Models the player's bucket as a GameObj whose body is built from three Box2D boxes, a wide slab
 * and two thin full-height walls. The boxes go into the inherited shapes list and take effect only
 * when addToWorld creates the body. Drawing uses a shared back layer plus a front picked by color
 * through getAnimation. SplashAnim pushes one-off splash animations onto a queue exposed through
 * SplashAnimations. The BucketState setter keeps the last state in prevState. The parent platform
 * is held both as a serializable id and as a runtime reference that the serializers skip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Box2DX.Common;
using Box2DX.Collision;
using System.Xml.Serialization;

namespace BlushLibrary
{

    // The bucket is the character the player controls for the game
    public class Bucket : GameObj
    {
        public enum bucketState { Splashing, Still };

        /// <summary>
        /// Serializable id of the supporting platform; the matching object reference lives in
        /// parentPlatform, which is excluded from serialization.
        /// </summary>
        private int parentPlatformId;
        private Platform parentPlatform = null;
        
        // ANIMATION STUFF
        private bucketState state;
        private bucketState prevState;
        /// <summary>
        /// Pending splash animations; each SplashAnim call adds one, and nothing in this class
        /// removes them.
        /// </summary>
        private Queue<Animation> splashAnims;
        private Animation bucketBack;
        private int[] array = { 1 };
        private int[] splashArray = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        /// <summary>
        /// Shared offset for every bucket animation; the splash offset adds (0, -0.68) to it,
        /// giving (0.25, -0.93).
        /// </summary>
        private Vector2 offset = new Vector2(0.25f, -0.25f);
        private Vector2 splashOffset;

        public Bucket()
        {
            this.type = objectType.Bucket;
            this.setGravEffect(true);
            this.density = Content.bucketDensity;
            this.friction = Content.bucketFriction;
            this.restitution = Content.bucketRestitution;
            this.state = bucketState.Still;
            this.prevState = bucketState.Still;
            // loadAnimation must run before bucketBack is read, since index 0 of its list is the
            // back layer; addShapes comes last because it copies the density, friction and
            // restitution set above.
            this.animations = loadAnimation();
            this.bucketBack = this.animations[0];
            this.splashAnims = new Queue<Animation>();
            this.splashOffset = new Vector2(0f, -0.68f) + offset;
            addShapes();
        }

        //Adds the shape of the bucket
        private void addShapes()
        {
            // Height is trimmed to 93% of the scaled content height, and every box below is sized
            // from these two values.
            this.width = Content.bucketWidth * Level.scale;
            this.height = Content.bucketHeight * Level.scale * 0.93f;

            float w = this.width / 2;

            // Bottom slab has half-extents 0.375w by h/5 centred at y = 0.3h, so it spans 0.1h to
            // 0.5h and ends flush with the walls at h/2; for w = h = 10 it covers x -3.75..3.75, y
            // 1..5.
            float bHalfW = this.width * 0.375f;
            float bHalfH = this.height / 5;
            Vector2 relPos = new Vector2(0.0f, this.height * 0.3f);
            
            PolygonDef bottomShape = new PolygonDef();
            bottomShape.SetAsBox(bHalfW, bHalfH, Utils.Convert(relPos), 0);
            bottomShape.Density = this.density;
            bottomShape.Friction = this.friction;
            bottomShape.Restitution = this.restitution;
            this.shapes.Add(bottomShape);
            // Only the slab carries the bucket as user data; the two walls have none set.
            bottomShape.UserData = this;

            // Walls are 0.02w thick and the full height h, centred at x = ±w/2, so with w = 10
            // they sit at x = ±5 and span y -5..5, leaving the side between their tops open.
            float rectHalfW = this.width * 0.01f;
            float rectHalfH = this.height / 2;
            Vector2 leftRelPos = new Vector2((-1.0f) * w, 0.0f);
            
            PolygonDef leftSidePart = new PolygonDef();
            leftSidePart.SetAsBox(rectHalfW, rectHalfH, Utils.Convert(leftRelPos), 0);
            leftSidePart.Density = this.density;
            leftSidePart.Friction = this.friction;
            leftSidePart.Restitution = this.restitution;
            this.shapes.Add(leftSidePart);

            Vector2 rightRelPos = new Vector2(w, 0.0f);
            PolygonDef rightSidePart = new PolygonDef();
            rightSidePart.SetAsBox(rectHalfW, rectHalfH, Utils.Convert(rightRelPos), 0);
            rightSidePart.Density = this.density;
            rightSidePart.Friction = this.friction;
            rightSidePart.Restitution = this.restitution;
            this.shapes.Add(rightSidePart);
        }
        
        // Gets and sets the ID of the platform that the bucket is 
        // currently sitting on
        public int ParentPlatformId
        {
            get { return this.parentPlatformId; }
            set { this.parentPlatformId = value; }
        }

        // Clones another instance of bucket
        public override GameObj clone()
        {
            // new Bucket() rebuilds shapes and animations from Content, and only position, color
            // and both parent-platform fields are copied, so state, queued splashes and velocity
            // start fresh and the copy has no body until addToWorld.
            Bucket copy = new Bucket();
            copy.Position = this.Position;
            copy.Color = this.Color;
            copy.ParentPlatformId = this.ParentPlatformId;
            copy.ParentPlat = this.ParentPlat;
            return copy;
        }

        // handles the animation if the bucket hits a glob - makes a queued splash animation
        public void SplashAnim()
        {
            // Only red, blue and yellow enqueue a splash; any other color leaves the queue
            // unchanged.
            this.splashOffset = new Vector2(0f, -0.68f) + offset;
            switch (this.Color)
            {
                //White bucket cannot hit glob!
                case objectColor.Red:
                    splashAnims.Enqueue(new Animation(Content.redBucketSplash, splashArray, 1f, true, 0.399f, splashOffset, 4));                    
                    break;
                case objectColor.Blue:
                    splashAnims.Enqueue(new Animation(Content.blueBucketSplash, splashArray, 1f, true, 0.399f, splashOffset, 4));
                    break;
                case objectColor.Yellow:
                    splashAnims.Enqueue(new Animation(Content.yellowBucketSplash, splashArray, 1f, true, 0.399f, splashOffset, 4));
                    break;
            }
        }

        // gets the current animation based off the color
        public override Animation getAnimation() {
            // Indexes follow loadAnimation's order (0 back, 1 red, 2 blue, 3 yellow); any other
            // color falls back to the back layer.
            Animation anim = this.animations.ElementAt(0);
            switch (this.Color)
            {
                case objectColor.Red:
                    anim = this.animations[1];
                    break;
                case objectColor.Blue:
                    anim = this.animations[2];
                    break;
                case objectColor.Yellow:
                    anim = this.animations[3];
                    break;
            }
            return anim;
        }

        // Loads the animation based off the color of the bucket
        public List<Animation> loadAnimation() {
            List<Animation> animationCollection = new List<Animation>();
            // Each call builds a new list, and the local bucketBack shadows the field; the back
            // passes 0.7 where the fronts pass 0.4, the slot Minion fills with its layer value.
            Animation bucketBack = new Animation(Content.bucketBackTex, array, 1, false, 0.7f, offset);
            animationCollection.Add(bucketBack);
            Animation redBucketFront = new Animation(Content.redBucketFrontTex, array, 1, false, 0.4f, offset);
            animationCollection.Add(redBucketFront);
            Animation blueBucketFront = new Animation(Content.blueBucketFrontTex, array, 1, false, 0.4f, offset);
            animationCollection.Add(blueBucketFront);
            Animation yellowBucketFront = new Animation(Content.yellowBucketFrontTex, array, 1, false, 0.4f, offset);
            animationCollection.Add(yellowBucketFront);
            return animationCollection;
        }

        // Gets the state of the current bucket animationState
        public bucketState cloneState()
        {
            return this.state;
        }

        [XmlIgnore, ContentSerializerIgnore]
        public bucketState BucketState
        {
            get { return this.state; }
            set
            {
                // prevState is overwritten on every set, even with an unchanged value: setting
                // Still twice after Splashing leaves prevState as Still.
                prevState = this.state;
                this.state = value;           
            }
        }

        [ContentSerializerIgnore, XmlIgnore]
        public bucketState PrevState
        {
            get { return this.prevState; }
            set { this.prevState = value; }
        }

        [XmlIgnore, ContentSerializerIgnore]
        public Animation BucketBack
        {
            get { return this.bucketBack; }
        }

        [XmlIgnore, ContentSerializerIgnore]
        public Queue<Animation> SplashAnimations
        {
            get { return this.splashAnims; }
        }

        [XmlIgnore, ContentSerializerIgnore]
        public List<Animation> Animations
        {
            get { return this.animations; }
        }

        [XmlIgnore, ContentSerializerIgnore]
        public Platform ParentPlat
        {
            get { return this.parentPlatform; }
            set { this.parentPlatform = value; }
        }
    }
}
