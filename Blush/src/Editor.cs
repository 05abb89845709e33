using System;
using System.Collections.Generic;
using System.Linq;

using BlushLibrary;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;



namespace Blush
{
    public class Editor
    {
        private static Level workspace = new Level();
        public static int assignedLevelIndex = -1; //-1 means it was opened from File>New
        private static GameObj selectedItem = null;

        //Not saved to file.
        //Lists of lists of game objects?
        //Well no, it doesn't make sense to "redo" or "undo" changes to a plethora of objects.
        //The objects will move independently, sure, but not all at the same time (tho maybe that could be used as a special effect)

        private static Stack<List<GameObj>> undos = new Stack<List<GameObj>>();
        private static Stack<List<GameObj>> redos = new Stack<List<GameObj>>();

        //A dump for a background song and image
        public static int bgImg = 0;
        public static int bgSng = 0;
         
        


        //
        //Start editor-only methods
        //

        //Get an object from the level that is onscreen at a given location
        public static GameObj getObjectOnScreenAt(Vector2 posU)
        {
            //Get their position in "editor pixels" (eg. with editor movements).
            Vector2 pos = translatePosition(posU);


            //Get a list that represents what is really on the screen.
            List<GameObj> objList = initializeCurrentList();

            //Loop through all of them to find one that exists at the given coordinates.
            //eg. This is the main way to select an object.
            //tho, I just realized that this doesnt ensure "selection priority".
            foreach (GameObj go in objList)
            {
                if (pos.X > go.Position.X - go.getW()/2 &&
                    pos.X < go.Position.X + go.getW()/2 &&
                    pos.Y > go.Position.Y - go.getH()/2 &&
                    pos.Y < go.Position.Y + go.getH()/2)
                {
                    return go;
                }
            }
            return null;
            


        }

        public static void dumpEditorMemory()
        {
            //Dump the contents of the current level
            workspace = new Level();
            assignedLevelIndex = -1;
            selectedItem = null;

            //empty the editor memory
            undos = new Stack<List<GameObj>>();
            redos = new Stack<List<GameObj>>();

            //clear other temp settings
            bgImg = 0;
            bgSng = 0;
        }

        //Ratios for the actual screen size vs. the editor-screen size (1200)
        public static float getEditorScale()
        {
            // Both operands are ints when screenH is an int, so the division truncates: with
            // screenH 720 the ratio is 1, not 1.666. Any caller relying on a fractional scale gets
            // a whole number.
            return Level.height / GameEngine.screenH;
        }

        //Given a position on the actual screen, get back where it is in editor-screen coordinates
        public static Vector2 translatePosition(Vector2 pos)
        {
            //Place it on the editor screen first
            pos *= Level.scale;

            //Then scale (to real screen size) it down to make it match the level size
            pos *= getEditorScale();


            return pos;
        }

        //Given a position on the editor-screen, get back where it would be on the actual screen
        public static Vector2 untranslatePosition(Vector2 pos)
        {
            //Undo everything, isnt programming wonderful?
            pos /= Level.scale;
            pos /= getEditorScale();

            return pos;
        }

        //Create a new blank level and maintain consistency throughout the software
        public static void newLevel()
        {
            //Create the character in his initial starting position
            Character tmpChar = new Character();
            tmpChar.Position = translatePosition(new Vector2(0, 0));

            // The character built above is not part of this Level's list; it only reaches the undo
            // history through the tmp list below, and that list is never pushed, so a fresh level
            // starts with an empty undo stack.
            workspace = new Level(new List<GameObj>(), 0, 0, new Vector2(0, Content.storyGravity));
            workspace.Character = tmpChar;

            // With an empty undo stack this returns a brand-new empty list, so adding the
            // character to it does not change editor state.
            List<GameObj> tmp = initializeCurrentList();
            tmp.Add(tmpChar);
        }

