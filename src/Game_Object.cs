/*
 * Models the non-battler things on a battle map: blocks, sea strips, looping fog and backdrop
 * layers, pickup items, and shots or summons spawned by a battler. A constructor stores the spawn
 * point and owner, then Initialize fills picture, rectangles, movement limits, speeds and flags
 * from a switch on objectNumber. ObjectAction runs scripted timelines and advances ObjectCount,
 * MoveObject steps the object inside MoveArea and carries battlers standing on it, and
 * GraphicChange picks frames from the game timer. TouchObjectExec and blockCheck resolve contact
 * with battlers, TouchObjectToObjectExec settles clashes between objects, and EffectObjectOut
 * plays removal sounds and flashes.
 */
using Yanesdk.Draw;
using System;
using System.Collections.Generic;

namespace BDF2007
{
    /// <summary>
    /// All state lives in public fields that other classes read and write directly. Nothing here
    /// validates them, so the per-number setup in Initialize and the per-frame methods are what
    /// keep positions, rectangles and flags consistent with each other.
    /// </summary>
    class Game_Object
    {
        /// <summary>
        /// Top-left position in map pixels. Every rectangle below is an offset from this point;
        /// GetTouchObjectRect and GetAttackObjectRect add X and Y to turn those offsets into map
        /// coordinates.
        /// </summary>
        public int X;
		public int Y;
        /// <summary>
        /// Spawn point. MoveObject measures all four MoveArea limits from these values, so they
        /// anchor the movement box; only the constructors assign them in this class.
        /// </summary>
        public int InitialX;
        public int InitialY;
        /// <summary>
        /// Path of the image to draw. A few invisible hitbox types (53, 117, 118) set it to an
        /// empty string.
        /// </summary>
        public string PictuerName;
        /// <summary>
        /// Not used as a rectangle but as four distances from the spawn point: the object may move
        /// between InitialX - Left and InitialX + Right, and between InitialY - Top and InitialY +
        /// Bottom. For example, with InitialX 400 and Left = Right = 256 it ranges over 144..656.
        /// Looping objects ignore these limits.
        /// </summary>
        public Rect MoveArea;
        /// <summary>
        /// Scale factors applied only to the far edges of the touch box in isObjectView; the fog
        /// layer of type 80 is the only one that sets 2.
        /// </summary>
        public float rateX = 1;
		public float rateY = 1;
		/// <summary>
		/// Speed per MoveObject call, used as a magnitude: the direction comes from bMoveToLeft and
		/// bMoveToTop, and MoveObject truncates to int before moving. Dragoon objects are the
		/// exception, because ObjectAction adds these values to X and Y directly, so there the sign
		/// is the direction.
		/// </summary>
		public double VectorX = 0;
		public double VectorY = 0;
		/// <summary>
		/// Acceleration added to the matching speed on each MoveObject call. A nonzero value also
		/// keeps that axis active in MoveObject while its speed is still 0, which is how the
		/// dropped object of type 44 starts falling from rest.
		/// </summary>
		public double VectorAddX = 0;
		public double VectorAddY = 0;
		/// <summary>
		/// Caps for the acceleration. Speed is only increased while its magnitude is below the cap,
		/// so one step can pass it: 9.95 plus 0.1 gives 10.05 and then stays. A speed that already
		/// starts at or above its cap never accelerates.
		/// </summary>
		public double MAX_VectorAddX = 100;
		public double MAX_VectorAddY = 100;

		/// <summary>
		/// Selects the setup branch in Initialize and the per-number behaviour in GraphicChange,
		/// ObjectAction, MoveObject and EffectObjectOut.
		/// </summary>
		public int objectNumber;
		/// <summary>
		/// Strength used by TouchObjectToObjectExec: the higher power destroys the lower one and
		/// equal powers destroy both. -1 marks map blocks and sea, which destroy any shot with an
		/// ordinary power they meet; 99 is never destroyed by a lower power, and 99 against -1
		/// destroys neither.
		/// </summary>
		public int objectPower = 0;
		/// <summary>
		/// Chooses how TouchObjectExec treats contact with a battler. Values written by Initialize:
		/// 0 solid block, 1, 97 and 98 damage through the owner, 2 sea, 3 no effect, 4 and 7 direct
		/// hits that remove the object, 5 and 8 pickups, 6 ground for the owner and damage for
		/// everyone else.
		/// </summary>
		public int objectType;
		/// <summary>objectType values: 1 is a shot (Game_Object.cs sets it for thrown objects).</summary>
		public static class objType { public const int Shoot = 1; }
        /// <summary>
        /// Sea strips (objects 10, 11 and 15). blockCheck reads it to apply stronger friction and
        /// to drain MonzetuGage while a battler stands on one, and TouchObjectExec routes type 2 to
        /// its own sea branch.
        /// </summary>
        public const int OBJECT_TYPE_SEA = 2;
        /// <summary>
        /// Setting this copies _objBaseRect[value] into objBaseRect so the frame follows the
        /// facing. Values outside 0..7 throw IndexOutOfRangeException, and for types that fill only
        /// entries 0 and 1 a higher value selects an entry Initialize never wrote. Types such as
        /// 29, 34 and 122 assign it and then overwrite objBaseRect directly, so the copy made here
        /// is replaced.
        /// </summary>
        public int objectDirection {
            get { return _objectDirection; }
            set {
                _objectDirection = value;
                objBaseRect = _objBaseRect[_objectDirection];
            }
        }
        /// <summary>
        /// Frame rectangles per direction, read only through the objectDirection setter and, for
        /// type 47, by ObjectAction. Most types fill entries 0 and 1 for the two facings; the
        /// eight-way type 47 fills all eight.
        /// </summary>
        public Rect[] _objBaseRect = new Rect[8];
        /// <summary>
        /// Source rectangle in the picture for the current frame. Its Width and Height also set the
        /// wrap distance in looping movement, widen some MoveArea limits, and give the centre point
        /// from which dragoon attack boxes are measured.
        /// </summary>
        public Rect objBaseRect = new Rect();
        /// <summary>
        /// Solid box for contact with battlers, as offsets from X and Y. GetTouchObjectRect,
        /// blockCheck, isObjectView and GetDirection_ChrToObj read it; dragoons get a zero-sized
        /// one.
        /// </summary>
        public Rect objTouchRect = new Rect();
        /// <summary>
        /// Damage box as offsets from X and Y, or from the centre of objBaseRect for dragoons.
        /// ObjectAction rewrites it for each laser shot and zeroes it outside the firing windows.
        /// </summary>
        public Rect objAttackRect = new Rect();

		/// <summary>
		/// Per-type count written by Initialize, for example 1000 for type 42, 59 for the sweep of
		/// type 46, 50 for type 61 and 2 for the brief hitboxes 117 and 118; most types leave it at
		/// 0.
		/// </summary>
		public int LifeTime = 0;
        public int LifeTimeCount = 0;
        /// <summary>
        /// Set for the fog and backdrop layers (80 to 83). MoveObject then wraps the object around
        /// the map instead of bouncing it inside MoveArea.
        /// </summary>
        public bool bLoop = false;
        /// <summary>
        /// Decides what happens at a MoveArea limit in MoveObject: true clamps the object onto the
        /// limit and reverses that axis, false sets bDead. Type 8 is removed at the right limit
        /// even though it sets this flag.
        /// </summary>
        public bool bRefrect = false;
        /// <summary>
        /// Set by MoveObject at a limit, by ObjectAction when a dragoon's timeline ends, and by the
        /// contact methods when an object is used up.
        /// </summary>
        public bool bDead = false;
        /// <summary>
        /// Direction flags for MoveObject: true moves toward smaller X or Y. Many shot types derive
        /// bMoveToLeft from the owner, where direction 0 gives a leftward shot.
        /// </summary>
        public bool bMoveToLeft = false;
        public bool bMoveToTop = false;
        public bool bCheckTheBalloon = false;
        /// <summary>
        /// Starts true, and an objectNumber with no case in Initialize keeps that value. MoveObject
        /// only steers types 45, 60 and 113, so the flag has no effect on any other number.
        /// </summary>
        public bool bHoming = true;
        /// <summary>
        /// Dragoon objects (21 to 24 and 47) are moved only by ObjectAction: MoveObject returns at
        /// once for them, and GetAttackObjectRect centres their damage box on the sprite.
        /// </summary>
        public bool bDragoon = false;
        /// <summary>
        /// Draw opacity from 0 to 255. Sea, fog, backdrops and some large summons are given lower
        /// values, and type 61 fades in GraphicChange by 5 for each ObjectCount step.
        /// </summary>
        public int alpha = 255;
        public bool bfog = false;
        public bool bOnRadarEnable = false;
        public int tempCount = 0;
        public bool colorkey = false;
        /// <summary>
        /// LaserDirection keeps the band 0..7 chosen at the latest laser shot; type 47 uses it to
        /// index _objBaseRect at the next shot.
        /// </summary>
        public bool bLaserAttack = false;
        public int LaserDirection = 0;
        /// <summary>
        /// Count of ObjectAction calls, used as the timeline for scripted behaviour. ObjectAction
        /// increments it at the end of every call except the one in which a dragoon dies, and
        /// MoveObject and GraphicChange read it.
        /// </summary>
        public int ObjectCount = 0;
        /// <summary>
        /// Quadrant selector 0..3 for dragoon flight. ObjectAction advances it after each shot and
        /// wraps 4 back to 0.
        /// </summary>
        public int DragoonType = 0;
        /// <summary>
        /// Battler array index of the dragoon or homing target, taken from Get_NearlyPlayer during
        /// Initialize; it is 0 when no opponent qualified.
        /// </summary>
        public int DragoonTargetID = 0;
        /// <summary>
        /// Snapshot of the target's X2 and Y2 taken at each aiming count. The laser angle at the
        /// next firing count is computed from this snapshot, not from where the target is by then.
        /// </summary>
        public int DragoonTargetX = 0;
        public int DragoonTargetY = 0;
        public int DragoonDirection = 0;
        /// <summary>
        /// Backing value of objectDirection. Writing this field directly skips the objBaseRect
        /// update that the property performs.
        /// </summary>
        public int _objectDirection = 0;
        public bool bThrough;
        /// <summary>
        /// Player IDs that isCanThrough reports. The third constructor stores the caller's List
        /// object itself, so later changes the caller makes to that list are seen here.
        /// </summary>
        public List<int> ThroughChrList = new List<int>();
        /// <summary>
        /// Special number passed to SpecailDamage. Initialize overwrites it from
        /// OwnerBattler.UseSpecailNo after the switch, so the values 6 and 7 set by types 110 and
        /// 111 survive only because those branches return instead of breaking.
        /// </summary>
        public int SpecialNum;
        /// <summary>
        /// Draw offsets chosen together with the laser band, each either 0 or -1000.
        /// </summary>
        public int DragoonGRPCorrectX;
        public int DragoonGRPCorrectY;
        /// <summary>
        /// Battler that spawned the object; null when the first constructor is used. Initialize
        /// branches that read its position or facing, and Get_NearlyPlayer, throw
        /// NullReferenceException in that case, so only map pieces and owner-free types such as 8,
        /// 13, 51 and 119 fit that constructor.
        /// </summary>
        public Game_Battler OwnerBattler;
        public bool DrawForward;

        /// <summary>
        /// Owner-less constructor for map pieces. X, Y and the spawn point are stored first because
        /// several Initialize branches build MoveArea from InitialX and InitialY.
        /// </summary>
        public Game_Object(int _X, int _Y, int _objectNumber)
        {
            // The chained assignment sets the live position and the spawn anchor to the same
            // value.
            InitialX = this.X = _X;
            InitialY = this.Y = _Y;
            objectNumber = _objectNumber;
            Initialize(objectNumber);
        }

        /// <summary>
        /// Constructor for objects spawned by a battler. The owner is stored before Initialize
        /// because most shot branches read its position, velocity, facing or status.
        /// </summary>
        public Game_Object(int _X, int _Y, int _objectNumber, Game_Battler _OwnerBattler)
        {
            InitialX = this.X = _X;
            InitialY = this.Y = _Y;
            objectNumber = _objectNumber;

            OwnerBattler = _OwnerBattler;

            Initialize(objectNumber);
        }

        /// <summary>
        /// Same as the owner constructor plus the list of player IDs for isCanThrough; the list is
        /// stored before Initialize, which does not touch it.
        /// </summary>
        public Game_Object(int _X, int _Y, int _objectNumber, Game_Battler _OwnerBattler, List<int> _ThroughChrList)
        {
            InitialX = this.X = _X;
            InitialY = this.Y = _Y;
            objectNumber = _objectNumber;

            OwnerBattler = _OwnerBattler;
            ThroughChrList = _ThroughChrList;

            Initialize(objectNumber);
        }

        /// <summary>
        /// Returns the PLAYER_ID of the living opponent closest to the owner by Manhattan distance
        /// |dx| + |dy|. Opponents are other battlers on another team, or every other battler when
        /// Game_Style is 5. Ties keep the earlier array entry, and when nobody qualifies the result
        /// is 0, the same value as player 0. Example: owner at (100,100), candidates at (130,140)
        /// and (90,200) give 70 and 110, so the first wins.
        /// </summary>
        int Get_NearlyPlayer()
        {
            int retPlayerID = 0;
            int wx = 0;
            int wy = 0;
            int wt;
            // Starting bound; a candidate must be strictly closer than 100000 to be chosen.
            int dist = 100000;

            // Null slots in the battler array are skipped before any field is read.
            foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
            {
                if(gb!=null)
                {
                    if (gb.PLAYER_ID != OwnerBattler.PLAYER_ID
                        & (gb.USER.TeamID != OwnerBattler.USER.TeamID
                        || 5 == BDF.BDFPacket.Game_Style))
                    {
                        // Dead battlers and battlers in death flight are never chosen as targets.
                        if (!gb.Status_Dead & !gb.Status_DeadFlight)
                        {
                            wx = Math.Abs(gb.X - OwnerBattler.X);
                            wy = Math.Abs(gb.Y - OwnerBattler.Y);
                            wt = wx + wy;
                            if (dist > wt)
                            {
                                dist = wt;
                                retPlayerID = gb.PLAYER_ID;
                            }
                        }
                    }
                }
            }
            return retPlayerID;
        }


