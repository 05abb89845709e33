using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Box2DX.Dynamics;
using Microsoft.Xna.Framework;
using Box2DX.Collision;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Box2DX.Common;
using System.Xml.Serialization;
using Box2DX.Dynamics.Controllers;

namespace BlushLibrary
{
    /// <summary>
    /// Base for every physics-backed game object. Until addToWorld runs there is no Body, so
    /// position and angle live in bodyDef; afterwards they are read from and written to the Box2D
    /// body.
    /// </summary>
    public abstract class GameObj
    {
        protected World world;
        private Body body;
        private BodyDef bodyDef;
        private Boolean gravEffect = true;
        protected float width;
        protected float height;
        protected float density;
        protected float friction;
        protected float restitution;
        private Vector2 vel = new Vector2();
        protected List<ShapeDef> shapes = new List<ShapeDef>();
        protected objectType type;
        protected objectColor color;
        private SpriteEffects drawEffect;
        protected List<Animation> animations;
        private Boolean isDead;
        protected List<Controller> controllers = new List<Controller>();

        public GameObj()
        {
            drawEffect = SpriteEffects.None;
            isDead = false;
            bodyDef = new BodyDef();
            // Fixed rotation stops Box2D from tipping the body over on collisions.
            bodyDef.FixedRotation = true; // Default is fixed rotation; Specific instantiations can choose to turn FixedRotation off if they need to
        }

        // The type of world the GameObj is inhabiting
        [ContentSerializerIgnore, XmlIgnore]
        public World World
        {
            get { return world; }
            set { world = value; }
        }

        // The body of the GameObj within the world in box2d
        [XmlIgnore, ContentSerializerIgnore]
        public Body Body
        {
            get { return body; }
        }

        // Determines if the GameObj is dead or not (marked for removal)
        [ContentSerializerIgnore, XmlIgnore]
        public Boolean IsDead
        {
            get { return isDead; }
            set { isDead = value; }
        }

        //Hold the velocity of the gameboj
        [XmlIgnore, ContentSerializerIgnore]
        public Vector2 Velocity
        {
            get 
            {
                if (body == null)
                {
                    return vel;
                }
                else
                {
                    return Utils.Convert(body.GetLinearVelocity());
                }
            }
            set
            {
                vel = value;
                if (body != null)
                    body.SetLinearVelocity(Utils.Convert(value));
            }
        }

        //Holds the angle of the gameObject
        [XmlIgnore, ContentSerializerIgnore]
        public float Angle
        {
            get
            {
                if (body == null)
                {
                    return bodyDef.Angle;
                }
                else
                {
                    return body.GetAngle();
                }
            }
            set
            {
                setTransform(Position, value);
            }
        }

        // The sprite effect (flipping) used when drawing the GameObj
        [ContentSerializerIgnore, XmlIgnore]
        public SpriteEffects DrawEffect
        {
            get { return drawEffect; }
            set { drawEffect = value; }
        }

        // Holds the current position of the game object (in the form of a vector)
        [XmlIgnore, ContentSerializerIgnore]
        public Vector2 Position {
            // Before addToWorld the value comes from bodyDef; after it, from the live body.
            get
            {
                if (body == null)
                {
                    return Utils.Convert(bodyDef.Position);
                }
                else
                {
                    return Utils.Convert(body.GetPosition());
                }
            }
            set
            {
                // A vertical platform is turned a quarter turn (PI/2) before it is placed, so it
                // is stored as a horizontal box rotated upright.
                if (this is Platform)
                {
                    Platform currentPlat = this as Platform;
                    if (currentPlat.Vertical)
                    {
                        Angle = (float) (Math.PI / 2);
                    }
                }
                setTransform(value, Angle);
            }
        }

        // Used when constructing GameObj to place it in specific spot of the screen
        // in pixels
        public Vector2 PixelPosition
        {
            get { return (Position / Level.scale); }
            set { Position = value * Level.scale; }
        }

        // Returns the color of the GameObj (enum)
        public objectColor Color
        {
            get { return color; }
            // Purple and Blue platforms get the moving-platform density, and their shapes are
            // rebuilt so the new density takes effect. The cast only runs when type is Platform.
            set {
                color = value;
                if (color == objectColor.Purple || color == objectColor.Blue)
                {
                    if (type == objectType.Platform)
                    {
                        density = Content.movingPlatformDensity;
                        Platform currentPlat = (Platform)this;
                        currentPlat.resetShapes();
                    }
                }
            }
        }

