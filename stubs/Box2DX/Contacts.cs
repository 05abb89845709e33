// Stand-in for the Box2DX library, which no package registry serves. Written for this project
// from the game's own calls; it is not Box2DX's code and only covers what the game uses.

using Box2DX.Collision;

namespace Box2DX.Dynamics
{
    /// <summary>The two shapes of a contact, as passed to the contact listener.</summary>
    public class ContactPoint
    {
        public Shape Shape1;
        public Shape Shape2;

        // Whether Add has been reported, so Remove is never sent without it.
        internal bool Reported;
    }

    /// <summary>Receives contact events from World.Step: start, each later step, and end.</summary>
    public class ContactListener
    {
        public virtual void Add(ContactPoint point)
        {
        }

        public virtual void Persist(ContactPoint point)
        {
        }

        public virtual void Remove(ContactPoint point)
        {
        }
    }
}