        /// <summary>
        /// Sets every per-type property from objectNumber. It only writes fields and never resets
        /// them, so anything a branch leaves out keeps its field default, and a number with no case
        /// keeps all defaults. After the switch the special number is copied from the owner, except
        /// in branches that return early.
        /// </summary>
        private void Initialize(int objectNumber)
        {
            switch (objectNumber)
            {
                // Static 192x32 block. Zero speeds and acceleration mean MoveObject moves it on
                // neither axis, so its zero MoveArea is never tested.
                case 0:
                    PictuerName = "./dat/map/block_a_192_32.png";
                    colorkey = true;
                    objectPower = -1;
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 192;
                    objTouchRect.Bottom = 32;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 192;
                    objBaseRect.Bottom = 32;

                    MoveArea.Left = 0;
                    MoveArea.Right = 0;
                    MoveArea.Top = 0;
                    MoveArea.Bottom = 0;

                    this.VectorY = 0;
                    this.VectorX = 0;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.objectType = 0;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = false;
                    bRefrect = true;
                    this.bCheckTheBalloon = true;

                    bHoming = false;

                    break;

                // Block drifting diagonally at 2 per step inside a square reaching 256 each way
                // from the spawn point. It starts leftward and downward and reverses at each limit
                // because bRefrect is set; blocks carry battlers standing on them through the
                // ground lists.
                case 1:
                    this.objectPower = -1;
                    PictuerName = "./dat/map/block_a_192_32.png";
                    colorkey = true;
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 192;
                    objTouchRect.Bottom = 32;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 192;
                    objBaseRect.Bottom = 32;

                    MoveArea.Left = 256;
                    MoveArea.Right = 256;
                    MoveArea.Top = 256;
                    MoveArea.Bottom = 256;

                    // Only this flag is written; bMoveToTop keeps its false default, so the
                    // vertical start is downward.
                    this.bMoveToLeft = true;

                    this.VectorY = 2;
                    this.VectorX = 2;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.objectType = 0;

                    bThrough = false;
                    this.LifeTime = 0;

                    DrawForward = false;
                    bRefrect = true;

                    this.bCheckTheBalloon = true;

                    bHoming = false;

                    break;

                // Vertical mover: with Top 0 and Bottom 512 it goes down from the spawn height to
                // 512 below it, then back up to the spawn height. X never changes because VectorX
                // and VectorAddX are 0.
                case 2:
                    this.objectPower = -1;
                    PictuerName = "./dat/map/block_a_192_32.png";
                    colorkey = true;
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 192;
                    objTouchRect.Bottom = 32;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 192;
                    objBaseRect.Bottom = 32;

                    MoveArea.Left = 0;
                    MoveArea.Right = 0;
                    MoveArea.Top = 0;
                    MoveArea.Bottom = 512;

                    this.VectorY = 2;
                    this.VectorX = 0;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.objectType = 0;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = false;
                    bRefrect = true;
                    this.bCheckTheBalloon = true;

                    bHoming = false;

                    break;


                // Static 256x32 block; same settings as type 0 apart from size and picture.
                case 3:
                    this.objectPower = -1;
                    PictuerName = "./dat/map/block_a_256_32.png";
                    colorkey = true;
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 256;
                    objTouchRect.Bottom = 32;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 256;
                    objBaseRect.Bottom = 32;

                    MoveArea.Left = 0;
                    MoveArea.Right = 0;
                    MoveArea.Top = 0;
                    MoveArea.Bottom = 0;

                    this.VectorY = 0;
                    this.VectorX = 0;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.objectType = 0;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = false;
                    bRefrect = true;
                    this.bCheckTheBalloon = true;

                    bHoming = false;

                    break;

                // Static 256x64 block.
                case 4:
                    this.objectPower = -1;
                    PictuerName = "./dat/map/block_a_256_64.png";
                    colorkey = true;
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 256;
                    objTouchRect.Bottom = 64;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 256;
                    objBaseRect.Bottom = 64;

                    MoveArea.Left = 0;
                    MoveArea.Right = 0;
                    MoveArea.Top = 0;
                    MoveArea.Bottom = 0;

                    this.VectorY = 0;
                    this.VectorX = 0;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.objectType = 0;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = false;
                    bRefrect = true;
                    this.bCheckTheBalloon = true;

                    bHoming = false;

                    break;

                // Horizontal mover with Left 512 and Right 0. It starts moving right, but the
                // right limit equals InitialX, so the first MoveObject call clamps with offset 0
                // and reverses; after that it travels between InitialX - 512 and InitialX.
                case 5:
                    this.objectPower = -1;
                    PictuerName = "./dat/map/block_a_192_32.png";
                    colorkey = true;
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 192;
                    objTouchRect.Bottom = 32;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 192;
                    objBaseRect.Bottom = 32;

                    this.MoveArea.Left = 512;
                    this.MoveArea.Right = 0;
                    this.MoveArea.Top = 0;
                    this.MoveArea.Bottom = 0;

                    this.VectorY = 0;
                    this.VectorX = 2;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.objectType = 0;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = false;
                    bRefrect = true;
                    this.bCheckTheBalloon = true;

                    bHoming = false;

                    break;

                // Static 256x256 block.
                case 6:
                    PictuerName = "./dat/map/block_a_256_256.png";
                    this.objectPower = -1;
                    colorkey = true;
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 256;
                    objTouchRect.Bottom = 256;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 256;
                    objBaseRect.Bottom = 256;

                    MoveArea.Left = 0;
                    MoveArea.Right = 0;
                    MoveArea.Top = 0;
                    MoveArea.Bottom = 0;

                    this.VectorY = 0;
                    this.VectorX = 0;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.objectType = 0;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = false;
                    bRefrect = true;
                    this.bCheckTheBalloon = true;

                    bHoming = false;

                    break;

                // Small block moving right at 1 per step to 512 past its spawn point and back,
                // bouncing at both limits. It is the only block given a nonzero LifeTime (300).
                case 7:
                    PictuerName = "./dat/map/block_b_32_32.png";
                    this.objectPower = -1;
                    colorkey = true;
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 32;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 32;
                    objBaseRect.Bottom = 32;

                    this.MoveArea.Left = 0;
                    this.MoveArea.Right = 512;
                    this.MoveArea.Top = 0;
                    this.MoveArea.Bottom = 0;

                    this.VectorY = 0;
                    this.VectorX = 1;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.objectType = 0;

                    bThrough = false;
                    this.LifeTime = 300;
                    DrawForward = false;
                    bRefrect = true;
                    this.bCheckTheBalloon = true;

                    bHoming = false;

                    break;

                // Balloon-trip style object that crosses the whole map: each MoveArea distance is
                // measured from the spawn point to a map edge, so the limits in map coordinates
                // are 0, Map.Width, 0 and Map.Height.
                case 8:
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/balloontrip.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 0;
                    objAttackRect.Bottom = 0;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 8;
                    objBaseRect.Bottom = 8;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 8;
                    objTouchRect.Bottom = 8;

                    this.MoveArea.Left = InitialX;
                    this.MoveArea.Right = BDF.Game_Map.Width - InitialX;
                    this.MoveArea.Top = InitialY;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - InitialY;

                    // Vertical speed: for a non-negative integer r, r % 20 / 10 is 0 or 1 (r = 37
                    // gives 17, then 1). Each framecount threshold passed adds 1, so once
                    // framecount exceeds 10000 the speed is 3 or 4.
                    this.VectorY = BDF.Game_System.GetRandomize160() % 20 / 10;
                    this.VectorX = 1;

                    if (BDF.Game_System.framecount > 1000) this.VectorY++;
                    if (BDF.Game_System.framecount > 5000) this.VectorY++;
                    if (BDF.Game_System.framecount > 10000) this.VectorY++;

                    // A random value above 80 starts it moving up. Horizontally it always starts
                    // rightward, and MoveObject removes type 8 at the right limit instead of
                    // reflecting it.
                    if (BDF.Game_System.GetRandomize160() > 80) this.bMoveToTop = true;
                    this.bMoveToLeft = false;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;
                    // Zero caps together with zero acceleration keep both speeds fixed for the
                    // object's whole life.
                    MAX_VectorAddX = 0;
                    MAX_VectorAddY = 0;
                    
                    // Type 4 contact in TouchObjectExec adds 10 damage, crashes a balloon and
                    // removes this object.
                    this.objectType = 4;//OBJECT_TYPE_BALLON;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;

                    bRefrect = true;

                    this.bCheckTheBalloon = false;

                    bHoming = false;
                    bOnRadarEnable = true;

                    break;

                // Static 640x64 block.
                case 9:
                    this.objectPower = -1;
                    PictuerName = "./dat/map/block_a_640_64.png";
                    colorkey = true;
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 640;
                    objTouchRect.Bottom = 64;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 640;
                    objBaseRect.Bottom = 64;

                    MoveArea.Left = 0;
                    MoveArea.Right = 0;
                    MoveArea.Top = 0;
                    MoveArea.Bottom = 0;

                    this.VectorY = 0;
                    this.VectorX = 0;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.objectType = 0;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = false;
                    bRefrect = true;
                    this.bCheckTheBalloon = true;

                    bHoming = false;

                    break;

                // Sea strip 512 wide. Its solid part starts 32 px below the picture top, so a
                // battler stands 32 px into the image. No speed is written, so it keeps the zero
                // defaults and never moves; alpha 160 draws it partly transparent.
                case 10:
                    this.objectPower = -1;
                    PictuerName = "./dat/map/sea_a_512_288.png";
                    colorkey = true;
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 32;
                    objTouchRect.Right = 512;
                    objTouchRect.Bottom = 96;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 512;
                    objBaseRect.Bottom = 96;

                    this.objectType = OBJECT_TYPE_SEA;

                    bThrough = true;
                    this.LifeTime = 0;
                    DrawForward = true;
                    bRefrect = false;
                    this.bCheckTheBalloon = false;

                    bHoming = false;

                    this.alpha = 160; ;

                    break;

                // Same as type 10 at 640 wide; GraphicChange animates all three sea widths from
                // one table.
                case 11:
                    this.objectPower = -1;
                    PictuerName = "./dat/map/sea_a_640_288.png";
                    colorkey = true;
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 32;
                    objTouchRect.Right = 640;
                    objTouchRect.Bottom = 96;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 640;
                    objBaseRect.Bottom = 96;

                    this.objectType = OBJECT_TYPE_SEA;

                    bThrough = true;
                    this.LifeTime = 0;
                    DrawForward = true;
                    bRefrect = false;
                    this.bCheckTheBalloon = false;

                    bHoming = false;

                    this.alpha = 160; ;

                    break;

                // Static 64x32 block.
                case 12:
                    PictuerName = "./dat/map/block_a_64_32.png";
                    this.objectPower = -1;
                    colorkey = true;
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 64;
                    objTouchRect.Bottom = 32;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 64;
                    objBaseRect.Bottom = 32;

                    this.MoveArea.Left = 0;
                    this.MoveArea.Right = 0;
                    this.MoveArea.Top = 0;
                    this.MoveArea.Bottom = 0;

                    this.VectorY = 0;
                    this.VectorX = 0;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.objectType = 0;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = false;
                    bRefrect = true;
                    this.bCheckTheBalloon = true;

                    bHoming = false;

                    break;

                // Like type 8, but a second random value can also start it moving left, and unlike
                // type 8 it reflects at the right limit instead of being removed there.
                case 13:
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/balloontrip.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 0;
                    objAttackRect.Bottom = 0;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 8;
                    objBaseRect.Bottom = 8;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 8;
                    objTouchRect.Bottom = 8;

                    MoveArea.Left = InitialX;
                    MoveArea.Right = BDF.Game_Map.Width - InitialX;
                    MoveArea.Top = InitialY;
                    MoveArea.Bottom = BDF.Game_Map.Height - InitialY;

                    VectorY = BDF.Game_System.GetRandomize160() % 20 / 10;
                    VectorX = 1;

                    if (BDF.Game_System.framecount > 1000) this.VectorY++;
                    if (BDF.Game_System.framecount > 5000) this.VectorY++;
                    if (BDF.Game_System.framecount > 10000) this.VectorY++;

                    if (BDF.Game_System.GetRandomize160() > 80) this.bMoveToTop = true;
                    if (BDF.Game_System.GetRandomize160() > 80) this.bMoveToLeft = true;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;
                    MAX_VectorAddX = 0;
                    MAX_VectorAddY = 0;

                    this.objectType = 4;//OBJECT_TYPE_BALLON;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;

                    bRefrect = true;

                    this.bCheckTheBalloon = false;

                    bHoming = false;

                    bOnRadarEnable = true;

                    break;

                // Tall static block, 32x480.
                case 14:
                    PictuerName = "./dat/map/block_a_32_480.png";
                    this.objectPower = -1;
                    colorkey = true;
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 480;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 32;
                    objBaseRect.Bottom = 480;

                    this.MoveArea.Left = 0;
                    this.MoveArea.Right = 0;
                    this.MoveArea.Top = 0;
                    this.MoveArea.Bottom = 0;

                    this.VectorY = 0;
                    this.VectorX = 0;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.objectType = 0;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = false;
                    bRefrect = true;
                    this.bCheckTheBalloon = true;

                    bHoming = false;

                    break;

                // Sea strip 1280 wide, otherwise as type 10.
                case 15:
                    this.objectPower = -1;
                    PictuerName = "./dat/map/sea_a_1280_288.png";
                    colorkey = true;
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 32;
                    objTouchRect.Right = 1280;
                    objTouchRect.Bottom = 96;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 1280;
                    objBaseRect.Bottom = 96;

                    this.objectType = OBJECT_TYPE_SEA;

                    bThrough = true;
                    this.LifeTime = 0;
                    DrawForward = true;
                    bRefrect = false;
                    this.bCheckTheBalloon = false;

                    bHoming = false;

                    this.alpha = 160; ;

                    break;

                // Static 32x192 block.
                case 16:
                    PictuerName = "./dat/map/block_a_32_192.png";
                    colorkey = true;
                    this.objectPower = -1;
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 192;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 32;
                    objBaseRect.Bottom = 192;

                    this.MoveArea.Left = 0;
                    this.MoveArea.Right = 0;
                    this.MoveArea.Top = 0;
                    this.MoveArea.Bottom = 0;

                    this.VectorY = 0;
                    this.VectorX = 0;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.objectType = 0;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = false;
                    bRefrect = true;
                    this.bCheckTheBalloon = true;

                    bHoming = false;

                    break;

                // Static 640x64 block from a second picture set. colorkey is not written here, so
                // it keeps its false default, as in types 18 and 19.
                case 17:
                    this.objectPower = -1;
                    PictuerName = "./dat/map/block_b_640_64.png";
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 640;
                    objTouchRect.Bottom = 64;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 640;
                    objBaseRect.Bottom = 64;

                    MoveArea.Left = 0;
                    MoveArea.Right = 0;
                    MoveArea.Top = 0;
                    MoveArea.Bottom = 0;

                    this.VectorY = 0;
                    this.VectorX = 0;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.objectType = 0;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = false;
                    bRefrect = true;
                    this.bCheckTheBalloon = true;

                    bHoming = false;

                    break;

                // Static 512x64 block from the same picture set as type 17.
                case 18:
                    this.objectPower = -1;
                    PictuerName = "./dat/map/block_b_512_64.png";
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 512;
                    objTouchRect.Bottom = 64;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 512;
                    objBaseRect.Bottom = 64;

                    MoveArea.Left = 0;
                    MoveArea.Right = 0;
                    MoveArea.Top = 0;
                    MoveArea.Bottom = 0;

                    this.VectorY = 0;
                    this.VectorX = 0;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.objectType = 0;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = false;
                    bRefrect = true;
                    this.bCheckTheBalloon = true;

                    bHoming = false;

                    break;

                // Static 1280x64 block from the same picture set as type 17.
                case 19:
                    this.objectPower = -1;
                    PictuerName = "./dat/map/block_b_1280_64.png";
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 1280;
                    objTouchRect.Bottom = 64;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 1280;
                    objBaseRect.Bottom = 64;

                    MoveArea.Left = 0;
                    MoveArea.Right = 0;
                    MoveArea.Top = 0;
                    MoveArea.Bottom = 0;

                    this.VectorY = 0;
                    this.VectorX = 0;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.objectType = 0;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = false;
                    bRefrect = true;
                    this.bCheckTheBalloon = true;

                    bHoming = false;

                    break;





                //ロングレンジウリンコ      

                case 20:
                    // Fast horizontal shot with a facing-dependent frame. For owner-spawned shots
                    // the MoveArea distances run from the owner's position to the map edges, so
                    // the limits are exactly 0..Map.Width and 0..Map.Height only when the object
                    // spawns at the owner's coordinates; otherwise they shift by the difference.
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/tukkomi.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 5;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 27;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 5;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 27;

                    _objBaseRect[0].Left = 288;
                    _objBaseRect[0].Top = 128;
                    _objBaseRect[0].Right = 320;
                    _objBaseRect[0].Bottom = 160;

                    _objBaseRect[1].Left = 224;
                    _objBaseRect[1].Top = 128;
                    _objBaseRect[1].Right = 256;
                    _objBaseRect[1].Bottom = 160;

                    // Copies the owner's facing through the setter, which loads frame 0 or 1 from
                    // the array filled just above, so this has to come after the array is filled.
                    objectDirection = OwnerBattler.direction;
                    
                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorY = 0;
                    // VectorX starts equal to MAX_VectorAddX, so the 0.1 acceleration check in
                    // MoveObject fails from the first step and the shot keeps speed 10.
                    this.VectorX = 10;

                    // Direction 0 gives a leftward shot, as in the other owner-facing types.
                    this.bMoveToLeft = OwnerBattler.direction == 0 ? true : false;

                    this.VectorAddX = 0.1;
                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 10;

                    // objectType 1 sends contact damage through the owner's SpecailDamage and lets
                    // isObjectDestroy report true.
                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;

                    break;


                //夢野久作レーザー
                case 21:
                    // Dragoon with power 99 and a zero touch box; its damage comes only from the
                    // laser box that ObjectAction sets. bDragoon hands all movement to
                    // ObjectAction, DragoonType 0 picks the first flight quadrant, and the nearest
                    // opponent is fixed as target here for the whole timeline.
                    this.objectPower = 99;
                    PictuerName = "./dat/chr/tukkomi.png";
                    colorkey = true;

                    objTouchRect.Left = 0;
                    objTouchRect.Right = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Bottom = 0;

                    objBaseRect.Left = 320;
                    objBaseRect.Top = 32;
                    objBaseRect.Right = 352;
                    objBaseRect.Bottom = 64;

                    this.VectorY = 0;
                    this.VectorX = 0;
                            
                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 10;

                    bThrough = true;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    this.bHoming = false;

                    objectType = 1;
                    bDragoon = true;
                    bLaserAttack = true;
                    ObjectCount = 0;
                    DragoonType = 0;
                    // The target is chosen once; later ObjectAction reads this index into the
                    // battler array at every aiming count.
                    DragoonTargetID = Get_NearlyPlayer();

                    break;

                //ベルゲ
                case 22:

                    // Same as type 21 except DragoonType 1, so its outward flight and first aiming
                    // corner come from another quadrant.
                    this.objectPower = 99;
                    PictuerName = "./dat/chr/tukkomi.png";
                    colorkey = true;

                    objTouchRect.Left = 0;
                    objTouchRect.Right = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Bottom = 0;

                    objBaseRect.Left = 320;
                    objBaseRect.Top = 32;
                    objBaseRect.Right = 352;
                    objBaseRect.Bottom = 64;

                    this.VectorY = 0;
                    this.VectorX = 0;
                            
                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 10;

                    bThrough = true;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    this.bHoming = false;

                    objectType = 1;
                    bDragoon = true;
                    bLaserAttack = true;

                    ObjectCount = 0;
                    DragoonType = 1;
                    DragoonTargetID = Get_NearlyPlayer();

                    break;

                //ジャブローン
                case 23:

                    // Same as type 21 except DragoonType 2.
                    this.objectPower = 99;
                    PictuerName = "./dat/chr/tukkomi.png";
                    colorkey = true;

                    objTouchRect.Left = 0;
                    objTouchRect.Right = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Bottom = 0;

                    objBaseRect.Left = 320;
                    objBaseRect.Top = 32;
                    objBaseRect.Right = 352;
                    objBaseRect.Bottom = 64;

                    this.VectorY = 0;
                    this.VectorX = 0;
                            
                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 10;

                    bThrough = true;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    this.bHoming = false;

                    objectType = 1;
                    bDragoon = true;
                    bLaserAttack = true;

                    ObjectCount = 0;
                    DragoonType = 2;
                    DragoonTargetID = Get_NearlyPlayer();

                    break;

                //ユーキャン
                case 24:

                    // Same as type 21 except DragoonType 3.
                    this.objectPower = 99;
                    PictuerName = "./dat/chr/tukkomi.png";
                    colorkey = true;

                    objTouchRect.Left = 0;
                    objTouchRect.Right = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Bottom = 0;

                    objBaseRect.Left = 320;
                    objBaseRect.Top = 32;
                    objBaseRect.Right = 352;
                    objBaseRect.Bottom = 64;

                    this.VectorY = 0;
                    this.VectorX = 0;
                            
                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 10;

                    bThrough = true;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    this.bHoming = false;

                    objectType = 1;
                    bDragoon = true;
                    bLaserAttack = true;

                    ObjectCount = 0;
                    DragoonType = 3;
                    DragoonTargetID = Get_NearlyPlayer();

                    break;

                    
                //ナチュラルツッコミ
                case 25:
                    // Falling shot: horizontal speed 5 accelerating by 0.1 to the cap of 10, about
                    // fifty steps, and vertical speed 5 downward. ObjectAction alternates its
                    // frame every 64 timer units.
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/tukkomi.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 32;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 32;

                    _objBaseRect[0].Left = 64;
                    _objBaseRect[0].Top = 128;
                    _objBaseRect[0].Right = 96;
                    _objBaseRect[0].Bottom = 160;

                    _objBaseRect[1].Left = 64;
                    _objBaseRect[1].Top = 96;
                    _objBaseRect[1].Right = 96;
                    _objBaseRect[1].Bottom = 128;
                    // The setter copies the facing frame from the array filled just above.
                    objectDirection = OwnerBattler.direction;

                    if (objectDirection == 0)
                    {
                        bMoveToLeft = true;
                    }
                    else
                    {
                        bMoveToLeft = false;
                    }

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorY = 5;
                    // The owner's fall speed is added only above 5: owner VectorY 8 gives 13,
                    // owner VectorY 4 leaves 5.
                    if (OwnerBattler.VectorY > 5) this.VectorY += OwnerBattler.VectorY;
                    this.VectorX = 5;

                    this.bMoveToLeft = OwnerBattler.direction == 0 ? true : false;

                    this.VectorAddX = 0.1;
                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 10;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;

                    break;

                // Power 3 shot that starts with the owner's own velocity, sign included. The
                // objectDirection assignment below replaces objBaseRect with an array entry, and
                // ObjectAction sets the frame again on every call and turns the kick at
                // ObjectCount 16.
                case 26:
                    //ナチュラルドロップキック
                    this.objectPower = 3;
                    PictuerName = "./dat/chr/tukkomi.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 32;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 32;

                    objBaseRect.Left = 352;
                    objBaseRect.Top = 32;
                    objBaseRect.Right = 416;
                    objBaseRect.Bottom = 96;
                    objectDirection = OwnerBattler.direction;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorY = OwnerBattler.VectorY;
                    this.VectorX = OwnerBattler.VectorX;

                    this.bMoveToLeft = OwnerBattler.direction == 0 ? true : false;

                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 10;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;

                    break;


                //オモリ遠投
                case 27:
                    // Heavy thrown object, 80x80, moving diagonally up at 10 on both axes. With no
                    // acceleration and bRefrect false it keeps a straight line until it passes a
                    // MoveArea limit, which marks it dead.
                    this.objectPower = 2;
                    PictuerName = "./dat/chr/omori.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 80;
                    objAttackRect.Bottom = 80;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 80;
                    objTouchRect.Bottom = 80;

                    _objBaseRect[0].Left = 0;
                    _objBaseRect[0].Top = 384;
                    _objBaseRect[0].Right = 80;
                    _objBaseRect[0].Bottom = 464;

                    _objBaseRect[1].Left = 0;
                    _objBaseRect[1].Top = 464;
                    _objBaseRect[1].Right = 80;
                    _objBaseRect[1].Bottom = 544;

                    // Selects the row for the facing; GraphicChange then toggles the Left column
                    // between 0 and 80 on each timer value.
                    objectDirection = OwnerBattler.direction;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorY = 10;
                    this.VectorX = 10;
                    this.bMoveToTop = true;
                    this.bMoveToLeft = OwnerBattler.direction == 0 ? true : false;

                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 10;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;

                    break;

                case 28:

                    this.objectPower = 1;
                    PictuerName = "./dat/chr/hotaru.png";
                    colorkey = true;

                    // Random horizontal speed: r % 12 for a non-negative integer r is 0..11, and a
                    // second random value picks left or right by parity.
                    this.VectorX = BDF.Game_System.GetRandomize160() % 12;
                    if (BDF.Game_System.GetRandomize160() % 2 == 0)
                    {
                        this.bMoveToLeft = true;
                    }
                    else
                    {
                        this.bMoveToLeft = false;
                    }

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 32;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 32;

                    this.objBaseRect.Left = 448;
                    this.objBaseRect.Top = 000;
                    this.objBaseRect.Right = 480;
                    this.objBaseRect.Bottom = 032;

                    //書き込みエリア設定
                    this.MoveArea.Left = OwnerBattler.X;
                    // The right limit is extended by the frame width (32), so it can travel one
                    // sprite width further right than the map-edge distance.
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X + this.objBaseRect.Width;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    // Falls at 10, plus the owner's fall speed when that exceeds 5.
                    this.VectorY = 10;
                    if (OwnerBattler.VectorY > 5) this.VectorY += OwnerBattler.VectorY;

                    this.bMoveToTop = false;

                    // Downward acceleration of 0.1 per step up to the cap of 50.
                    this.VectorAddY = 0.1;
                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 50;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;

                    break;

                //ホタル兵士
                case 29:

                    // Large 320x160 summon moving right with a fixed facing. objectType 6 makes it
                    // solid ground for its owner and a damage source for everyone else in
                    // TouchObjectExec; the touch box starts 32 px lower than the damage box.
                    this.objectPower = 99;
                    PictuerName = "./dat/chr/hotaru.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 320;
                    objAttackRect.Bottom = 160;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 32;
                    objTouchRect.Right = 320;
                    objTouchRect.Bottom = 160;

                    // The setter loads an array entry this type never fills; objBaseRect is
                    // written directly right after.
                    objectDirection = 1;

                    objBaseRect.Left = 320;
                    objBaseRect.Top = 384;
                    objBaseRect.Right = 640;
                    objBaseRect.Bottom = 544;

                    // Speed doubles when the owner has Status_SEED.
                    if (OwnerBattler.Status_SEED)
                    {
                        this.VectorX = 20;
                    }
                    else
                    {
                        this.VectorX = 10;
                    }
                    

                    if (objectDirection == 0)
                    {
                        this.bMoveToLeft = true;
                    }
                    else
                    {
                        this.bMoveToLeft = false;
                    }

                    this.MoveArea.Left = OwnerBattler.X;
                    // Right limit extended by the 320 px frame width, so it can run a full sprite
                    // width past the map-edge distance.
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X + this.objBaseRect.Width;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.bMoveToTop = false;

                    this.VectorY = 0;

                    this.VectorAddY = 0;
                    this.VectorAddX = 0;
                    this.MAX_VectorAddX = 50;
                    this.MAX_VectorAddY = 50;

                    this.objectType = 6;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;

                    break;

                //ホタル兵士
                case 30:

                    // Mirror of type 29 moving left with facing 0 and the left half of the frame
                    // sheet.
                    this.objectPower = 99;
                    PictuerName = "./dat/chr/hotaru.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 320;
                    objAttackRect.Bottom = 160;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 32;
                    objTouchRect.Right = 320;
                    objTouchRect.Bottom = 160;

                    objectDirection = 0;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 384;
                    objBaseRect.Right = 320;
                    objBaseRect.Bottom = 544;

                    if (OwnerBattler.Status_SEED)
                    {
                        this.VectorX = 20;
                    }
                    else
                    {
                        this.VectorX = 10;
                    }

                    if (objectDirection == 0)
                    {
                        this.bMoveToLeft = true;
                    }
                    else
                    {
                        this.bMoveToLeft = false;
                    }

                    // Here the left limit is extended by the frame width instead of the right one.
                    this.MoveArea.Left = OwnerBattler.X + this.objBaseRect.Width;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.bMoveToTop = false;

                    this.VectorY = 0;

                    this.VectorAddY = 0;
                    this.VectorAddX = 0;
                    this.MAX_VectorAddX = 50;
                    this.MAX_VectorAddY = 50;

                    this.objectType = 6;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;

                    break;

                //蛍レーザー
                case 31:
                    // Shot with a fixed facing of 1, moving 20 per step on both axes, rightward
                    // and downward since bMoveToTop is false.
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/hotaru.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 64;
                    objAttackRect.Bottom = 64;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 64;
                    objTouchRect.Bottom = 64;

                    _objBaseRect[0].Left = 608;
                    _objBaseRect[0].Top = 000;
                    _objBaseRect[0].Right = 672;
                    _objBaseRect[0].Bottom = 064;

                    _objBaseRect[1].Left = 672;
                    _objBaseRect[1].Top = 000;
                    _objBaseRect[1].Right = 736;
                    _objBaseRect[1].Bottom = 064;

                    this.VectorX = 20;
                    this.VectorY = 20;


                    // Fixed facing; the setter loads frame 1 from the array filled above, whatever
                    // the owner's facing.
                    objectDirection = 1;

                    if (objectDirection == 0)
                    {
                        this.bMoveToLeft = true;
                    }
                    else
                    {
                        this.bMoveToLeft = false;
                    }

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.bMoveToTop = false;
                    this.VectorAddY = 0;
                    this.VectorAddX = 0;
                    this.MAX_VectorAddX = 50;
                    this.MAX_VectorAddY = 50;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;
                    break;

                // Same as type 31 but facing 0, so it moves left and uses frame 0.
                case 32:
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/hotaru.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 64;
                    objAttackRect.Bottom = 64;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 64;
                    objTouchRect.Bottom = 64;

                    _objBaseRect[0].Left = 608;
                    _objBaseRect[0].Top = 000;
                    _objBaseRect[0].Right = 672;
                    _objBaseRect[0].Bottom = 064;

                    _objBaseRect[1].Left = 672;
                    _objBaseRect[1].Top = 000;
                    _objBaseRect[1].Right = 736;
                    _objBaseRect[1].Bottom = 064;

                    this.VectorX = 20;
                    this.VectorY = 20;


                    objectDirection = 0;

                    if (objectDirection == 0)
                    {
                        this.bMoveToLeft = true;
                    }
                    else
                    {
                        this.bMoveToLeft = false;
                    }

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.bMoveToTop = false;
                    this.VectorAddY = 0;
                    this.VectorAddX = 0;
                    this.MAX_VectorAddX = 50;
                    this.MAX_VectorAddY = 50;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;
                    break;

                //デックン剣
                case 33:

                    // Stationary object with zero speeds and caps. Only the bottom 4 rows of the
                    // 32x32 frame deal damage while the whole frame is solid, and GraphicChange
                    // cycles three frames.
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/dekkun.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 28;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 32;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 32;

                    this.objBaseRect.Left = 320;
                    this.objBaseRect.Top = 32;
                    this.objBaseRect.Right = 352;
                    this.objBaseRect.Bottom = 64;

                    this.VectorY = 0;
                    this.VectorX = 0;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;
                    this.MAX_VectorAddX = 0;
                    this.MAX_VectorAddY = 0;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = false;
                    break;

                // Arcing throw. Horizontal speed starts from the owner's speed magnitude; with
                // Status_SEED random amounts are added, otherwise 2 plus flightGageCount / 10,
                // which also raises the upward speed. Example without SEED: owner VectorX -3 and
                // flightGageCount 50 give VectorX 3 + 2 + 5 = 10 and VectorY 15. ObjectAction
                // bends the path into an arc.
                case 34:

                    this.objectPower = 1;
                    PictuerName = "./dat/chr/dekkun.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 32;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 32;
                    objectDirection = OwnerBattler.direction;

                    this.objBaseRect.Left = 320;
                    this.objBaseRect.Top = 0;
                    this.objBaseRect.Right = 352;
                    this.objBaseRect.Bottom = 32;

                    if (objectDirection == 0)
                    {
                        this.bMoveToLeft = true;
                    }
                    else
                    {
                        this.bMoveToLeft = false;
                    }

                    // SEED branch: for non-negative integer random values each added amount is
                    // 0..11.
                    if (OwnerBattler.Status_SEED)
                    {
                        this.VectorX = Math.Abs(OwnerBattler.VectorX);
                        this.VectorX += BDF.Game_System.GetRandomize160() % 12;
                        this.VectorY = 10;
                        this.VectorY += BDF.Game_System.GetRandomize160() % 12;
                    }
                    else
                    {
                        this.VectorX = Math.Abs(OwnerBattler.VectorX);
                        this.VectorX += 2;
                        this.VectorX += OwnerBattler.flightGageCount / 10;
                        this.VectorY = 10;
                        this.VectorY += OwnerBattler.flightGageCount / 10;
                    }
                        
                    this.bMoveToLeft = OwnerBattler.direction == 0 ? true : false;
                    // Starts rising; ObjectAction switches it to falling once ObjectCount reaches
                    // 40.
                    this.bMoveToTop = true;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;
                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 10;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;
                    break;

                // Invisible 4x4 hitbox: the frame rectangle is empty, it moves horizontally at 30
                // and has no vertical speed or acceleration.
                case 35:

                    this.objectPower = 1;
                    PictuerName = "./dat/chr/dekkun.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 4;
                    objAttackRect.Bottom = 4;
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 4;
                    objTouchRect.Bottom = 4;
                    objectDirection = OwnerBattler.direction;

                    this.objBaseRect.Left = 0;
                    this.objBaseRect.Top = 0;
                    this.objBaseRect.Right = 0;
                    this.objBaseRect.Bottom = 0;

                    if (objectDirection == 0)
                    {
                        this.bMoveToLeft = true;
                    }
                    else
                    {
                        this.bMoveToLeft = false;
                    }

                    this.VectorX = 30;
                        
                    this.bMoveToLeft = OwnerBattler.direction == 0 ? true : false;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;
                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 10;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = false;
                    break;


                // Shared setup for a pair moving vertically at 15 with no horizontal speed.
                // ObjectAction plays a sound for both at ObjectCount 10.
                case 36:
                case 37:

                    this.objectPower = 1;
                    PictuerName = "./dat/chr/dekkun.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 64;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 64;
                    objectDirection = OwnerBattler.direction;

                    this.VectorX = 0;
                    this.VectorY = 15;

                    // 36 rises with limits measured from the owner's position; 37 falls with
                    // vertical limits measured from its own spawn height, which puts them at
                    // exactly 0 and Map.Height.
                    if (objectNumber == 36)
                    {
                        this.objBaseRect.Left = 352;
                        this.objBaseRect.Top = 64;
                        this.objBaseRect.Right = 384;
                        this.objBaseRect.Bottom = 128;
                        this.bMoveToTop = true;

                        this.MoveArea.Left = OwnerBattler.X;
                        this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                        this.MoveArea.Top = OwnerBattler.Y;
                        this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;
                    }
                    else
                    {
                        this.objBaseRect.Left = 320;
                        this.objBaseRect.Top = 64;
                        this.objBaseRect.Right = 352;
                        this.objBaseRect.Bottom = 128;
                        this.bMoveToTop = false;

                        this.MoveArea.Left = OwnerBattler.X;
                        this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                        this.MoveArea.Top = InitialY;
                        this.MoveArea.Bottom = BDF.Game_Map.Height - InitialY;
                    }
                    
                    this.VectorAddX = 0;
                    this.VectorAddY = 0;                    
                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 10;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;
                    break;


                // Pair thrown in opposite fixed directions with upward speed 10. ObjectAction
                // slows the climb for 20 counts and then lets it fall, and GraphicChange cycles
                // three frames.
                case 38:                //鋭同士
                case 39:

                    this.objectPower = 1;
                    PictuerName = "./dat/chr/misshel.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 32;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 32;

                    this.objBaseRect.Left = 288;
                    this.objBaseRect.Top = 32;
                    this.objBaseRect.Right = 320;
                    this.objBaseRect.Bottom = 64;

                    // 38 always goes left and 39 always goes right, independent of the owner's
                    // facing.
                    if (objectNumber == 38) this.bMoveToLeft = true;
                    if (objectNumber == 39) this.bMoveToLeft = false;

                    // For a non-negative integer r, r % 10 gives a horizontal speed of 0..9, so
                    // some throws go straight up.
                    this.VectorX = BDF.Game_System.GetRandomize160() % 10;

                    this.VectorY = 10;
                    this.bMoveToTop = true;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;
                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 10;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;
                    break;

                // Slow falling object, 32x64, moving down 1 per step. Only the lower half of its
                // frame deals damage while the whole frame is solid, and GraphicChange swaps two
                // frames every 512 timer units.
                case 40:
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/pakkun.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 32;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 64;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 64;

                    objBaseRect.Left = 192;
                    objBaseRect.Top = 000;
                    objBaseRect.Right = 224;
                    objBaseRect.Bottom = 064;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorY = 1;
                    this.VectorX = 0;

                    this.bMoveToLeft = OwnerBattler.direction == 0 ? true : false;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;

                    break;

                // Horizontal shot at 20; VectorAddX 0 means no acceleration, and the owner's
                // facing selects one of the two frames.
                case 41:
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/pakkun.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 32;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 32;

                    _objBaseRect[0].Left = 256;
                    _objBaseRect[0].Top = 000;
                    _objBaseRect[0].Right = 288;
                    _objBaseRect[0].Bottom = 032;

                    _objBaseRect[1].Left = 288;
                    _objBaseRect[1].Top = 000;
                    _objBaseRect[1].Right = 320;
                    _objBaseRect[1].Bottom = 032;
                    objectDirection = OwnerBattler.direction;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorY = 0;
                    this.VectorX = 20;

                    this.bMoveToLeft = OwnerBattler.direction == 0 ? true : false;

                    this.VectorAddX = 0;
                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 10;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;

                    break;

                // Large partly transparent object. No speed is written, so it stays where spawned
                // for its LifeTime of 1000. The touch box is inset 32 px from the 296x272 damage
                // box.
                case 42:
                    //カナちゃんをやっつけて
                    this.objectPower = 99;
                    PictuerName = "./dat/chr/kana.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 296;
                    objAttackRect.Bottom = 272;

                    objTouchRect.Left = 32;
                    objTouchRect.Top = 32;
                    objTouchRect.Right = 264;
                    objTouchRect.Bottom = 240;

                    objBaseRect.Left = 128;
                    objBaseRect.Top = 192;
                    objBaseRect.Right = 424;
                    objBaseRect.Bottom = 464;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 1000;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;
                    this.alpha = 160;
                    break;

                // Thrown at 20 plus the owner's horizontal speed magnitude.
                case 43:
                    //オヤジクロー
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/oyaji.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 32;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 32;
                    objBaseRect.Left = 352;
                    objBaseRect.Top = 64;
                    objBaseRect.Right = 384;
                    objBaseRect.Bottom = 96;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorX = 20;
                    this.VectorX += Math.Abs(OwnerBattler.VectorX);
                    // VectorY starts from its 0 default, so it becomes -12 plus flightGageCount /
                    // 5. A negative value with bMoveToTop false makes MoveObject move it up: a
                    // gauge of 30 gives -6, rising 6 per step, and a gauge above 60 makes it fall
                    // instead.
                    this.VectorY -= 12;
                    this.VectorY += OwnerBattler.flightGageCount / 5;

                    this.bMoveToLeft = OwnerBattler.direction == 0 ? true : false;
                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;


                    break;

                // Dropped object: it starts at rest and accelerates down by 0.05 per step up to
                // 15, which takes 300 steps. No horizontal speed is written, so it falls straight.
                case 44:

                    //オヤジボンバー
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/oyaji.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 64;
                    objAttackRect.Bottom = 32;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 64;
                    objTouchRect.Bottom = 32;
                    objBaseRect.Left = 320;
                    objBaseRect.Top = 96;
                    objBaseRect.Right = 384;
                    objBaseRect.Bottom = 128;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorY = 0;
                    this.VectorAddY = 0.05;
                    this.MAX_VectorAddY = 15;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;

                    break;


                // Homing shot: speed 10 with Status_SEED, else 5. MoveObject starts steering it
                // after ObjectCount 10 toward the opponent chosen here, and GraphicChange cycles
                // four frames.
                case 45:

                    //オヤジジェット
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/oyaji.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 32;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 32;
                    objBaseRect.Left = 384;
                    objBaseRect.Top = 64;
                    objBaseRect.Right = 416;
                    objBaseRect.Bottom = 96;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    if (OwnerBattler.Status_SEED)
                    {
                        this.VectorY = 10;
                        this.VectorX = 10;
                    }
                    else
                    {
                        this.VectorY = 5;
                        this.VectorX = 5;
                    }

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = true;
                    DragoonTargetID = Get_NearlyPlayer();
                    bOnRadarEnable = true;
                    break;

                // Sweep 672 px wide. It starts just off the map on the side it enters from, and
                // ObjectAction slides it 33 px per count for 20 counts (660 px), holds it for 20,
                // then slides it back. No speed is written, so MoveObject never moves it and its
                // MoveArea is never tested.
                case 46:

                    //オヤジもこっち向いて
                    this.objectPower = 99;
                    PictuerName = "./dat/chr/oyaji.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 336 * 2;
                    objAttackRect.Bottom = 224;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 336 * 2;
                    objTouchRect.Bottom = 224;

                    // Entry 1 holds the frame for facing 1 and entry 0 the frame for facing 0;
                    // they are filled before the setter below reads them.
                    _objBaseRect[1].Left = 0;
                    _objBaseRect[1].Top = 384;
                    _objBaseRect[1].Right = 336 * 2;
                    _objBaseRect[1].Bottom = 608;

                    _objBaseRect[0].Left = 0;
                    _objBaseRect[0].Top = 608;
                    _objBaseRect[0].Right = 336 * 2;
                    _objBaseRect[0].Bottom = 832;

                    this.objectDirection = OwnerBattler.direction;

                    // Facing 1 puts the whole 672 px frame left of 0; facing 0 puts it just past
                    // the map's right edge.
                    if (objectDirection == 1) this.X = -336 * 2;
                    if (objectDirection == 0) this.X = BDF.Game_Map.Width;

                    this.MoveArea.Left = OwnerBattler.X - (336 * 2);
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X + (336 * 2);
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.objectType = 1;

                    bThrough = false;
                    // LifeTime 59 matches the last count of the slide-out window in ObjectAction.
                    this.LifeTime = 59;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = false;
                    this.alpha = 255;

                    break;

                // Eight-frame dragoon on the same timeline as type 21. ObjectAction shows the
                // _objBaseRect entry for the laser band it picks at each shot.
                case 47:
                    //ルシファー
                    this.objectPower = 99;
                    PictuerName = "./dat/chr/lucifer.png";
                    colorkey = true;

                    objTouchRect.Left = 0;
                    objTouchRect.Right = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Bottom = 0;

                    // Entries 0..7 are laid out left to right along one 64-tall row of the
                    // picture.
                    _objBaseRect[0].Left = 0;
                    _objBaseRect[0].Top = 384;
                    _objBaseRect[0].Right = 64;
                    _objBaseRect[0].Bottom = 448;

                    _objBaseRect[1].Left = 64;
                    _objBaseRect[1].Top = 384;
                    _objBaseRect[1].Right = 128;
                    _objBaseRect[1].Bottom = 448;

                    _objBaseRect[2].Left = 128;
                    _objBaseRect[2].Top = 384;
                    _objBaseRect[2].Right = 192;
                    _objBaseRect[2].Bottom = 448;

                    _objBaseRect[3].Left = 192;
                    _objBaseRect[3].Top = 384;
                    _objBaseRect[3].Right = 256;
                    _objBaseRect[3].Bottom = 448;

                    _objBaseRect[4].Left = 256;
                    _objBaseRect[4].Top = 384;
                    _objBaseRect[4].Right = 320;
                    _objBaseRect[4].Bottom = 448;

                    _objBaseRect[5].Left = 320;
                    _objBaseRect[5].Top = 384;
                    _objBaseRect[5].Right = 384;
                    _objBaseRect[5].Bottom = 448;

                    _objBaseRect[6].Left = 384;
                    _objBaseRect[6].Top = 384;
                    _objBaseRect[6].Right = 448;
                    _objBaseRect[6].Bottom = 448;

                    _objBaseRect[7].Left = 448;
                    _objBaseRect[7].Top = 384;
                    _objBaseRect[7].Right = 512;
                    _objBaseRect[7].Bottom = 448;

                    this.VectorY = 0;
                    this.VectorX = 0;
                    this.VectorAddX = 0;
                    this.VectorAddY = 0;
                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 10;

                    bThrough = true;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    this.bHoming = false;

                    objectType = 1;
                    bDragoon = true;
                    bLaserAttack = true;
                    ObjectCount = 0;
                    DragoonType = 0;
                    DragoonTargetID = Get_NearlyPlayer();

                    break;

                // Horizontal shot at 20 with a thin damage strip covering rows 10..20.
                // objTouchRect is not written, so it keeps the value from its new Rect()
                // initializer.
                case 48:
                    //ひとっとびておくれ
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/lucifer.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 10;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 20;

                    objBaseRect.Left = 32 * 18;
                    objBaseRect.Top = 32 * 8;
                    objBaseRect.Right = 608;
                    objBaseRect.Bottom = 288;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.bMoveToLeft = OwnerBattler.direction == 0? true : false;
                    this.bMoveToTop = false;

                    this.VectorX = 20;
                    this.VectorAddY = 0;
                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 10;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = true;
                    bHoming = false;
                    bOnRadarEnable = true;
                    break;

                // Shared setup for three variants. 49 takes its picture and power 2 from its own
                // number and its frame from the owner's facing; 57 always goes up-left and 59
                // up-right, both with power 1.
                case 49:
                case 57:
                case 59:
                    //ハイパーベルナール
                    if (objectNumber == 49)
                    {
                        PictuerName = "./dat/chr/lucifer.png";
                        objectPower = 2;
                    }

                    if (objectNumber == 57 || objectNumber == 59)
                    {
                        PictuerName = "./dat/chr/beruna-ru.png";
                        objectPower = 1;
                    }

                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 32;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    // Only 49 follows the owner; the frame for each facing is one 32 px cell of
                    // the picture.
                    if (objectNumber == 49)
                    {
                        this.bMoveToLeft = OwnerBattler.direction == 0? true : false;

                        if (bMoveToLeft)
                        {
                            objBaseRect.Left = 32 * 19;
                            objBaseRect.Top = 32 * 11;
                            objBaseRect.Right = 640;
                            objBaseRect.Bottom = 384;
                        }
                        else
                        {
                            objBaseRect.Left = 32 * 18;
                            objBaseRect.Top = 32 * 11;
                            objBaseRect.Right = 32 * 19;
                            objBaseRect.Bottom = 384;
                        }
                        bMoveToTop = false;
                    }

                    // Fixed up-left throw from the second picture.
                    if(objectNumber == 57)
                    {
                        objBaseRect.Left = 32 * 17;
                        objBaseRect.Top = 32 * 11;
                        objBaseRect.Right = 576;
                        objBaseRect.Bottom = 384;
                        bMoveToLeft = true;
                        bMoveToTop = true;
                    }

                    // Fixed up-right throw from the second picture.
                    if(objectNumber == 59)
                    {
                        objBaseRect.Left = 32 * 18;
                        objBaseRect.Top = 32 * 11;
                        objBaseRect.Right = 32 * 19;
                        objBaseRect.Bottom = 384;
                        bMoveToLeft = false;
                        bMoveToTop = true;
                    }

                    // All three move 15 vertically and 15 plus the owner's speed magnitude
                    // horizontally, with no acceleration.
                    this.VectorX = 15;
                    this.VectorX += Math.Abs(OwnerBattler.VectorX);
                    this.VectorY = 15;
                    this.VectorAddY = 0;
                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 10;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = true;
                    bHoming = false;
                    bOnRadarEnable = true;
                    break;

                // Rocket pair: 50 has power 3 and 58 power 1 with a different picture and frame.
                // It flies at 15 in the owner's facing with a small downward speed r % 5.
                case 50:
                case 58:
                    //ハイパーロケット
                    if (objectNumber == 50)
                    {
                        PictuerName = "./dat/chr/lucifer.png";
                        objectPower = 3;
                    }

                    if (objectNumber == 58)
                    {
                        PictuerName = "./dat/chr/beruna-ru.png";
                        objectPower = 1;
                    }

                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 32;

                    MoveArea.Left = OwnerBattler.X;
                    MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    MoveArea.Top = OwnerBattler.Y;
                    MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.bMoveToLeft = OwnerBattler.direction == 0? true : false;

                    if (objectNumber == 50)
                    {
                        objBaseRect.Left = 32 * 18;
                        objBaseRect.Top = 32 * 10;
                        objBaseRect.Right = 32 * 19;
                        objBaseRect.Bottom = 32 * 11;
                    }

                    if (objectNumber == 58)
                    {
                        objBaseRect.Left = 32 * 17;
                        objBaseRect.Top = 32 * 10;
                        objBaseRect.Right = 32 * 18;
                        objBaseRect.Bottom = 32 * 11;
                    }

                    this.bMoveToTop = false;

                    this.VectorX = 15;
                    this.VectorY = BDF.Game_System.GetRandomize160() % 5;

                    // The owner's speed is added only when the owner is moving the way it faces:
                    // owner VectorX -4 facing 0 gives 19, owner VectorX 4 facing 0 leaves 15.
                    if (OwnerBattler.VectorX < 0 & OwnerBattler.direction == 0) this.VectorX += Math.Abs(OwnerBattler.VectorX);
                    if (OwnerBattler.VectorX > 0 & OwnerBattler.direction == 1) this.VectorX += Math.Abs(OwnerBattler.VectorX);
                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 10;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    bRefrect = false;
                    this.bCheckTheBalloon = true;
                    bHoming = false;
                    bOnRadarEnable = true;
                    break;

                // Stationary object: all speeds and caps are 0, so the MoveArea built from the
                // spawn point is never tested. objectType 7 in TouchObjectExec hits the battler
                // and removes this object; LifeTime is written twice and the later 1000 is kept.
                case 51:
                    this.objectPower = 3;
                    PictuerName = "./dat/special/kaminari_big.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 64;
                    objAttackRect.Bottom = 64;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 64;
                    objBaseRect.Bottom = 64;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 64;
                    objTouchRect.Bottom = 64;

                    MoveArea.Left = -InitialX;
                    MoveArea.Right = BDF.Game_Map.Width - InitialX;
                    MoveArea.Top = -InitialY;
                    MoveArea.Bottom = BDF.Game_Map.Height - InitialY;

                    this.VectorY = 0;
                    this.VectorX = 0;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;
                    this.MAX_VectorAddX = 0;
                    this.MAX_VectorAddY = 0;

                    this.objectType = 7;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;

                    bRefrect = true;

                    this.bCheckTheBalloon = false;

                    bHoming = false;
                    bOnRadarEnable = false;
                    this.LifeTime = 1000;
                    break;

                // Large 256x256 object thrown diagonally up at 6 in the owner's facing; objectType
                // 98 routes contact damage through the owner.
                case 52:
                    this.objectPower = 4;
                    PictuerName = "./dat/chr/somori.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 256;
                    objAttackRect.Bottom = 256;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 256;
                    objTouchRect.Bottom = 256;

                    _objBaseRect[0].Left = 0;
                    _objBaseRect[0].Top = 384;
                    _objBaseRect[0].Right = 256;
                    _objBaseRect[0].Bottom = 640;

                    _objBaseRect[1].Left = 256;
                    _objBaseRect[1].Top = 384;
                    _objBaseRect[1].Right = 512;
                    _objBaseRect[1].Bottom = 640;

                    objectDirection = OwnerBattler.direction;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorY = 6;
                    this.VectorX = 6;
                    bMoveToTop = true;
                    this.bMoveToLeft = OwnerBattler.direction == 0? true : false;

                    MAX_VectorAddX = 10;
                    MAX_VectorAddY = 10;

                    this.objectType = 98;//OBJECT_TYPE_ATK;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;
                    break;

                // Invisible hitbox that copies the owner's velocity and facing and only rises when
                // the owner is moving up; it has LifeTime 4 and objectType 98.
                case 53:
                    this.objectPower = 1;
                    PictuerName = "";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 32 * 2;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 32 * 2;

                    MoveArea.Left = OwnerBattler.X;
                    MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    MoveArea.Top = OwnerBattler.Y;
                    MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.objectDirection = OwnerBattler.direction;
                    // The owner's velocity is copied with its sign, while MoveObject uses the
                    // direction flags set below for the direction.
                    this.VectorY = OwnerBattler.VectorY;
                    this.VectorX = OwnerBattler.VectorX;

                    this.MAX_VectorAddX = 0;
                    this.MAX_VectorAddY = 0;

                    this.bMoveToLeft = OwnerBattler.direction == 0? true : false;
                    if(OwnerBattler.VectorY<0)
                    {
                        this.bMoveToTop = true;
                    }

                    this.objectType = 98;//OBJECT_TYPE_ATK;

                    bThrough = false;
                    this.LifeTime = 4;
                    DrawForward = true;
                    bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = false;
                    break;

                //例のヤツです
                case 54:

                    // Shot whose frame and direction follow the owner's facing. It flies at 10, or
                    // 20 with Status_SpecialBonus, plus the owner's speed magnitude, and falls
                    // with acceleration 0.1 up to 50.
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/penpera.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 32;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 32;

                    if (OwnerBattler.direction == 0)
                    {
                        objBaseRect.Left = 224;
                        objBaseRect.Top = 0;
                        objBaseRect.Right = 256;
                        objBaseRect.Bottom = 32;
                        this.bMoveToLeft = true;
                    }
                    else
                    {
                        objBaseRect.Left = 224;
                        objBaseRect.Top = 32;
                        objBaseRect.Right = 256;
                        objBaseRect.Bottom = 64;
                        this.bMoveToLeft = false;
                    }

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;


                    // Vertical speed is 0 unless the owner falls faster than 5, in which case it
                    // inherits that speed.
                    this.VectorY = 0;
                    if (OwnerBattler.VectorY > 5) this.VectorY += OwnerBattler.VectorY;
                    this.bMoveToTop = false;

                    if (OwnerBattler.Status_SpecialBonus)
                    {
                        this.VectorX = 20 + Math.Abs(OwnerBattler.VectorX);
                    }
                    else
                    {
                        this.VectorX = 10 + Math.Abs(OwnerBattler.VectorX);
                    }

                    this.VectorAddY = 0.1;
                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 50;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;

                    break;

                //心けずってもう一度
                case 55:

                    // Small 24x24 piece with a random frame and random speeds; ObjectAction gives
                    // it the same rise-then-fall arc as type 34.
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/penpera.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 24;
                    objAttackRect.Bottom = 24;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 24;
                    objTouchRect.Bottom = 24;

                    // Frame from a fresh System.Random over a 16x5 grid of 24 px cells starting at
                    // y 512. Example: Next(16) = 3 and Next(5) = 2 give Left 72, Top 560, Right
                    // 96, Bottom 584.
                    Random r = new Random();
                    int w = r.Next(16) * 24;
                    int h = r.Next(5) * 24;

                    objBaseRect.Left = w;
                    objBaseRect.Top = h + 512;
                    objBaseRect.Right = w + 24;
                    objBaseRect.Bottom = h + 24 + 512;

                    this.bMoveToLeft = true;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    if (OwnerBattler.VectorY > 5) this.VectorY += OwnerBattler.VectorY;
                    this.bMoveToTop = false;

                    if (BDF.Game_System.GetRandomize160() % 2 == 0)
                    {
                        this.bMoveToLeft = true;
                    }
                    else
                    {
                        this.bMoveToLeft = false;
                    }

                    // These random speeds and the upward flag replace the values written above;
                    // for a non-negative integer r, r % 20 is 0..19.
                    this.VectorX = BDF.Game_System.GetRandomize160() % 20;
                    this.VectorY = BDF.Game_System.GetRandomize160() % 20;
                    this.bMoveToTop = true;

                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 10;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;

                    break;

                // Like type 48 but thrown upward at 7 plus r % 5 with no acceleration.
                case 56:
                    //ルシファースプレー銃
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/lucifer.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 10;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 20;

                    objBaseRect.Left = 32 * 18;
                    objBaseRect.Top = 32 * 8;
                    objBaseRect.Right = 608;
                    objBaseRect.Bottom = 288;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.bMoveToLeft = OwnerBattler.direction == 0 ? true : false;
                    bMoveToTop = true;

                    this.VectorX = 20;
                    this.VectorY = 7 + BDF.Game_System.GetRandomize160() % 5;
                    this.VectorAddY = 0;
                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 10;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = true;
                    bHoming = false;
                    bOnRadarEnable = true;
                    break;


                //徹夜オリーブオイル
                case 60:

                    // Homing shot: MoveObject turns it toward the target's X on every step, while
                    // it rises at 15 within vertical limits of 0..Map.Height measured from its own
                    // spawn height.
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/beruna-ru.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 32 * 2;

                    this.objBaseRect.Left = 32 * 15;
                    this.objBaseRect.Top = 32 * 12;
                    this.objBaseRect.Right = 512;
                    this.objBaseRect.Bottom = 448;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 32 * 2;
                    // The setter replaces objBaseRect with an array entry; GraphicChange writes a
                    // two-frame animation over it on every call.
                    objectDirection = OwnerBattler.direction;

                    this.VectorX = 10;
                    this.VectorY = 15;

                    this.bMoveToTop = true;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = InitialY;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - InitialY;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;
                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 10;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = true;
                    // The target is fixed here; MoveObject looks it up in the battler array by
                    // this index on every step.
                    DragoonTargetID = Get_NearlyPlayer();
                    bOnRadarEnable = true;

                    break;

                // Stationary 160x160 object with LifeTime 50; GraphicChange lowers its alpha by 5
                // per ObjectCount.
                case 61:

                    //弓原引退
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/napo.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32 * 5;
                    objAttackRect.Bottom = 32 * 5;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32 * 5;
                    objTouchRect.Bottom = 32 * 5;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 192;
                    objBaseRect.Right = 32 * 5;
                    objBaseRect.Bottom = 352;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorY = 0;
                    this.VectorAddY = 0;
                    this.MAX_VectorAddY = 15;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 50;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;

                    break;

                // Power 99 runner sharing setup with 65, which differs only in its picture. The
                // frame and direction follow the owner's facing.
                case 62:
                case 65:

                    //ナポレオンアタック
                    this.objectPower = 99;
                    if (objectNumber == 65)
                    {
                        PictuerName = "./dat/chr/napoi.png";
                    }
                    else
                    {
                        PictuerName = "./dat/chr/napo.png";
                    }

                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 32;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 32;
                    if (OwnerBattler.direction == 0)
                    {
                        this.objBaseRect.Top = 0;
                        this.objBaseRect.Left = 384;
                        this.objBaseRect.Right = 416;
                        this.objBaseRect.Bottom = 32;
                        this.bMoveToLeft = true;
                    }
                    else
                    {
                        this.objBaseRect.Top = 32;
                        this.objBaseRect.Left = 384;
                        this.objBaseRect.Right = 416;
                        this.objBaseRect.Bottom = 64;
                        this.bMoveToLeft = false;
                    }

                    // Both horizontal distances equal the map width, so it may travel a full map
                    // width either way from its spawn point before leaving MoveArea.
                    this.MoveArea.Left = BDF.Game_Map.Width;
                    this.MoveArea.Right = BDF.Game_Map.Width;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorX = 10;
                    this.VectorY = 0;

                    // Speed 10, plus the owner's speed magnitude only when the owner moves the way
                    // the shot goes: owner VectorX -6 with a leftward shot gives 16.
                    if (bMoveToLeft == true)
                    {
                        if (OwnerBattler.VectorX < 0)
                        {
                            this.VectorX += Math.Abs(OwnerBattler.VectorX);
                        }
                    }

                    if (bMoveToLeft == false)
                    {
                        if (OwnerBattler.VectorX > 0)
                        {
                            this.VectorX += Math.Abs(OwnerBattler.VectorX);
                        }
                    }
                    this.VectorAddY = 0;
                    this.MAX_VectorAddY = 0;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = false;
                    break;

                //新！ナポレオンアタック
                case 63:
                // Variant of 62 and 65 with a 96-wide frame, base speed 9, and radar display
                // enabled.
                case 66:

                    this.objectPower = 99;
                    if (objectNumber == 66)
                    {
                        PictuerName = "./dat/chr/napoi.png";
                    }
                    else
                    {
                        PictuerName = "./dat/chr/napo.png";
                    }

                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 32;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 32;
                    if (OwnerBattler.direction == 0)
                    {
                        this.objBaseRect.Top = 0;
                        this.objBaseRect.Left = 0 + (416);
                        this.objBaseRect.Right = 96 + (416);
                        this.objBaseRect.Bottom = 78;
                        this.bMoveToLeft = true;
                    }
                    else
                    {
                        this.objBaseRect.Top = 0 + (80);
                        this.objBaseRect.Left = 0 + (416);
                        this.objBaseRect.Right = 96 + (416);
                        this.objBaseRect.Bottom = 66 + 78;
                        this.bMoveToLeft = false;
                    }

                    this.MoveArea.Left = BDF.Game_Map.Width;
                    this.MoveArea.Right = BDF.Game_Map.Width;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorX = 9;
                    this.VectorY = 0;

                    if (bMoveToLeft == true)
                    {
                        if (OwnerBattler.VectorX < 0)
                        {
                            this.VectorX += Math.Abs(OwnerBattler.VectorX);
                        }
                    }

                    if (bMoveToLeft == false)
                    {
                        if (OwnerBattler.VectorX > 0)
                        {
                            this.VectorX += Math.Abs(OwnerBattler.VectorX);
                        }
                    }
                    this.VectorAddY = 0;
                    this.MAX_VectorAddY = 0;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;
                    break;

                //弓原引退
                case 64:
                    // Same as type 61 with LifeTime 150; GraphicChange does not fade this number.
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/napo.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32 * 5;
                    objAttackRect.Bottom = 32 * 5;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32 * 5;
                    objTouchRect.Bottom = 32 * 5;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 192;
                    objBaseRect.Right = 32 * 5;
                    objBaseRect.Bottom = 352;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorY = 0;
                    this.VectorAddY = 0;
                    this.MAX_VectorAddY = 15;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 150;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;

                    break;

                // Stationary 230x230 object with power 99; GraphicChange steps through three
                // 230-wide frames in a 0, 1, 2, 1 cycle.
                case 67:
                    this.objectPower = 99;
                    PictuerName = "./dat/chr/dekkun.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 230;
                    objAttackRect.Bottom = 230;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 230;
                    objTouchRect.Bottom = 230;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 256;
                    objBaseRect.Right = 230;
                    objBaseRect.Bottom = 486;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorY = 0;
                    this.VectorAddY = 0;
                    this.MAX_VectorAddY = 15;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;

                    break;

                // Diagonal upward throw at 25 on both axes; 32 * 25 / 32 in integer arithmetic is
                // exactly 25. The touch box is 16 px shorter than the damage box.
                case 68:
                    this.objectPower = 2;
                    PictuerName = "./dat/chr/maya.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32 * 2;
                    objAttackRect.Bottom = 32 * 2;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32 * 2;
                    objTouchRect.Bottom = 32 + 16;

                    _objBaseRect[0].Left = 192;
                    _objBaseRect[0].Top = 448;
                    _objBaseRect[0].Right = 256;
                    _objBaseRect[0].Bottom = 512;

                    _objBaseRect[1].Left = 128;
                    _objBaseRect[1].Top = 448;
                    _objBaseRect[1].Right = 192;
                    _objBaseRect[1].Bottom = 512;
                    
                    objectDirection = OwnerBattler.direction;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorY = 32 * 25 / 32;
                    this.VectorX = 32 * 25 / 32;

                    this.bMoveToLeft = OwnerBattler.direction == 0 ? true : false;
                    this.bMoveToTop = true;

                    this.VectorAddX = 0;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;

                    break;

                // Wide 128x38 throw moving 25 horizontally and 3 upward. Facing 1 loads the frame
                // at x 128 and facing 0 the frame at x 256.
                case 69:
                    this.objectPower = 2;
                    PictuerName = "./dat/chr/maya.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32 * 4;
                    objAttackRect.Bottom = 32 + 6;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32 * 4;
                    objTouchRect.Bottom = 32 + 6;

                    _objBaseRect[1].Left = 32 * 4;
                    _objBaseRect[1].Top = 64 * 8;
                    _objBaseRect[1].Right = 32 * 8;
                    _objBaseRect[1].Bottom = 64 * 8 + 38;

                    _objBaseRect[0].Left = 32 * 8;
                    _objBaseRect[0].Top = 64 * 8;
                    _objBaseRect[0].Right = 32 * 12;
                    _objBaseRect[0].Bottom = 64 * 8 + 38;

                    objectDirection = OwnerBattler.direction;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorY = 32 * 3 / 32;
                    this.VectorX = 32 * 25 / 32;

                    this.bMoveToLeft = OwnerBattler.direction == 0 ? true : false;
                    this.bMoveToTop = true;

                    this.VectorAddX = 0;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;

                    break;

                //囲いブロック
                case 71:
                    // Static 256x256 block from a third block picture; 72 and 73 follow with 64x32
                    // and 640x64 from the same set.
                    PictuerName = "./dat/map/block_c_256_256.png";
                    this.objectPower = -1;
                    colorkey = true;
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 256;
                    objTouchRect.Bottom = 256;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 256;
                    objBaseRect.Bottom = 256;

                    this.MoveArea.Left = 0;
                    this.MoveArea.Right = 0;
                    this.MoveArea.Top = 0;
                    this.MoveArea.Bottom = 0;

                    this.VectorY = 0;
                    this.VectorX = 0;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.objectType = 0;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = false;
                    bRefrect = true;
                    this.bCheckTheBalloon = true;

                    bHoming = false;

                    break;
                // Static 64x32 block from the same set as type 71.
                case 72:
                    PictuerName = "./dat/map/block_c_64_32.png";
                    this.objectPower = -1;
                    colorkey = true;
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 64;
                    objTouchRect.Bottom = 32;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 64;
                    objBaseRect.Bottom = 32;

                    this.MoveArea.Left = 0;
                    this.MoveArea.Right = 0;
                    this.MoveArea.Top = 0;
                    this.MoveArea.Bottom = 0;

                    this.VectorY = 0;
                    this.VectorX = 0;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.objectType = 0;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = false;
                    bRefrect = true;
                    this.bCheckTheBalloon = true;

                    bHoming = false;

                    break;

                // Static 640x64 block from the same set as type 71.
                case 73:
                    PictuerName = "./dat/map/block_c_640_64.png";
                    this.objectPower = -1;
                    colorkey = true;
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 640;
                    objTouchRect.Bottom = 64;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 640;
                    objBaseRect.Bottom = 64;

                    this.MoveArea.Left = 0;
                    this.MoveArea.Right = 0;
                    this.MoveArea.Top = 0;
                    this.MoveArea.Bottom = 0;

                    this.VectorY = 0;
                    this.VectorX = 0;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.objectType = 0;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = false;
                    bRefrect = true;
                    this.bCheckTheBalloon = true;

                    bHoming = false;

                    break;

                //霧についてですが・・・
                case 80:

                    // Looping fog layer drawn at double scale and alpha 64, drifting left 2 per
                    // step. MoveObject wraps it across the map, and objectType 3 gives contact no
                    // effect.
                    PictuerName = "./dat/fog/fog1.png";

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 64;
                    objTouchRect.Bottom = 32;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 64;
                    objBaseRect.Bottom = 32;

                    this.MoveArea.Left = 0;
                    this.MoveArea.Right = 0;
                    this.MoveArea.Top = 0;
                    this.MoveArea.Bottom = 0;

                    this.bMoveToLeft = true;
                    this.bLoop = true;
                    this.bfog = true;
                    this.colorkey = true;

                    this.rateX = 2;
                    this.rateY = 2;

                    this.VectorY = 0;
                    this.VectorX = 2;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;
                    this.objectType = 3;
                    this.bThrough = true;

                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    this.bHoming = false;
                    this.alpha = 64;

                    break;
                
                //霧消し
                case 81:

                    // Fainter fog at alpha 32 and normal scale, drifting left 1 per step, with
                    // DrawForward false.
                    PictuerName = "./dat/fog/fog1.png";

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 64;
                    objTouchRect.Bottom = 32;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 64;
                    objBaseRect.Bottom = 32;

                    this.MoveArea.Left = 0;
                    this.MoveArea.Right = 0;
                    this.MoveArea.Top = 0;
                    this.MoveArea.Bottom = 0;

                    this.bMoveToLeft = true;
                    this.bLoop = true;
                    this.bfog = true;
                    this.colorkey = true;

                    this.rateX = 1;
                    this.rateY = 1;

                    this.VectorY = 0;
                    this.VectorX = 1;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;
                    this.objectType = 3;
                    this.bThrough = true;

                    this.LifeTime = 0;
                    DrawForward = false;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    this.bHoming = false;
                    this.alpha = 32;

                    break;



                //トリップエフェクト背景
                case 82:

                    // Full-screen 640x480 backdrop looping rightward at 1 per step with alpha 120.
                    // MoveArea.Right is written but looping movement does not read MoveArea.
                    PictuerName = "./dat/chr/trip_back.png";

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 640;
                    objTouchRect.Bottom = 480;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 640;
                    objBaseRect.Bottom = 480;

                    this.MoveArea.Left = 0;
                    this.MoveArea.Right = 640;
                    this.MoveArea.Top = 0;
                    this.MoveArea.Bottom = 0;

                    this.bMoveToLeft = false;
                    this.bLoop = true;
                    this.bfog = true;
                    this.colorkey = true;

                    this.rateX = 1;
                    this.rateY = 1;

                    this.VectorY = 0;
                    this.VectorX = 1;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;
                    this.objectType = 3;
                    this.bThrough = true;

                    this.LifeTime = 0;
                    DrawForward = false;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    this.bHoming = false;
                    this.alpha = 120;

                    break;


                //トリップエフェクト背景
                case 83:

                    // Same as type 82 apart from a larger MoveArea.Right, which looping movement
                    // does not read.
                    PictuerName = "./dat/chr/trip_back.png";

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 640;
                    objTouchRect.Bottom = 480;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 640;
                    objBaseRect.Bottom = 480;

                    this.MoveArea.Left = 0;
                    this.MoveArea.Right = 640 * 2;
                    this.MoveArea.Top = 0;
                    this.MoveArea.Bottom = 0;

                    this.bMoveToLeft = false;
                    this.bLoop = true;
                    this.bfog = true;
                    this.colorkey = true;

                    this.rateX = 1;
                    this.rateY = 1;

                    this.VectorY = 0;
                    this.VectorX = 1;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;
                    this.objectType = 3;
                    this.bThrough = true;

                    this.LifeTime = 0;
                    DrawForward = false;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    this.bHoming = false;
                    this.alpha = 120;

                    break;


                // Pickup item, 24x24, moving right at 1 per step. With bRefrect false it is
                // removed once it passes its right limit, a full map width past its spawn point;
                // contact adds a balloon or bonus score.
                case 90: //アイテム
                    PictuerName = "./dat/system/item.png";
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 24;
                    objTouchRect.Bottom = 24;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 24;
                    objBaseRect.Bottom = 24;

                    this.MoveArea.Left = 0;
                    this.MoveArea.Right = BDF.Game_Map.Width;
                    this.MoveArea.Top = 0;
                    this.MoveArea.Bottom = 0;

                    this.bMoveToLeft = false;
                    this.bLoop = false;
                    this.bfog = false;
                    this.colorkey = true;

                    this.rateX = 1;
                    this.rateY = 1;

                    this.VectorY = 0;
                    this.VectorX = 1;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;
                    this.objectType = 5;
                    this.bThrough = true;

                    this.LifeTime = 0;
                    DrawForward = false;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    this.bHoming = false;
                    this.alpha = 255;

                    break;


                //ゼロレベルの戦い
                case 110:
                    // Stationary 230x230 object with power 99 using the frames one 230 px row
                    // below type 67. It returns instead of breaking, so SpecialNum 6 is not
                    // replaced by the owner's special number.
                    this.objectPower = 99;
                    PictuerName = "./dat/chr/dekkun.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 230;
                    objAttackRect.Bottom = 230;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 230;
                    objTouchRect.Bottom = 230;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 256 + 230;
                    objBaseRect.Right = 230;
                    objBaseRect.Bottom = 486 + 230;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorY = 0;
                    this.VectorAddY = 0;
                    this.MAX_VectorAddY = 15;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;
                    this.SpecialNum = 6;
                    return;

                // Falling 32x64 object with vertical limits 0..Map.Height. objectType 97 damages
                // through the owner and can break blocks in TouchObjectToObjectExec; it returns
                // early to keep SpecialNum 7.
                case 111:

                    this.objectPower = 1;
                    PictuerName = "./dat/chr/dekkun.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 64;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 64;
                    objectDirection = OwnerBattler.direction;

                    this.VectorX = 0;
                    this.VectorY = 15;

                    this.objBaseRect.Left = 416;
                    this.objBaseRect.Top = 0;
                    this.objBaseRect.Right = 448;
                    this.objBaseRect.Bottom = 64;
                    this.bMoveToTop = false;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = InitialY;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - InitialY;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;
                    this.MAX_VectorAddX = 10;
                    this.MAX_VectorAddY = 10;

                    //OBJECT_TYPE_SP_SHADOW
                    this.objectType = 97;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;

                    this.SpecialNum = 7;
                    return;

                //【スペシャル】ヤジリ・オヤジ護衛
                case 112:
                    // Dropped 32x64 object accelerating down from rest by 0.1 per step up to 15,
                    // with no horizontal motion.
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/oyaji.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 64;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 64;
                    objBaseRect.Left = 416;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 448;
                    objBaseRect.Bottom = 64;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorY = 0;
                    this.VectorAddY = 0.1;
                    this.MAX_VectorAddY = 15;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;

                    break;

                //オヤジもこっち向いてーヨ
                case 113:
                    // Homing throw whose frame GraphicChange picks from its motion each call.
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/oyaji.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 32;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 32;

                    MoveArea.Left = OwnerBattler.X;
                    MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    MoveArea.Top = OwnerBattler.Y;
                    MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    // Horizontal speed 5 plus flightGageCount / 5: a gauge of 25 gives 10.
                    this.VectorX = 5 + OwnerBattler.flightGageCount / 5;
                    this.VectorY = 5;
                    // Upward speed starts at 5 and grows by 1 per step up to the default cap of
                    // 100, since MAX_VectorAddY is not written for this type.
                    this.VectorAddY = 1;
                    this.bMoveToTop = true;

                    this.bMoveToLeft = OwnerBattler.direction == 0 ? true : false;
                    if (this.bMoveToLeft)
                    {
                        this.objBaseRect.Left = 512;
                        this.objBaseRect.Top = 96;
                        this.objBaseRect.Right = 544;
                        this.objBaseRect.Bottom = 128;
                    }
                    else
                    {
                        this.objBaseRect.Left = 512;
                        this.objBaseRect.Top = 32;
                        this.objBaseRect.Right = 544;
                        this.objBaseRect.Bottom = 64;
                    }

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;

                    // MoveObject reads this target once, at ObjectCount 10, to turn both direction
                    // flags toward it.
                    this.DragoonTargetID = Get_NearlyPlayer();
                    bHoming = true;

                    bOnRadarEnable = true;

                    break;

                //ジャミよりこわいナニカ 
                case 114:
                    // Very wide 1344x448 sweep that works like type 46: placed off the map, slid
                    // 65 px per count for 20 counts (1300 px), held, then slid back during counts
                    // 60..79.
                    this.objectPower = 99;
                    PictuerName = "./dat/special/i_neo.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32 * 42;
                    objAttackRect.Bottom = 448;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32 * 42;
                    objTouchRect.Bottom = 448;

                    _objBaseRect[1].Left = 0;
                    _objBaseRect[1].Top = 0;
                    _objBaseRect[1].Right = 32 * 42;
                    _objBaseRect[1].Bottom = 448;

                    _objBaseRect[0].Left = 0;
                    _objBaseRect[0].Top = 448;
                    _objBaseRect[0].Right = 32 * 42;
                    _objBaseRect[0].Bottom = 448 + 448;

                    this.objectDirection = OwnerBattler.direction;

                    // Facing 1 puts the whole frame left of 0; facing 0 puts it just past the
                    // map's right edge.
                    if (objectDirection == 1) this.X = -32 * 42;
                    if (objectDirection == 0) this.X = BDF.Game_Map.Width;

                    this.MoveArea.Left = OwnerBattler.X - (32 * 42);
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X + (32 * 42);
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.objectType = 1;

                    bThrough = false;
                    // 32 * 79 / 32 is 79, the last count of the slide-out window in ObjectAction.
                    this.LifeTime = 32 * 79 / 32;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = false;
                    this.alpha = 255;

                    break;

                //コンボボイス [待てー]
                case 115:
                    // Horizontal shot at 20 with a thin damage strip in rows 8..24 and a
                    // facing-dependent frame.
                    this.objectPower = 1;
                    PictuerName = "./dat/chr/sky.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 8;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 24;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 8;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 24;

                    _objBaseRect[0].Left = 32 * 9;
                    _objBaseRect[0].Top = 32 * 13;
                    _objBaseRect[0].Right = 32 * 10;
                    _objBaseRect[0].Bottom = 32 * 13 + 32;

                    _objBaseRect[1].Left = 32 * 9;
                    _objBaseRect[1].Top = 32 * 14;
                    _objBaseRect[1].Right = 32 * 10;
                    _objBaseRect[1].Bottom = 32 * 14 + 32;

                    this.VectorX = 20;
                    this.VectorY = 0;
                    // Only an owner VectorX above 5 is added, so a fast leftward owner adds
                    // nothing.
                    if (OwnerBattler.VectorX > 5) this.VectorX += Math.Abs(OwnerBattler.VectorX);

                    objectDirection = OwnerBattler.direction;
                    if (objectDirection == 0)
                    {
                        this.bMoveToLeft = true;
                    }
                    else
                    {
                        this.bMoveToLeft = false;
                    }

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.bMoveToTop = false;

                    this.VectorAddY = 0;
                    this.VectorAddX = 0;
                    this.MAX_VectorAddX = 0;
                    this.MAX_VectorAddY = 10;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;

                    break;

                //ジャミよりこわいナニカ 2000
                case 116:
                    // Same body as type 42 with LifeTime 200.
                    this.objectPower = 99;
                    PictuerName = "./dat/chr/kana.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 296;
                    objAttackRect.Bottom = 272;

                    objTouchRect.Left = 32;
                    objTouchRect.Top = 32;
                    objTouchRect.Right = 264;
                    objTouchRect.Bottom = 240;

                    objBaseRect.Left = 128;
                    objBaseRect.Top = 192;
                    objBaseRect.Right = 424;
                    objBaseRect.Bottom = 464;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 32 * 200 / 32;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;
                    this.alpha = 160;
                    break;

                //撃てー
                case 117:
                    // Invisible hitbox lasting 2 counts that follows the owner's facing and rises
                    // only if the owner is moving up; no speed is written.
                    this.objectPower = 1;
                    PictuerName = "";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32;
                    objAttackRect.Bottom = 32 * 2;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32;
                    objTouchRect.Bottom = 32 * 2;

                    MoveArea.Left = OwnerBattler.X;
                    MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    MoveArea.Top = OwnerBattler.Y;
                    MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.bMoveToLeft = OwnerBattler.direction == 0? true : false;
                    if (OwnerBattler.VectorY < 0)
                    {
                        this.bMoveToTop = true;
                    }

                    this.objectType = 98;//OBJECT_TYPE_ATK;

                    bThrough = false;
                    this.LifeTime = 2;
                    DrawForward = true;
                    bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = false;
                    break;

                //金色世界ビーム
                case 118:
                    // Invisible 480x480 hitbox lasting 2 counts that does not move.
                    this.objectPower = 1;
                    PictuerName = "";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 480;
                    objAttackRect.Bottom = 480;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 480;
                    objTouchRect.Bottom = 480;

                    MoveArea.Left = OwnerBattler.X;
                    MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    MoveArea.Top = OwnerBattler.Y;
                    MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.objectType = 98;//OBJECT_TYPE_ATK;

                    bThrough = false;
                    this.LifeTime = 2;
                    DrawForward = true;
                    bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = false;
                    break;

                //ジャミよりこわいナニカ 2000
                case 119:
                    // Uses the picture and rectangles of type 51 but moves right at 20 with
                    // bRefrect false. Its right limit is InitialX + Map.Width - InitialX =
                    // Map.Width, so it is removed at the map's right edge.
                    this.objectPower = 3;
                    PictuerName = "./dat/special/kaminari_big.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 64;
                    objAttackRect.Bottom = 64;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 0;
                    objBaseRect.Right = 64;
                    objBaseRect.Bottom = 64;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 64;
                    objTouchRect.Bottom = 64;

                    MoveArea.Left = -InitialX;
                    MoveArea.Right = BDF.Game_Map.Width - InitialX;
                    MoveArea.Top = -InitialY;
                    MoveArea.Bottom = BDF.Game_Map.Height - InitialY;

                    this.VectorY = 0;
                    this.VectorX = 32 * 20 / 32;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;
                    this.MAX_VectorAddX = 0;
                    this.MAX_VectorAddY = 0;

                    this.objectType = 4;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;

                    bRefrect = false;

                    this.bCheckTheBalloon = false;

                    bHoming = false;
                    bOnRadarEnable = true;

                    // The sound plays at creation, inside the constructor call.
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER3);

                    break;

                // Second pickup item using the next 24 px row of the item picture; objectType 8
                // adds 5000 bonus score on contact.
                case 120: //アイテム
                    PictuerName = "./dat/system/item.png";
                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 24;
                    objTouchRect.Bottom = 24;

                    objBaseRect.Left = 0;
                    objBaseRect.Top = 24;
                    objBaseRect.Right = 24;
                    objBaseRect.Bottom = 48;

                    this.MoveArea.Left = 0;
                    this.MoveArea.Right = BDF.Game_Map.Width;
                    this.MoveArea.Top = 0;
                    this.MoveArea.Bottom = 0;

                    this.bMoveToLeft = false;
                    this.bLoop = false;
                    this.bfog = false;
                    this.colorkey = true;

                    this.rateX = 1;
                    this.rateY = 1;

                    this.VectorY = 0;
                    this.VectorX = 1;

                    this.VectorAddX = 0;
                    this.VectorAddY = 0;

                    this.objectType = 8;

                    bThrough = true;
                    this.LifeTime = 0;
                    DrawForward = false;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    this.bHoming = false;
                    this.alpha = 255;

                    break;
                //ジャミよりこわいナニカ 3000 but 
                case 121:
                    // Same body as type 42 but rising at 5 per step, with LifeTime 1000.
                    this.objectPower = 99;
                    PictuerName = "./dat/chr/kana.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 296;
                    objAttackRect.Bottom = 272;

                    objTouchRect.Left = 32;
                    objTouchRect.Top = 32;
                    objTouchRect.Right = 264;
                    objTouchRect.Bottom = 240;

                    objBaseRect.Left = 128;
                    objBaseRect.Top = 192;
                    objBaseRect.Right = 424;
                    objBaseRect.Bottom = 464;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.bMoveToTop = true;
                    this.VectorY = 5;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 32 * 1000 / 32;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;
                    this.alpha = 160;
                    break;

                //リオズー
                case 122:
                    // Wide 256x128 shot moving horizontally at 12 in the owner's facing.
                    this.objectPower = 99;
                    PictuerName = "./dat/chr/riozu.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 32 * 8;
                    objAttackRect.Bottom = 128;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 32 * 8;
                    objTouchRect.Bottom = 128;

                    objectDirection = OwnerBattler.direction;

                    objBaseRect.Left = 32 * 8;
                    objBaseRect.Top = 32 * 8;
                    objBaseRect.Right = 512;
                    objBaseRect.Bottom = 384;

                    //横移動
                    this.VectorX = 32 * 12 / 32;
                    this.VectorY = 0;
                    // The owner's speed is added when its magnitude exceeds 5 in either direction:
                    // owner VectorX -8 gives 20.
                    if (Math.Abs(OwnerBattler.VectorX) > 5) this.VectorX += Math.Abs(OwnerBattler.VectorX);

                    if (objectDirection == 0)
                    {
                        this.bMoveToLeft = true;
                    }
                    else
                    {
                        this.bMoveToLeft = false;
                    }

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.bMoveToTop = false;

                    this.VectorAddY = 0;
                    this.VectorAddX = 0;
                    this.MAX_VectorAddX = 0;
                    this.MAX_VectorAddY = 10;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;

                    break;

                //リオズー
                case 123:
                    // 100x100 object thrown diagonally up at 15 in the owner's facing, with a
                    // facing-dependent frame.
                    this.objectPower = 99;
                    PictuerName = "./dat/chr/riozu.png";
                    colorkey = true;

                    objAttackRect.Left = 0;
                    objAttackRect.Top = 0;
                    objAttackRect.Right = 100;
                    objAttackRect.Bottom = 100;

                    objTouchRect.Left = 0;
                    objTouchRect.Top = 0;
                    objTouchRect.Right = 100;
                    objTouchRect.Bottom = 100;

                    _objBaseRect[0].Left = 512;
                    _objBaseRect[0].Top = 256;
                    _objBaseRect[0].Right = 512 + 100;
                    _objBaseRect[0].Bottom = 256 + 100;

                    _objBaseRect[1].Left = 512 + 100;
                    _objBaseRect[1].Top = 256;
                    _objBaseRect[1].Right = 512 + 200;
                    _objBaseRect[1].Bottom = 256 + 100;
                    
                    objectDirection = OwnerBattler.direction;

                    this.MoveArea.Left = OwnerBattler.X;
                    this.MoveArea.Right = BDF.Game_Map.Width - OwnerBattler.X;
                    this.MoveArea.Top = OwnerBattler.Y;
                    this.MoveArea.Bottom = BDF.Game_Map.Height - OwnerBattler.Y;

                    this.VectorY = 15;
                    this.VectorX = 15;
                    this.bMoveToTop = true;
                    this.bMoveToLeft = OwnerBattler.direction == 0 ? true : false;

                    this.MAX_VectorAddX = 15;
                    this.MAX_VectorAddY = 15;

                    this.objectType = 1;

                    bThrough = false;
                    this.LifeTime = 0;
                    DrawForward = true;
                    this.bRefrect = false;
                    this.bCheckTheBalloon = false;
                    bHoming = false;
                    bOnRadarEnable = true;
                    break;

            }

