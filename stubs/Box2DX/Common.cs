// Stand-in for the Box2DX library, which no package registry serves. Written for this project
// from the game's own calls; it is not Box2DX's code and only covers what the game uses.

namespace Box2DX
{
    /// <summary>Tuning constants shared by the stand-in.</summary>
    internal static class Settings
    {
        /// <summary>Shapes this close together (or overlapping) count as touching for contacts.</summary>
        internal const float ContactSlop = 0.03f;
    }
}

namespace Box2DX.Common
{
    /// <summary>A 2D vector; the game's coordinates are used as they are (Y grows downward).</summary>
    public struct Vec2
    {
        public float X;
        public float Y;

        public Vec2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public static Vec2 operator +(Vec2 a, Vec2 b)
        {
            return new Vec2(a.X + b.X, a.Y + b.Y);
        }

        // Compares by value (0 and -0 are equal), as the game compares velocities with Equals.
        public override bool Equals(object obj)
        {
            return obj is Vec2 v && v.X == X && v.Y == Y;
        }

        public override int GetHashCode()
        {
            return (X + 0f).GetHashCode() * 31 + (Y + 0f).GetHashCode();
        }

        internal static Vec2 Sub(Vec2 a, Vec2 b)
        {
            return new Vec2(a.X - b.X, a.Y - b.Y);
        }

        internal static Vec2 Scale(Vec2 a, float s)
        {
            return new Vec2(a.X * s, a.Y * s);
        }

        internal static float Dot(Vec2 a, Vec2 b)
        {
            return a.X * b.X + a.Y * b.Y;
        }

        /// <summary>Turns v by angle radians.</summary>
        internal static Vec2 Rotate(Vec2 v, float angle)
        {
            float c = (float)System.Math.Cos(angle);
            float s = (float)System.Math.Sin(angle);
            return new Vec2(c * v.X - s * v.Y, s * v.X + c * v.Y);
        }
    }
}