        //Load a level into the editor via the level object
        public static void loadFromLevel(Level lv)
        {
            //Create a new blank list to put things in
            newLevel();

            //Add to the editor memory by getting a list dump from the level first
            List<GameObj> toAdd = lv.getListDump();

            //Scan for buckets attached to platforms
            foreach (GameObj go in toAdd)
            {
                if (go is Bucket)
                {
                    // Bucket ParentPlatformId counts platforms only, in list order, starting at 0.
                    // p is the running platform count, so the third Platform in toAdd matches id 2
                    // regardless of how many tokens or buckets sit between them.
                    int p = -1;
                    foreach (GameObj gg in toAdd)
                    {
                        if (gg is Platform)
                        {
                            p++;
                            if (p == ((Bucket)go).ParentPlatformId)
                            {
                                ((Platform)gg).MyBuckets.Add((Bucket)go);
                            }
                        }
                    }
                }
            }

            // The loaded list becomes the first snapshot; every later edit clones from it through
            // initializeCurrentList.
            undos.Push(toAdd);
            //Save to the workspace
            workspace = new Level(toAdd, lv.BgId, lv.SongId, new Vector2(0, Content.storyGravity));
            bgImg = lv.BgId;
            bgSng = lv.SongId;
            
            
        }

        //Sumtimes I like to call things "test" just for how awesome so many things are.
        public static void test()
        {
            //this converts the undo stack to the onscreen objects.
            List<GameObj> objList = initializeCurrentList();

            workspace = new Level(objList, bgImg, bgSng, new Vector2(0, Content.storyGravity));
        }

        //Gets the current level
        public static Level getWorkspace()
        {
            //save the objects to the level
            if (undos.Count > 0)
            {
                // The top of the undo stack is the live object list; the workspace only mirrors it
                // when the level is fetched, so edits made without rebuilding the workspace still
                // show up here.
                workspace.Objects = undos.Peek();
            }

            //return it
            return workspace;
        }

        //Dumps the editor's memory into the current level
        public static void save()
        {
            List<GameObj> objList = initializeCurrentList();

            workspace = new Level(objList, bgImg, bgSng, new Vector2(0, Content.storyGravity));
        }

        //Bounding rectangles for the platform where you can fill it with stuff
        public static void setBoundingBox(Platform pl, Vector2 start, Vector2 end)
        {
            pl.NWBound = translatePosition(start);
            pl.SEBound = translatePosition(end);
        }

        public static void setFanDirection(Platform p, Platform.fanDirection d)
        {
            // Platforms are matched by exact position, not by reference, because the caller's
            // object may be a clone from an older snapshot. Two platforms at the same spot resolve
            // to the last one in the list.
            if (undos.Count == 0 || p == null) return;
            List<GameObj> objList = undos.Peek();
            int index = -1;
            foreach (GameObj go in objList)
            {
                if (go is Platform && go.Position.X == p.Position.X && go.Position.Y == p.Position.Y)
                {
                    index = objList.IndexOf(go);
                }
            }

            if (index < 0) return;

            //change its fan direction
            List<GameObj> newList = initializeCurrentList();

            // The index found in the top snapshot is valid in newList because
            // initializeCurrentList clones in the same order. Only a Platform is matched.
            Platform opl = newList.ElementAt(index) as Platform;

            opl.FanDirection = d;
            //and put all of this in the undo stack
            undos.Push(newList);
            redos.Clear();
        }

        //for undo/redo purposes
        public static List<GameObj> initializeCurrentList()
        {

            //these are the object lists that will change with each editor function that references them.
            List<GameObj> objList = new List<GameObj>();

            //the case where we dont have to do anything
            if (undos.Count == 0)
            {
                return objList;
            }

            //We know for sure that there are objects in this list
            foreach (GameObj go in undos.Peek())
            {
                // Clones are added in the same order as the source snapshot, which is what lets
                // callers reuse an index found in undos.Peek().
                GameObj go2 = go.clone();
                //copy the object into the new one
                if (go is Platform)
                {
                    Platform pla = go2 as Platform;
                    objList.Add(pla);
                }
                else if (go is Character)
                {
                    Character cha = go2 as Character;
                    objList.Add(cha);
                }
                else if (go is Token)
                {
                    Token tok = go2 as Token;
                    objList.Add(tok);
                }
                else if (go is Minion)
                {
                    Minion minn = go2 as Minion;
                    objList.Add(minn);
                    // The minion clone goes onto the clone of its parent platform, which sits at
                    // the same index, and becomes that platform's MyMinion.
                    minn.ParentPlatform = objList.ElementAt(undos.Peek().IndexOf(((Minion)go).ParentPlatform)) as Platform;
                    minn.ParentPlatform.MyMinion = minn;
                }
                else if (go is Bucket)
                {
                    Bucket buck = go2 as Bucket;
                    objList.Add(buck);
                    // Likewise the bucket clone goes onto the clone of its parent platform, so
                    // the buckets of older snapshots keep their own platform.
                    buck.ParentPlat = objList.ElementAt(undos.Peek().IndexOf(((Bucket)go).ParentPlat)) as Platform;
                    buck.ParentPlat.MyBuckets.Add(buck);
                }
            }
            return objList;
        }