            //記録されているインスタンスの未取得スペシャル番号を元に
            //出現させるインスタンスのスペシャル番号を再度代入します
            if (this.OwnerBattler != null)
            {
                // Runs for every branch that breaks and when no case matched; owner-less objects
                // keep their SpecialNum.
                this.SpecialNum = this.OwnerBattler.UseSpecailNo;
            }
        }

        
        /// <summary>
        /// Updates the animation of types whose frame depends on time or motion by rewriting
        /// objBaseRect; other numbers keep their current frame. Most branches compute Time / period
        /// % frameCount from the shared game timer, so every object of one type shows the same
        /// frame at once.
        /// </summary>
        public void GraphicChange()
        {
            int add = 0;
            switch (objectNumber)
            {
                case 8:
                case 13:

                    // Three frames changing every 99 timer units: Time 250 gives 250 / 99 = 2,
                    // then 2 % 3 = 2, the frame at x 8.
                    int num = BDF.Game_System.GameTimer.Time / 99 % 3;

                    switch (num)
                    {
                        case 0:
                            objBaseRect.Left = 0;
                            objBaseRect.Top = 0;
                            objBaseRect.Right = 8;
                            objBaseRect.Bottom = 8;
                            break;
                        case 1:
                        case 3:
                            objBaseRect.Left = 16;
                            objBaseRect.Top = 0;
                            objBaseRect.Right = 24;
                            objBaseRect.Bottom = 8;
                            break;
                        case 2:
                            objBaseRect.Left = 8;
                            objBaseRect.Top = 0;
                            objBaseRect.Right = 16;
                            objBaseRect.Bottom = 8;
                            break;
                    }
                    break;

                case 60:
                    // Two frames 32 wide, swapping every 64 timer units.
                    num = BDF.Game_System.GameTimer.Time / 64 % 2;

                    switch (num)
                    {
                        case 0:
                            objBaseRect.Left = 480;
                            objBaseRect.Top = 320;
                            objBaseRect.Right = 512;
                            objBaseRect.Bottom = 384;
                            break;

                        case 1:
                            objBaseRect.Left = 512;
                            objBaseRect.Top = 320;
                            objBaseRect.Right = 544;
                            objBaseRect.Bottom = 384;
                            break;
                    }
                    break;

                case 110://ゼロレベルの戦い
                case 67://シルバーレインボー

                    // Type 110 uses the frames one 230 px row lower than type 67.
                    if (objectNumber == 110) add = 230;

                    // Four-step cycle showing frames 0, 1, 2, 1, so the animation runs back and
                    // forth: Time 384 gives 3, which shows frame 1.
                    num = BDF.Game_System.GameTimer.Time / 128 % 4;
                    switch (num)
                    {
                        case 0:
                            objBaseRect.Left = 0;
                            objBaseRect.Top = 256 + add;
                            objBaseRect.Right = 230;
                            objBaseRect.Bottom = 486 + add;
                            break;
                        case 1:
                        case 3:
                            objBaseRect.Left = 230;
                            objBaseRect.Top = 256 + add;
                            objBaseRect.Right = 230 * 2;
                            objBaseRect.Bottom = 486 + add;
                            break;
                        case 2:
                            objBaseRect.Left = 230 * 2;
                            objBaseRect.Top = 256 + add;
                            objBaseRect.Right = 230 * 3;
                            objBaseRect.Bottom = 486 + add;
                            break;
                    }
                    break;

                case 113://オヤジ

                    // Picks a frame from motion instead of time: a sideways frame when VectorX
                    // exceeds VectorY, otherwise an up or down frame from bMoveToTop.
                    add = 0;

                    if (VectorX > VectorY)
                    {
                        if (bMoveToLeft)
                        {
                            objBaseRect.Left = 512 + add;
                            objBaseRect.Top = 32 * 3;
                            objBaseRect.Right = 544 + add;
                            objBaseRect.Bottom = 32 * 4;
                        }
                        else
                        {
                            objBaseRect.Left = 32 * 16 + add;
                            objBaseRect.Top = 32 * 1;
                            objBaseRect.Right = 32 * 17 + add;
                            objBaseRect.Bottom = 32 * 2;
                        }
                    }
                    else
                    {
                        if (bMoveToTop)
                        {
                            objBaseRect.Left = 512 + add;
                            objBaseRect.Top = 0;
                            objBaseRect.Right = 544 + add;
                            objBaseRect.Bottom = 32; 
                        }
                        else
                        {
                            objBaseRect.Left = 512 + add;
                            objBaseRect.Top = 64;
                            objBaseRect.Right = 544 + add;
                            objBaseRect.Bottom = 96;
                        }
                    }
                    break;

                case 45:
                    // Four 32 px frames, one per 64 timer units.
                    num = BDF.Game_System.GameTimer.Time / 64 % 4;

                    switch (num)
                    {
                        case 0:
                            objBaseRect.Left = 384;
                            objBaseRect.Top = 64;
                            objBaseRect.Right = 416;
                            objBaseRect.Bottom = 96;
                            break;

                        case 1:
                            objBaseRect.Left = 416;
                            objBaseRect.Top = 64;
                            objBaseRect.Right = 448;
                            objBaseRect.Bottom = 96;
                            break;

                        case 2:
                            objBaseRect.Left = 448;
                            objBaseRect.Top = 64;
                            objBaseRect.Right = 480;
                            objBaseRect.Bottom = 96;
                            break;

                        case 3:
                            objBaseRect.Left = 480;
                            objBaseRect.Top = 64;
                            objBaseRect.Right = 512;
                            objBaseRect.Bottom = 96;
                            break;
                    }
                    break;

                case 40:
                    // Two frames, swapping every 512 timer units.
                    num = BDF.Game_System.GameTimer.Time / 512 % 2;

                    switch (num)
                    {
                        case 0:
                            objBaseRect.Left = 192;
                            objBaseRect.Top = 0;
                            objBaseRect.Right = 224;
                            objBaseRect.Bottom = 64;
                            break;

                        case 1:
                            objBaseRect.Left = 224;
                            objBaseRect.Top = 0;
                            objBaseRect.Right = 256;
                            objBaseRect.Bottom = 64;
                            break;
                    }
                    break;
                
                case 51://ジャミカミナリ

                    // Same timing as types 8 and 13, with 64 px frames.
                    num = BDF.Game_System.GameTimer.Time / 99 % 3;

                    switch (num)
                    {
                        case 0:
                            objBaseRect.Left = 0;
                            objBaseRect.Top = 0;
                            objBaseRect.Right = 64;
                            objBaseRect.Bottom = 64;
                            break;

                        case 1:
                        case 3:
                            objBaseRect.Left = 64;
                            objBaseRect.Top = 0;
                            objBaseRect.Right = 128;
                            objBaseRect.Bottom = 64;
                            break;

                        case 2:
                            objBaseRect.Left = 128;
                            objBaseRect.Top = 0;
                            objBaseRect.Right = 192;
                            objBaseRect.Bottom = 64;
                            break;
                    }
                    break;

                case 61://弓原引退

                    // Opacity drops 5 per ObjectCount: 255 at 0 and 5 at 50, which is this type's
                    // LifeTime.
                    alpha = 255 - ObjectCount * 5;
                    break;

                case 10:
                case 11:
                case 15:

                    // Frame width matches the sea picture widths 512, 640 and 1280 used in
                    // Initialize.
                    int objectWidth = 0;
                    switch (objectNumber)
                    {
                        case 10: objectWidth = 32 * 16; break;
                        case 11: objectWidth = 32 * 20; break;
                        case 15: objectWidth = 32 * 40; break;
                    }

                    // Four 96-tall rows cycle every 512 timer units in the order y 96, 0, 192, 0.
                    num = BDF.Game_System.GameTimer.Time / 512 % 4;

                    switch (num)
                    {
                        case 0:
                            objBaseRect.Left = 0;
                            objBaseRect.Top = 32 * 3;
                            objBaseRect.Right = objectWidth;
                            objBaseRect.Bottom = 32 * 3 + 32 * 3;
                            break;

                        case 1:
                            objBaseRect.Left = 0;
                            objBaseRect.Top = 0;
                            objBaseRect.Right = objectWidth;
                            objBaseRect.Bottom = 32 * 3;
                            break;

                        case 2:
                            objBaseRect.Left = 0;
                            objBaseRect.Top = 32 * 6;
                            objBaseRect.Right = objectWidth;
                            objBaseRect.Bottom = 32 * 6 + 32 * 3;
                            break;

                        case 3:
                            objBaseRect.Left = 0;
                            objBaseRect.Top = 0;
                            objBaseRect.Right = objectWidth;
                            objBaseRect.Bottom = 32 * 3;
                            break;
                    }
                    break;

                case 27:

                    // Alternates Left between 0 and 80 on each timer value's parity, keeping Top
                    // and Bottom from the facing frame loaded at creation.
                    if (BDF.Game_System.GameTimer.Time % 2 == 0)
                    {
                        objBaseRect.Left = 0;
                        objBaseRect.Right = 80;
                    }
                    else
                    {
                        objBaseRect.Left = 80;
                        objBaseRect.Right = 160;
                    }
                    break;

                case 33:

                    // Three 32 px frames on the second row, one per 64 timer units.
                    num = BDF.Game_System.GameTimer.Time / 64 % 3;

                    switch (num)
                    {
                        case 0:
                            objBaseRect.Left = 32 * 10;
                            objBaseRect.Top = 32 * 1;
                            objBaseRect.Right = 32 * 11;
                            objBaseRect.Bottom = 32 * 2;
                            break;

                        case 1:
                            objBaseRect.Left = 32 * 11;
                            objBaseRect.Top = 32 * 1;
                            objBaseRect.Right = 32 * 12;
                            objBaseRect.Bottom = 32 * 2;
                            break;

                        case 2:
                            objBaseRect.Left = 32 * 12;
                            objBaseRect.Top = 32 * 1;
                            objBaseRect.Right = 32 * 13;
                            objBaseRect.Bottom = 32 * 2;
                            break;
                    }
                    break;

                case 38:
                case 39:

                    // Three 32 px frames starting at x 288, one per 64 timer units.
                    num = BDF.Game_System.GameTimer.Time / 64 % 3;

                    switch (num)
                    {
                        case 0:
                            objBaseRect.Left = 32 * 9;
                            objBaseRect.Top = 32;
                            objBaseRect.Right = 32 * 10;
                            objBaseRect.Bottom = 64;
                            break;

                        case 1:
                            objBaseRect.Left = 32 * 10;
                            objBaseRect.Top = 32;
                            objBaseRect.Right = 32 * 11;
                            objBaseRect.Bottom = 64;
                            break;

                        case 2:
                            objBaseRect.Left = 32 * 11;
                            objBaseRect.Top = 32;
                            objBaseRect.Right = 32 * 12;
                            objBaseRect.Bottom = 64;
                            break;
                    }
                    break;
            }
        }


