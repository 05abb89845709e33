using System.IO;
using Microsoft.Xna.Framework;
using BlushLibrary;
using Xunit;

namespace Blush.Tests
{
    [Collection("game")]
    public class EditorTests
    {
        private readonly GameFixture game;

        public EditorTests(GameFixture game)
        {
            this.game = game;
        }

        [Fact]
        public void SavedLevelIsWrittenAsContentAndPlaysAsACustomLevel()
        {
            // The editor saves to ../../../../BlushContent/customL, as seen from the game's output
            // folder; here that tree is a temporary one.
            string root = Directory.CreateTempSubdirectory().FullName;
            string runDir = Directory.CreateDirectory(Path.Combine(root, "a", "b", "c", "d")).FullName;
            Directory.CreateDirectory(Path.Combine(root, "BlushContent", "customL"));
            string before = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(runDir);
            try
            {
                game.State.assignEditorIndex();
                int slot = Editor.assignedLevelIndex;
                Editor.newLevel();
                game.State.Mode = GameState.GameMode.Editing;
                Editor.addPlatform(new Vector2(200, 300));
                Editor.addCharacterStartingPos(new Vector2(200, 200));
                game.Frames(2);

                // The Save button, as the editor's click on it hands it to the engine.
                game.Game.setLERequest(new LERequest(LERequest.RELEASED_CONTROL_BUTTON, LevelEditorGUI.allGUIcomp[4], 0, 0));
                game.Frames(1);

                string text = File.ReadAllText(Path.Combine(root, "BlushContent", "customL", "userLevel" + slot + ".xml"));
                Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-8\" ?>", text);
                Assert.Contains("<XnaContent><Asset Type=\"BlushLibrary.Level\">", text);
                Assert.Contains("<Item>", text);
                Assert.DoesNotContain("<Platform>", text);
                Assert.EndsWith("</Asset></XnaContent>", text.TrimEnd());
                Assert.Equal(10000 + slot, GameState.CustomLevels[slot].ID);

                game.State.loadLevel(slot, false);
                Assert.Single(game.State.getCurrentLevel().PlatformList);
                Assert.NotNull(game.State.getCurrentLevel().Character);
            }
            finally
            {
                Directory.SetCurrentDirectory(before);
                Directory.Delete(root, true);
            }
        }
    }
}