        //Objects added in the toolbar
        public static Platform addPlatform(Vector2 pos)
        {
            //Get the list
            List<GameObj> objList = initializeCurrentList();

            //Edit the list per the function
            Platform newPlatform = new Platform(translatePosition(pos), GameObj.objectColor.Blue, null, false);
            // Newly placed platforms start as BLUE going to BLUE2.
            newPlatform.EndColor = GameObj.objectColor.Blue;
            //these were a weird size before
            newPlatform.SEBound = new Vector2(0,0);
            objList.Add(newPlatform);

            //and put all of this in the undo stack
            undos.Push(objList);
            redos.Clear();

            return newPlatform;
        }

        public static void addBucketToPlatform(Platform plat, List<GameObj> gos)
        {
            //Create a new bucket attached to the platform
            Bucket buck = new Bucket();
            // Sits the bucket 3 units above the platform's top edge: a platform at y 500 with
            // height 20 puts the bucket at y 487.
            buck.Position = plat.Position - new Vector2(0, (plat.getH() / 2) + 3);
            buck.Color = GameObj.objectColor.Blue;

            //Find the index of the passed platform
            int index = 0;
            // Counts only platforms that come before the matching one, giving the same
            // platform-only index that loadFromLevel uses. If no platform matches, the index
            // equals the total platform count. Throws when the undo stack is empty.
            foreach (GameObj go in undos.Peek())
            {
                if (go is Platform)
                {
                    if (go.Position == plat.Position)
                    {
                        break;
                    }
                    index++;
                }
            }
            //add it to the provided list of game objects
            gos.Add(buck);

            //attach it to the platform for file IO purposes (it dont make a lot of sensed)
            buck.ParentPlatformId = index;
            buck.ParentPlat = plat;

            plat.MyBuckets.Add(buck);
        }

        //Add a minion to a given platform
        public static void addMiniontoPlat(Platform plat, List<GameObj> gos)
        {
            //Create a new minion
            Minion minn = new Minion();
            // Same placement rule as buckets: 3 units above the platform's top edge.
            minn.Position = plat.Position - new Vector2(0, (plat.getH() / 2) + 3);
            minn.Color = plat.Color;

            //Find the index of the passed platform
            int index = 0;
            foreach (GameObj go in undos.Peek())
            {
                if (go is Platform)
                {
                    if (go.Position == plat.Position)
                    {
                        break;
                    }
                    index++;
                }
            }
            //add it to the passed list of game objects
            gos.Add(minn);

            //attach it to the platform for file IO purposes (it dont make a lot of sensed)
            minn.ParentPlatformId = index;
            minn.ParentPlatform = plat;
            plat.MyMinion = minn;
        }

        //Adds in the character's starting position
        public static void addCharacterStartingPos(Vector2 pos)
        {
            //Get the list
            List<GameObj> objList = initializeCurrentList();

            //Edit the list per the function
            Character cp = new Character();
            // Only one character is kept: any existing one is removed before the new one is added.
            cp.Position = translatePosition(pos);
            
            //Find if the Character exist
            int index = -1;

            foreach (GameObj go in objList)
            {
                if (go is Character)
                {
                    index = objList.IndexOf(go);
                }
            }
            //if there's already one, get rid of it
            if (index >= 0)
            {
                objList.RemoveAt(index);
            }

            //add in a new one
            objList.Add(cp);

            //and put all of this in the undo stack
            undos.Push(objList);
            redos.Clear();
            // The workspace is rebuilt here so its Character points at the new start position.
            workspace = new Level(objList, bgImg, bgSng, new Vector2(0, Content.storyGravity));
            workspace.Character = cp; //manually set it
        }

        public static Token addToken(Vector2 pos)
        {
            //Get the list
            List<GameObj> objList = initializeCurrentList();

            //Edit the list per the function
            Token newToken = new Token(translatePosition(pos), GameObj.objectColor.Blue);
            objList.Add(newToken);

            //and put all of this in the undo stack
            undos.Push(objList);
            redos.Clear();

            //Return the token
            return newToken;
        }