        private int GetDragoonKakudo(int x, int y)
        {
            // Angle in whole degrees from this object's top-left corner to (x, y), with y flipped
            // so that up is 90. Acos gives 0..180; a point below takes the reflex angle, and the
            // fraction is rounded half up. Example: 100 right and 100 up gives 45, straight down
            // gives 360 - 90 = 270, and 359.6 rounds to 360, which matches no band in
            // ObjectAction.
            x = x - this.X;
            y = this.Y - y;

            // x and y are ints but Math.Sqrt returns double, so the quotient is a real cosine, not
            // an integer division.
            double ret = Math.Acos(x / Math.Sqrt(x * x + y * y));
            ret = ret / Math.PI * 180;

            if (y < 0) ret = 360 - ret;

            int ret2 = (int)Math.Floor(ret);
            if ((ret - ret2) >= 0.5) ret2++;

            return ret2;
        }

        public void ObjectAction()
        {
            // Runs the per-number script for one count and then increments ObjectCount. Dragoons
            // follow a fixed 240-count timeline; other cases change frames, speeds or position at
            // given counts, and numbers without a case only advance the counter.
            switch (objectNumber)
            {
                //夢野久作レーザー
                case 21:
                case 22:
                case 23:
                case 24:
                case 47:
                    // Counts 0..39: fly out at 20 per count on both axes in a diagonal fixed by
                    // DragoonType, 0 right-down, 1 right-up, 2 left-up, 3 left-down, since X and Y
                    // take these signed values directly. Sounds mark counts 0 and 10.
                    if (0 <= ObjectCount & ObjectCount < 40)
                    {
                        if (ObjectCount == 0) BDF.Game_Sound.PlaySE(Game_Sound.SE.DRAGOON);
                        if (ObjectCount == 10) BDF.Game_Sound.PlaySE(Game_Sound.SE.NEWTYPE);

                        switch (this.DragoonType)
                        {
                            case 2:
                                this.VectorX = -20;
                                this.VectorY = -20;
                                break;
                            case 1:
                                this.VectorX = 20;
                                this.VectorY = -20;
                                break;
                            case 3:
                                this.VectorX = -20;
                                this.VectorY = 20;
                                break;
                            case 0:
                                this.VectorX = 20;
                                this.VectorY = 20;
                                break;
                        }
                    }

                    // Aiming counts: snapshot the target's X2 and Y2 and set a velocity that
                    // reaches a point 240 px off the target on both axes, plus a random amount, in
                    // 20 counts. DragoonType picks the corner: 0 up-left, 1 down-left, 2
                    // down-right, 3 up-right of the target.
                    if (ObjectCount == 40 || ObjectCount == 80 || ObjectCount == 120 || ObjectCount == 160)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.DRAGOONATK);
                        this.DragoonTargetX = BDF.Game_Battlers.Battler[this.DragoonTargetID].X2;
                        this.DragoonTargetY = BDF.Game_Battlers.Battler[this.DragoonTargetID].Y2;

                        switch (this.DragoonType)
                        {
                            case 0:
                                // Example: target X2 1000, X 400 and a random 40 give (1000 - 240
                                // + 40 - 400) / 20 = 20 per count.
                                this.VectorX = (this.DragoonTargetX - 240 + BDF.Game_System.GetRandomize160() - this.X) / 20;
                                this.VectorY = (this.DragoonTargetY - 240 + BDF.Game_System.GetRandomize160() - this.Y) / 20;
                                break;
                            case 1:
                                this.VectorX = (this.DragoonTargetX - 240 + BDF.Game_System.GetRandomize160() - this.X) / 20;
                                this.VectorY = (this.DragoonTargetY + 240 + BDF.Game_System.GetRandomize160() - this.Y )/ 20;
                                break;
                            case 2:
                                this.VectorX = (this.DragoonTargetX + 240 + BDF.Game_System.GetRandomize160() - this.X) / 20;
                                this.VectorY = (this.DragoonTargetY + 240 + BDF.Game_System.GetRandomize160() - this.Y) / 20;
                                break;
                            case 3:
                                this.VectorX = (this.DragoonTargetX + 240 + BDF.Game_System.GetRandomize160() - this.X) / 20;
                                this.VectorY = (this.DragoonTargetY - 240 + BDF.Game_System.GetRandomize160() - this.Y) / 20;
                                break;
                        }
                    }

