// Stand-in for the Box2DX library, which no package registry serves. Written for this project
// from the game's own calls; it is not Box2DX's code and only covers what the game uses.

using System;
using System.Collections.Generic;
using Box2DX.Collision;
using Box2DX.Common;
using Box2DX.Dynamics.Controllers;

namespace Box2DX.Dynamics
{
    /// <summary>
    /// Holds the bodies and advances them. Each Step: gravity and forces move the awake dynamic
    /// bodies, joints pull their bodies back into place, overlapping solid shapes are pushed apart
    /// (no bounce, no friction), and the contact listener hears which shape pairs touch.
    /// </summary>
    public class World
    {
        private readonly AABB bounds;
        private readonly List<Body> bodies = new List<Body>();
        private readonly List<Joint> joints = new List<Joint>();
        private readonly List<Controller> controllers = new List<Controller>();
        private Dictionary<(Shape, Shape), ContactPoint> contacts = new Dictionary<(Shape, Shape), ContactPoint>();
        private ContactListener listener;

        /// <summary>
        /// Bodies whose origin leaves worldBounds stop being simulated. doSleep is accepted but
        /// bodies only sleep through Body.PutToSleep.
        /// </summary>
        public World(AABB worldBounds, Vec2 gravity, bool doSleep)
        {
            bounds = worldBounds;
            Gravity = gravity;
        }

        /// <summary>Acceleration applied to every awake dynamic body; may change at any time.</summary>
        public Vec2 Gravity { get; set; }

        public Body CreateBody(BodyDef def)
        {
            Body body = new Body(this, def);
            bodies.Add(body);
            return body;
        }

        /// <summary>Removes the body with its joints; its open contacts get Remove.</summary>
        public void DestroyBody(Body body)
        {
            if (body == null || body.World != this)
            {
                return;
            }
            joints.RemoveAll(j => j.Body1 == body || j.Body2 == body);
            foreach (Controller controller in controllers)
            {
                controller.Bodies.Remove(body);
            }
            bodies.Remove(body);
            body.World = null;

            List<ContactPoint> ended = new List<ContactPoint>();
            foreach (ContactPoint point in contacts.Values)
            {
                if (point.Shape1.Body == body || point.Shape2.Body == body)
                {
                    ended.Add(point);
                }
            }
            foreach (ContactPoint point in ended)
            {
                contacts.Remove((point.Shape1, point.Shape2));
            }
            foreach (ContactPoint point in ended)
            {
                if (listener != null && point.Reported)
                {
                    listener.Remove(point);
                }
            }
        }

        /// <summary>Pins Body1 to Body2 where they are now; collisions between them are ignored.</summary>
        public void CreateJoint(RevoluteJointDef def)
        {
            if (def.Body1 == null || def.Body2 == null)
            {
                throw new ArgumentException("A joint needs two bodies.");
            }
            if (def.Body1.World == this && def.Body2.World == this)
            {
                joints.Add(new Joint(def));
            }
        }

        public void SetContactListener(ContactListener listener)
        {
            this.listener = listener;
        }

        public void AddController(Controller controller)
        {
            if (!controllers.Contains(controller))
            {
                controllers.Add(controller);
            }
        }

        /// <summary>
        /// Advances by dt seconds. positionIterations passes push overlapping shapes apart;
        /// velocityIterations is accepted for compatibility.
        /// </summary>
        public void Step(float dt, int velocityIterations, int positionIterations)
        {
            foreach (Body body in bodies)
            {
                body.Active = bounds.Contains(body.GetPosition());
                body.Pinned = false;
            }
            foreach (Joint joint in joints)
            {
                joint.Body1.Pinned = true;
            }

            foreach (Body body in bodies)
            {
                body.Integrate(Gravity, dt);
            }
            EnforceJoints();
            for (int i = 0; i < Math.Max(1, positionIterations); i++)
            {
                if (!SolveCollisions())
                {
                    break;
                }
            }
            EnforceJoints();
            UpdateContacts();
        }

        private void EnforceJoints()
        {
            foreach (Joint joint in joints)
            {
                joint.Enforce();
            }
        }

