using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Box2DX.Common;

namespace BlushLibrary
{

    // Utility Class
    // The main utility to provide global access to a random function, as well as
    // converting vectors into box2d form
    public class Utils
    {
        private static System.Random random;
        public static System.Random Random
        {
            get
            {
                if (random == null)
                {
                    random = new System.Random();
                }
                return random;
            }
        }
        public const float EPSILON = 0.001f;

        /// <summary>
        /// Converts between XNA and Box2DX vectors, component for component, with no unit scaling.
        /// </summary>
        public static Vector2 Convert(Vec2 vec)
        {
            return new Vector2(vec.X, vec.Y);
        }

        public static Vec2 Convert(Vector2 vec)
        {
            return new Vec2(vec.X, vec.Y);
        }
    }
}