                    // Counts 200..239: return to the owner. Velocity is the remaining distance
                    // divided by the counts left in integer arithmetic, so at count 239 the
                    // divisor is 1 and the last step covers the rest. Example: 395 px away at
                    // count 200 gives 395 / 40 = 9.
                    if (200 <= ObjectCount & ObjectCount < 240)
                    {
                        this.DragoonTargetX = this.OwnerBattler.X2;
                        this.DragoonTargetY = this.OwnerBattler.Y2;

                        this.VectorX = (this.DragoonTargetX - this.X) / (240 - ObjectCount);
                        this.VectorY = (this.DragoonTargetY - this.Y) / (240 - ObjectCount);
                    }

                    // Firing counts, 20 after each aim: stop, measure the angle to the snapshot,
                    // and set a 1000 px attack box pointing into one of eight bands of 40 or 50
                    // degrees. Each band also sets LaserDirection, objectDirection,
                    // DragoonDirection and draw offsets, and DragoonType then moves on to the next
                    // corner.
                    if (ObjectCount == 60 || ObjectCount == 100 || ObjectCount == 140 || ObjectCount == 180)
                    {
                        // For type 47 the frame comes from the previous shot's LaserDirection,
                        // before the new band is chosen.
                        if (objectNumber == 47) this.objBaseRect = _objBaseRect[this.LaserDirection];
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.DRAGOONATK);
                        int kakudo = GetDragoonKakudo(this.DragoonTargetX, this.DragoonTargetY);
                        // Saved so that types 21 to 24, which never fill _objBaseRect, get their
                        // frame back after the objectDirection setter below copies an unwritten
                        // entry; type 47 keeps the frame the setter picks.
                        Rect droneBaseRect = this.objBaseRect;