        private bool Joined(Body a, Body b)
        {
            foreach (Joint joint in joints)
            {
                if (joint.Body1 == a && joint.Body2 == b || joint.Body1 == b && joint.Body2 == a)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// One pass over all overlapping solid shape pairs: each is pushed apart along the axis of
        /// least overlap, split by inverse mass, and loses the velocity that closes the gap.
        /// Returns whether anything was pushed.
        /// </summary>
        private bool SolveCollisions()
        {
            bool pushed = false;
            for (int i = 0; i < bodies.Count; i++)
            {
                Body a = bodies[i];
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    Body b = bodies[j];
                    float invA = a.CollisionInvMass;
                    float invB = b.CollisionInvMass;
                    if (invA + invB == 0 || !a.Active || !b.Active || Joined(a, b))
                    {
                        continue;
                    }
                    foreach (Shape sa in a.Shapes)
                    {
                        foreach (Shape sb in b.Shapes)
                        {
                            if (sa.IsSensor || sb.IsSensor || !Shape.BoxesNear(sa, sb, 0))
                            {
                                continue;
                            }
                            float depth = Shape.Overlap(sa, sb, out Vec2 n);
                            if (depth <= 1e-5f)
                            {
                                continue;
                            }
                            float total = invA + invB;
                            a.MoveBy(Vec2.Scale(n, -depth * invA / total));
                            b.MoveBy(Vec2.Scale(n, depth * invB / total));

                            float closing = Vec2.Dot(Vec2.Sub(b.GetLinearVelocity(), a.GetLinearVelocity()), n);
                            if (closing < 0)
                            {
                                float impulse = -closing / total;
                                a.SetVelocityRaw(a.GetLinearVelocity() + Vec2.Scale(n, -impulse * invA));
                                b.SetVelocityRaw(b.GetLinearVelocity() + Vec2.Scale(n, impulse * invB));
                            }
                            pushed = true;
                        }
                    }
                }
            }
            return pushed;
        }

        /// <summary>
        /// Finds every touching shape pair (sensors included) of two bodies, at least one of them
        /// dynamic, and reports Remove for ended, Add for new and Persist for lasting contacts.
        /// </summary>
        private void UpdateContacts()
        {
            Dictionary<(Shape, Shape), ContactPoint> current = new Dictionary<(Shape, Shape), ContactPoint>();
            List<ContactPoint> began = new List<ContactPoint>();
            List<ContactPoint> lasting = new List<ContactPoint>();
            for (int i = 0; i < bodies.Count; i++)
            {
                Body a = bodies[i];
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    Body b = bodies[j];
                    if (!a.IsDynamic() && !b.IsDynamic() || !a.Active || !b.Active)
                    {
                        continue;
                    }
                    foreach (Shape sa in a.Shapes)
                    {
                        foreach (Shape sb in b.Shapes)
                        {
                            if (!Shape.BoxesNear(sa, sb, Settings.ContactSlop)
                                || Shape.Overlap(sa, sb, out _) <= -Settings.ContactSlop)
                            {
                                continue;
                            }
                            if (contacts.TryGetValue((sa, sb), out ContactPoint point))
                            {
                                lasting.Add(point);
                            }
                            else
                            {
                                point = new ContactPoint { Shape1 = sa, Shape2 = sb };
                                began.Add(point);
                            }
                            current[(sa, sb)] = point;
                        }
                    }
                }
            }

            List<ContactPoint> ended = new List<ContactPoint>();
            foreach (KeyValuePair<(Shape, Shape), ContactPoint> entry in contacts)
            {
                if (!current.ContainsKey(entry.Key))
                {
                    ended.Add(entry.Value);
                }
            }
            contacts = current;
            if (listener == null)
            {
                began.ForEach(point => point.Reported = true);
                return;
            }

            // The callbacks may destroy bodies; a contact dropped by that is not reported again.
            foreach (ContactPoint point in ended)
            {
                listener.Remove(point);
            }
            foreach (ContactPoint point in began)
            {
                if (contacts.ContainsKey((point.Shape1, point.Shape2)))
                {
                    point.Reported = true;
                    listener.Add(point);
                }
            }
            foreach (ContactPoint point in lasting)
            {
                if (contacts.ContainsKey((point.Shape1, point.Shape2)))
                {
                    listener.Persist(point);
                }
            }
        }
    }
}
