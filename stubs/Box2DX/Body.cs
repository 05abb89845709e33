// Stand-in for the Box2DX library, which no package registry serves. Written for this project
// from the game's own calls; it is not Box2DX's code and only covers what the game uses.

using System.Collections.Generic;
using Box2DX.Collision;
using Box2DX.Common;

namespace Box2DX.Dynamics
{
    /// <summary>Where a new body is placed.</summary>
    public class BodyDef
    {
        public Vec2 Position;
        public float Angle;
        public bool FixedRotation;
    }

    /// <summary>
    /// A rigid body without rotational dynamics: the angle only changes through SetXForm. A body
    /// with zero mass is static: it never moves and collisions do not push it.
    /// </summary>
    public class Body
    {
        internal World World;
        internal readonly List<Shape> Shapes = new List<Shape>();
        internal readonly bool FixedRotation;
        internal bool Sleeping;
        // Set by the world each step: inside the world bounds, and not held by a joint.
        internal bool Active = true;
        internal bool Pinned;

        private Vec2 position;
        private float angle;
        private Vec2 velocity;
        private Vec2 force;
        private float mass;
        private float invMass;
        private Vec2 localCenter;
        private object userData;

        internal Body(World world, BodyDef def)
        {
            World = world;
            position = def.Position;
            angle = def.Angle;
            FixedRotation = def.FixedRotation;
        }

        /// <summary>Adds a polygon given in body coordinates. Call SetMassFromShapes afterwards.</summary>
        public Shape CreateShape(ShapeDef def)
        {
            PolygonDef polygon = def as PolygonDef;
            if (polygon == null)
            {
                throw new System.ArgumentException("Only polygon shapes are supported.");
            }
            Shape shape = new Shape(this, polygon);
            Shapes.Add(shape);
            shape.Sync();
            return shape;
        }

        /// <summary>Mass is density times area over all shapes; zero mass makes the body static.</summary>
        public void SetMassFromShapes()
        {
            float total = 0, cx = 0, cy = 0;
            foreach (Shape shape in Shapes)
            {
                shape.ComputeArea(out float area, out Vec2 centroid);
                float m = shape.Density * area;
                total += m;
                cx += centroid.X * m;
                cy += centroid.Y * m;
            }
            mass = total;
            if (mass > 0)
            {
                invMass = 1 / mass;
                localCenter = new Vec2(cx / mass, cy / mass);
            }
            else
            {
                invMass = 0;
                localCenter = new Vec2(0, 0);
                velocity = new Vec2(0, 0);
            }
        }

        public void SetUserData(object data)
        {
            userData = data;
        }

        public object GetUserData()
        {
            return userData;
        }

        public Vec2 GetPosition()
        {
            return position;
        }

        public float GetAngle()
        {
            return angle;
        }

        /// <summary>Moves the body to position and angle at once; velocity is kept.</summary>
        public void SetXForm(Vec2 position, float angle)
        {
            this.position = position;
            this.angle = angle;
            Sync();
        }

        public Vec2 GetLinearVelocity()
        {
            return velocity;
        }

        /// <summary>Ignored on a static body. A nonzero velocity wakes a sleeping body.</summary>
        public void SetLinearVelocity(Vec2 v)
        {
            if (!IsDynamic())
            {
                return;
            }
            velocity = v;
            if (v.X != 0 || v.Y != 0)
            {
                Sleeping = false;
            }
        }

        /// <summary>Adds a force for the next step only. The point is ignored (no rotation).</summary>
        public void ApplyForce(Vec2 force, Vec2 point)
        {
            if (!IsDynamic())
            {
                return;
            }
            this.force = this.force + force;
            Sleeping = false;
        }

        /// <summary>Changes the velocity at once by impulse / mass. The point is ignored.</summary>
        public void ApplyImpulse(Vec2 impulse, Vec2 point)
        {
            if (!IsDynamic())
            {
                return;
            }
            velocity = velocity + Vec2.Scale(impulse, invMass);
            Sleeping = false;
        }

        /// <summary>Stops the body until WakeUp, a force, an impulse or a new velocity.</summary>
        public void PutToSleep()
        {
            Sleeping = true;
            velocity = new Vec2(0, 0);
            force = new Vec2(0, 0);
        }

        public void WakeUp()
        {
            Sleeping = false;
        }

        public bool IsDynamic()
        {
            return mass > 0;
        }

        public float GetMass()
        {
            return mass;
        }

        /// <summary>The centre of mass in body coordinates.</summary>
        public Vec2 GetLocalCenter()
        {
            return localCenter;
        }

        /// <summary>Inverse mass as collisions see it: zero for bodies that must not be pushed.</summary>
        internal float CollisionInvMass
        {
            get { return Sleeping || Pinned ? 0 : invMass; }
        }

        /// <summary>Gravity and the accumulated force into velocity, velocity into position.</summary>
        internal void Integrate(Vec2 gravity, float dt)
        {
            if (IsDynamic() && !Sleeping && Active)
            {
                Vec2 acceleration = gravity + Vec2.Scale(force, invMass);
                velocity = velocity + Vec2.Scale(acceleration, dt);
                position = position + Vec2.Scale(velocity, dt);
                Sync();
            }
            force = new Vec2(0, 0);
        }

        internal void MoveBy(Vec2 delta)
        {
            position = position + delta;
            Sync();
        }

        /// <summary>Sets the velocity without the static/wake rules, for the solver.</summary>
        internal void SetVelocityRaw(Vec2 v)
        {
            velocity = v;
        }

        internal void Sync()
        {
            foreach (Shape shape in Shapes)
            {
                shape.Sync();
            }
        }
    }
}