                        // 340..359 and 0..19 degrees: a 1000x5 strip to the right of the sprite
                        // centre.
                        if ((340 <= kakudo & kakudo < 360) || (0 <= kakudo & kakudo < 20))
                        {
                            this.LaserDirection = 0;
                            this.DragoonGRPCorrectX = 0;
                            this.DragoonGRPCorrectY = 0;
                            this.DragoonDirection = 0;
                            this.objectDirection = 1;
                            this.objAttackRect.Left = 0;
                            this.objAttackRect.Right = 1000;
                            this.objAttackRect.Top = 0;
                            this.objAttackRect.Bottom = 5;
                        }

                        // 20..69 degrees: a 1000x1000 square up and to the right of the centre.
                        if (20 <= kakudo & kakudo < 70)
                        {
                            this.LaserDirection = 1;
                            this.DragoonGRPCorrectX = 0;
                            this.DragoonGRPCorrectY = -1000;
                            this.DragoonDirection = 3;
                            this.objectDirection = 5;
                            this.objAttackRect.Left = 0;
                            this.objAttackRect.Right = 1000;
                            this.objAttackRect.Top = -1000;
                            this.objAttackRect.Bottom = 0;
                        }

                        // 70..109 degrees: a 5x1000 strip straight up.
                        if (70 <= kakudo & kakudo < 110)
                        {
                            this.LaserDirection = 2;
                            this.DragoonGRPCorrectX = 0;
                            this.DragoonGRPCorrectY = -1000;
                            this.DragoonDirection = 1;
                            this.objectDirection = 2;
                            this.objAttackRect.Left = 0;
                            this.objAttackRect.Right = 5;
                            this.objAttackRect.Top = -1000;
                            this.objAttackRect.Bottom = 0;
                        }

                        // 110..159 degrees: a square up and to the left.
                        if (110 <= kakudo & kakudo < 160)
                        {
                            this.LaserDirection = 3;
                            this.DragoonGRPCorrectX = -1000;
                            this.DragoonGRPCorrectY = -1000;
                            this.DragoonDirection = 2;
                            this.objectDirection = 4;
                            this.objAttackRect.Left = -1000;
                            this.objAttackRect.Right = 0;
                            this.objAttackRect.Top = -1000;
                            this.objAttackRect.Bottom = 0;
                        }

                        // 160..199 degrees: a 1000x5 strip to the left.
                        if (160 <= kakudo & kakudo < 200)
                        {
                            this.LaserDirection = 4;
                            this.DragoonGRPCorrectX = -1000;
                            this.DragoonGRPCorrectY = 0;
                            this.DragoonDirection = 0;
                            this.objectDirection = 0;
                            this.objAttackRect.Left = -1000;
                            this.objAttackRect.Right = 0;
                            this.objAttackRect.Top = 0;
                            this.objAttackRect.Bottom = 5;
                        }

                        // 200..249 degrees: a square down and to the left.
                        if (200 <= kakudo & kakudo < 250)
                        {
                            this.LaserDirection = 5;
                            this.DragoonGRPCorrectX = -1000;
                            this.DragoonGRPCorrectY = 0;
                            this.DragoonDirection = 3;
                            this.objectDirection = 6;
                            this.objAttackRect.Left = -1000;
                            this.objAttackRect.Right = 0;
                            this.objAttackRect.Top = 0;
                            this.objAttackRect.Bottom = 1000;
                        }

                        // 250..289 degrees: a 5x1000 strip straight down.
                        if (250 <= kakudo & kakudo < 290)
                        {
                            this.LaserDirection = 6;
                            this.DragoonGRPCorrectX = 0;
                            this.DragoonGRPCorrectY = 0;
                            this.DragoonDirection = 1;
                            this.objectDirection = 3;
                            this.objAttackRect.Left = 0;
                            this.objAttackRect.Right = 5;
                            this.objAttackRect.Top = 0;
                            this.objAttackRect.Bottom = 1000;
                        }

                        // 290..339 degrees: a square down and to the right.
                        if (290 <= kakudo & kakudo < 340)
                        {
                            this.LaserDirection = 7;
                            this.DragoonGRPCorrectX = 0;
                            this.DragoonGRPCorrectY = 0;
                            this.DragoonDirection = 2;
                            this.objectDirection = 7;
                            this.objAttackRect.Left = 0;
                            this.objAttackRect.Right = 1000;
                            this.objAttackRect.Top = 0;
                            this.objAttackRect.Bottom = 1000;
                        }

                        // Stopping here keeps the dragoon in place until the next aiming count
                        // sets a new velocity.
                        this.VectorX = 0;
                        this.VectorY = 0;

                        if (objectNumber != 47) this.objBaseRect = droneBaseRect;

