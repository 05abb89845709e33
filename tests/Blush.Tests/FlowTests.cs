using Microsoft.Xna.Framework.Input;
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

        [Fact]
        public void PlayFromTheStartMenu()
        {
            game.State.Mode = GameState.GameMode.StartScreen;
            game.Frames(20);
            game.Press(Keys.Enter);
            Assert.Equal(GameState.GameMode.WorldMap, game.State.Mode);
            game.Press(Keys.Down); // walk from the menu node down to the Red world
            game.Frames(50);
            game.Press(Keys.Enter);
            Assert.Equal(GameState.GameMode.ChooseLevel, game.State.Mode);
            game.Press(Keys.Enter);
            Assert.Equal(GameState.GameMode.Playing, game.State.Mode);
        }
    }
}
