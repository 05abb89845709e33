using System;
using System.Xml.Serialization;

namespace BlushLibrary
{
    // The completed level, which is serializable so that level select menu knows how many levels are complete
    // can keep track of tokens collected and moves.
    [Serializable]
    public class CompletedLevel
    {
        private int levelId;
        private int numMoves;
        private int numTokens;

        public CompletedLevel()
        {
        }

        public CompletedLevel(int lid, int movs, int toks)
        {
            this.levelId = lid;
            this.numMoves = movs;
            this.numTokens = toks;
        }

        public int LevelId
        {
            get { return this.levelId; }
            set { this.levelId = value; }
        }
        public int NumMoves
        {
            get { return this.numMoves; }
            set { this.numMoves = value; }
        }
        public int NumTokens
        {
            get { return this.numTokens; }
            set { this.numTokens = value; }
        }
    }
}
