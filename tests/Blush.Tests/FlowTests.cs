/*
 * Plays the game through its menus and in-level input on the shared fixture. Tests set
 * GameState.Mode directly, send key presses and frames, and then check which mode the game has
 * reached. Story levels are loaded by id with the story flag and given 60 frames for the character
 * to settle in its bucket. Some tests touch process-wide state, such as saveState.xml in the
 * working directory, GameScreen's static camera offsets and zoom, and the engine's screen size;
 * they put back what they change so later tests start from the start menu's Play entry and the
 * real screen.
 */
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using BlushLibrary;
using Xunit;

namespace Blush.Tests
{
    [Collection("game")]
    public class FlowTests
    {
        private readonly GameFixture game;

        public FlowTests(GameFixture game)
        {
            this.game = game;
        }

        /// <summary>
        /// The shared setup for every story-level test: load by id, switch to Playing, and wait for
        /// the fall.
        /// </summary>
        private void PlayStoryLevel(int id)
        {
            game.State.loadLevel(id, true);
            game.State.Mode = GameState.GameMode.Playing;
            game.Frames(60); // the character falls into the bucket under it
        }

        [Fact]
        public void PlayFromTheStartMenu()
        {
            game.State.Mode = GameState.GameMode.StartScreen;
            // Frames are run in StartScreen before Enter is pressed, so the key is read by the
            // start menu.
            game.Frames(20);
            game.Press(Keys.Enter);
            Assert.Equal(GameState.GameMode.WorldMap, game.State.Mode);
            game.Press(Keys.Down); // walk from the menu node down to the Red world
            // Fifty frames let the walk on the map finish before Enter picks the world.
            game.Frames(50);
            game.Press(Keys.Enter);
            Assert.Equal(GameState.GameMode.ChooseLevel, game.State.Mode);
            game.Press(Keys.Enter);
            Assert.Equal(GameState.GameMode.Playing, game.State.Mode);
        }

        [Fact]
        public void BackButtonInTheLevelSelectorReturnsToTheWorldMap()
        {
            game.State.Mode = GameState.GameMode.ChooseLevel;
            // A hand-built button whose size and place do not matter; only its ButtonContents is
            // set.
            LevelSelectorButton back = new LevelSelectorButton(0, 0, 10, 10);
            back.ButtonContents = LevelSelectorButton.ButtonType.back;
            game.Game.setLSRequest(new LSRequest(back, Vector2.Zero));
            // The request is handled by calling processLSrequest directly, with no frame advanced.
            game.Game.processLSrequest();
            Assert.Equal(GameState.GameMode.WorldMap, game.State.Mode);
        }

        [Fact]
        public void WinningALevelSavesItAndUnlocksTheNext()
        {
            // Starts from cleared save data, so only level 0 is unlocked whatever earlier tests
            // won.
            game.State.clearSaveData();
            Assert.True(game.State.isLevelUnlocked(0));
            Assert.False(game.State.isLevelUnlocked(1));

            PlayStoryLevel(0);
            game.Press(6, Keys.Right, Keys.Up); // hop out of the red bucket
            game.Press(40, Keys.Right);         // and paint the platform red
            game.Frames(150);

            Assert.Equal(GameState.GameMode.Victory, game.State.Mode);
            // Relative path, so the file is read from the current working directory, where the
            // game wrote it.
            Assert.Contains("<LevelId>0</LevelId>", File.ReadAllText("saveState.xml"));
            Assert.True(game.State.isLevelUnlocked(1));
        }

        [Fact]
        public void FallingOffTheLevelIsADefeat()
        {
            PlayStoryLevel(0);
            game.Press(6, Keys.Left, Keys.Up);
            game.Press(60, Keys.Left);
            game.Frames(60);
            Assert.Equal(GameState.GameMode.Defeat, game.State.Mode);
        }

        [Fact]
        public void PauseHelpAndCreditsOpen()
        {
            PlayStoryLevel(0);
            game.Press(Keys.Escape);
            Assert.Equal(GameState.GameMode.Paused, game.State.Mode);

            // The level is reloaded because Escape left the game Paused.
            PlayStoryLevel(0);
            game.Press(Keys.H);
            Assert.Equal(GameState.GameMode.Help, game.State.Mode);

            game.State.Mode = GameState.GameMode.StartScreen;
            game.Frames(20);
            game.Press(Keys.Down); // Play -> Credits
            game.Press(Keys.Enter);
            Assert.Equal(GameState.GameMode.Credits, game.State.Mode);
            game.Press(Keys.Enter);
            Assert.Equal(GameState.GameMode.StartScreen, game.State.Mode);
            game.Press(Keys.Up); // back to Play for the other tests
        }

        /// <summary>
        /// Reads a private static float of GameScreen by field name.
        /// </summary>
        private static float Camera(string offset) => (float)typeof(GameScreen)
            .GetField(offset, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

        [Fact]
        public void ScrollingMovesTheCameraWithinTheLevel()
        {
            PlayStoryLevel(0);
            game.Press(20, Keys.Z, Keys.Up); // zoom in, so the level is larger than the view
            float snappedV = Camera("cameraVOffset");
            float scale = GameScreen.getScale();
            // This equals 160 times scale minus screenW. For example, with scale 10 and screenW
            // 1280 it is 1600 minus 1280, which gives 320.
            float rightEdge = (1600 - GameEngine.screenW / (0.1f * scale)) * 0.1f * scale;

            game.Hold(5, Keys.RightControl, Keys.Right);
            // After five frames the camera must be strictly inside the range, at least one unit
            // away from both ends.
            Assert.InRange(Camera("cameraHOffset"), 1f, rightEdge - 1f);
            game.Hold(100, Keys.RightControl, Keys.Right);
            // A hundred more frames leave the offset held at the right edge, compared to two
            // decimal places.
            Assert.Equal(rightEdge, Camera("cameraHOffset"), 2);

            // The snapped offset must not be zero, or the later return to it after scrolling up to
            // 0 would prove nothing.
            Assert.NotEqual(0f, snappedV);
            game.Hold(100, Keys.RightControl, Keys.Up);
            Assert.Equal(0f, Camera("cameraVOffset"));

            game.Frames(1); // let go of RightControl: the view snaps back to the character
            Assert.Equal(snappedV, Camera("cameraVOffset"), 2);
            // Zooms back out so the scale is left as it was for other tests.
            game.Press(20, Keys.Z, Keys.Down);
        }

        [Fact]
        public void ZoomingOutOnAWideScreenNeverZoomsIn()
        {
            // The real screen size is saved and put back in finally, followed by a zoom reset so
            // the shared scale fits the real screen again.
            int width = GameEngine.screenW, height = GameEngine.screenH;
            GameEngine.screenW = 1280;
            GameEngine.screenH = 720;
            try
            {
                // Reset first, so the comparison starts from the zoom fitted to the level at 1280
                // by 720.
                GameScreen.resetZoomToLevel();
                float scale = GameScreen.getScale();
                GameScreen.zoomOutLevel();
                Assert.True(GameScreen.getScale() <= scale);
            }
            finally
            {
                GameEngine.screenW = width;
                GameEngine.screenH = height;
                GameScreen.resetZoomToLevel();
            }
        }
    }
}