        public void setGravEffect(bool b)
        {
            gravEffect = b;
        }

        public bool getGravEffect()
        {
            return gravEffect;
        }

        // Adds the object to the world in box2d
        public void addToWorld()
        {
            // Shapes and controllers must be added before this call. Shapes added later are not
            // attached to the body.
            body = world.CreateBody(bodyDef);
            foreach (ShapeDef shapedef in shapes)
            {
                body.CreateShape(shapedef);
            }
            // Mass has to be computed after all shapes exist, or the body keeps a zero mass.
            body.SetMassFromShapes();
            body.SetLinearVelocity(Utils.Convert(vel));
            // The user data points back to this object, so contact handlers can recover the
            // GameObj from a Box2D body.
            body.SetUserData(this);

            foreach (Controller c in controllers)
            {
                c.AddBody(body);
                world.AddController(c);
            }
        }

        // Removes the object from the Box2d environment
        public void removeFromWorld()
        {
            // The Body reference is kept after this call, so it must not be used once the body is
            // destroyed.
            this.world.DestroyBody(this.body);
        }

        // Mark a gameobject for it's eventual death
        public void die()
        {
            this.isDead = true;
        }

        // Gets the type of the object (platform, bucket, etc.,)
        // mostly used for collisions
        public objectType getType()
        {
            return type;
        }

        // Returns a List of the shapes that this GameObject is made of
        // used to build the game level from an xml file where all the gameobjects are
        // accounted for
        public List<ShapeDef> getShapes()
        {
            return shapes;
        }

        // Gets the body of the object (workes exactly the same as Body)
        public Body getBody()
        {
            return body;
        }

        // Returns the width of an object
        public float getW()
        {
            return width;
        }

        // returns the height of an object
        public float getH()
        {
            return height;
        }

        // Sets the width of an object
        public void setW(float f)
        {
            this.width = f;
        }

        // sets the height of an object
        public void setH(float f)
        {
            this.height = f;
        }

        /// <summary>
        /// Only valid on a Platform, because the cast throws otherwise. Setting PlatformSize to
        /// itself reruns its setter.
        /// </summary>
        public void replacePlatBodySize()
        {
            Platform currentPlat = ((Platform)this);
            currentPlat.PlatformSize = currentPlat.PlatformSize;
        }

        /// <summary>
        /// Before the body exists, the transform goes into bodyDef so that CreateBody picks it up.
        /// </summary>
        private void setTransform(Vector2 position, float rotation)
        {
            if (body == null)
            {
                bodyDef.Position = Utils.Convert(position);
                bodyDef.Angle = rotation;
            }
            else
            {
                body.SetXForm(Utils.Convert(position), rotation);
            }
        }


        //An enum for all of the objects that the user can place down
        public enum objectType { Platform, Character, Minion, Glob, Bucket, Token, Sign};
        //An enum for all of the colors that gameobjects can be
        public enum objectColor {White, Brown, Blue, Red, Yellow, Green, Purple, Orange, Black};

        //This was used for debug mode - recoloring the buildable platforms
        public static Microsoft.Xna.Framework.Color getMicrosoftColor(GameObj o)
        {
            switch (o.Color)
            {
                case GameObj.objectColor.White:
                    return Microsoft.Xna.Framework.Color.White;
                case GameObj.objectColor.Brown:
                    return Microsoft.Xna.Framework.Color.Brown;
                case GameObj.objectColor.Red:
                    return Microsoft.Xna.Framework.Color.Red;
                case GameObj.objectColor.Blue:
                    return Microsoft.Xna.Framework.Color.Blue;
                case GameObj.objectColor.Yellow:
                    return Microsoft.Xna.Framework.Color.Yellow;
                case GameObj.objectColor.Green:
                    return Microsoft.Xna.Framework.Color.Green;
                case GameObj.objectColor.Orange:
                    return Microsoft.Xna.Framework.Color.Orange;
                case GameObj.objectColor.Purple:
                    return Microsoft.Xna.Framework.Color.Purple;
                default:
                    return Microsoft.Xna.Framework.Color.Black;
            }
        }
        public abstract GameObj clone();
        public abstract Animation getAnimation();
    }
}
