using System;
using System.Collections.Generic;
using System.Linq;

namespace BlushLibrary
{
    // The save state of the game that is peristent even from when the user
    // closes the game
    [Serializable]
    public class SaveState
    {
        private List<CompletedLevel> completedLevels = new List<CompletedLevel>();

        public SaveState()
        {
        }

        public List<CompletedLevel> CompletedLevels
        {
            get { return this.completedLevels; }
            set { this.completedLevels = value; }
        }

        // Function used when the user completes a level in the game and
        // adds it to the state
        public void addCompletedLevelInfo(CompletedLevel newcl)
        {
            foreach (CompletedLevel cl in completedLevels)
            {
                if (cl.LevelId == newcl.LevelId)
                {
                    // Removing during foreach is allowed only because of the return just after it.
                    // Continuing the loop would throw.
                    completedLevels.Remove(cl);
                    completedLevels.Add(newcl);
                    // The stored entry keeps the larger of the old and new moves and tokens.
                    if (cl.NumMoves > newcl.NumMoves)
                    {
                        newcl.NumMoves = cl.NumMoves;
                    }
                    if (cl.NumTokens > newcl.NumTokens)
                    {
                        newcl.NumTokens = cl.NumTokens;
                    }
                    
                    return;
                }
            }
            completedLevels.Add(newcl);
        }
    }
}
