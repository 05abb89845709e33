// Stand-in for the Box2DX library, which no package registry serves. Written for this project
// from the game's own calls; it is not Box2DX's code and only covers what the game uses.

using Box2DX.Common;

namespace Box2DX.Dynamics
{
    /// <summary>
    /// Describes a pin between two bodies at a world point. In this stand-in the pin is rigid:
    /// Body1 keeps its offset from Body2 and moves with it.
    /// </summary>
    public class RevoluteJointDef
    {
        public Body Body1;
        public Body Body2;
        public Vec2 LocalAnchor1;

        public void Initialize(Body body1, Body body2, Vec2 anchor)
        {
            Body1 = body1;
            Body2 = body2;
            // The anchor in Body1's coordinates.
            LocalAnchor1 = Vec2.Rotate(Vec2.Sub(anchor, body1.GetPosition()), -body1.GetAngle());
        }
    }

    /// <summary>A created joint: Body1's origin is kept at Offset in Body2's frame.</summary>
    internal class Joint
    {
        internal Body Body1;
        internal Body Body2;
        internal Vec2 Offset;

        internal Joint(RevoluteJointDef def)
        {
            Body1 = def.Body1;
            Body2 = def.Body2;
            Offset = Vec2.Rotate(Vec2.Sub(Body1.GetPosition(), Body2.GetPosition()), -Body2.GetAngle());
        }

        /// <summary>Puts Body1 back at its offset and gives it Body2's velocity.</summary>
        internal void Enforce()
        {
            if (!Body1.IsDynamic())
            {
                return;
            }
            Vec2 target = Body2.GetPosition() + Vec2.Rotate(Offset, Body2.GetAngle());
            Body1.MoveBy(Vec2.Sub(target, Body1.GetPosition()));
            Body1.SetVelocityRaw(Body2.GetLinearVelocity());
        }
    }
}