        //Removes the given game object, whatever it is.
        public static void removeObject(GameObj go)
        {
            //hopefully, the polymorphism doesn't fail on this one.
            if (go is Platform)
            {
                removePlatform((Platform)go);
            }
            if (go is Token)
            {
                removeToken((Token)go);
            }
        }

        //Removes a platform, regardless of position on the stack.
        public static void removePlatform(Platform plat)
        {
            // Throws when the undo stack is empty, since Peek is called without a check.
            List<GameObj> objList = undos.Peek();
            int index = -1;
            int plaCount = -1; //Im gonna need this later, so i does it here.
            int parentPlatId = -1;
            foreach (GameObj go in objList)
            {
                if (go is Platform)
                {
                    // plaCount becomes the platform-only index of the matching platform, which is
                    // the id buckets and minions store.
                    plaCount++;
                }
                if (go.Position.X == plat.Position.X && go.Position.Y == plat.Position.Y && go is Platform)
                {
                    index = objList.IndexOf(go);
                    parentPlatId = plaCount;
                }
            }
            if (index < 0) return;
            

            List<GameObj> newList = initializeCurrentList();
            //clear out all of the objects attached to this platform
            Platform opl = (Platform)newList.ElementAt(index);
            if (opl.MyBuckets != null)
            {
                //You get to have extra nachos tonight!
                foreach(Bucket b in opl.MyBuckets)
                {
                    // Removes the platform's buckets by reference from the cloned list. These are
                    // the MyBuckets entries of the cloned platform, so the matching list entries
                    // must be the same instances for removal to take effect.
                    newList.Remove(b);
                }
            }
            newList.Remove(opl);

            
            //yes, I finally used the for index loop generator to find the right one.
            Minion mi = null;
            for (int i = 0; i < newList.Count; i++)
            {
                if (newList[i] is Bucket)
                {
                    // Ids above the removed platform shift down by one so they still point at the
                    // same platforms after removal. Buckets with the same id are left in the list.
                    if (((Bucket)newList[i]).ParentPlatformId > parentPlatId)
                    {
                        ((Bucket)newList[i]).ParentPlatformId--;
                    }
                }

                if (newList[i] is Minion)
                {
                    if (((Minion)newList[i]).ParentPlatformId == parentPlatId)
                    {
                        mi = (Minion)newList[i];
                    }
                    if (((Minion)newList[i]).ParentPlatformId > parentPlatId)
                    {
                        ((Minion)newList[i]).ParentPlatformId--;
                    }
                }
            }

            if (mi != null)
            {
                newList.Remove(mi);
            }



            //and put all of this in the undo stack
            undos.Push(newList);
            redos.Clear();
            // The workspace is only rebuilt once a character exists.
            if (workspace.Character != null)
            {
                workspace = new Level(newList, bgImg, bgSng, new Vector2(0, Content.storyGravity));
            }
        }

        //Removes a token, regardless of position on the stack.
        public static void removeToken(Token tok)
        {
            List<GameObj> objList = undos.Peek();
            int index = -1;
            foreach (GameObj go in objList)
            {
                if (go.Position.X == tok.Position.X && go.Position.Y == tok.Position.Y)
                {
                    index = objList.IndexOf(go);
                }
            }
            ///For being so picky about indexes, this
            ///bit should actually have a pointer passed-by-reference instead of that junk :(
            if (index < 0) return;

            List<GameObj> newList = initializeCurrentList();
            

            // Same-order clone, so the index from the top snapshot selects the matching token
            // here.
            newList.Remove(newList.ElementAt(index));

            //and put all of this in the undo stack
            undos.Push(newList);
            redos.Clear();
            if (workspace.Character != null)
            {
                workspace = new Level(newList, bgImg, bgSng, new Vector2(0, Content.storyGravity));
            }
        }

        public static void removeBucketFromPlatform(Bucket buck, Platform plat, List<GameObj> gos)
        {
            // Removes the bucket both from the platform and from the list being built, so neither
            // keeps a stale entry.
            plat.MyBuckets.Remove(buck);
            gos.Remove(buck);
        }

