// Stand-in for the Box2DX library, which no package registry serves. Written for this project
// from the game's own calls; it is not Box2DX's code and only covers what the game uses.

using System;
using Box2DX.Common;
using Box2DX.Dynamics;

namespace Box2DX.Collision
{
    /// <summary>An axis-aligned box; the world uses one as its bounds.</summary>
    public struct AABB
    {
        public Vec2 LowerBound;
        public Vec2 UpperBound;

        internal bool Contains(Vec2 p)
        {
            return p.X >= LowerBound.X && p.X <= UpperBound.X && p.Y >= LowerBound.Y && p.Y <= UpperBound.Y;
        }
    }

    /// <summary>What every shape is built from.</summary>
    public class ShapeDef
    {
        public float Density;
        public float Friction;
        public float Restitution;
        public bool IsSensor;
        public object UserData;
    }

    /// <summary>A convex polygon in body coordinates, at most 8 vertices.</summary>
    public class PolygonDef : ShapeDef
    {
        public int VertexCount;
        public Vec2[] Vertices = new Vec2[8];

        /// <summary>A box of half-width hx and half-height hy centred on the body origin.</summary>
        public void SetAsBox(float hx, float hy)
        {
            SetAsBox(hx, hy, new Vec2(0, 0), 0);
        }

        /// <summary>A box of half extents hx, hy, turned by angle and centred at center.</summary>
        public void SetAsBox(float hx, float hy, Vec2 center, float angle)
        {
            VertexCount = 4;
            Vertices[0] = center + Vec2.Rotate(new Vec2(-hx, -hy), angle);
            Vertices[1] = center + Vec2.Rotate(new Vec2(hx, -hy), angle);
            Vertices[2] = center + Vec2.Rotate(new Vec2(hx, hy), angle);
            Vertices[3] = center + Vec2.Rotate(new Vec2(-hx, hy), angle);
        }
    }

    /// <summary>A polygon attached to a body.</summary>
    public class Shape
    {
        public object UserData;

        internal readonly Body Body;
        internal readonly Vec2[] LocalVertices;
        internal readonly float Density;
        internal readonly bool IsSensor;

        // World-space vertices and their bounding box, refreshed by Sync.
        internal readonly Vec2[] WorldVertices;
        internal float MinX, MinY, MaxX, MaxY;

        internal Shape(Body body, PolygonDef def)
        {
            if (def.VertexCount < 3 || def.VertexCount > def.Vertices.Length)
            {
                throw new ArgumentException("A polygon needs 3 to " + def.Vertices.Length + " vertices.");
            }
            Body = body;
            UserData = def.UserData;
            Density = def.Density;
            IsSensor = def.IsSensor;
            LocalVertices = new Vec2[def.VertexCount];
            Array.Copy(def.Vertices, LocalVertices, def.VertexCount);
            WorldVertices = new Vec2[def.VertexCount];
        }

        public Body GetBody()
        {
            return Body;
        }

        /// <summary>Area and centroid in body coordinates (the shoelace formula).</summary>
        internal void ComputeArea(out float area, out Vec2 centroid)
        {
            float twiceArea = 0, cx = 0, cy = 0;
            for (int i = 0; i < LocalVertices.Length; i++)
            {
                Vec2 a = LocalVertices[i];
                Vec2 b = LocalVertices[(i + 1) % LocalVertices.Length];
                float cross = a.X * b.Y - b.X * a.Y;
                twiceArea += cross;
                cx += (a.X + b.X) * cross;
                cy += (a.Y + b.Y) * cross;
            }
            area = Math.Abs(twiceArea) / 2;
            centroid = twiceArea == 0 ? LocalVertices[0] : new Vec2(cx / (3 * twiceArea), cy / (3 * twiceArea));
        }

        /// <summary>Recomputes the world vertices from the body's position and angle.</summary>
        internal void Sync()
        {
            Vec2 position = Body.GetPosition();
            float angle = Body.GetAngle();
            MinX = MinY = float.MaxValue;
            MaxX = MaxY = float.MinValue;
            for (int i = 0; i < LocalVertices.Length; i++)
            {
                Vec2 v = position + Vec2.Rotate(LocalVertices[i], angle);
                WorldVertices[i] = v;
                MinX = Math.Min(MinX, v.X);
                MinY = Math.Min(MinY, v.Y);
                MaxX = Math.Max(MaxX, v.X);
                MaxY = Math.Max(MaxY, v.Y);
            }
        }

        /// <summary>
        /// Separating-axis test between two convex polygons. Returns the smallest overlap over all
        /// edge normals (negative: the gap between them) and the normal pointing from a to b.
        /// </summary>
        internal static float Overlap(Shape a, Shape b, out Vec2 normal)
        {
            normal = new Vec2(0, 0);
            float best = float.MaxValue;
            TestAxes(a, a, b, ref best, ref normal);
            TestAxes(b, a, b, ref best, ref normal);
            return best;
        }

        private static void TestAxes(Shape edges, Shape a, Shape b, ref float best, ref Vec2 normal)
        {
            Vec2[] v = edges.WorldVertices;
            for (int i = 0; i < v.Length; i++)
            {
                Vec2 edge = Vec2.Sub(v[(i + 1) % v.Length], v[i]);
                float length = (float)Math.Sqrt(edge.X * edge.X + edge.Y * edge.Y);
                if (length < 1e-6f)
                {
                    continue;
                }
                Vec2 axis = new Vec2(-edge.Y / length, edge.X / length);
                Project(a.WorldVertices, axis, out float minA, out float maxA);
                Project(b.WorldVertices, axis, out float minB, out float maxB);
                // b lies on the side of the axis that needs the smaller move.
                float forward = maxA - minB;
                float backward = maxB - minA;
                float overlap = Math.Min(forward, backward);
                if (overlap < best)
                {
                    best = overlap;
                    normal = forward <= backward ? axis : Vec2.Scale(axis, -1);
                }
            }
        }

        private static void Project(Vec2[] vertices, Vec2 axis, out float min, out float max)
        {
            min = float.MaxValue;
            max = float.MinValue;
            foreach (Vec2 v in vertices)
            {
                float d = Vec2.Dot(v, axis);
                min = Math.Min(min, d);
                max = Math.Max(max, d);
            }
        }

        /// <summary>Whether the bounding boxes are within margin of each other.</summary>
        internal static bool BoxesNear(Shape a, Shape b, float margin)
        {
            return a.MinX <= b.MaxX + margin && b.MinX <= a.MaxX + margin
                && a.MinY <= b.MaxY + margin && b.MinY <= a.MaxY + margin;
        }
    }
}
