/*
 * Holds the game mode, the loaded level and its restart copies, the player's save data, and the
 * unlock rules for story levels. The constructor loads every story and custom level into static
 * lists and reads saveState.xml. It then builds the lock table, which must come last because its
 * size comes from the story list. Loading a level clones it from a list, wires physics, screen and
 * contact listener to the clone, and snapshots two more clones: one for resetLevel and one as the
 * checkpoint for revertToCheckpoint. Completion records in the save state drive both the per-level
 * token and par queries and isLevelUnlocked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Box2DX.Collision;
using Box2DX.Common;
using Box2DX.Dynamics;
using BlushLibrary;
using static BlushLibrary.GameObj;

namespace Blush
{
    public class GameState
    {
        public enum GameMode { StartScreen, WorldMap, ChooseLevel, Playing, Paused, Editing, Victory, Defeat, Quit, Help, Credits };
        
        GameMode mode;
        Level currentLevel;
        int currentLevelIndex;

        /// <summary>
        /// These lists are static, so every GameState shares them, and constructing another
        /// GameState reloads and replaces them.
        /// </summary>
        static List<Level> storyLevels;
        static List<Level> customLevels;

        static List<LevelLockInfo> lockInfo;

        Level loadByLevelBase; //Corresponds to level in storyLevels or customLevels
        /// <summary>
        /// The snapshot that revertToCheckpoint restores; setCheckpoint and resetLevel replace it.
        /// </summary>
        Level checkpoint;
        Level initialLevel; //the level state after any Player COntrolled Energy has been placed
        SaveState saveState;

        bool audioPlaying;

        public GameState(ContentManager cm)
		{
            mode = GameMode.StartScreen;

            storyLevels = new List<Level>();

            // Story levels are loaded as level0 through level42, and the lock table indexes this
            // list by the same numbers.
            for (int i = 0; i < 43; i++)
            {
                storyLevels.Add(cm.Load<Level>("StoryLevels/level"+i));
            }

            audioPlaying = false;

            customLevels = new List<Level>();
            // All 100 custom slots are loaded, empty ones included; a slot whose level has ID 0
            // counts as free in assignEditorIndex.
            for (int i = 0; i < 100; i++)
            {
                customLevels.Add(cm.Load<Level>("customL/userLevel" + i));
            }

			// Only a missing file falls back to an empty save; any other read or parse error is
			// not caught here and escapes the constructor.
			try
			{
				using System.IO.FileStream file = new System.IO.FileStream("saveState.xml", FileMode.Open, FileAccess.Read, FileShare.Read);
				XmlSerializer deserializer = new XmlSerializer(typeof(SaveState));
				saveState = (BlushLibrary.SaveState)deserializer.Deserialize(file);
				file.Close();
			}
			catch (FileNotFoundException)
			{
				saveState = new SaveState();
			}

            // Must follow the story load, since the lock table gets one entry per story level and
            // its full-clear checks read par and token counts from those levels.
            initializeLevelLocks();
        }

        public GameMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        public void loadDefaultLevel()
        {
            loadLevel(0, true);
        }

        public void clearSaveData()
        {
            saveState = new SaveState();
            saveEntireGame();
        }

        /// <summary>
        /// Two separate clones are taken so the list entry itself is never played on:
        /// loadByLevelBase keeps an untouched copy, while currentLevel is the one whose world runs.
        /// </summary>
        public void loadLevel(int levelId, bool story)
        {
            if (story)
            {
                loadByLevelBase = storyLevels.ElementAt(levelId).clone();
                currentLevel = storyLevels.ElementAt(levelId).clone();
                currentLevel.setGravity(Content.storyGravity);
                currentLevel.getWorld().SetContactListener(new Physics.BlushContactListener());
                // Physics and GameScreen are pointed at the new clone; without this they would
                // keep acting on the previously loaded level.
                Physics.setLevelReferences(currentLevel);
                GameScreen.setLevel(currentLevel);
                currentLevelIndex = levelId;
                // The checkpoint and initial copies are cloned after gravity and the listener are
                // set, so later play on currentLevel does not change them.
                checkpoint = currentLevel.clone();
                initialLevel = currentLevel.clone();
                GameScreen.resetZoomToLevel();
            }
            else
            {
                loadByLevelBase = customLevels.ElementAt(levelId).clone();
                currentLevel = customLevels.ElementAt(levelId).clone();
                currentLevel.setGravity(Content.storyGravity);
                currentLevel.getWorld().SetContactListener(new Physics.BlushContactListener());
                Physics.setLevelReferences(currentLevel);
                GameScreen.setLevel(currentLevel);
                currentLevelIndex = levelId;
                checkpoint = currentLevel.clone();
                initialLevel = currentLevel.clone();
                GameScreen.resetZoomToLevel();
            }
        }

        /// <summary>
        /// Unlike the index overload, the given object itself becomes the current level, so play
        /// changes the caller's instance; currentLevelIndex keeps its old value.
        /// </summary>
        public void loadLevel(Level level)
        {
            loadByLevelBase = level.clone();
            currentLevel = level;
            level.setGravity(Content.storyGravity);
            currentLevel.getWorld().SetContactListener(new Physics.BlushContactListener());
            Physics.setLevelReferences(currentLevel);
            GameScreen.setLevel(currentLevel);
            checkpoint = currentLevel.clone();
            initialLevel = currentLevel.clone();
            GameScreen.resetZoomToLevel();
        }

        /// <summary>
        /// Starts from a fresh clone of initialLevel, so a reset can be repeated any number of
        /// times. The checkpoint is set back to the same start, dropping any earlier one, and the
        /// zoom is left as it is.
        /// </summary>
        public void resetLevel()
        {
            currentLevel = initialLevel.clone();
            currentLevel.setGravity(Content.storyGravity);
            currentLevel.getWorld().SetContactListener(new Physics.BlushContactListener());
            Physics.setLevelReferences(currentLevel);
            GameScreen.setLevel(currentLevel);
            checkpoint = currentLevel.clone();
        }

        public void revertToCheckpoint()
        {
            // Cloning keeps the checkpoint intact, so the player can revert to it again later.
            currentLevel = checkpoint.clone();
            currentLevel.setGravity(Content.storyGravity);
            currentLevel.getWorld().SetContactListener(new Physics.BlushContactListener());
            Physics.setLevelReferences(currentLevel); 
            GameScreen.setLevel(currentLevel);
        }

        public void setCheckpoint()
        {
            Checkpoint = currentLevel.clone();
        }

        /// <summary>
        /// Uses the first completion record with this level's ID. Returns true when that record's
        /// token count reaches the level's token total, so a completed level with no tokens returns
        /// true; returns false if the level was never completed.
        /// </summary>
        public bool findTokenStateForLevel(Level lv)
        {
            foreach (CompletedLevel comp in saveState.CompletedLevels)
            {
                if (comp.LevelId == lv.ID)
                {
                    return (comp.NumTokens >= lv.TokenList.Count);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the token count of the first matching record, or 0 when the level has no record.
        /// </summary>
        public int findBestTokensforLevel(Level lv)
        {
            foreach (CompletedLevel comp in saveState.CompletedLevels)
            {
                if (comp.LevelId == lv.ID)
                {
                    return (comp.NumTokens);
                }
            }
            return 0;
        }

        /// <summary>
        /// True when the first matching record's moves are at or below par, e.g. 12 moves against a
        /// par of 12 passes; false with no record.
        /// </summary>
        public bool findParStateForLevel(Level lv)
        {
            foreach (CompletedLevel comp in saveState.CompletedLevels)
            {
                if (comp.LevelId == lv.ID)
                {
					return (comp.NumMoves <= lv.MovePar);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the move count of the first matching record, or 0 when the level has no record.
        /// </summary>
        public int findBestParforLevel(Level lv)
        {
            foreach (CompletedLevel comp in saveState.CompletedLevels)
            {
                if (comp.LevelId == lv.ID)
                {
					return (comp.NumMoves);
                }
            }
            return 0;
        }

        /// <summary>
        /// True as soon as any record carries this level's ID, whatever its moves or tokens.
        /// </summary>
        public bool findCompleteStateForLevel(Level lv)
        {
            foreach (CompletedLevel comp in saveState.CompletedLevels)
            {
                if (comp.LevelId == lv.ID)
                {
                    return true;
                }
            }
            return false;
        }

        public Level getCurrentLevel()
        {
            return currentLevel;
            
        }

        /// <summary>
        /// Picks the first custom slot whose level has ID 0; if all 100 slots are taken it falls
        /// back to slot 99, so saving from the editor then replaces that slot's level.
        /// </summary>
        public void assignEditorIndex()
        {
            int assign = -1;
            for (int i = 0; i < 100; i++)
            {
                if (customLevels[i].ID  == 0)
                {
                    assign = i;
                    break;
                }
            }

            if (assign == -1)
            {
                Editor.assignedLevelIndex = 99;
            }
            else
            {
                Editor.assignedLevelIndex = assign;
            }

        }

        public void saveLevel(Level level, int idx)
        {

            // Custom IDs are 10000 plus the slot, e.g. slot 7 gets 10007, which keeps saved slots
            // nonzero so assignEditorIndex treats them as taken.
            level.ID = 10000 + idx;
            DataManager.saveLevel(level, idx);
            // The in-memory list is updated after the write, so later reads of CustomLevels see
            // the saved level without reloading content.
            customLevels[idx] = level;
        }

        /// <summary>
        /// Matches by reference, so only the instance held in CustomLevels is found; any other
        /// object is ignored and nothing is saved. Setting ID to 0 and saving marks the slot free
        /// but keeps the rest of the level's data.
        /// </summary>
        public void deleteLevel(Level level)
        {
			int index = -1;
			for (int i = 0; i < 100; i++)
			{
				if (customLevels[i] == level)
				{
					index = i;
					level.ID = 0;
					DataManager.saveLevel(level, index);
					customLevels[index] = level;
					break;
				}
			}
        }

		public void saveLevelCompletion(Level level, int movesMade, int tokensFound)
		{
			// Only the in-memory save state changes; nothing reaches disk until saveEntireGame
			// runs.
			saveState.addCompletedLevelInfo(new CompletedLevel(level.ID, movesMade, tokensFound));
            
		}

        public void saveEntireGame()
        {
            DataManager.saveEntireGame(saveState);
        }

        public bool AudioPlaying
        {
            get { return audioPlaying; }
            set { audioPlaying = value; }
        }

        public SaveState getSaveState()
        {
            return saveState;
        }

        public static List<Level> Levels
        {
            get { return storyLevels; }
        }

        public static List<Level> CustomLevels
        {
            get { return customLevels; }
        }

        public void setCurrentLevel(Level level)
        {
            currentLevel = level;
        }

        public int CurrentLevelIndex
        {
            get { return currentLevelIndex; }
            set { currentLevelIndex = value; }
        }

        public Level Checkpoint
        {
            get { return checkpoint; }
            set { checkpoint = value; }
        }

        public Level Initial
        {
            get { return initialLevel; }
            set { initialLevel = value; }
        }

        /// <summary>
        /// n must be a story level index within the lock table, or the list indexer throws.
        /// </summary>
        public String getLockString(int n)
        {
            return lockInfo[n].lockInformationString;
        }

        private void initializeLevelLocks()
        {
            // Each story level gets one entry with no requirements and an empty message, so level
            // 0 and any level not given rules below stays unlocked.
            lockInfo = new List<LevelLockInfo>();
            for (int i = 0; i < storyLevels.Count; i++)
            {
                LevelLockInfo l = new LevelLockInfo();
                l.ID = i;
                l.lockInformationString = "";
                l.requiredBeats = new List<int>();
                l.requiredCompletes = new List<int>();
                lockInfo.Add(l);
            }

            //Red
            lockInfo[1].requiredBeats.Add(0);
            // Each requiredBeats entry is a story index that only needs some completion record for
            // that level.
            lockInfo[1].lockInformationString = "Beat Red Level 1 to unlock";

            lockInfo[2].requiredBeats.Add(1);
            lockInfo[2].lockInformationString = "Beat Red Level 2 to unlock";

            // Each requiredCompletes entry needs a full clear of that level: at or under par, with
            // every token collected.
            lockInfo[3].requiredCompletes.Add(0);
            lockInfo[3].requiredCompletes.Add(1);
            lockInfo[3].requiredCompletes.Add(2);
            lockInfo[3].lockInformationString = "Complete Red Levels 1, 2, & 3 to unlock";


            //Yellow
            lockInfo[4].requiredBeats.Add(0);
            lockInfo[4].lockInformationString = "Beat Red Level 1 to unlock";

            lockInfo[5].requiredBeats.Add(4);
            lockInfo[5].lockInformationString = "Beat Yellow Level 1 to unlock";

            lockInfo[6].requiredBeats.Add(5);
            lockInfo[6].lockInformationString = "Beat Yellow Level 2 to unlock";

            lockInfo[7].requiredCompletes.Add(4);
            lockInfo[7].requiredCompletes.Add(5);
            lockInfo[7].requiredCompletes.Add(6);
            lockInfo[7].lockInformationString = "Complete Yellow Levels 1, 2, & 3 to unlock";


            //Blue

            lockInfo[8].requiredBeats.Add(0);
            lockInfo[8].lockInformationString = "Beat Red Level 1 to unlock";

            lockInfo[9].requiredBeats.Add(8);
            lockInfo[9].lockInformationString = "Beat Blue Level 1 to unlock";

            lockInfo[10].requiredBeats.Add(9);
            lockInfo[10].lockInformationString = "Beat Blue Level 2 to unlock";

            lockInfo[11].requiredCompletes.Add(8);
            lockInfo[11].requiredCompletes.Add(9);
            lockInfo[11].requiredCompletes.Add(10);
            lockInfo[11].lockInformationString = "Complete Blue Levels 1, 2, & 3 to unlock";


            //Green
            lockInfo[12].requiredBeats.Add(1);
            // When a level lists several beats, all of them must be met, so level 12 needs records
            // for both 1 and 5.
            lockInfo[12].requiredBeats.Add(5);
            lockInfo[12].lockInformationString = "Beat Red and Yellow Level 2 to unlock";

            lockInfo[13].requiredBeats.Add(12);
            lockInfo[13].lockInformationString = "Beat Orange Level 1 to unlock";

            lockInfo[14].requiredBeats.Add(13);
            lockInfo[14].lockInformationString = "Beat Orange Level 2 to unlock";

            lockInfo[15].requiredBeats.Add(14);
            lockInfo[15].lockInformationString = "Beat Orange Level 3 to unlock";

            lockInfo[16].requiredBeats.Add(15);
            lockInfo[16].lockInformationString = "Beat Orange Level 4 to unlock";

            lockInfo[17].requiredCompletes.Add(12);
            lockInfo[17].requiredCompletes.Add(13);
            lockInfo[17].requiredCompletes.Add(14);
            lockInfo[17].requiredCompletes.Add(15);
            lockInfo[17].requiredCompletes.Add(16);
            lockInfo[17].lockInformationString = "Complete Orange Levels 1 - 5 to unlock";

            // Gate levels build on earlier gates: level 18 needs full clears of 17, 3 and 7.
            lockInfo[18].requiredCompletes.Add(17);
            lockInfo[18].requiredCompletes.Add(3);
            lockInfo[18].requiredCompletes.Add(7);
            lockInfo[18].lockInformationString = "Complete All Orange, Red, and Yellow Levels to unlock";

            //Purple

            lockInfo[19].requiredBeats.Add(1);
            lockInfo[19].requiredBeats.Add(9);
            lockInfo[19].lockInformationString = "Beat Red and Blue Level 2 to unlock";

            lockInfo[20].requiredBeats.Add(19);
            lockInfo[20].lockInformationString = "Beat Purple Level 1 to unlock";

            lockInfo[21].requiredBeats.Add(20);
            lockInfo[21].lockInformationString = "Beat Purple Level 2 to unlock";

            lockInfo[22].requiredBeats.Add(21);
            lockInfo[22].lockInformationString = "Beat Purple Level 3 to unlock";

            lockInfo[23].requiredBeats.Add(22);
            lockInfo[23].lockInformationString = "Beat Purple Level 4 to unlock";

            lockInfo[24].requiredCompletes.Add(19);
            lockInfo[24].requiredCompletes.Add(20);
            lockInfo[24].requiredCompletes.Add(21);
            lockInfo[24].requiredCompletes.Add(22);
            lockInfo[24].requiredCompletes.Add(23);
            lockInfo[24].lockInformationString = "Complete Purple Levels 1 - 5 to unlock";

            lockInfo[25].requiredCompletes.Add(24);
            lockInfo[25].requiredCompletes.Add(11);
            lockInfo[25].requiredCompletes.Add(3);
            lockInfo[25].lockInformationString = "Complete All Purple, Blue, and Red Levels to unlock";

            //Teal

            lockInfo[26].requiredBeats.Add(5);
            lockInfo[26].requiredBeats.Add(9);
            lockInfo[26].lockInformationString = "Beat Yellow and Blue Level 2 to unlock";

            lockInfo[27].requiredBeats.Add(26);
            lockInfo[27].lockInformationString = "Beat Green Level 1 to unlock";

            lockInfo[28].requiredBeats.Add(27);
            lockInfo[28].lockInformationString = "Beat Green Level 2 to unlock";

            lockInfo[29].requiredBeats.Add(28);
            lockInfo[29].lockInformationString = "Beat Green Level 3 to unlock";

            lockInfo[30].requiredBeats.Add(29);
            lockInfo[30].lockInformationString = "Beat Green Level 4 to unlock";

            lockInfo[31].requiredCompletes.Add(26);
            lockInfo[31].requiredCompletes.Add(27);
            lockInfo[31].requiredCompletes.Add(28);
            lockInfo[31].requiredCompletes.Add(29);
            lockInfo[31].requiredCompletes.Add(30);
            lockInfo[31].lockInformationString = "Complete Green Levels 1 - 5 to unlock";

            lockInfo[32].requiredCompletes.Add(31);
            lockInfo[32].requiredCompletes.Add(11);
            lockInfo[32].requiredCompletes.Add(7);
            lockInfo[32].lockInformationString = "Complete All Green, Blue, and Yellow Levels to unlock";

            //Rainbow

            lockInfo[33].requiredBeats.Add(29);
            lockInfo[33].requiredBeats.Add(22);
            lockInfo[33].requiredBeats.Add(15);
            lockInfo[33].lockInformationString = "Beat Orange, Purple, and Green Level 4 to unlock";

            lockInfo[34].requiredBeats.Add(33);
            lockInfo[34].lockInformationString = "Beat Rainbow Level 1 to unlock";

            lockInfo[35].requiredBeats.Add(34);
            lockInfo[35].lockInformationString = "Beat Rainbow Level 2 to unlock";

            lockInfo[36].requiredBeats.Add(35);
            lockInfo[36].lockInformationString = "Beat Rainbow Level 3 to unlock";

            lockInfo[37].requiredBeats.Add(36);
            lockInfo[37].lockInformationString = "Beat Rainbow Level 4 to unlock";

            lockInfo[38].requiredBeats.Add(37);
            lockInfo[38].lockInformationString = "Beat Rainbow Level 5 to unlock";

            lockInfo[39].requiredBeats.Add(38);
            lockInfo[39].lockInformationString = "Beat Rainbow Level 6 to unlock";

            lockInfo[40].requiredCompletes.Add(33);
            lockInfo[40].requiredCompletes.Add(34);
            lockInfo[40].requiredCompletes.Add(35);
            lockInfo[40].requiredCompletes.Add(36);
            lockInfo[40].requiredCompletes.Add(37);
            lockInfo[40].requiredCompletes.Add(38);
            lockInfo[40].requiredCompletes.Add(39);
            lockInfo[40].lockInformationString = "Complete Rainbow Levels 1 - 7 to unlock";

            lockInfo[41].requiredCompletes.Add(40);
            lockInfo[41].requiredCompletes.Add(31);
            lockInfo[41].requiredCompletes.Add(24);
            lockInfo[41].requiredCompletes.Add(17);
            lockInfo[41].lockInformationString = "Complete All Rainbow Levels and a secret Purple, Orange, and Green level to unlock";

            //All Colors

            lockInfo[42].requiredCompletes.Add(41);
            lockInfo[42].requiredCompletes.Add(32);
            lockInfo[42].requiredCompletes.Add(25);
            lockInfo[42].requiredCompletes.Add(18);
            lockInfo[42].lockInformationString = "Complete All other Levels to unlock";

        }

        /// <summary>
        /// One row of the lock table. ID equals its index in the list, and the message is what
        /// getLockString returns.
        /// </summary>
        public class LevelLockInfo
        {
            public int ID;
            public List<int> requiredBeats;
            public List<int> requiredCompletes;
            public String lockInformationString;
        }

        /// <summary>
        /// Indices past the table count as unlocked. Beat requirements are checked first and, when
        /// present, decide the result alone; no entry in the table has both kinds.
        /// </summary>
        public bool isLevelUnlocked(int levelNo)
        {
            if (levelNo > lockInfo.Count - 1)
            {
                return true;
            }

            // Matching records are counted across all requirements, and the level unlocks when the
            // count reaches the number of requirements. For level 12 (needs 1 and 5), records for
            // both give 2 of 2 and unlock it, while a record for only 1 gives 1 of 2 and keeps it
            // locked.
            int metCount = 0;

            //beats - LOCK IF ANY ARE INCOMPLETE
            if (lockInfo[levelNo].requiredBeats.Count > 0)
            {
                for (int i = 0; i < lockInfo[levelNo].requiredBeats.Count; i++)
                {

                    for (int j = 0; j < saveState.CompletedLevels.Count; j++)
                    {
                        if (saveState.CompletedLevels[j].LevelId == lockInfo[levelNo].requiredBeats[i])
                        {
                            metCount++;
                        }
                    }
                }

                if (metCount < lockInfo[levelNo].requiredBeats.Count)
                {
                    return false;
                }
                else
                {
                    return true;
                }



            }
            else if (lockInfo[levelNo].requiredCompletes.Count > 0)
            {
                for (int i = 0; i < lockInfo[levelNo].requiredCompletes.Count; i++)
                {
                    for(int j = 0; j < saveState.CompletedLevels.Count; j++)
                    {
                        // Each required ID also indexes storyLevels for its par and token count,
                        // so these IDs must be story positions. With a par of 8 and 3 tokens, 8
                        // moves with 3 tokens counts, but 9 moves does not.
                        if (saveState.CompletedLevels[j].LevelId == lockInfo[levelNo].requiredCompletes[i] && 
                            saveState.CompletedLevels[j].NumMoves <= storyLevels[lockInfo[levelNo].requiredCompletes[i]].MovePar &&
                            saveState.CompletedLevels[j].NumTokens >= storyLevels[lockInfo[levelNo].requiredCompletes[i]].TokenList.Count)
                        {
                            metCount++;
                        }
                    }
                }

                if (metCount < lockInfo[levelNo].requiredCompletes.Count)
                {
                    return false;
                }
                else
                {
                    return true;
                }
                
            }
            else
            {
                // No requirements at all, as for level 0.
                return true;
            }


        }

    }
}
