/*
 * Builds small levels by hand and runs them on the shared fixture to check landing and jumping,
 * thrown paint, buckets on moving platforms, draw order, splash timing and contact handling.
 * Objects go in through Play, which wraps them in a Level with story gravity and switches to
 * Playing. The tests then advance frames or hold keys and read positions and colours back from the
 * same object references they created. The last test builds Box2DX ContactPoints by hand from each
 * body's first shape and passes them straight to Physics.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Box2DX.Collision;
using Box2DX.Dynamics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using BlushLibrary;
using Xunit;
using static BlushLibrary.GameObj;

namespace Blush.Tests
{
    [Collection("game")]
    public class PhysicsTests
    {
        private readonly GameFixture game;

        public PhysicsTests(GameFixture game)
        {
            this.game = game;
        }

        /// <summary>
        /// Every test platform has PlatformSize 0 and a goal colour set through EndColor.
        /// </summary>
        private static Platform NewPlatform(float x, float y, objectColor color, objectColor goal)
        {
            Platform p = new Platform(new Vector2(x, y), color, null, false);
            p.EndColor = goal;
            p.PlatformSize = 0;
            return p;
        }

        /// <summary>Plays a level of these objects as the editor's Test button does.</summary>
        private Level Play(params GameObj[] objects)
        {
            // The objects are copied into a new list, and gravity is the story levels' value.
            Level level = new Level(new List<GameObj>(objects), 0, 0, new Vector2(0, Content.storyGravity));
            game.State.loadLevel(level);
            game.State.Mode = GameState.GameMode.Playing;
            return level;
        }

        [Fact]
        public void CharacterLandsPaintsThePlatformAndJumpsOff()
        {
            Platform floor = NewPlatform(30, 80, objectColor.Green, objectColor.Black);
            Platform other = NewPlatform(120, 80, objectColor.White, objectColor.Yellow);
            // Red paint on a green floor, with the character ten units above the floor.
            Character character = new Character(new Vector2(30, 70), objectColor.Red);
            Play(floor, other, character);

            game.Frames(60);
            Assert.True(character.IsOnPlatform);
            Assert.Equal(objectColor.Black, floor.Color); // red paint on green cancels out
            float restY = character.Position.Y;
            // Resting Y must lie between the floor's top less 2 less the character's height and
            // the floor's top less 2. For the floor at 80, that is 78 minus h up to 78.
            Assert.InRange(restY, 80 - 2 - character.getH(), 80 - 2);

            game.Hold(3, Keys.Up);
            game.Frames(5);
            Assert.False(character.IsOnPlatform);
            // A smaller Y means higher up, so the character must have risen more than one unit
            // after the jump.
            Assert.True(character.Position.Y < restY - 1);
            game.Frames(90);
            Assert.True(character.IsOnPlatform);
        }

        [Fact]
        public void ThrownPaintFliesAndColoursAPlatform()
        {
            Platform floor = NewPlatform(30, 80, objectColor.Black, objectColor.Yellow);
            // The target sits right of and below the floor at 30,80, within reach of a throw.
            Platform target = NewPlatform(52, 86, objectColor.White, objectColor.Yellow);
            Character character = new Character(new Vector2(30, 70), objectColor.Red);
            Play(floor, target, character);
            // Forty frames let the character land before Space is held.
            game.Frames(40);

            game.Hold(2, Keys.Space);
            game.Frames(3);
            Assert.Contains(game.State.getCurrentLevel().getObjectList(), o => o is Paint);
            game.Frames(80);
            // A white target takes the paint's colour, and the paint is gone from the level once
            // it has hit.
            Assert.Equal(objectColor.Red, target.Color);
            Assert.DoesNotContain(game.State.getCurrentLevel().getObjectList(), o => o is Paint);
        }

        [Fact]
        public void BucketStaysOnAMovingPlatform()
        {
            Platform lift = NewPlatform(40, 80, objectColor.Blue, objectColor.Yellow);
            Bucket bucket = new Bucket();
            bucket.Position = new Vector2(34, 75);
            bucket.Color = objectColor.Red;
            // Index 0 in the platform list, which is the lift, the only platform in this level.
            bucket.ParentPlatformId = 0;
            Level level = Play(lift, bucket, new Character(new Vector2(46, 60), objectColor.White));

            game.Frames(120);
            Platform moved = level.PlatformList[0];
            // A Y below 75 means the lift rose more than five units from 80.
            Assert.True(moved.Position.Y < 75);
            // The bucket must keep exactly the offset it was placed with: (34 minus 40, 75 minus
            // 80) gives (-6, -5).
            Assert.Equal(new Vector2(-6, -5), bucket.Position - moved.Position);
        }

        [Fact]
        public void LevelIsDrawnWithLowerLayersOverHigherOnes()
        {
            Platform corner = NewPlatform(2, 2, objectColor.Yellow, objectColor.Yellow); // under the background picture
            Bucket bucket = new Bucket();
            bucket.Position = new Vector2(34, 75);
            bucket.Color = objectColor.Red;
            // Index 1, the platform at 40,80, because the corner platform is first in the list.
            bucket.ParentPlatformId = 1;
            Play(corner, NewPlatform(40, 80, objectColor.Yellow, objectColor.Yellow), bucket, new Character(new Vector2(30, 20), objectColor.White));
            // Camera snap is on before drawing, so the screen points checked are scale times world
            // position.
            GameScreen.setCameraSnap(true);

            float scale = GameScreen.getScale();
            // The corner must show its own texture colour, not the background, at its scaled
            // position.
            Assert.Equal(GameFixture.ColourOf(corner.getAnimation().Texture),
                game.ColourAfterDraw(GameScreen.drawLevel, scale * corner.Position));
            Assert.Equal(GameFixture.ColourOf(bucket.getAnimation().Texture), // the front, not the back
                game.ColourAfterDraw(GameScreen.drawLevel, scale * (bucket.Position + bucket.getAnimation().Offset)));
        }

        [Fact]
        public void SplashShowsEachFrameInTurnThenEnds()
        {
            Bucket bucket = new Bucket();
            bucket.Position = new Vector2(34, 75);
            bucket.Color = objectColor.Red;
            // The character starts at the bucket's position, so it lands in the bucket and starts
            // the splash.
            Play(NewPlatform(40, 80, objectColor.Yellow, objectColor.Yellow), bucket, new Character(bucket.Position, objectColor.White));

            // The frame of the splash after each frame drawn, from the character's landing until the splash is gone.
            List<int> seen = new List<int>();
            // Stops after 200 frames, or as soon as a splash has been seen and its queue has
            // emptied.
            for (int i = 0; i < 200 && (seen.Count == 0 || bucket.SplashAnimations.Count > 0); i++)
            {
                game.Frames(1);
                if (bucket.SplashAnimations.Count > 0)
                    seen.Add(bucket.SplashAnimations.Peek().ViewRect.X / bucket.SplashAnimations.Peek().FrameWidth);
            }
            // A sorted copy equal to the list means the frames never go backwards.
            Assert.Equal(seen.OrderBy(f => f), seen);
            Assert.Equal(Enumerable.Range(0, 12), seen.Distinct());
            // Frame 0 is recorded on three draws, not just once.
            Assert.Equal(3, seen.Count(f => f == 0));
        }

        /// <summary>
        /// Reads the private Shapes list of the object's Box2DX body and takes its first shape.
        /// </summary>
        private static Shape ShapeOf(GameObj o) => ((List<Shape>)typeof(Body)
            .GetField("Shapes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o.getBody()))[0];

        [Fact]
        public void ContactsCountWhicheverShapeIsReportedFirst()
        {
            Bucket bucket = new Bucket();
            bucket.Position = new Vector2(34, 75);
            bucket.Color = objectColor.Red;
            Character character = new Character(bucket.Position, objectColor.White);
            Minion minion = new Minion(new Vector2(45, 75), objectColor.White, null);
            Level level = Play(NewPlatform(40, 80, objectColor.Yellow, objectColor.Yellow), bucket, character, minion);
            Paint paint = new Paint(minion.Position, objectColor.Blue);
            level.addObject(paint);

            // Box2D may give either shape of a contact first: here the bucket and the paint.
            Physics.Add(new ContactPoint { Shape1 = ShapeOf(bucket), Shape2 = ShapeOf(character) });
            Assert.Same(bucket, character.MyBucket);
            // With the bucket as Shape1, the character still gets the bucket and takes its red
            // colour.
            Assert.Equal(objectColor.Red, character.Color);

            Physics.Add(new ContactPoint { Shape1 = ShapeOf(paint), Shape2 = ShapeOf(minion) });
            // With the paint as Shape1, the white minion still takes blue and the paint is marked
            // dead.
            Assert.Equal(objectColor.Blue, minion.Color);
            Assert.True(paint.IsDead);
        }
    }
}
