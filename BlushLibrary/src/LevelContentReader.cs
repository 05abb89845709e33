/*
 * Rebuilds a Level from compiled XNA content by reading its fields in a fixed order, then
 * initializing it.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;

namespace BlushLibrary
{
    public class LevelContentReader : ContentTypeReader<Level>
    {
        protected override Level Read(ContentReader input, Level existingInstance)
        {
            // Any existingInstance is ignored, and a fresh Level is built on every read.
            Level read = new Level();

            // The values are read from an unlabelled binary stream, so this order must match the
            // order in which they were written.
            read.MovePar = input.ReadInt32();
            read.ID = input.ReadInt32(); //level id
            read.Gravity = input.ReadVector2();
            read.BgId = input.ReadInt32(); //background level
            read.SongId = input.ReadInt32();
            read.PlatformList = input.ReadObject<List<Platform>>();
            read.BucketList = input.ReadObject<List<Bucket>>();
            read.TokenList = input.ReadObject<List<Token>>();
            read.MinionList = input.ReadObject<List<Minion>>();
            read.SignList = input.ReadObject<List<Sign>>();
            read.Character = input.ReadObject<Character>();
            // Called only after every list and the character have been assigned.
            read.initializeLevel();

            return read;
        }
    }
}
