/*
 * Holds one puzzle level: typed lists of platforms, buckets, tokens, signs, minions and a single
 * character that describe it, plus a Box2DX physics world and an objects list of what is currently
 * placed in that world. The typed lists, IDs and gravity are what the XML and content serializers
 * write, and what clone and getListDump copy; the world, the loaded background and song, and the
 * move and token counters are skipped. initializeLevel builds the runtime side from the lists. It
 * loads the background and song by their IDs, creates a world, adds platforms before the objects
 * that attach to them, and anchors buckets with revolute joints and minions by two-way references.
 * Editing methods swap objects in and out of the world, and checkLevelComplete and checkFailed
 * judge play by platform state and the character's position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using Box2DX.Dynamics;
using Box2DX.Common;
using Box2DX.Collision;
using System.Xml.Serialization;


namespace BlushLibrary
{
    public class Level
    {
        public const int width = 1600, height = 1200;
        public const float scale = 0.1f;
        /// <summary>
        /// Physics-space size of the level: 1600 * 0.1 = 160 wide by 1200 * 0.1 = 120 high, which
        /// checkFailed uses as the play bounds.
        /// </summary>
        private const float scaledWidth = width * scale, scaledHeight = height * scale, MARGIN = 90;
        private bool failed = false;
        private int id, movePar, movesMade, tokensCollected = 0;
        /// <summary>
        /// Objects currently added to the physics world through addObject; unlike the typed lists
        /// it loses entries in removeObject, and it is what checkLevelComplete walks.
        /// </summary>
        private List<GameObj> objects = new List<GameObj>();
        private List<GameObj> tempObjects = new List<GameObj>();
        private Box2DX.Dynamics.World world;
        private int bgId;
        private Texture2D background;
        private int songId;
        private Song song;
        private Vector2 gravity;
        /// <summary>
        /// Typed lists describing the level; they are serialized, cloned and dumped, and a bucket's
        /// or minion's ParentPlatformId is an index into pList.
        /// </summary>
        private List<Platform> pList = new List<Platform>();
        private List<Bucket> bList = new List<Bucket>();
        private List<Sign> sList = new List<Sign>();
        private List<Token> tList = new List<Token>();
        private List<Minion> mList = new List<Minion>();
        private Character character;

        /// <summary>
        /// Parameterless constructor used by clone and needed by XmlSerializer; a level made this
        /// way has no world until initializeLevel runs.
        /// </summary>
        public Level()
        { }

        public Level(List<GameObj> objects, int backgroundId, int songId, Vector2 grav)
        {
            Gravity = grav;
            BgId = backgroundId;
            SongId = songId;

            // Sorts the mixed list into the typed lists by getType; a later Character replaces an
            // earlier one, and any other type is dropped.
            foreach (GameObj g in objects)
            {
                switch (g.getType())
                {
                    case GameObj.objectType.Platform:
                        pList.Add((Platform)g);
                        break;
                    case GameObj.objectType.Bucket:
                        bList.Add((Bucket)g);
                        break;
                    case GameObj.objectType.Token:
                        tList.Add((Token)g);
                        break;
                    case GameObj.objectType.Minion:
                        mList.Add((Minion)g);
                        break;
                    case GameObj.objectType.Sign:
                        sList.Add((Sign)g);
                        break;
                    case GameObj.objectType.Character:
                        character = (Character)g;
                        break;
                }

            }
            // Builds the world at once, so backgroundId and songId must be valid indices into the
            // Content tables.
            initializeLevel();
        }

        public void setBackground()
        {
            // Indexes the background table by the level ID rather than by BgId, unlike
            // initializeLevel.
            background = Content.backgrounds[id];
        }

        public void setSong()
        {
            song = Content.songs[id];
        }

        public void initializeWorld()
        {
            // Box2D only simulates bodies inside this box, here x from -90 to 250 and y from -900
            // to 210 in physics units, which contains the 160 by 120 play area.
            AABB b = default(AABB);
            b.LowerBound = new Vec2(-90f, -900f);
            b.UpperBound = new Vec2(250f, 210f);

            // Do we want to let bodies sleep?
            bool doSleep = true;

            // Gravity is read from the gravity field here, so Gravity must be set before this
            // runs.
            world = new Box2DX.Dynamics.World(b, Utils.Convert(gravity), doSleep);
            
        }

        /// <summary>
        /// Alternative to initializeLevel that adds only platforms, character and buckets, and
        /// anchors buckets through each platform's MyBuckets list instead of ParentPlatformId; the
        /// character must be non-null here.
        /// </summary>
        public void initializeLevelPlatformHasBucket()
        {
            // Create the platforms in the world
            background = Content.backgrounds[bgId];
            song = Content.songs[songId];
            initializeWorld();

            foreach (Platform p in pList)
            {
                addObject(p);
            }
            addObject(character);
            
            foreach (Bucket b in bList)
            {
                addObject(b);
            }

            // Anchor the buckets to their platforms
            foreach (Platform plat in pList)
            {
                foreach (Bucket buc in plat.MyBuckets)
                {
                    anchorBucket(buc, plat);
                }
            }
        }

        /// <summary>
        /// Platforms go in first because bucket joints need both bodies to exist; a
        /// ParentPlatformId outside pList makes the lookup throw.
        /// </summary>
        public void initializeLevel()
        {
            // Create the platforms in the world
            background = Content.backgrounds[bgId];
            song = Content.songs[songId];
            initializeWorld();


            foreach (Platform p in pList)
            {
                addObject(p);
            }
            if(character != null)
                addObject(character);

            foreach (Bucket b in bList)
            {
                addObject(b);
                // For example, a bucket with ParentPlatformId 2 is jointed to the third platform
                // in pList, so list order must match the IDs.
                anchorBucket(b, pList[b.ParentPlatformId]);
            }

            foreach (Minion m in mList)
            {
                addObject(m);
                // Minions get no joint, only the two-way link to their platform.
                anchorMinion(m, pList[m.ParentPlatformId]);

            }
            foreach (Token t in tList)
            {
                // Collected tokens stay in tList, so clone and getListDump keep them, but they are
                // not put into the world.
                if (t.Collected == false)
                    addObject(t);
            }
            foreach (Sign s in sList)
            {
                addObject(s);
            }
        }

        /// <summary>
        /// Only one character is allowed: placing a new one removes the old one from the world
        /// first. Other objects also go into their typed list, so clone and getListDump keep them.
        /// </summary>
        public void addNewObject(Vector2 pos, GameObj go)
        {
            if (go is Character)
            {
                if (character != null)
                    removeObject(character);
                character = (Character)go;
            }
            else if (go is Platform)
                pList.Add((Platform)go);
            else if (go is Bucket)
                bList.Add((Bucket)go);
            else if (go is Token)
                tList.Add((Token)go);
            else if (go is Sign)
                sList.Add((Sign)go);
            else if (go is Minion)
                mList.Add((Minion)go);
            go.Position = pos;
            addObject(go);
        }

        public void setObjectColor(GameObj go, GameObj.objectColor col)
        {
            go.Color = col;
        }

        /// <summary>
        /// Joins a bucket to a platform with a revolute joint so it can swing; both must already be
        /// in the world, since their bodies are read here.
        /// </summary>
        private void anchorBucket(Bucket bu, Platform pl)
        {
            // The guard keeps MyBuckets free of duplicates when a bucket is re-anchored, as the
            // platform-clone methods do.
            if (!pl.MyBuckets.Contains(bu))
                pl.MyBuckets.Add(bu);

            bu.ParentPlat = pl;
            RevoluteJointDef revoluteJointDef = new RevoluteJointDef();
            revoluteJointDef.Body1 = bu.getBody();																		// body for bucket
            revoluteJointDef.Body2 = pl.getBody();								// body for platform
            // This point is passed to Initialize below, which treats it as a world-space anchor
            // and recomputes both local anchors from it; it lies half the bucket's height from its
            // position along Y.
            revoluteJointDef.LocalAnchor1 = Utils.Convert(new Vector2(bu.Position.X, bu.Position.Y + bu.getH() / 2));		
            

            revoluteJointDef.Initialize(revoluteJointDef.Body1, revoluteJointDef.Body2, revoluteJointDef.LocalAnchor1);
            world.CreateJoint(revoluteJointDef);

        }

        private void anchorMinion(Minion mi, Platform pl)
        {
            pl.MyMinion = mi;
            mi.ParentPlatform = pl;
        }

        /// <summary>
        /// Deep copy: every object is cloned and initializeLevel builds a fresh world, so the copy
        /// plays independently. Counters are copied, but not failed or the objects list, and
        /// Character must be non-null.
        /// </summary>
        public Level clone()
        {
            Level lev = new Level();
            lev.movePar = movePar;
            lev.ID = ID;
            lev.Gravity = Gravity;
            lev.BgId = BgId;
            lev.SongId = SongId;
            lev.tokensCollected = tokensCollected;
            lev.movesMade = movesMade;
            // Platforms are cloned in their original order, so the cloned buckets'
            // ParentPlatformId indices still point at the matching platforms.
            lev.PlatformList = new List<Platform>();
            foreach (Platform p in PlatformList)
            {
                lev.PlatformList.Add((Platform)p.clone());
            }
            lev.BucketList = new List<Bucket>();
            foreach (Bucket b in BucketList)
            {
                lev.BucketList.Add((Bucket)b.clone());
            }
            // These three lists start empty from the constructor, so adding to them is enough.
            foreach (Token t in TokenList)
            {
                lev.TokenList.Add((Token)t.clone());
            }
            foreach (Sign s in SignList)
            {
                lev.SignList.Add((Sign)s.clone());
            }
            foreach (Minion m in MinionList)
            {
                lev.MinionList.Add((Minion)m.clone());
            }
            lev.Character = (Character)Character.clone();
            lev.initializeLevel();
            return lev;
        }


        /// <summary>
        /// Runtime counters and handles are excluded from XML and content serialization; MovePar,
        /// ID, Gravity, the asset IDs, the typed lists and Character are written.
        /// </summary>
        [XmlIgnore, ContentSerializerIgnore]
        public int MovesMade
        {
            get { return movesMade; }
            set { movesMade = value; }
        }

        [XmlIgnore, ContentSerializerIgnore]
        public int TokensCollected
        {
            get { return tokensCollected; }
            set { tokensCollected = value; }
        }

        public int MovePar
        {
            get { return movePar; }
            set { movePar = value; }
        }

        [ContentSerializerIgnore, XmlIgnore]
        public World World
        {
            get { return world; }
            set { world = value; }
        }

        [ContentSerializerIgnore, XmlIgnore]
        public List<GameObj> Objects
        {
            get { return objects; }
            set { objects = value; }
        }

        [XmlIgnore, ContentSerializerIgnore]
        public Texture2D Background
        {
            get { return background; }
            set { background = value; }
        }

        [ContentSerializerIgnore, XmlIgnore]
        public Song Song
        {
            get { return song; }
            set { song = value; }
        }

        [ContentSerializerIgnore, XmlIgnore]
        public bool Failed
        {
            get { return failed; }
        }

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public Vector2 Gravity
        {
            get { return gravity; }
            set { gravity = value; }
        }

        public int BgId
        {
            get { return bgId; }
            set { bgId = value; }
        }

        public int SongId
        {
            get { return songId; }
            set { songId = value; }
        }

        public List<Platform> PlatformList
        {
            get { return pList; }
            set { pList = value; }
        }

        public List<Bucket> BucketList
        {
            get { return bList; }
            set { bList = value; }
        }

        public List<Token> TokenList
        {
            get { return tList; }
            set { tList = value; }
        }

        public List<Minion> MinionList
        {
            get { return mList; }
            set { mList = value; }
        }

        public List<Sign> SignList
        {
            get { return sList; }
            set { sList = value; }
        }

        public Character Character
        {
            get { return character; }
            set { character = value; }
        }

        /// <summary>
        /// Returns the same reference as the Character property.
        /// </summary>
        public Character getCharacterRef()
        {
            return character;
        }

        /// <summary>
        /// Replaces the character with a fresh one at pos that keeps only the old one's color; old
        /// must currently be in the world.
        /// </summary>
        public void createNewCharacterAt(Vector2 pos, Character old)
        {
            Character c = new Character(pos, old.Color);
            removeObject(old);
            addObject(c);

          
            character = c;
        }

        /// <summary>
        /// Swaps plat for a clone in the world and at the same index in pList, so ParentPlatformId
        /// indices stay valid; plat must be in pList or the index lookup throws.
        /// </summary>
        public void createStaticPlatformClone(Platform plat) //counterpart to clone, makes cloned platform no longer dynamic
        {
            Platform staticPlat = (Platform)plat.clone();
            this.removeObject(plat);
            this.addObject(staticPlat);
            pList[pList.IndexOf(plat)] = staticPlat;
            if (staticPlat.MyBuckets != null)
            {
                // Buckets are taken from the old platform and jointed to the new one; anchorBucket
                // adds them to its MyBuckets and resets their ParentPlat.
                foreach (Bucket b in plat.MyBuckets) //anchor any buckets
                {
                    anchorBucket(b, staticPlat);
                }
            }
            // A platform carrying a minion takes the minion's color with blending turned off, and
            // the minion is relinked to the clone.
            if (staticPlat.MyMinion != null)
            {
                //Don't blend minion with dynamic platforms
                staticPlat.EnableBlending = false;
                staticPlat.Color = staticPlat.MyMinion.Color;
                anchorMinion(staticPlat.MyMinion, staticPlat);
            }

        
        }

        /// <summary>
        /// Same sequence as createStaticPlatformClone: clone, swap in the world and in pList,
        /// re-anchor buckets, and relink the minion.
        /// </summary>
        public void createDynamicPlatformClone(Platform plat)
        {
            Platform dynamPlat = (Platform)plat.clone();
            this.removeObject(plat);
            this.addObject(dynamPlat);

            pList[pList.IndexOf(plat)] = dynamPlat;
            if (dynamPlat.MyBuckets != null)
            {
                foreach (Bucket b in plat.MyBuckets) //anchor any buckets
                {
                    anchorBucket(b, dynamPlat);
                }
            }
            if (dynamPlat.MyMinion != null)
            {
                //Don't blend minion with dynamic platforms
                dynamPlat.EnableBlending = false;
                dynamPlat.Color = dynamPlat.MyMinion.Color;
                anchorMinion(dynamPlat.MyMinion, dynamPlat);
            }
        }

        public Vector2 getGravity()
        {
            return gravity;
        }

        /// <summary>
        /// Changes only the live world's gravity, to (0, value); the stored gravity field, and so
        /// getGravity and clone, keep the old value.
        /// </summary>
        public void setGravity(float value)
        {
            world.Gravity = Utils.Convert(new Vector2(0, value)); 
        }

        /// <summary>
        /// initializeWorld must have run first, since the object is handed the current world before
        /// addToWorld.
        /// </summary>
        public void addObject(GameObj obj)
        {
            objects.Add(obj);
            obj.World = world;
            obj.addToWorld();
        }

        /// <summary>
        /// The typed lists are left as they are, so a removed object still appears in clone and
        /// getListDump.
        /// </summary>
        public void removeObject(GameObj obj)
        {
            objects.Remove(obj);
            obj.removeFromWorld();
        }

        public List<GameObj> getObList()
        {
            return objects;
        }

        /// <summary>
        /// Clones every object in the typed lists, platforms first and character last, whether or
        /// not it is in the world; character must be non-null.
        /// </summary>
        public List<GameObj> getListDump()
        {
            List<GameObj> temp = new List<GameObj>();
            foreach (Platform p in pList)
            {
                temp.Add(p.clone());
            }
            foreach (Bucket b in bList)
            {
                temp.Add(b.clone());
            }
            foreach (Token t in tList)
            {
                temp.Add(t.clone());
            }
            foreach (Sign s in sList)
            {
                temp.Add(s.clone());
            }
            foreach (Minion m in mList)
            {
                temp.Add(m.clone());
            }
            temp.Add(character.clone());
            return temp;
        }
        //parses through all platforms, if it finds one that's incomplete, returns false
        public bool checkLevelComplete()
        {
            // Only platforms now in the world count, so a level with none counts as complete.
            foreach (GameObj g in objects)
            {
                if ((g is Platform) && !(((Platform)g).isComplete()))
                    return false;
            }
            return true;
        }

        public bool checkFailed()
        {
            // Out of bounds in physics units: Y greater than 120 or less than -500, or X greater
            // than 169 or less than -9, a margin of 9 on each side. For example, a character at X
            // 170 fails.
            if (character.Position.Y > scaledHeight || character.Position.X > (scaledWidth + 9) || character.Position.X < -9 || character.Position.Y < -500)
            {
                return true;
            }
            if (failed)
            {
                return true;
            }
            return false;
        }

        public Box2DX.Dynamics.World getWorld()
        {
            return world;
        }
        public List<GameObj> getObjectList()
        {
            return objects;
        }
    }
}
