using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Blush.Tests
{
    /// <summary>
    /// One real GameEngine for the whole test run (the game keeps its state in statics). It needs a
    /// display: run the tests under xvfb-run with ALSOFT_DRIVERS=null, as .ci/run does. Keys are
    /// held by putting them in the list that MonoGame's Keyboard.GetState reads, so input goes
    /// through the game's own ControlInterface.
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        private static readonly List<Keys> held = (List<Keys>)typeof(Keyboard)
            .GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        public GameEngine Game { get; } = new GameEngine();

        public GameFixture()
        {
            Game.RunOneFrame();
        }

        public GameState State => GameEngine.getState();

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                // One update a frame however long the last one took to draw.
                Game.ResetElapsedTime();
                Game.RunOneFrame();
            }
        }

        /// <summary>Holds the keys for some frames; they are let go before the next frame.</summary>
        public void Hold(int frames, params Keys[] keys)
        {
            held.AddRange(keys);
            Frames(frames);
            held.Clear();
        }

        /// <summary>Holds the keys, then lets go long enough for the menus' timers.</summary>
        public void Press(int frames, params Keys[] keys)
        {
            Hold(frames, keys);
            Frames(20);
        }

        public void Press(params Keys[] keys) => Press(3, keys);

        /// <summary>Runs the draw on a white picture of the window's size; gives the colour at the point.</summary>
        public Color ColourAfterDraw(Action<SpriteBatch> draw, Vector2 at)
        {
            GraphicsDevice device = Game.GraphicsDevice;
            using RenderTarget2D picture = new RenderTarget2D(device, device.PresentationParameters.BackBufferWidth, device.PresentationParameters.BackBufferHeight);
            using SpriteBatch batch = new SpriteBatch(device);
            device.SetRenderTarget(picture);
            device.Clear(Color.White);
            draw(batch);
            device.SetRenderTarget(null);
            Color[] colour = new Color[1];
            picture.GetData(0, new Rectangle((int)at.X, (int)at.Y, 1, 1), colour, 0, 1);
            return colour[0];
        }

        /// <summary>The colour at the middle of a one-colour placeholder picture.</summary>
        public static Color ColourOf(Texture2D picture)
        {
            Color[] colour = new Color[1];
            picture.GetData(0, new Rectangle(picture.Width / 2, picture.Height / 2, 1, 1), colour, 0, 1);
            return colour[0];
        }

        public void Dispose() => Game.Dispose();
    }

    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<GameFixture> { }
}
