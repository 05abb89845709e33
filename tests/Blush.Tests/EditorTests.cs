/*
 * Drives the level editor through the shared game fixture and checks what it saves and how the
 * saved level then plays. Every test runs inside InEditor, which moves the working directory into
 * a throwaway folder tree so that saves land in a temporary customL folder, resets the editor and
 * switches the game to Editing mode. Edits are made in two ways: by calling Editor's static
 * methods directly, or by queueing an LERequest on the engine and advancing frames so the engine
 * acts on it. The tests then read the saved XML, reload the slot as a custom level, or inspect the
 * workspace and the editor GUI. The temporary tree is removed afterwards.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using BlushLibrary;
using Xunit;
using static BlushLibrary.GameObj;

namespace Blush.Tests
{
    /// <summary>
    /// Every test class in the "game" collection gets the same GameFixture instance, and xUnit does
    /// not run those tests in parallel with one another.
    /// </summary>
    [Collection("game")]
    public class EditorTests
    {
        /// <summary>
        /// The shared game, whose State and Game are changed by every test, so each test sets the
        /// mode it needs itself.
        /// </summary>
        private readonly GameFixture game;

        public EditorTests(GameFixture game)
        {
            this.game = game;
        }

        /// <summary>
        /// Runs the body from a temporary game folder, with a level slot given to the editor.
        /// The editor saves to ../../../../BlushContent/customL, as seen from the game's output
        /// folder; here that tree is a temporary one. The body gets the slot and the customL path.
        /// </summary>
        private void InEditor(System.Action<int, string> body)
        {
            // A fresh root per call, so one test's saved level files never meet another's.
            string root = Directory.CreateTempSubdirectory().FullName;
            // Four nested folders make ../../../../BlushContent from runDir resolve to
            // root/BlushContent. For example, root/a/b/c/d goes up four levels to root.
            string runDir = Directory.CreateDirectory(Path.Combine(root, "a", "b", "c", "d")).FullName;
            string customL = Directory.CreateDirectory(Path.Combine(root, "BlushContent", "customL")).FullName;
            // Kept so the finally block can restore the working directory, which other tests read
            // relative paths from (FlowTests reads saveState.xml).
            string before = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(runDir);
            try
            {
                // As the Level Editor New button does.
                Editor.dumpEditorMemory();
                game.State.assignEditorIndex();
                Editor.newLevel();
                // Frames advanced inside the body then run with the game in Editing mode.
                game.State.Mode = GameState.GameMode.Editing;
                body(Editor.assignedLevelIndex, customL);
            }
            finally
            {
                Directory.SetCurrentDirectory(before);
                // This runs after the working directory is restored, so the process is never left
                // pointing into a deleted tree.
                Directory.Delete(root, true);
            }
        }

        /// <summary>The Save button, as the editor's click on it hands it to the engine.</summary>
        private void ClickSave()
        {
            // A request is only acted on during a frame, so one frame is run here before any
            // caller reads the saved file.
            game.Game.setLERequest(new LERequest(LERequest.RELEASED_CONTROL_BUTTON, LevelEditorGUI.allGUIcomp[4], 0, 0));
            game.Frames(1);
        }

        [Fact]
        public void SavedLevelIsWrittenAsContentAndPlaysAsACustomLevel()
        {
            InEditor((slot, customL) =>
            {
                // Objects added through Editor's static calls, followed by two frames, before Save
                // is pressed.
                Editor.addPlatform(new Vector2(200, 300));
                Editor.addCharacterStartingPos(new Vector2(200, 200));
                game.Frames(2);
                ClickSave();

                // The file name is built from the slot, so slot 3 gives userLevel3.xml inside the
                // temporary customL folder.
                string text = File.ReadAllText(Path.Combine(customL, "userLevel" + slot + ".xml"));
                Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-8\" ?>", text);
                Assert.Contains("<XnaContent><Asset Type=\"BlushLibrary.Level\">", text);
                Assert.Contains("<Item>", text);
                // Objects are written as generic Item elements, never as elements named after
                // their type.
                Assert.DoesNotContain("<Platform>", text);
                Assert.EndsWith("</Asset></XnaContent>", text.TrimEnd());
                // A custom level's ID is 10000 plus its slot; for slot 2 this check expects 10002.
                Assert.Equal(10000 + slot, GameState.CustomLevels[slot].ID);

                // Reloads the slot just saved with the story flag false, then checks the one
                // platform and the character came back.
                game.State.loadLevel(slot, false);
                Assert.Single(game.State.getCurrentLevel().PlatformList);
                Assert.NotNull(game.State.getCurrentLevel().Character);
            });
        }

        [Fact]
        public void TokenPlacedFromItsSlotIsSavedAndCountsWhenCollected()
        {
            InEditor((slot, customL) =>
            {
                Editor.addPlatform(new Vector2(150, 400));
                Editor.addCharacterStartingPos(new Vector2(150, 300));

                // Drag from the third item slot and let go where the character falls.
                GUIcomp tokenSlot = LevelEditorGUI.allGUIcomp[6];
                game.Game.setLERequest(new LERequest(LERequest.PICKED_ITEM_BUTTON, tokenSlot, 470, 640));
                game.Frames(1);
                // Released at 150,310, between the starting position at 150,300 and the platform
                // at 150,400, so the token lies in the character's fall.
                game.Game.setLERequest(new LERequest(LERequest.RELEASED_ITEM_BUTTON, tokenSlot, 150, 310));
                game.Frames(1);
                ClickSave();
                // The regex allows any whitespace between TokenList and its first Item.
                Assert.Matches("<TokenList>\\s*<Item>", File.ReadAllText(Path.Combine(customL, "userLevel" + slot + ".xml")));

                game.State.loadLevel(slot, false);
                // Playing mode is set after the load; 200 frames let the character fall through
                // the token and land, and the test expects Victory with the single token counted.
                game.State.Mode = GameState.GameMode.Playing;
                game.Frames(200);
                Assert.Equal(GameState.GameMode.Victory, game.State.Mode);
                Assert.Single(game.State.getCurrentLevel().TokenList);
                Assert.Equal(1, game.State.getCurrentLevel().TokensCollected);
            });
        }

        /// <summary>
        /// Single throws when the workspace holds zero or several objects of type T, so every use
        /// also asserts there is exactly one.
        /// </summary>
        private static T Top<T>() where T : GameObj => Editor.getWorkspace().Objects.OfType<T>().Single();

        [Fact]
        public void MenusAndRedoWorkOnTheObjectsOfTheLatestEdit()
        {
            InEditor((slot, customL) =>
            {
                Editor.addCharacterStartingPos(new Vector2(100, 100));
                Editor.addPlatform(new Vector2(300, 300));
                // The cast below expects the platform, not this token, to be returned for the
                // shared spot.
                Editor.addToken(new Vector2(300, 300)); // on the platform's own spot

                // The platform menu, as its Save hands it on: a bucket and a minion, which sit on
                // the same spot above the platform.
                Platform plat = (Platform)Editor.getObjectOnScreenAt(new Vector2(300, 300));
                Editor.platformMenu(plat, objectColor.Red, objectColor.Blue, plat.FanDirection, plat.PlatformSize, 1, true, Vector2.Zero, Vector2.Zero);
                // Looked up again rather than reusing plat before the second menu call, which
                // changes only the first colour argument, to Yellow.
                plat = (Platform)Editor.getObjectOnScreenAt(new Vector2(300, 300));
                Editor.platformMenu(plat, objectColor.Yellow, objectColor.Blue, plat.FanDirection, plat.PlatformSize, 1, true, Vector2.Zero, Vector2.Zero);
                // Through Top, this also checks that two menu saves left exactly one minion.
                Assert.Equal(objectColor.Yellow, Top<Minion>().Color);

                Editor.BucketMenu(Top<Bucket>(), objectColor.Red);
                Assert.Equal(objectColor.Red, Top<Bucket>().Color);
                // Recolouring the bucket must leave the minion's colour as the platform menu set
                // it.
                Assert.Equal(objectColor.Yellow, Top<Minion>().Color);

                // Undo reverts the bucket change; the new token then clears the redo path, so the
                // count is the original token plus the one at 500,200, which gives two.
                Editor.undo();
                Editor.addToken(new Vector2(500, 200));
                Editor.redo(); // nothing to redo over a new edit
                Assert.Equal(2, Editor.getWorkspace().Objects.OfType<Token>().Count());
            });
        }

        [Fact]
        public void PlatformMenuKeepsASidewaysFanToOneBucket()
        {
            InEditor((slot, customL) =>
            {
                Editor.addPlatform(new Vector2(300, 300));
                Platform plat = (Platform)Editor.getObjectOnScreenAt(new Vector2(300, 300));
                // Makes the fan sideways (Left) with zero buckets before the menu is opened by a
                // request.
                Editor.platformMenu(plat, plat.Color, plat.EndColor, Platform.fanDirection.Left, plat.PlatformSize, 0, false, Vector2.Zero, Vector2.Zero);

                // Right click the platform, then press the bucket count's right arrow twice.
                game.Game.setLERequest(new LERequest(LERequest.REMOVE_OBJECT, Editor.getObjectOnScreenAt(new Vector2(300, 300)), 300, 300));
                game.Frames(1);
                // The open menu is read from the editor GUI held in the engine's private
                // LevEditorRef field.
                PlatformMenu menu = (PlatformMenu)Gui().getMenu();
                for (int i = 0; i < 2; i++)
                {
                    // getAllButtons()[4] is the button this test treats as the bucket count's
                    // right arrow; each press is followed by 25 frames.
                    game.Game.setLERequest(new LERequest(LERequest.RELEASE_SETTINGS_BUTTON_RIGHT, menu.getAllButtons()[4], 0, 0));
                    game.Frames(25);
                }
                // Two presses from zero still leave one bucket, since a sideways fan is held to a
                // single bucket.
                Assert.Equal(1, menu.getNumBuckets());
                // Closes the menu so later tests do not start with it open.
                game.Game.setLERequest(new LERequest(LERequest.RELEASE_REMOVE_ON_MENU, menu, 0, 0)); // Cancel
                game.Frames(1);
            });
        }

        /// <summary>
        /// Reads GameEngine's private instance field by name. If the field is renamed, GetField
        /// returns null and this throws.
        /// </summary>
        private LevelEditorGUI Gui() => (LevelEditorGUI)typeof(GameEngine)
            .GetField("LevEditorRef", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game.Game);

        [Fact]
        public void DraggedBucketShowsItsFrontOverItsBack()
        {
            InEditor((slot, customL) =>
            {
                // A bucket that is not in the workspace, handed to the GUI as the dragged object
                // at 300,300.
                Bucket bucket = new Bucket();
                bucket.Color = objectColor.Red;
                game.Game.setLERequest(new LERequest(LERequest.PICKED_OBJECT, bucket, 300, 300));
                game.Frames(1);
                // The pixel drawn at the drag point must have the same colour as the bucket
                // animation's own texture, which means the front is drawn over the back.
                Assert.Equal(GameFixture.ColourOf(bucket.getAnimation().Texture), game.ColourAfterDraw(Gui().Draw, new Vector2(300, 300)));
                // Drops the dragged picture so it is not drawn in later tests.
                Gui().turnOffSelectedTexture();
            });
        }
    }
}