        public static void removeMinionFromPlatform(Platform plat, List<GameObj> gos)
        {
            List<GameObj> objList = undos.Peek();
            int index = -1;
            int plaCount = -1; //Im gonna need this later, so i does it here.
            int parentPlatId = -1;
            foreach (GameObj go in objList)
            {
                if (go is Platform)
                {
                    plaCount++;
                }
                if (go.Position.X == plat.Position.X && go.Position.Y == plat.Position.Y && go is Platform)
                {
                    index = objList.IndexOf(go);
                    parentPlatId = plaCount;
                }
            }
            // Only the platform-only index is used; the minion is found in gos by that id.
            if (index < 0) return;
            

            Minion mi = null;
            for (int i = 0; i < gos.Count; i++)
            {
                if (gos[i] is Minion)
                {
                    if (((Minion)gos[i]).ParentPlatformId == parentPlatId)
                    {
                        mi = (Minion)gos[i];
                    }
                }
            }

            if (mi != null)
            {
                gos.Remove(mi);
            }
            plat.MyMinion = null;
        }


        

        public static void platformMenu(Platform plat, GameObj.objectColor startCol, GameObj.objectColor endCol, Platform.fanDirection fanDir, int platformSize, int numBuckets, 
            bool hasMinion, Vector2 nw, Vector2 se)
        {
            if (undos.Count == 0 || plat == null) return;
            List<GameObj> objList = undos.Peek();
            int index = -1;
            foreach (GameObj go in objList)
            {
                if (go is Platform && go.Position.X == plat.Position.X && go.Position.Y == plat.Position.Y)
                {
                    index = objList.IndexOf(go);
                }
            }

            if (index < 0) return;

            List<GameObj> newList = initializeCurrentList();

            Platform pl = newList.ElementAt(index) as Platform;
            pl.Color = startCol;
            pl.EndColor = endCol;
            pl.FanDirection = fanDir;


            // The fan direction decides orientation: UP and DOWN give a horizontal platform, LEFT
            // and RIGHT a vertical one. The two later checks end in the same result because &&
            // binds tighter than ||.
            if (fanDir == Platform.fanDirection.Down || fanDir == Platform.fanDirection.Up)
            {
                pl.Vertical = false;
            }
            if (fanDir == Platform.fanDirection.Right || fanDir == Platform.fanDirection.Left)
            {
                pl.Vertical = true;
            }
            if (pl.Vertical && fanDir == Platform.fanDirection.Up || fanDir == Platform.fanDirection.Down)
            {
                pl.Vertical = false;
            }
            if (!pl.Vertical && fanDir == Platform.fanDirection.Left || fanDir == Platform.fanDirection.Right)
            {
                pl.Vertical = true;
            }


            //the platform size button
            //only need to call if it needs to update?
            if (platformSize != pl.PlatformSize)
            {
                pl.PlatformSize = platformSize;

                // After resizing, buckets are clamped inside the new width and moved to sit 3
                // units above the top edge.
                foreach(Bucket b in pl.MyBuckets)
                {
                    if (pl.Position.X - pl.getW()/2 > b.Position.X)
                    {
                        b.Position = new Vector2(pl.Position.X - pl.getW()/2, b.Position.Y);
                    }
                    if (pl.Position.X + pl.getW()/2 < b.Position.X)
                    {
                        b.Position = new Vector2(pl.Position.X + pl.getW()/2, b.Position.Y);

                    }
                    if (b.Position.Y + ((pl.getH() / 2) + 3) != pl.Position.Y)
                    {
                        b.Position = new Vector2(b.Position.X, pl.Position.Y - ((pl.getH() / 2) + 3));
                    }
                   
                }
            }


            //All of the buckets
            
            //min/max for gathering 
            float ny = System.Math.Min(nw.Y, se.Y);
            float sy = System.Math.Max(nw.Y, se.Y);
            float wx = System.Math.Min(nw.X, se.X);
            float ex = System.Math.Max(nw.X, se.X);
            pl.NWBound = translatePosition(new Vector2(wx, ny));
            pl.SEBound = translatePosition(new Vector2( ex, sy));

            // Compared against the caller's platform, not the clone, so the count reflects what
            // the menu was opened with.
            int tmp = numBuckets - plat.MyBuckets.Count;
            if (tmp > 0)
            {
                //train like an animal, literally!
                for (int i = 0; i < tmp; i++)
                {
                    addBucketToPlatform(pl, newList);
                }
            }
            if (tmp < 0)
            {
                // Counts down to the negative difference, so a difference of -2 removes the last
                // two buckets.
                for (int i = 0; i > tmp; i--)
                {
                    removeBucketFromPlatform(pl.MyBuckets[pl.MyBuckets.Count - 1], pl, newList);
                }

            }

            //Minion
            if (hasMinion && pl.MyMinion == null)
            {
                addMiniontoPlat(pl, newList);
            }
            if (!hasMinion && pl.MyMinion != null)
            {
                removeMinionFromPlatform(pl, newList);
            }
            // A minion always takes on its platform's start colour.
            if (pl.MyMinion != null)
            {
                pl.MyMinion.Color = pl.Color;
            }

            if (workspace.Character != null)
            {
                workspace = new Level(newList, bgImg, bgSng, new Vector2(0, Content.storyGravity));
            }

            //and put all of this in the undo stack
            undos.Push(newList);   
            redos.Clear();
        }

