/*
 * Steps a sprite-strip animation one tick per animate() call and exposes the source rectangle to
 * draw. The texture is read as frames laid side by side, and translateArray expands the per-frame
 * durations into one list entry per tick. animate() advances TimeArrayIndex, divides it by
 * arrayScale, maps it through that list to a frame and rebuilds ViewRect. One-cycle animations
 * stop and raise Over instead of wrapping, and reset() rewinds them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;


namespace BlushLibrary
{
    public class Animation
    {
        private Texture2D texture;
        private float layer;
        /// <summary>
        /// Expanded tick list: entry i holds the frame to show on tick i, so its Count is the cycle
        /// length in ticks.
        /// </summary>
        private List<int> timeArray = new List<int>();
        private Rectangle viewRect;
        private int frameIndex;
        private int timeArrayIndex;
        private bool oneCycle;
        /// <summary>
        /// Number of frames in the strip, taken from the length of the duration array before
        /// expansion.
        /// </summary>
        private int frameCount;
        private float scale;
        private Vector2 offset = new Vector2(0f, 0f);
        private float rotation;
        private Random rand = new Random();
        /// <summary>
        /// How many animate() calls each tick-list entry lasts, since the index is divided by it
        /// before lookup.
        /// </summary>
        private int arrayScale;
        /// <summary>
        /// Set by animate() when a one-cycle animation has no tick left, and cleared on every other
        /// advancing call and by reset().
        /// </summary>
        private bool over;

        public Animation(Texture2D texture, int[] timeArray, float scale, bool oneCycle, float layer, 
            Vector2 offset, int arrayScale)
        {
            this.texture = texture;
            this.timeArray = translateArray(timeArray);
            // Starts at a random point, so copies of the same animation are out of step; a
            // one-cycle animation starts at its beginning.
            this.timeArrayIndex = oneCycle ? 0 : rand.Next(this.timeArray.Count);
            this.layer = layer;
            this.oneCycle = oneCycle;
            this.frameCount = timeArray.Length;
            this.scale = scale;
            this.offset = offset;
            this.arrayScale = arrayScale;
        }

        public Animation(Texture2D texture, int[] timeArray, float scale, bool oneCycle, float layer,
            Vector2 offset)
            : this(texture, timeArray, scale, oneCycle, layer, offset, 1)
        { }

        public Animation(Texture2D texture, int[] timeArray, float scale, bool oneCycle, float layer,
            int arrayScale)
            : this(texture, timeArray, scale, oneCycle, layer, new Vector2(0f, 0f), arrayScale)
        { }

        public Animation(Texture2D texture, int[] timeArray, float scale, bool oneCycle, float layer)
            : this(texture, timeArray, scale, oneCycle, layer, new Vector2(0f, 0f), 1)
        { }

        public Texture2D Texture
        {
            get { return this.texture; }
        }

        public float Layer
        {
            get { return this.layer; }
        }

        public Rectangle ViewRect
        {
            get { return this.viewRect; }
        }

        public List<int> TimeArray
        {
            get { return this.timeArray; }
        }

        public int TimeArrayIndex
        {
            get { return this.timeArrayIndex; }
            set { this.timeArrayIndex = value; }
        }

        public bool OneCycle
        {
            get { return this.oneCycle; }
        }

        public bool Over
        {
            get{return this.over;}
            set {this.over = value;}
        }

        public int FrameCount
        {
            get { return this.frameCount; }
        }

        /// <summary>
        /// Integer division, so pixel columns left over past FrameCount whole frames are never
        /// shown.
        /// </summary>
        public int FrameWidth
        {
            get { return this.Texture.Width / this.FrameCount; }
        }

        public int FrameHeight
        {
            get { return this.Texture.Height; }
        }

        public float Scale
        {
            get { return this.scale; }
        }

        public float Rotation
        {
            get { return this.rotation; }
            set { this.rotation = value; }
        }

        public Vector2 Offset
        {
            get { return this.offset; }
            set { this.offset = value; }
        }

        /// <summary>
        /// Rewinds to the first tick so a finished one-cycle animation can play again. ViewRect
        /// keeps its old value until the next animate().
        /// </summary>
        public void reset()
        {
            TimeArrayIndex = 0;
            Over = false;
        }

        /// <summary>
        /// Expands per-frame durations into per-tick frame numbers. For example, {2, 3} gives [0,
        /// 0, 1, 1, 1], and a zero duration leaves that frame out.
        /// </summary>
        public List<int> translateArray(int[] input)
        {
            List<int> output = new List<int>();

            for (int i = 0; i < input.Length; i++)
            {
                int temp = input[i];

                for (int j = 0; j < temp; j++)
                {
                    output.Add(i);
                }
            }
            return output;
        }

        public void animate()
        {
            // A one-entry tick list shows frame 0 at full FrameWidth and never advances the index.
            if (this.TimeArray.Count == 1)
            {
                this.viewRect = new Rectangle(0, 0, this.FrameWidth, this.FrameHeight);
                return;
            }
            if (this.oneCycle)
            {
                 // A one-cycle animation is over once the next index, divided by arrayScale,
                 // would reach the list length and wrap to frame 0 through the modulo.
                 if ((TimeArrayIndex + 1) / arrayScale >= this.timeArray.Count)
                {
                    this.over = true;
                    return;
                }
            }
            this.over = false;
            this.TimeArrayIndex = TimeArrayIndex + 1;
            // With the list [0, 0, 1, 1, 1] and arrayScale 2, index 7 gives 7 / 2 = 3, and entry 3
            // is frame 1. The modulo wraps looping animations back to the start.
            this.frameIndex = this.timeArray[(TimeArrayIndex /  arrayScale) % this.timeArray.Count];
            // Frames sit side by side, so frame n starts n frame widths from the left edge.
            this.viewRect = new Rectangle(frameIndex * this.FrameWidth, 0, this.FrameWidth,
                this.FrameHeight);
        }

        

    }
}
