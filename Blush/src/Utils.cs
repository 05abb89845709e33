/*
 * Shared helpers: a lazily created random generator, conversions between Box2DX Vec2 and XNA
 * Vector2, and the rule for mixing two object colors on a six-color wheel.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using static BlushLibrary.GameObj;
using Box2DX.Dynamics;
using Box2DX.Collision;
using Box2DX.Common;

namespace Blush
{
    public class Utils
    {
        //this is a really small number that is used in our float comparisons to see if two values are essentially
        //equivalent
        public const float EPSILON = 0.001f;
        /// <summary>
        /// Created on first access to Random, then reused by every caller.
        /// </summary>
        private static Random random;

		private static List<objectColor> colorWheel;
  
        public static Random Random
        {
            get
            {
                if (random == null)
                {
                    random = new Random();
                }
                return random;
            }
        }

        public static Vector2 Convert(Vec2 vec)
        {
            return new Vector2(vec.X, vec.Y);
        }

        public static Vec2 Convert(Vector2 vec)
        {
            return new Vec2(vec.X, vec.Y);
        }

		public static objectColor getColorMixture(objectColor newColor, objectColor originalColor)
		{
			// The wheel is built on the first call in the order Red 0, Orange 1, Yellow 2, Green
			// 3, Blue 4, Purple 5; adding 5 mod 6 steps one place back.
			if (colorWheel == null)
			{
				
				colorWheel = new List<objectColor>();
				colorWheel.Add(objectColor.Red);
				colorWheel.Add(objectColor.Orange);
				colorWheel.Add(objectColor.Yellow);
				colorWheel.Add(objectColor.Green);
				colorWheel.Add(objectColor.Blue);
				colorWheel.Add(objectColor.Purple);
			}

			if (newColor == originalColor || newColor == objectColor.White || originalColor == objectColor.Black)
			{
				return originalColor;
			}
			else if (originalColor == objectColor.White)
			{
				return newColor;
			}
			else
			{
				int newColorColorWheelIndex = colorWheel.IndexOf(newColor);
				int originalColorColorWheelIndex = colorWheel.IndexOf(originalColor);

				//neighbours on the wheel
				if (newColorColorWheelIndex == (originalColorColorWheelIndex + 1) % 6 ||
					newColorColorWheelIndex == (originalColorColorWheelIndex + 5) % 6)
				{
					// Adjacent colors are not blended; the new one replaces the old, e.g. Orange
					// onto Red gives Orange.
					return newColor;
				}
				//two spaces away
				else if (newColorColorWheelIndex == (originalColorColorWheelIndex + 2) % 6)
				{
					// Two steps forward gives the color between, e.g. Yellow (2) onto Red (0)
					// gives Orange (1).
					return colorWheel[((originalColorColorWheelIndex + 1) % 6)];
				}
				//four spaces away
				else if (newColorColorWheelIndex == (originalColorColorWheelIndex + 4) % 6)
				{
					// Four steps forward is two back, e.g. Blue (4) onto Red (0) gives Purple (5).
					return colorWheel[((originalColorColorWheelIndex + 5) % 6)];
				}

			}

			// Opposite colors such as Red and Green end here as Black. So does Black onto any
			// non-white color, since its index is -1 and matches no case.
			return objectColor.Black;
		}
    }
}