        public static void BucketMenu(Bucket buck, GameObj.objectColor col)
        {
            if (undos.Count == 0) return;
            List<GameObj> objList = undos.Peek();
            int index = -1;
            foreach (GameObj go in objList)
            {
                if (go is Bucket && go.Position.X == buck.Position.X && go.Position.Y == buck.Position.Y)
                {
                    index = objList.IndexOf(go);
                }
            }
            if (index < 0) return;

            //change its color
            List<GameObj> newList = initializeCurrentList();


            Bucket b = newList.ElementAt(index) as Bucket;
            b.Color = col;

            //and put all of this in the undo stack
            undos.Push(newList);            
            redos.Clear();
        }

        //A special function for setting the initial color because it has to alter the undo position,
        //and I need to get my current.
        //It might be possible that I could use undo/redo in these functions, but I really dont want to branch beyond
        //the simplest single command.
        public static void setInitialColor(GameObj obj, GameObj.objectColor col)
        {
            if (undos.Count == 0) return;

            List<GameObj> objList = undos.Peek();
            int index = -1;
            foreach (GameObj go in objList)
            {
                if (go.Position.X == obj.Position.X && go.Position.Y == obj.Position.Y)
                {
                    index = objList.IndexOf(go);
                }
            }
            //this is propabbly not neccessary since this is only called from the platform menu
            if (index < 0) return;

            //change its color
            List<GameObj> newList = initializeCurrentList();


            newList.ElementAt(index).Color = col;

            if (workspace.Character != null)
            {
                workspace = new Level(newList, bgImg, bgSng, new Vector2(0, Content.storyGravity));
            }

            //and put all of this in the undo stack
            undos.Push(newList);
            redos.Clear();
        }

        /// <summary>
        /// Only platforms have a goal (end) colour; other objects are ignored.
        /// </summary>
        public static void setGoalColor(GameObj obj, GameObj.objectColor col)
        {
            if (undos.Count == 0 || !(obj is Platform)) return;

            List<GameObj> objList = undos.Peek();
            int index = -1;
            foreach (GameObj go in objList)
            {
                if (go is Platform && go.Position.X == obj.Position.X && go.Position.Y == obj.Position.Y)
                {
                    index = objList.IndexOf(go);
                }
            }
            //This is probably not neccessary since this is only called from the platform menu
            if (index < 0) return;

            List<GameObj> newList = initializeCurrentList();

            Platform p2 = newList.ElementAt(index) as Platform;
            p2.EndColor = col;
            undos.Push(newList);
            redos.Clear();
        }