                        // Cycles 0, 1, 2, 3, 0 so successive shots come from rotating corners
                        // around the target.
                        this.DragoonType++;
                        if (DragoonType == 4) DragoonType = 0;

                    }

                    // The laser box stays live only for the 10 counts after each firing count;
                    // every other count zeroes it, so the dragoon deals no damage while flying.
                    if((60 <= ObjectCount & ObjectCount < 70) ||
                       (100 <= ObjectCount & ObjectCount < 110) ||
                       (140 <= ObjectCount & ObjectCount < 150) ||
                       (180 <= ObjectCount & ObjectCount < 190))
                    {
                        //none
                    }
                    else
                    {
                        this.objAttackRect.Left = 0;
                        this.objAttackRect.Right = 0;
                        this.objAttackRect.Top = 0;
                        this.objAttackRect.Bottom = 0;
                    }
                    

                    // At count 240 the dragoon is marked dead and returns before moving or
                    // incrementing ObjectCount.
                    if (240 <= ObjectCount)
                    {
                        this.bDead = true;
                        return;
                    }

                    // Velocity is applied here, truncated to int, because MoveObject returns early
                    // for dragoons.
                    this.X += (int)this.VectorX;
                    this.Y += (int)this.VectorY;

                    break;


                //ナチュラルツッコミ
                case 25:

                    // Alternates between two 32 px frames every 64 timer units; for
                    // objectDirection 0 it rewrites array entry 1, otherwise entry 0.
                    if (objectDirection == 0)
                    {
                        if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                        {
                            this._objBaseRect[1].Left = 64;
                            this._objBaseRect[1].Top = 128;
                            this._objBaseRect[1].Right = 96;
                            this._objBaseRect[1].Bottom = 160;
                        }
                        else
                        {
                            this._objBaseRect[1].Left = 96;
                            this._objBaseRect[1].Top = 128;
                            this._objBaseRect[1].Right = 128;
                            this._objBaseRect[1].Bottom = 160;
                        }
                    }
                    else
                    {
                        if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                        {
                            this._objBaseRect[0].Left = 64;
                            this._objBaseRect[0].Top = 96;
                            this._objBaseRect[0].Right = 96;
                            this._objBaseRect[0].Bottom = 128;
                        }
                        else
                        {
                            this._objBaseRect[0].Left = 96;
                            this._objBaseRect[0].Top = 96;
                            this._objBaseRect[0].Right = 128;
                            this._objBaseRect[0].Bottom = 128;
                        }
                    }
                    break;

                //ナチュラルドロップキック
                case 26:

                    // At count 16 the kick turns: 5 is taken off the vertical speed, horizontal
                    // speed becomes 5, and the direction follows the owner's current facing.
                    if (ObjectCount == 16)
                    {
                        this.VectorY -= 5;
                        this.VectorX = 5;
                        if (OwnerBattler.direction == 0)
                        {
                            this.bMoveToLeft = true;
                        }
                        else
                        {
                            this.bMoveToLeft = false;
                        }
                    }

                    // A 64 px frame then alternates every 64 timer units on every call.
                    if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                    {
                        objBaseRect.Left = 32 * 11;
                        objBaseRect.Top = 32 * 1;
                        objBaseRect.Right = 32 * 13;
                        objBaseRect.Bottom = 32 * 3;
                    }
                    else
                    {
                        objBaseRect.Left = 32 * 13;
                        objBaseRect.Top = 32 * 1;
                        objBaseRect.Right = 32 * 15;
                        objBaseRect.Bottom = 32 * 3;
                    }
                    break;


                case 34:
                case 55:
                    // Arc: while ObjectCount is below 40 the upward speed loses 0.25 per count, so
                    // an upward speed of 10 reaches 0 exactly at count 40; afterwards the object
                    // falls, gaining 0.25 per count. MoveObject truncates, so speeds below 1 move
                    // 0 px.
                    if (ObjectCount < 40)
                    {
                        this.bMoveToTop = true;
                        this.VectorY -= 0.25;
                    }
                    else
                    {
                        this.bMoveToTop = false;
                        this.VectorY += 0.25;
                    }

                    break;

                case 36:
                case 37:

                    // The sound plays once, at count 10.
                    if (ObjectCount == 10)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION2);
                    }

                    break;


                case 38:
                case 39:
                    // Same arc with a 20-count climb: upward speed 10 drops to 5, then the object
                    // falls, gaining 0.25 per count.
                    if (ObjectCount < 20)
                    {
                        this.bMoveToTop = true;
                        this.VectorY -= 0.25;
                    }
                    else
                    {
                        this.bMoveToTop = false;
                        this.VectorY += 0.25;
                    }

                    break;

                //ル悶
                case 46:

                    // Slide in 33 px per count during counts 0..19 (660 px), hold during 20..39,
                    // and slide back during 40..59. Facing 1 enters from the left and facing 0
                    // from the right.
                    if (ObjectCount <= 19)
                    {
                        if (objectDirection == 1) this.X += 33;
                        if (objectDirection == 0) this.X -= 33;
                    }

                    if (40 <= ObjectCount & ObjectCount <= 59)
                    {
                        if (objectDirection == 1) this.X -= 33;
                        if (objectDirection == 0) this.X += 33;
                    }
                    break;

                case 114:

                    // Same pattern at 65 px per count (1300 px), holding during 20..59 and leaving
                    // during 60..79.
                    if (ObjectCount <= 19)
                    {
                        if (objectDirection == 1) this.X += 65;
                        if (objectDirection == 0) this.X -= 65;
                    }

                    if (60 <= ObjectCount & ObjectCount <= 79)
                    {
                        if (objectDirection == 1) this.X -= 65;
                        if (objectDirection == 0) this.X += 65;
                    }
                    break;
            }

            // Counter advance for every non-dragoon case and for dragoons before count 240.
            ObjectCount++;
        }

        //--------------------------------------------------------------------------------
        // オブジェクトの移動処理
        //--------------------------------------------------------------------------------
        public void MoveObject()
        {
            // Dragoons are moved in ObjectAction instead.
            if (bDragoon) return;
            // Acceleration is applied before steering and movement, and only while the speed
            // magnitude is below its cap. For type 44 the speed goes 0, 0.05, 0.10 and so on up to
            // 15.
            if (VectorAddX != 0)
            {
                if (Math.Abs(VectorX) < MAX_VectorAddX) VectorX += VectorAddX;
            }
            if (VectorAddY != 0)
            {
                if (Math.Abs(VectorY) < MAX_VectorAddY) VectorY += VectorAddY;
            }

            Game_Battler gb;
            if (bHoming)
            {
                // Type 113 re-aims only at ObjectCount 10: it turns its vertical and horizontal
                // flags toward the target's current position once and keeps them afterwards.
                if (objectNumber == 113)
                {
                    gb = BDF.Game_Battlers.Battler[this.DragoonTargetID];
                    if (ObjectCount == 10)
                    {
                        if (gb.Y > Y)
                        {
                            bMoveToTop = false;
                        }
                        else
                        {
                            bMoveToTop = true;
                        }
                    }

                    if (ObjectCount == 10)
                    {
                        if (gb.X < X)
                        {
                            bMoveToLeft = true;
                        }
                        else
                        {
                            bMoveToLeft = false;
                        }
                    }

                }

                // Type 60 re-aims horizontally on every call by comparing the target's X with its
                // own.
                if (objectNumber == 60)
                {
                    gb = BDF.Game_Battlers.Battler[this.DragoonTargetID];

                    if (gb.X > X)
                    {
                        this.bMoveToLeft = false;
                    }
                    else
                    {
                        this.bMoveToLeft = true;
                    }
                }

                // Type 45 steers both axes once ObjectCount passes 10. Because of the -16 it moves
                // down unless the target is more than 16 px above it.
                if (objectNumber == 45)
                {
                    if (ObjectCount > 10)
                    {
                        gb = BDF.Game_Battlers.Battler[this.DragoonTargetID];

                        if (gb.X > X)
                        {
                            this.bMoveToLeft = false;
                        }
                        else
                        {
                            this.bMoveToLeft = true;
                        }

                        if (gb.Y > Y - 16)
                        {
                            bMoveToTop = false;
                        }
                        else
                        {
                            bMoveToTop = true;
                        }
                    }
                }
            }

            // Bounded movement. An axis runs when it has speed or acceleration. Each limit is
            // tested with the position before the step, so the object can pass a limit by up to
            // one step; the next call then clamps it back (bRefrect) or marks it dead.
            if (bLoop == false)
            {
                double vectorX = 0;
                double vectorY = 0;

                if ((VectorX != 0) || (VectorAddX != 0))
                {
                    if (bMoveToLeft == true)
                    {
                        // Example, type 1 with InitialX 400 and Left 256, limit 144: X 145 steps
                        // to 143; on the next call 143 is not above 144, so the object is put back
                        // at 144, vectorX becomes -1 and it turns right.
                        if (X > InitialX - MoveArea.Left)
                        {
                            X -= (int)VectorX;
                            vectorX = (int)VectorX;
                        }
                        else
                        {
                            if (bRefrect)
                            {
                                vectorX = X - (InitialX - MoveArea.Left);
                                X = InitialX - MoveArea.Left;
                                bMoveToLeft = false;
                            }
                            else
                            {
                                bDead = true;
                            }
                        }

                        // Battlers whose TouchGroundList holds this object are shifted by the same
                        // horizontal amount, so they ride a moving block; after a clamp the shift
                        // is the correction, which keeps them aligned with the block.
                        if (vectorX != 0)
                        {
                            foreach (Game_Battler gb_trip in BDF.Game_Battlers.Battler)
                            {
                                gb = gb_trip;
                                if (gb != null)
                                {
                                    if (gb.TouchGroundList.Contains(this))
                                    {
                                        gb.X2 -= (int)vectorX;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (X < InitialX + MoveArea.Right)
                        {
                            X += (int)VectorX;
                            vectorX = (int)VectorX;
                        }
                        else
                        {
                            if (bRefrect)
                            {
                                // Type 8 is removed at the right limit even though bRefrect is
                                // set.
                                if (objectNumber != 8)
                                {
                                    vectorX = X - (InitialX + MoveArea.Right);
                                    X = InitialX + MoveArea.Right;
                                    bMoveToLeft = true;
                                }
                                else
                                {
                                    bDead = true;
                                }
                            }
                            else
                            {
                                bDead = true;
                            }
                        }

                        if (vectorX != 0)
                        {
                            foreach (Game_Battler gb_trip in BDF.Game_Battlers.Battler)
                            {
                                gb = gb_trip;

                                if (gb != null)
                                {
                                    if (gb.TouchGroundList.Contains(this))
                                    {
                                        gb.X2 += (int)vectorX;
                                    }
                                }
                            }
                        }
                    }
                }

                // Vertical movement works the same way; rising carries battlers in TouchGroundList
                // and falling carries those in StandGroundList.
                if ((VectorY != 0) || (VectorAddY != 0))
                {
                    if (bMoveToTop == true)
                    {
                        if (Y > InitialY - MoveArea.Top)
                        {
                            Y -= (int)VectorY;
                            vectorY = (int)VectorY;
                        }
                        else
                        {
                            if (bRefrect)
                            {
                                // Y is at or above the limit here, so this offset is zero or
                                // negative and the subtraction below moves carried battlers down
                                // by the same correction.
                                vectorY = Y - (InitialY - MoveArea.Top);
                                Y = InitialY - MoveArea.Top;
                                bMoveToTop = false;
                            }
                            else
                            {
                                bDead = true;
                            }
                        }

                        if (vectorY != 0)
                        {
                            foreach (Game_Battler gb_trip in BDF.Game_Battlers.Battler)
                            {
                                gb = gb_trip;
                                if (gb != null)
                                {
                                    if (gb.TouchGroundList.Contains(this)) gb.Y2 -= (int)vectorY;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (Y < InitialY + MoveArea.Bottom)
                        {
                            Y += (int)VectorY;
                            vectorY = VectorY;
                        }
                        else
                        {
                            if (bRefrect)
                            {
                                // The offset is limit minus Y, zero or negative since Y has
                                // reached the limit, so standing battlers move up by the same
                                // amount the object is pulled back.
                                vectorY = (InitialY + MoveArea.Bottom) - Y;
                                Y = InitialY + MoveArea.Bottom;
                                bMoveToTop = true;
                            }
                            else
                            {
                                bDead = true;
                            }
                        }

                        if (vectorY != 0)
                        {
                            foreach (Game_Battler gb_trip in BDF.Game_Battlers.Battler)
                            {
                                gb = gb_trip;
                                if (gb != null)
                                {
                                    if (gb.StandGroundList.Contains(this)) gb.Y2 += (int)vectorY;
                                }
                            }
                        }
                    }
                }
            }
            else
            {

                // Looping movement ignores MoveArea and bRefrect: leaving the map by more than the
                // frame size on one side brings the object back at the other. The vertical step
                // sits inside the horizontal check, so it only happens while the object has
                // horizontal speed or acceleration.
                if ((VectorX != 0) || (VectorAddX != 0))
                {
                    if (bMoveToLeft == true)
                    {
                        X -= (int)VectorX;
                        // Example: a fog frame 64 wide at X -65 moving left gives -1 < 0, so X
                        // jumps to Map.Width.
                        if (X + objBaseRect.Width < 0)
                        {
                            X = BDF.Game_Map.Width;
                        }
                    }
                    else
                    {
                        X += (int)VectorX;
                        if (X > BDF.Game_Map.Width)
                        {
                            X = -objBaseRect.Width;
                        }
                    }

                    if (bMoveToTop == true)
                    {
                        Y -= (int)VectorY;
                        if (Y + objBaseRect.Height < 0)
                        {
                            Y = BDF.Game_Map.Height;
                        }
                    }
                    else
                    {
                        Y += (int)VectorY;
                        // Downward wrap waits until Y is a full frame height below the map's
                        // bottom before moving the object above the top.
                        if (Y - objBaseRect.Height > BDF.Game_Map.Height)
                        {
                            Y = -objBaseRect.Height;
                        }
                    }
                }
            }
        }



        //--------------------------------------------------------------------------------
        //オブジェクトの接触処理
        //--------------------------------------------------------------------------------
        public bool isCanThrough(int PlayerID)
        {
            // True when the player ID was in the list given to the third constructor; the list is
            // empty for the other two constructors.
            return ThroughChrList.Contains(PlayerID);
        }

        /// <summary>
        /// Visibility test against the screen window widened by the touch box size. An axis passes
        /// if either touch edge lies in [Screen_X, Screen_X + screen width + touch width], with far
        /// edges scaled by rateX or rateY, or if the raw position lies within the box offsets; both
        /// axes must pass.
        /// </summary>
        public bool isObjectView()
        {
            bool ret_x = false;
            bool ret_y = false;
            // Example: Screen_X 1000, screen width 640 and a touch box 0..32 let the left edge
            // pass for X from 1000 to 1672.
            if ((X + objTouchRect.Left >= BDF.Game_Screen.Screen_X)
                & (X + objTouchRect.Left <= BDF.Game_Screen.Screen_X + BDF.Game_Screen.Screen.Width + objTouchRect.Width))
            {
                ret_x = true;
            }

            if ((X + objTouchRect.Right * rateX >= BDF.Game_Screen.Screen_X)
                 & (X + objTouchRect.Right * rateX <= BDF.Game_Screen.Screen_X + BDF.Game_Screen.Screen.Width + objTouchRect.Width))
            {
                ret_x = true;
            }

            if ((Y + objTouchRect.Top >= BDF.Game_Screen.Screen_Y)
            & (Y + objTouchRect.Top <= BDF.Game_Screen.Screen_Y + BDF.Game_Screen.Screen.Height + objTouchRect.Height))
            {
                ret_y = true;
            }

            if ((Y + objTouchRect.Bottom * rateY >= BDF.Game_Screen.Screen_Y)
                & (Y + objTouchRect.Bottom * rateY <= BDF.Game_Screen.Screen_Y + BDF.Game_Screen.Screen.Height + objTouchRect.Height))
            {
                ret_y = true;
            }

            // These compare the map position with the box offsets, so for a box starting at 0 an
            // object near the map origin passes that axis whatever the screen position.
            if ((objTouchRect.Left <= X) & (X <= objTouchRect.Right)) ret_x = true;
            if ((objTouchRect.Top <= Y) & (Y <= objTouchRect.Bottom)) ret_y = true;

            if (ret_x & ret_y) return true;

            return false;
        }

        /// <summary>
        /// Pushes a battler out of a solid object and adjusts its speed. direction is the side code
        /// from GetDirection_ChrToObj; checkTheCharacter true positions the battler's own touch
        /// box, false positions it from chrBaseRect and the GBalloon sizes.
        /// </summary>
        private void blockCheck(int direction, Game_Battler gb, bool checkTheCharacter)
        {
            switch (direction)
            {
                //gbの左に壁
                case 0:
                    // Object on the battler's left: horizontal speed is reversed into a bounce,
                    // and the battler is placed 1 px past the object's touch width.
                    if (gb.VectorX != 0) gb.VectorX *= -1;
                    if (checkTheCharacter)
                    {
                        gb.X2 = X + objTouchRect.Width + 1;
                    }
                    else
                    {
                        // Here the battler's X2 is offset by half its frame width and half the
                        // balloon width.
                        gb.X2 = X + objTouchRect.Width - gb.chrBaseRect.Width / 2 + gb.GBalloon.BalloonBaseRect.Width / 2 + 1;
                    }
                    break;

                //gbの上に壁
                case 1:
                    // Battler on top: it is added to both ground lists once, the Contains checks
                    // preventing duplicates, so MoveObject carries it; then friction drains its
                    // horizontal speed.
                    if (checkTheCharacter)
                    {
                        if (!gb.StandGroundList.Contains(this)) gb.StandGroundList.Add(this);
                        if (!gb.TouchGroundList.Contains(this)) gb.TouchGroundList.Add(this);

                        double airRergist;
                        if (objectType == OBJECT_TYPE_SEA)
                        {
                            airRergist = 0.4;
                        }
                        else
                        {
                            airRergist = 0.2;
                            
                        }

                        // Friction example on a block (0.2): VectorX 0.5 becomes 0.3 on one call;
                        // on the next, 0.3 minus 0.2 is at most 0.2, so it is zeroed in the same
                        // call. Sea uses 0.4.
                        if (Math.Abs(gb.VectorX) > airRergist)
                        {
                            if (gb.VectorX > 0)
                            {
                                gb.VectorX -= airRergist;
                            }

                            if (gb.VectorX < 0)
                            {
                                gb.VectorX += airRergist;
                            }
                        }
                        if (Math.Abs(gb.VectorX) <= airRergist)
                        {
                            gb.VectorX = 0;
                        }

                        // On sea MonzetuGage drops by 1 per call and a sound plays while Time /
                        // 128 is even. Sea and block both set VectorY to 0.
                        if (objectType == OBJECT_TYPE_SEA)
                        {
                            gb.MonzetuGage -= 1;
                            if (BDF.Game_System.GameTimer.Time / 128 % 2 == 0) BDF.Game_Sound.PlaySE(Game_Sound.SE.SEA_WALK);
                            
                            gb.VectorY = 0;
                            // Y2 is chosen so that Y2 + chrTouchRect.Top + chrTouchRect.Height
                            // equals the object's touch top, putting the battler's feet on the
                            // surface.
                            gb.Y2 = Y + objTouchRect.Top - gb.chrTouchRect.Top - gb.chrTouchRect.Height;
                        }
                        else
                        {
                            gb.VectorY = 0;
                            gb.Y2 = Y + objTouchRect.Top - gb.chrTouchRect.Top - gb.chrTouchRect.Height;
                        }
                    }
                    break;

                //gbの右に壁
                case 2:
                    // Object on the battler's right: bounce, and place the battler's touch box
                    // just left of the object's X.
                    if (gb.VectorX != 0) gb.VectorX *= -1;
                    if (checkTheCharacter)
                    {
                        gb.X2 = X - gb.chrTouchRect.Left - gb.chrTouchRect.Width;
                    }
                    else
                    {
                        gb.X2 = X - gb.chrBaseRect.Width / 2 - gb.GBalloon.BalloonBaseRect.Width / 2 + 1;
                    }
                    break;

                //gbの下に壁
                case 3:
                    // Battler under the object: vertical speed is halved, reversed and given the
                    // object's own vertical speed. Example: VectorY -6 under an object with
                    // VectorY 2 becomes -3, then 3, then 5.
                    if (gb.VectorY != 0)
                    {
                        gb.VectorY /= 2;
                        gb.VectorY *= -1;
                        gb.VectorY += (int)this.VectorY;
                    }

                    if (checkTheCharacter)
                    {
                        // Placed under the touch box, one step of the object's speed plus 1 px
                        // lower; when balloons remain, their touch height is added as well.
                        gb.Y2 = Y + objTouchRect.Top + objTouchRect.Height + (int)this.VectorY + 1;
                    }
                    else
                    {
                        gb.Y2 = Y + objTouchRect.Top + objTouchRect.Height + (gb.GBalloon.BalloonCount > 0 ? gb.GBalloon.BalloonTouchRect.Height : 0) + (int)this.VectorY + 1;
                    }

                    if (checkTheCharacter)
                    {
                        if (!gb.TouchGroundList.Contains(this)) gb.TouchGroundList.Add(this);
                    }
                    else
                    {
                        // Hit from below in this branch: the battler is pushed down at 10 and,
                        // unless already in Status_Bomb or using a special, the screen shakes,
                        // Status_Bomb is set and a balloon is crashed.
                        gb.VectorY = 10;

                        //風船とカスタムTavcoと波乗り無敵以外はダメでした
                        if (!gb.Status_Bomb & !gb.isUseSpecail())
                        {
                            BDF.Game_Screen.SetScreenShake(gb, 2);
                            gb.Status_Bomb = true;
                            gb.GBalloon.CrashBalloon();
                        }
                    }
                    break;

                //gb.真ん中に壁 ない
                case 4:

                    // Fallback when no side was found: nudge 1 px against the horizontal motion
                    // and 1 px up, zeroing vertical speed. This case writes X and Y, not X2 and Y2
                    // as the other cases do.
                    if (gb.VectorX > 0)
                    {
                        gb.VectorX = 0;
                        gb.VectorY = 0;
                        gb.X--;
                    }
                    if (gb.VectorX < 0)
                    {
                        gb.VectorX = 0;
                        gb.X++;
                    }

                    gb.VectorY = 0;
                    gb.Y--;
                    break;

            }
        }

        /// <summary>
        /// Applies this object's effect on a battler according to objectType; direction and
        /// checkTheCharacter are only passed on to blockCheck. Types without a case do nothing.
        /// </summary>
        public void TouchObjectExec(int direction, Game_Battler gb, bool checkTheCharacter)
        {
            switch (objectType)
            {
                case 0:
                    blockCheck(direction, gb, checkTheCharacter);
                    break;

                // Damage types call the owner's SpecailDamage with this object's SpecialNum, so
                // OwnerBattler must be set for them.
                case 1:
                case 97:
                case 98:
                    //こちらの滞空処理にダメージを与えてる ダメージを反映させます
                    OwnerBattler.SpecailDamage(gb, SpecialNum, this);
                    break;

                case 2:
                    // A battler with one specific class_name, Status_SpecialBonus and a positive
                    // gauge landing on top walks on the sea. Anyone else is slowed by dividing
                    // speeds above 2 by 1.1, so 5 becomes about 4.55.
                    if (gb.class_name == "ペンペラー" & gb.Status_SpecialBonus & gb.MonzetuGage > 0 & direction == 1)
                    {
                        blockCheck(direction, gb, checkTheCharacter);
                    }
                    else
                    {
                        if (Math.Abs(gb.VectorX) > 2) gb.VectorX /= 1.1;
                        if (Math.Abs(gb.VectorY) > 2) gb.VectorY /= 1.1;
                    }
                    break;

                // Fog and backdrops have no contact effect.
                case 3:
                    break;

                // Direct hit: the object reverses and halves its own speed, adds 10 damage and 5
                // invincible counts, and is removed with its effects. A battler with no balloons
                // left enters death flight, and CrashBalloon runs either way.
                case 4:

                    VectorX = -VectorX / 2;
                    VectorY = -VectorY / 2;

                    gb.Status_Damage = true;
                    gb.Damage_Value += 10;
                    gb.PIYORI_Value = gb.PIYORI_Value;
                    gb.InvincibleCount = 5;

                    bDead = true;
                    EffectObjectOut();
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(17, gb);
                    BDF.Game_Screen.SetScreenShake(gb, 2);

                    if (gb.GBalloon.BalloonCount == 0)
                    {
                        gb.SetDeathFlight(gb.PLAYER_NAME + " が雷の直撃を受けて死亡");
                    }
                    gb.GBalloon.CrashBalloon();
                    break;

                // A battler with no balloons dies with the owner credited, and the owner's
                // MyMisoTukkomi is flagged when present. Otherwise it takes 50 damage, 2 PIYORI
                // and loses a balloon when random % 4 is 0. This object is removed in both cases.
                case 7://トリップ
                    if (gb.GBalloon.BalloonCount == 0)
                    {
                        gb.SetDeathFlight(gb.PLAYER_NAME + " が " + OwnerBattler.USER.PLAYER_NAME + " の怪電波で死亡", OwnerBattler);
                        if (OwnerBattler.MyMisoTukkomi != null)
                        {
                            OwnerBattler.MyMisoTukkomi.bRecoveryChk = true;
                        }
                    }
                    else
                    {

                        if (gb.GBalloon.BalloonCount > 0)
                        {
                            gb.Status_Damage = true;
                            gb.Damage_Value = 50;
                            gb.PIYORI_Value += 2;
                            gb.InvincibleCount = 5;

                            if (BDF.Game_System.GetRandomize160() % 4 == 0) gb.GBalloon.CrashBalloon();
                        }
                    }

                    bDead = true;

                    EffectObjectOut();
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(17, gb);
                    BDF.Game_Screen.SetScreenShake(gb, 2);
                    break;

                // Pickup: adds one balloon up to MAX_BalloonCount, or 500 bonus score when already
                // full.
                case 5:
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.SUCCESS_BALLOON);

                    if (gb.GBalloon.BalloonCount < gb.MAX_BalloonCount)
                    {
                        gb.GBalloon.BalloonCount += 1;
                    }
                    else
                    {
                        BDF.Game_System.GameBonusScore += 500;
                    }

                    bDead = true;
                    break;

                // Pickup worth 5000 bonus score.
                case 8://エース

                    BDF.Game_Sound.PlaySE(Game_Sound.SE.GET_ACE);

                    BDF.Game_System.GameBonusScore += 5000;

                    bDead = true;
                    break;

                // Summon: solid ground for its owner through blockCheck, and damage for others
                // using the owner's current UseSpecailNo rather than SpecialNum.
                case 6://カスタムイナズマ

                    if (gb == this.OwnerBattler)
                    {
                        blockCheck(direction, gb, checkTheCharacter);
                    }
                    else
                    {
                        //相手にイナズマ出力
                        OwnerBattler.SpecailDamage(gb, OwnerBattler.UseSpecailNo, this);
                    }

                    break;
            }
        }

        /// <summary>
        /// True only for objectType 1, 4 and 7; the damaging types 97 and 98 and all blocks give
        /// false.
        /// </summary>
        public bool isObjectDestroy()
        {
            if (this.objectType == 1) return true;
            if (this.objectType == 4) return true;
            if (this.objectType == 7) return true;
            return false;
        }

        /// <summary>
        /// Settles a clash between two objects by power, reading only its parameters apart from the
        /// EffectObjectOut call. Examples: 2 against 1 destroys the 1; a block (-1) against a power
        /// 3 shot destroys the shot; 99 against 3 destroys the 3; 99 against -1 destroys neither.
        /// </summary>
        public void TouchObjectToObjectExec(Game_Object o1, Game_Object o2)
        {
            bool destroy1 = false;
            bool destroy2 = false;

            if (o2.objectPower != -1 & o2.objectPower != 99)
            {
                if (o1.objectPower > o2.objectPower || o1.objectPower == -1)
                {
                    destroy2 = true;
                }
            }
            if (o1.objectPower != -1 & o1.objectPower != 99)
            {
                if (o1.objectPower < o2.objectPower || o2.objectPower == -1)
                {
                    destroy1 = true;
                }
            }

            // Equal powers destroy both, including two blocks (-1) or two 99 objects.
            if (o1.objectPower == o2.objectPower)
            {
                destroy1 = true;
                destroy2 = true;
            }

            // A type 97 object breaks a block outside boss stages when the block sits above a
            // height limit: Map.Height - 288 when the block is o2, Map.Height - 128 when it is o1.
            // Example with Map.Height 960: as o2, a block at Y 600 breaks since 600 < 672.
            if (o2.objectPower == -1)
            {
                if (o1.objectType == 97)
                {
                    if (!BDF.Game_Map.BossStage)
                    {
                        if (o2.Y < BDF.Game_Map.Height - 32 * 9)
                        {
                            destroy2 = true;
                        }
                    }
                }
            }
            if (o1.objectPower == -1)
            {
                if (o2.objectType == 97)
                {
                    if (!BDF.Game_Map.BossStage)
                    {
                        if (o1.Y < BDF.Game_Map.Height - 32 * 4)
                        {
                            destroy1 = true;
                        }
                    }
                }
            }


            // Each destroyed object is marked dead and shows its own removal effect.
            if (destroy1)
            {
                o1.bDead = true;
                EffectObjectOut(o1);
            }

            if (destroy2)
            {
                o2.bDead = true;
                EffectObjectOut(o2);
            }
        }

        

        /// <summary>
        /// Plays the removal sound and flash for an object's number at its position; numbers not
        /// listed produce nothing.
        /// </summary>
        public void EffectObjectOut(Game_Object o)
        {
            switch (o.objectNumber)
            {
                //マヤ
                case 68:
                case 69:
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(42, o.X, o.Y);
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_ICE);
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, o.X, o.Y);
                    break;

                //ル悶
                case 110:
                case 111:
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION2);
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                    // 230 / 2 = 115 centres the effects on the 230x230 frame.
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(65, o.X + 230 / 2, o.Y + 230 / 2);
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(66, o.X + 230 / 2, o.Y + 230 / 2);
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(40, o.X + 230 / 2, o.Y + 230 / 2);
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(41, o.X + 230 / 2, o.Y + 230 / 2);
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(67, o.X + 230 / 2, o.Y + 230 / 2);
                    break;


                //シルレイボム
                case 67:
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION2);
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(65, o.X + 230 / 2, o.Y + 230 / 2);
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(66, o.X + 230 / 2, o.Y + 230 / 2);
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(40, o.X + 230 / 2, o.Y + 230 / 2);
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(41, o.X + 230 / 2, o.Y + 230 / 2);
                    break;

                //ホールパンチ
                case 61:
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.BROWN_BOM);
                    break;

                //トリップボール
                case 8:
                    // Type 8 also adds 10 bonus score when removed.
                    BDF.Game_System.GameBonusScore += 10;
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(17, o.X, o.Y);
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER2);
                    break;

                //ジャミカミナリ
                case 51:
                case 119:
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(17, o.X, o.Y);
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER3);
                    break;

                //カミナリ
                case 13:
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(17, o.X, o.Y);
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER2);
                    break;
                
                case 49:
                case 50:
                case 57:
                case 58:
                case 59:
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(17, o.X, o.Y);
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER2);
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                    break;

                case 20:
                case 33:
                case 36:
                case 37:
                case 53:
                case 60:
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(2, o.X, o.Y);
                    break;

                    //爆発ババババババ
                case 25:
                case 34:
                case 40:
                case 45:
                case 46:
                case 64:
                case 65:
                case 66:
                case 114:
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(16, o.X, o.Y);
                    break;

                //舌ゲシ
                case 26:
                case 41:
                case 42:
                case 116:
                case 121:
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.BURST);
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(13, o.X, o.Y);
                    break;

                case 27:
                case 52:
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION);
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(16, o.X, o.Y);
                    break;

                //ととまるおれはきえないぞ
                case 28:
                case 54:
                case 55:
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.DAMAGE_SASARI);
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, o.X, o.Y);
                    break;

                //dragoons
                case 29:
                case 30:
                case 31:
                case 32:
                case 115:
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.DAMAGE_SASARI);
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, o.X, o.Y);
                    break;

                //WIDEATK
                case 35:
                case 122:
                case 123:
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, o.X, o.Y);
                    break;

                //お互いに刺さる
                case 38:
                case 39:
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.KATI);
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, o.X, o.Y);
                    break;
                
                //ナチュラル飛来
                case 43:
                case 62:
                case 63:
                case 113:
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_HIT);
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1, o.X, o.Y);
                    break;

                    //地下弾
                case 44:
                case 112:
                    BDF.Game_Sound.PlaySE(Game_Sound.SE.BROWN_BOM);
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(29, o.X, o.Y);
                    break;

                // Explicitly silent numbers, with the same result as an unlisted number.
                case 9:
                case 10:
                case 11:
                case 12:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 21:
                case 22:
                case 23:
                case 24:
                case 47:
                case 48:
                case 56:
                case 117:
                case 118:
                case 120:
                    break;

            }
        }

        /// <summary>
        /// Same as the parameterised overload for this object.
        /// </summary>
        public void EffectObjectOut()
        {
            EffectObjectOut(this);
        }

        /// <summary>
        /// Returns which corner overlaps: 1..4 when src's top-left, top-right, bottom-left or
        /// bottom-right corner lies in dect with edges included; 5..8 when dect's corner lies
        /// strictly inside src; 0 for none. The first match wins. Example: src at (10,10) size 20
        /// and dect at (0,0) size 15 give 1.
        /// </summary>
        public static int isTouchObject(Rect rc_src, Rect rc_dect)
        {
            if ((rc_src.Left >= rc_dect.Left) & (rc_src.Left <= rc_dect.Left + rc_dect.Width))
            {
                if ((rc_src.Top >= rc_dect.Top) & (rc_src.Top <= rc_dect.Top + rc_dect.Height))
                {
                    return 1;
                }
            }

            if ((rc_src.Left + rc_src.Width >= rc_dect.Left) & (rc_src.Left + rc_src.Width <= rc_dect.Left + rc_dect.Width))
            {
                if ((rc_src.Top >= rc_dect.Top) & (rc_src.Top <= rc_dect.Top + rc_dect.Height))
                {
                    return 2;
                }
            }

            if ((rc_src.Left >= rc_dect.Left) & (rc_src.Left <= rc_dect.Left + rc_dect.Width))
            {
                if ((rc_src.Top + rc_src.Height >= rc_dect.Top) & (rc_src.Top + rc_src.Height <= rc_dect.Top + rc_dect.Height))
                {
                    return 3;
                }
            }

            if ((rc_src.Left + rc_src.Width >= rc_dect.Left) & (rc_src.Left + rc_src.Width <= rc_dect.Left + rc_dect.Width))
            {
                if ((rc_src.Top + rc_src.Height >= rc_dect.Top) & (rc_src.Top + rc_src.Height <= rc_dect.Top + rc_dect.Height))
                {
                    return 4;
                }
            }


            if ((rc_dect.Left > rc_src.Left) & (rc_dect.Left < rc_src.Left + rc_src.Width))
            {
                if ((rc_dect.Top > rc_src.Top) & (rc_dect.Top < rc_src.Top + rc_src.Height))
                {
                    return 5;
                }
            }

            if ((rc_dect.Left + rc_dect.Width > rc_src.Left) & (rc_dect.Left + rc_dect.Width < rc_src.Left + rc_src.Width))
            {
                if ((rc_dect.Top > rc_src.Top) & (rc_dect.Top < rc_src.Top + rc_src.Height))
                {
                    return 6;
                }
            }

            if ((rc_dect.Left > rc_src.Left) & (rc_dect.Left < rc_src.Left + rc_src.Width))
            {
                if ((rc_dect.Top + rc_dect.Height > rc_src.Top) & (rc_dect.Top + rc_dect.Height < rc_src.Top + rc_src.Height))
                {
                    return 7;
                }
            }

            if ((rc_dect.Left + rc_dect.Width > rc_src.Left) & (rc_dect.Left + rc_dect.Width < rc_src.Left + rc_src.Width))
            {
                if ((rc_dect.Top + rc_dect.Height > rc_src.Top) & (rc_dect.Top + rc_dect.Height < rc_src.Top + rc_src.Height))
                {
                    return 8;
                }
            }

            return 0;
        }

        public Rect GetTouchObjectRect()
        {
            // Touch box in map coordinates.
            return new Rect(X + objTouchRect.Left, Y + objTouchRect.Top, X + objTouchRect.Right, Y + objTouchRect.Bottom);
        }

        /// <summary>
        /// Damage box in map coordinates; for dragoons the offsets start at the centre of
        /// objBaseRect. Example: X 100, a 32-wide frame and the rightward laser box 0..1000 give
        /// 116..1116.
        /// </summary>
        public Rect GetAttackObjectRect()
        {
            if (bDragoon)
            {
                return new Rect(X + objBaseRect.Width / 2 + objAttackRect.Left, Y + objBaseRect.Height / 2 + objAttackRect.Top, X + objBaseRect.Width / 2 + objAttackRect.Right, Y + objBaseRect.Height / 2 + objAttackRect.Bottom); 
            }
            else
            {
                return new Rect(X + objAttackRect.Left, Y + objAttackRect.Top, X + objAttackRect.Right, Y + objAttackRect.Bottom); 
            }
        }

        /// <summary>
        /// Finds which side of the object a battler hit, as blockCheck codes: 1 top (body only), 0
        /// object's right side, 2 left side, 3 bottom, 4 none. po is the contact point and result
        /// the isTouchObject code: below 5, po is a battler corner traced back along the battler's
        /// velocity against the object's edges; otherwise an object corner tested against the
        /// battler's edges.
        /// </summary>
        public int GetDirection_ChrToObj(Yanesdk.Draw.Point po, Game_Battler gb, bool bCharacter, int result)
        {        
            Game_Object o = this;
            // The object's speeds get signs from its direction flags and the battler's are rounded
            // up; each edge is skewed by one step of motion at its far end.
            int oVectorX = bMoveToLeft ? -(int)VectorX : (int)VectorX;
            int oVectorY = bMoveToTop ? -(int)VectorY : (int)VectorY;
            int pVectorX = (int)Math.Ceiling(gb.VectorX);
            int pVectorY = (int)Math.Ceiling(gb.VectorY);

            //当たった点から見る
            if (result < 5)
            {
                //左辺
                if (Line_Line((int)po.X, (int)po.Y, (int)(po.X - pVectorX), (int)(po.Y - pVectorY),
                    o.X + o.objTouchRect.Left, o.Y + o.objTouchRect.Top,
                    o.X + o.objTouchRect.Right - oVectorX, o.Y + o.objTouchRect.Top - oVectorY))
                {
                    // A top hit counts only when bCharacter is true; otherwise the search
                    // continues with the other edges.
                    if (bCharacter) return 1;
                }

                //右辺
                if (Line_Line((int)po.X, (int)po.Y, (int)(po.X - pVectorX), (int)(po.Y - pVectorY),
                    o.X + o.objTouchRect.Right, o.Y + o.objTouchRect.Top,
                    o.X + o.objTouchRect.Right - oVectorX, o.Y + o.objTouchRect.Bottom - oVectorY))
                {
                    return 0;
                }

                //上辺
                if (Line_Line((int)po.X, (int)po.Y, (int)(po.X - pVectorX), (int)(po.Y - pVectorY),
                    o.X + o.objTouchRect.Left, o.Y + o.objTouchRect.Top,
                    o.X + o.objTouchRect.Left - oVectorX, o.Y + o.objTouchRect.Bottom - oVectorY))
                {
                    return 2;
                }

                //下辺
                if (Line_Line((int)po.X, (int)po.Y, (int)(po.X - pVectorX), (int)(po.Y - pVectorY),
                    o.X + o.objTouchRect.Left, o.Y + o.objTouchRect.Bottom,
                    o.X + o.objTouchRect.Right - oVectorX, o.Y + o.objTouchRect.Bottom - oVectorY))
                {
                    return 3;
                }
            }
            else
            {
                //左辺
                if (Line_Line((int)po.X, (int)po.Y, (int)(po.X - o.VectorX), (int)(po.Y - o.VectorY),
                    gb.X2 + gb.chrTouchRect.Left, gb.Y2 + gb.chrTouchRect.Top,
                    gb.X2 + gb.chrTouchRect.Right - pVectorX, gb.Y2 + gb.chrTouchRect.Top - pVectorY))
                {
                    // Second branch: the battler's own top, right, left and bottom edges are
                    // tested in turn and map to 1, 2, 0 and 3.
                    if (bCharacter) return 1;
                }

                //右辺
                if (Line_Line((int)po.X, (int)po.Y, (int)(po.X - o.VectorX + pVectorX), (int)(po.Y - o.VectorY + pVectorY),
                    gb.X2 + gb.chrTouchRect.Right, gb.Y2 + gb.chrTouchRect.Top,
                    gb.X2 + gb.chrTouchRect.Right, gb.Y2 + gb.chrTouchRect.Bottom))
                {
                    return 2;
                }

                //上辺
                if (Line_Line((int)po.X, (int)po.Y, (int)(po.X - o.VectorX + pVectorX), (int)(po.Y - o.VectorY + pVectorY),
                    gb.X2 + gb.chrTouchRect.Left, gb.Y2 + gb.chrTouchRect.Top,
                    gb.X2 + gb.chrTouchRect.Left, gb.Y2 + gb.chrTouchRect.Bottom))
                {
                    return 0;
                }
                //下辺
                if (Line_Line((int)po.X, (int)po.Y, (int)(po.X - o.VectorX), (int)(po.Y - o.VectorY),
                    gb.X2 + gb.chrTouchRect.Left, gb.Y2 + gb.chrTouchRect.Bottom,
                    gb.X2 + gb.chrTouchRect.Right - pVectorX, gb.Y2 + gb.chrTouchRect.Bottom - pVectorY))
                {
                    return 3;
                }
            }

            // No edge crossed; blockCheck then applies its 1 px fallback nudge.
            return 4;//どっちも情けなく見つからない
        }

        private bool Line_Line(int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4)
        {
            // True when segment (x1,y1)-(x2,y2) and segment (x3,y3)-(x4,y4) cross or touch: each
            // segment's end points must lie on opposite sides of the other's line, or on it. All
            // four products are 0 for collinear points, so such segments also give true.
            float r1 = Side(x3, y3, x1, y1, x2, y2);
            float r2 = Side(x4, y4, x1, y1, x2, y2);
            float mul1 = r1 * r2;

            r1 = Side(x1, y1, x3, y3, x4, y4);
            r2 = Side(x2, y2, x3, y3, x4, y4);
            float mul2 = r1 * r2;

            return ((mul1 <= 0) && (mul2 <= 0));
        }

        private float Side(float x, float y, int x1, int y1, int x2, int y2)
        {
            // Signed area telling which side of the line through (x1,y1) and (x2,y2) the point
            // lies on. With the line (0,0)-(1,0), point (0,1) gives 1 and (0,-1) gives -1; 0 means
            // on the line.
            return (x - x1) * (y - y2) - (y - y1) * (x - x2);
        }

        private bool Point_Circle(int cx, int cy, int x, int y)
        {
            // True when the two points are at most 1 apart; (0,0) and (1,1) are about 1.41 apart,
            // so false.
            double r = Math.Sqrt(Math.Pow(cx - x, 2) + Math.Pow(cy - y, 2));

            return (1 >= r);
        }

        /// <summary>
        /// 2つの線分が交差しているかどうかを算出する
        /// </summary>
        /// <param name="x1">線分1の始点の座標</param>
        /// <param name="y1">線分1の始点の座標</param>
        /// <param name="x2">線分1の終点の座標</param>
        /// <param name="y2">線分1の終点の座標</param>
        /// <param name="x3">線分2の始点の座標</param>
        /// <param name="y3">線分2の始点の座標</param>
        /// <param name="x4">線分2の終点の座標</param>
        /// <param name="y4">線分2の終点の座標</param>
        /// <returns>
        /// 交差している場合はTrue
        /// 交差していない場合はFalse
        /// </returns>
        public static bool CheckLineCrossing(
        int x1, int y1, int x2, int y2,
        int x3, int y3, int x4, int y4)
        {
            // Solves p2 - p1 = a(p3 - p1) + b(p4 - p1) by Cramer's rule: denom is the cross
            // product of p3 - p1 and p4 - p1, and tc1 / denom and tc2 / denom are a and b. The
            // segments cross when a and b are non-negative and a + b is at least 1, meaning p2
            // lies in the angle at p1 and on or past the line p3p4.
            int tc1, tc2, denom;

            // 外積を用いて点の位置関係を求める
            denom = (x3 - x1) * (y4 - y1) - (y3 - y1) * (x4 - x1);
            // When denom is 0, p1, p3 and p4 are collinear and the final branch returns true if
            // (p3-p1)·(p4-p1) <= 0, or (p3-p2)·(p4-p2) <= 0, or (p1-p3)·(p2-p3) <= 0.
            if (denom < 0)
            {
                tc1 = (y4 - y1) * (x2 - x1) - (x4 - x1) * (y2 - y1);
                tc2 = (x3 - x1) * (y2 - y1) - (y3 - y1) * (x2 - x1);
                // tc1 + tc2 has the same sign as denom here, and integer division truncates toward
                // zero, so the quotient is at least 1 exactly when the real ratio is; the sign
                // tests are flipped for a negative denom.
                return (tc1 <= 0 && tc2 <= 0) && ((tc1 + tc2) / denom >= 1);
            }
            else if (denom > 0)
            {
                tc1 = (y4 - y1) * (x2 - x1) - (x4 - x1) * (y2 - y1);
                tc2 = (x3 - x1) * (y2 - y1) - (y3 - y1) * (x2 - x1);
                // Example: p1 (0,0), p2 (2,2), p3 (2,0), p4 (0,2) give denom 4, tc1 4 and tc2 4,
                // and (4 + 4) / 4 = 2, so the segments cross.
                return (tc1 >= 0 && tc2 >= 0) && ((tc1 + tc2) / denom >= 1);
            }
            else
            {
                // 内積を用いて点の位置関係を求める
                return !((x3 - x1) * (x4 - x1) + (y3 - y1) * (y4 - y1) > 0 && (x3 - x2) * (x4 - x2) + (y3 - y2) * (y4 - y2) > 0)
                    || (x1 - x3) * (x2 - x3) + (y1 - y3) * (y2 - y3) <= 0;
            }
        }
    }
}
