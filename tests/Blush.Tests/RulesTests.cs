/*
 * Checks two pure rules without the game fixture: the colour a target becomes when paint hits it,
 * and how SaveState merges repeated completions of the same level.
 */
using BlushLibrary;
using Xunit;
using static BlushLibrary.GameObj;

namespace Blush.Tests
{
    /// <summary>
    /// Has no Collection attribute, since it uses no shared game state.
    /// </summary>
    public class RulesTests
    {
        [Theory]
        [InlineData(objectColor.Orange, objectColor.Red, objectColor.Orange)] // neighbours: the new colour
        [InlineData(objectColor.Yellow, objectColor.Red, objectColor.Orange)] // two apart: the one between
        [InlineData(objectColor.Red, objectColor.Blue, objectColor.Purple)]   // two apart, the other way
        [InlineData(objectColor.Blue, objectColor.Yellow, objectColor.Green)]
        [InlineData(objectColor.Green, objectColor.Red, objectColor.Black)]   // opposites cancel
        [InlineData(objectColor.White, objectColor.Red, objectColor.Red)]     // white paint changes nothing
        [InlineData(objectColor.Red, objectColor.White, objectColor.Red)]     // a white target takes the paint
        [InlineData(objectColor.Red, objectColor.Black, objectColor.Black)]   // black never changes
        public void ColorMixtureFollowsTheWheel(objectColor paint, objectColor target, objectColor expected)
        {
            // Argument order matters: the paint comes first and the target second.
            Assert.Equal(expected, Utils.getColorMixture(paint, target));
        }

        [Fact]
        public void CompletedLevelKeepsOneEntryWithTheBestResult()
        {
            SaveState save = new SaveState();
            save.addCompletedLevelInfo(new CompletedLevel(3, 5, 1));
            save.addCompletedLevelInfo(new CompletedLevel(4, 1, 0));
            // A second entry for level 3 is merged, not added.
            save.addCompletedLevelInfo(new CompletedLevel(3, 2, 2));

            Assert.Equal(2, save.CompletedLevels.Count);
            CompletedLevel three = save.CompletedLevels.Find(c => c.LevelId == 3);
            Assert.Equal(5, three.NumMoves);
            // Each field keeps the larger value: 5 moves over 2, and 2 tokens over 1.
            Assert.Equal(2, three.NumTokens);
        }
    }
}