        //Moving objects
        public static GameObj changePosition(GameObj obj, Vector2 newPos)
        {
            //Delete stuff that gets dragged off the bottom or right of the screen.
            if (newPos.Y > GameEngine.screenH - 10 || newPos.X > GameEngine.screenW)
            {
                removeObject(obj);
                return null;
            }

            // Minions cannot be dragged on their own; they follow their platform below.
            if (obj is Minion) return obj;

            if (undos.Count == 0) return null;
            List<GameObj> objList = undos.Peek();
            int index = -1;
            int plaCount = -1; //Im gonna need this later, so i does it here.
            int parentPlatId = -1;
            foreach (GameObj go in objList)
            {
                if (go.GetType() == obj.GetType() && go.Position.X == obj.Position.X && go.Position.Y == obj.Position.Y)
                {
                    index = objList.IndexOf(go);
                }
                if (go is Platform)
                {
                    plaCount++;
                }
                if (go.Position.X == obj.Position.X && go.Position.Y == obj.Position.Y && go is Platform)
                {
                    parentPlatId = plaCount;
                }
            }

            foreach (GameObj go in objList)
            {
                if (go is Platform)
                {
                    plaCount++;
                }
            }

            if (index < 0) return null;

            //change their position
            List<GameObj> newList = initializeCurrentList();

            GameObj o = newList.ElementAt(index);
            o.Position = translatePosition(newPos);

            if (o is Bucket)
            {

                // A dragged bucket is clamped to its platform's width and kept at its old height,
                // so it only slides sideways.
                if (((Bucket)o).ParentPlat.Position.X - ((Bucket)o).ParentPlat.getW() / 2 > o.Position.X)
                {
                    o.Position = new Vector2(((Bucket)o).ParentPlat.Position.X - ((Bucket)o).ParentPlat.getW() / 2, o.Position.Y);
                }
                if (((Bucket)o).ParentPlat.Position.X + ((Bucket)o).ParentPlat.getW() / 2 < o.Position.X)
                {
                    o.Position = new Vector2(((Bucket)o).ParentPlat.Position.X + ((Bucket)o).ParentPlat.getW() / 2, o.Position.Y);

                }
                if (o.Position.Y != obj.Position.Y)
                {
                    o.Position = new Vector2(o.Position.X, obj.Position.Y);
                }
            }

            // Buckets are clamped to the platform's new extent and moved to stay 3 units above it.
            if (o is Platform)
            {                
                foreach (Bucket b in ((Platform)o).MyBuckets)
                {
                    if (o.Position.X - o.getW() / 2 > b.Position.X)
                    {
                        b.Position = new Vector2(o.Position.X - o.getW() / 2, b.Position.Y);
                    }
                    if (o.Position.X + o.getW() / 2 < b.Position.X)
                    {
                        b.Position = new Vector2(o.Position.X + o.getW() / 2, b.Position.Y);

                    }
                    if (b.Position.Y + ((o.getH() / 2) + 3) != o.Position.Y)
                    {
                        b.Position = new Vector2(b.Position.X, o.Position.Y - ((o.getH() / 2) + 3));
                    }

                }

                //Minion moving in tandem with its platform
                foreach (GameObj go in newList)
                {
                    // The minion is matched by the moved platform's platform-only index and placed
                    // 3 units above its top edge.
                    if (go is Minion && ((Minion)go).ParentPlatformId == parentPlatId)
                    {
                        go.Position = o.Position - new Vector2(0, (o.getH() / 2) + 3);
                    }
                }
            }

            //and put all of this in the undo stack
            undos.Push(newList);
            redos.Clear();
            if (workspace.Character != null)
            {
                workspace = new Level(newList, bgImg, bgSng, new Vector2(0, Content.storyGravity));
            }

            return o;
        }

        /// <summary>
        /// Undo moves the top snapshot onto redos. Every later edit clears redos, so redo only
        /// brings back snapshots that nothing has been edited over.
        /// </summary>
        public static void undo()
        {
            if (undos.Count == 0) return;

            //Do's into Redos
            //move it from undos to a pop back onto the redos stack
            redos.Push(undos.Pop());
            
        }

        //take it from redos to undos
        public static void redo()
        {
            if (redos.Count == 0) return;

            //Redos into Dos
            undos.Push(redos.Pop());
        }

        public static void clear()
        {
            //I should save this one
            undos.Push(new List<GameObj>());
            redos.Clear();
            //I also need to set the workspace - I possibly could have done this earlier to begin with
            workspace.Objects = undos.Peek();
        }


        //
        //end editor-only methods
        //
        public static void nextBG()
        {
            bgImg++;
            // Wraps to the first background after the last one.
            if (bgImg > Content.backgrounds.Count - 1) bgImg = 0;
            workspace.Background = Content.backgrounds[bgImg];
            workspace.BgId = bgImg;
        }
        public static void prevBG()
        {
            bgImg--;
            // Wraps to the last background when stepping back from the first.
            if (bgImg < 0) bgImg = Content.backgrounds.Count - 1;
            workspace.Background = Content.backgrounds[bgImg];
            workspace.BgId = bgImg;
        }

        public static void nextBGSong()
        {
            bgSng++;
            if (bgSng > Content.songs.Count - 1) bgSng = 0;
            workspace.Song = Content.songs[bgSng];
            workspace.SongId = bgSng;
            // Starts the newly chosen song immediately as a preview.
            MediaPlayer.Play(workspace.Song);
        }
        public static void prevBGSong()
        {
            bgSng--;
            if (bgSng < 0) bgSng = Content.songs.Count - 1;
            workspace.Song = Content.songs[bgSng];
            workspace.SongId = bgSng;
            MediaPlayer.Play(workspace.Song);
        }
    }

    
}
