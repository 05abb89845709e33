// Stand-in for the Box2DX library, which no package registry serves. Written for this project
// from the game's own calls; it is not Box2DX's code and only covers what the game uses.

using System.Collections.Generic;

namespace Box2DX.Dynamics.Controllers
{
    /// <summary>
    /// A holder for bodies that a controller would act on. The game creates none, so it keeps the
    /// list and does nothing else.
    /// </summary>
    public class Controller
    {
        internal readonly List<Body> Bodies = new List<Body>();

        public void AddBody(Body body)
        {
            if (!Bodies.Contains(body))
            {
                Bodies.Add(body);
            }
        }
    }
}
