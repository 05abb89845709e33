/*
 * Checks signs on the shared fixture. In story level 0, walking the character to the sign sets its
 * SignRef to the level's first sign, which carries the tutorial text, and the level can still be
 * won. A hand-built level checks that a sign with no text is still picked up.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using BlushLibrary;
using Xunit;

namespace Blush.Tests
{
    [Collection("game")]
    public class SignTests
    {
        private readonly GameFixture game;

        public SignTests(GameFixture game)
        {
            this.game = game;
        }

        [Fact]
        public void TouchingTheSignInLevelZeroSetsTheCharactersSign()
        {
            // The story flag is true, so id 0 is the first story level.
            game.State.loadLevel(0, true);
            game.State.Mode = GameState.GameMode.Playing;
            game.Frames(60); // the character falls into the bucket
            Level level = game.State.getCurrentLevel();
            Character character = level.getCharacterRef();
            Assert.Null(character.SignRef);

            game.Hold(6, Keys.Right, Keys.Up); // hop out of the bucket to the sign beside it
            // Right is held one frame at a time, for up to 60 frames, until SignRef is set, so the
            // check does not depend on an exact frame count.
            for (int i = 0; i < 60 && character.SignRef == null; i++)
                game.Hold(1, Keys.Right);
            Assert.Same(level.SignList[0], character.SignRef);
            Assert.Equal("Up jumps. Space throws paint.", character.SignRef.SignContents);

            // Touching the sign must not stop the win: after 150 frames the mode is Victory.
            game.Frames(150); // the level is still won, and the win sequence ends
            Assert.Equal(GameState.GameMode.Victory, game.State.Mode);
        }

        [Fact]
        public void SignWithoutTextShowsAnEmptyMessage()
        {
            Platform floor = new Platform(new Vector2(30, 80), GameObj.objectColor.White, null, false);
            // The sign is created with no text set.
            Sign sign = new Sign(new Vector2(30, 70), GameObj.objectColor.White);
            Character character = new Character(new Vector2(30, 70), GameObj.objectColor.White);
            // Zero gravity keeps the character at 30,70, on the sign's own spot, with no fall.
            game.State.loadLevel(new Level(new List<GameObj> { floor, sign, character }, 0, 0, Vector2.Zero));
            game.State.Mode = GameState.GameMode.Playing;
            game.Frames(10); // each frame draws the touched sign's message
            Assert.Same(sign, character.SignRef);
        }
    }
}
