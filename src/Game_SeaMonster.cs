/*
 * Models the water monsters of a battle. Types 0 and 1 rise from a type-2 map object under a
 * living battler. Type 5 appears once at a set frame count and chases the nearest human player.
 * Types 2 to 4 are made for a dead human battler of team 0, 1 or 2, and callers move them through
 * WalkMisoTukkomi. Appear and AppearMisoTukkomi add instances to Game_Map.map_seaMonsters, and
 * Update then moves and animates each one before GetBaseRect picks the walking frame.
 * TouchObjectExec applies contact effects and raises bRecoveryChk, and RecoveryMisoTukkomi
 * consumes that flag to heal the owner.
 */
using System;
using Yanesdk.Draw;
using Yanesdk.Timer;

namespace BDF2007
{
    /// <summary>
    /// Each instance is one monster on the map. Its state is held in public fields, so code outside
    /// this class can read and change it.
    /// </summary>
    class Game_SeaMonster : BDF
    {
        //最大で同時に存在できる水中モンスターの数
        public const int MAX_MONSTERS = 2;

        /// <summary>
        /// Frame rectangle for the current animation step, given as Left/Top/Right/Bottom edges.
        /// The constructor, Update and GetBaseRect overwrite it, and its Width (Right minus Left)
        /// bounds X in Update: 64 for type 0 and 512 for type 1.
        /// </summary>
        public Rect SeaBaseRect = new Rect();	//Clientから見たSea座標(x1,y1),(x2,y2)
        /// <summary>
        /// Contact box, set per type. It runs from 8,13 to 49,40 for type 0 and from 94,94 to
        /// 388,388 for type 1, and GetBaseRect sets 0,0 to 64,64 for types 2 to 5. Types 3 and 4
        /// collapse it to zero size while an action plays.
        /// </summary>
        public Rect SeaTouchRect = new Rect();	//当たり判定Rect
        /// <summary>
        /// Every branch that sets SeaTouchRect gives this the same values, and the type 3 and 4
        /// actions zero both together.
        /// </summary>
        public Rect SeaAttackRect = new Rect();	//攻撃判定Rect

        public string SeaPictuer_name; //画像ファイル明
        /// <summary>
        /// Selects behaviour throughout. Types 0 and 1 come from Appear near a type-2 map object, 2
        /// to 4 come from AppearMisoTukkomi by team, and 5 comes from Appear at a fixed frame
        /// count.
        /// </summary>
        public int SeaMonsterType;	//海モンスターの種類

        /// <summary>
        /// These bounds are used only by the Update clamp for types 0 and 1, which keeps X between
        /// MoveAreaX1 and MoveAreaX2 minus the frame width.
        /// </summary>
        public int MoveAreaX1;	//移動範囲 左端
        public int MoveAreaX2;  //移動範囲 右端

        public int X;	//X座標
        public int Y;	//Y座標

        /// <summary>
        /// InitialY ends the bite jump: once Update sees Y greater than this start value after the
        /// first frame, the monster is flagged for removal.
        /// </summary>
        public int InitialX;    //登場時の初期X座標
        public int InitialY;    //登場時の初期Y座標

        /// <summary>
        /// For types 0 and 1, 0 selects the swallow sequence and 1 the bite jump. Type 3 uses 0
        /// versus any other value to choose its action frame order, and AppearMisoTukkomi passes
        /// -1.
        /// </summary>
        public int ActionType;	//複数モードを持つモンスターの行動パターン切り替え用
        /// <summary>
        /// In the swallow sequence, types 0 and 1 copy this battler's X each frame. Type 5 replaces
        /// it on every Update with the nearest human player, and it is null for types 2 to 4.
        /// </summary>
        public Game_Battler Target_Battler;	//追尾対象プレイヤー
        /// <summary>
        /// Set only for types 2 to 4. Type 2 kills are credited to it, type 3 drains cost into its
        /// team, RecoveryMisoTukkomi heals it, and RemoveMisoTukkomi finds the monster through it.
        /// </summary>
        public Game_Battler Owner_Battler;  //ツッコミの持ち主

        /// <summary>
        /// Direction codes used by walking and by frame choice: 0 down, 1 up, 2 left, 3 right.
        /// </summary>
        public int direction = 0; //4方向対応なので
        /// <summary>
        /// VectorY holds the vertical speed of the bite jump; Update adds Game_Map.Gravity to it
        /// each frame.
        /// </summary>
        public double VectorX = 0.0; public double VectorY = 0.0; //6速対応なので

        /// <summary>
        /// While this is set, WalkMisoTukkomi ignores moves, GetBaseRect leaves the frame alone,
        /// and Update plays the type 3 or 4 action. Update clears it when that action ends.
        /// </summary>
        public bool bKeyInputLock = false;  //キー入力をロックするときに使う

        /// <summary>
        /// Counts frames since the current action began and drives the timelines of types 0 and 1
        /// and of the type 3 and 4 actions.
        /// </summary>
        public int ActionCount = 0; //行動カウンタ
        /// <summary>
        /// Counts every Update call since creation; WalkMisoTukkomi uses it to raise walking speed
        /// over time.
        /// </summary>
        public int ObjectCount = 0; //ステージが始まってからのカウンタ

        /// <summary>
        /// Raised when the swallow sequence ends, when the bite jump falls back past InitialY, or
        /// by RemoveMisoTukkomi. This class only ever sets it to true.
        /// </summary>
        public bool killObject = false; //オブジェクトを破棄する場合に

        /// <summary>
        /// Raised by TouchObjectExec when type 2 or 5 kills a battler or type 3 drains cost, and
        /// cleared by RecoveryMisoTukkomi after it heals the owner.
        /// </summary>
        public bool bRecoveryChk = false;   //上限値＋１となっているかのチェック

        /// <summary>
        /// Stores position and roles, keeps the start point in InitialX and InitialY, then picks
        /// the image and initial frame by type. Types 0 and 1 get fixed touch boxes here. Types 2
        /// to 5 leave SeaBaseRect and both boxes at zero until the first Update calls GetBaseRect.
        /// A type outside 0 to 5 leaves SeaPictuer_name null and plays no sound.
        /// </summary>
        public Game_SeaMonster(int _SeaMonsterType, int _X, int _Y, int _MoveAreaX1, int _MoveAreaX2, int _ActionType, Game_Battler _target_battler, Game_Battler _owner_battler)
        {
            Target_Battler = _target_battler;
            Owner_Battler = _owner_battler;
            X = _X;
            Y = _Y;
            InitialX = X;
            InitialY = Y;
            MoveAreaX1 = _MoveAreaX1;
            MoveAreaX2 = _MoveAreaX2;
            SeaMonsterType = _SeaMonsterType;
            ActionType = _ActionType;
            switch (SeaMonsterType)
            {
                //ツッコミ先生
                case 0:
                    {
                        SeaPictuer_name = "./dat/chr/tukkomi_sensei.png";

                        // ActionType 0 starts on the frame at 0,0. Any other value starts on the
                        // frame at 448, one of the two frames that Update alternates during the
                        // bite.
                        if (ActionType == 0)
                        {
                            { SeaBaseRect.Left = 0; SeaBaseRect.Top = 0; SeaBaseRect.Right = 64; SeaBaseRect.Bottom = 64; }
                        }
                        else
                        {
                            { SeaBaseRect.Left = 448; SeaBaseRect.Top = 0; SeaBaseRect.Right = 512; SeaBaseRect.Bottom = 64; }
                        }

                        { SeaTouchRect.Left = 8; SeaTouchRect.Top = 13; SeaTouchRect.Right = 49; SeaTouchRect.Bottom = 40; }
                        { SeaAttackRect.Left = 8; SeaAttackRect.Top = 13; SeaAttackRect.Right = 49; SeaAttackRect.Bottom = 40; }

                        // Types 0 and 1 play the appear sound; types 2 to 5 play the warp sound
                        // instead.
                        Game_Sound.PlaySE(Game_Sound.SE.APPEAR_MONSTER);

                        break;
                    }
                //ツッコミ王
                case 1:
                    {
                        // Type 1 uses a separate image for each action. For the bite image, the
                        // start frame at 3072 is replaced in the first Update, which alternates
                        // frames at 0 and 512.
                        if (ActionType == 0)
                        {
                            SeaPictuer_name = "./dat/chr/tukkomi_king.png";
                            { SeaBaseRect.Left = 0; SeaBaseRect.Top = 0; SeaBaseRect.Right = 512; SeaBaseRect.Bottom = 512; }
                        }
                        else
                        {
                            SeaPictuer_name = "./dat/chr/tukkomi_king2.png";
                            { SeaBaseRect.Left = 3072; SeaBaseRect.Top = 0; SeaBaseRect.Right = 3584; SeaBaseRect.Bottom = 512; }
                        }

                        { SeaTouchRect.Left = 94; SeaTouchRect.Top = 94; SeaTouchRect.Right = 388; SeaTouchRect.Bottom = 388; }
                        { SeaAttackRect.Left = 94; SeaAttackRect.Top = 94; SeaAttackRect.Right = 388; SeaAttackRect.Bottom = 388; }

                        Game_Sound.PlaySE(Game_Sound.SE.APPEAR_MONSTER);

                        break;
                    }
                //ミソツッコミ
                case 2:
                    {
                        // Types 2 to 4 share one image. GetBaseRect picks a row band for each type
                        // (top at 0, 128 or 256) and a column for each direction.
                        SeaPictuer_name = "./dat/chr/tukkomi_gundan.png";

                        Game_Sound.PlaySE(Game_Sound.SE.WARP);

                        break;
                    }
                //ツッコミ采配（赤）
                case 3:
                    {
                        SeaPictuer_name = "./dat/chr/tukkomi_gundan.png";

                        Game_Sound.PlaySE(Game_Sound.SE.WARP);

                        break;
                    }
                //ツッコミ采配（青）
                case 4:
                    {
                        SeaPictuer_name = "./dat/chr/tukkomi_gundan.png";

                        Game_Sound.PlaySE(Game_Sound.SE.WARP);

                        break;
                    }
                //デスツッコミ
                case 5:
                    {
                        // Type 5 has its own image but uses the same rows and columns as type 2 in
                        // GetBaseRect.
                        SeaPictuer_name = "./dat/chr/death_tukkomi.png";

                        Game_Sound.PlaySE(Game_Sound.SE.WARP);

                        break;
                    }
            }
        }

        //ミソツッコミの歩き外部処理用
        public void WalkMisoTukkomi(int _direction)
        {
            // Nothing moves while the game is locked or while an action holds bKeyInputLock. The
            // direction is not updated either, so the frame stays as it was.
            if (Game_Screen.b_LOCK_GAME) { return; }
            if (bKeyInputLock) { return; }

            this.direction = _direction;

            // Speed starts at 6 and grows by one pixel per 2000 updates up to 25. ObjectCount
            // 10000 gives 6 + 5 = 11, and 40000 gives 26, clamped to 25. In a clock-up field the
            // speed is cut to a third with integer division, so 11 becomes 3.
            int waik_cnt = 6 + this.ObjectCount / 2000;
            if (waik_cnt > 25) { waik_cnt = 25; }
            if (Game_System.bClockUpField) { waik_cnt = waik_cnt / 3; }

            // An unknown direction code is still stored but moves nothing.
            switch (this.direction)
            {
                //↓
                case 0:
                    this.Y = this.Y + waik_cnt;
                    break;
                //↑
                case 1:
                    this.Y = this.Y - waik_cnt;
                    break;
                //←
                case 2:
                    this.X = this.X - waik_cnt;
                    break;
                //→
                case 3:
                    this.X = this.X + waik_cnt;
                    break;
            }

            // Clamps the position so a 64-pixel sprite stays inside the map. It runs after every
            // move, so a step at the edge is cut short.
            if (X < 0) { X = 0; }
            if (X > Game_Map.Width - 64) { X = Game_Map.Width - 64; }
            if (Y < 0) { Y = 0; }
            if (Y > Game_Map.Height - 64) { Y = Game_Map.Height - 64; }

        }

        //ミソツッコミの基本描画サイズ
        private void GetBaseRect(int SeaMonsterType)
        {
            // Skipped during an action so that the frames and zeroed boxes Update sets for types 3
            // and 4 are not overwritten. Types 0 and 1 have no branch here and keep the frames
            // Update gives them.
            if (bKeyInputLock) { return; }

            int cliff_cnt = 0;

            // The frame row alternates every 64 timer units. Time 130 gives 130 / 64 = 2, which is
            // even, so rows shift down 64. Time 70 gives 1, which is odd, so there is no shift.
            if (Game_System.GameTimer.Time / 64 % 2 == 0)
            {
                cliff_cnt = 64;
            }

            //デスマイソの場合
            if (SeaMonsterType == 5)
            {
                // Columns are 192 for down, 128 for up, 64 for left and 0 for right, each 64 wide.
                // An unknown direction keeps the previous frame.
                switch (this.direction)
                {
                    //↓
                    case 0:
                        SeaBaseRect.Left = 192; SeaBaseRect.Top = cliff_cnt; SeaBaseRect.Right = 256; SeaBaseRect.Bottom = 64 + cliff_cnt;
                        break;
                    //↑
                    case 1:
                        SeaBaseRect.Left = 128; SeaBaseRect.Top = cliff_cnt; SeaBaseRect.Right = 192; SeaBaseRect.Bottom = 64 + cliff_cnt;
                        break;
                    //←
                    case 2:
                        SeaBaseRect.Left = 64; SeaBaseRect.Top = cliff_cnt; SeaBaseRect.Right = 128; SeaBaseRect.Bottom = 64 + cliff_cnt;
                        break;
                    //→
                    case 3:
                        SeaBaseRect.Left = 0; SeaBaseRect.Top = cliff_cnt; SeaBaseRect.Right = 64; SeaBaseRect.Bottom = 64 + cliff_cnt;
                        break;
                }
                { SeaTouchRect.Left = 0; SeaTouchRect.Top = 0; SeaTouchRect.Right = 64; SeaTouchRect.Bottom = 64; }
                { SeaAttackRect.Left = 0; SeaAttackRect.Top = 0; SeaAttackRect.Right = 64; SeaAttackRect.Bottom = 64; }
            }

            //ミソツッコミの場合
            if (SeaMonsterType == 2)
            {
                switch (this.direction)
                {
                    //↓
                    case 0:
                        SeaBaseRect.Left = 192; SeaBaseRect.Top = cliff_cnt; SeaBaseRect.Right = 256; SeaBaseRect.Bottom = 64 + cliff_cnt;
                        break;
                    //↑
                    case 1:
                        SeaBaseRect.Left = 128; SeaBaseRect.Top = cliff_cnt; SeaBaseRect.Right = 192; SeaBaseRect.Bottom = 64 + cliff_cnt;
                        break;
                    //←
                    case 2:
                        SeaBaseRect.Left = 64; SeaBaseRect.Top = cliff_cnt; SeaBaseRect.Right = 128; SeaBaseRect.Bottom = 64 + cliff_cnt;
                        break;
                    //→
                    case 3:
                        SeaBaseRect.Left = 0; SeaBaseRect.Top = cliff_cnt; SeaBaseRect.Right = 64; SeaBaseRect.Bottom = 64 + cliff_cnt;
                        break;
                }
                { SeaTouchRect.Left = 0; SeaTouchRect.Top = 0; SeaTouchRect.Right = 64; SeaTouchRect.Bottom = 64; }
                { SeaAttackRect.Left = 0; SeaAttackRect.Top = 0; SeaAttackRect.Right = 64; SeaAttackRect.Bottom = 64; }
            }
            //ツッコミ采配（赤）の場合
            if (SeaMonsterType == 3)
            {
                // Type 3 uses the same columns in the row band starting at 128; type 4 uses the
                // band starting at 256.
                switch (this.direction)
                {
                    //↓
                    case 0:
                        SeaBaseRect.Left = 192; SeaBaseRect.Top = 128 + cliff_cnt; SeaBaseRect.Right = 256; SeaBaseRect.Bottom = 192 + cliff_cnt;
                        break;
                    //↑
                    case 1:
                        SeaBaseRect.Left = 128; SeaBaseRect.Top = 128 + cliff_cnt; SeaBaseRect.Right = 192; SeaBaseRect.Bottom = 192 + cliff_cnt;
                        break;
                    //←
                    case 2:
                        SeaBaseRect.Left = 64; SeaBaseRect.Top = 128 + cliff_cnt; SeaBaseRect.Right = 128; SeaBaseRect.Bottom = 192 + cliff_cnt;
                        break;
                    //→
                    case 3:
                        SeaBaseRect.Left = 0; SeaBaseRect.Top = 128 + cliff_cnt; SeaBaseRect.Right = 64; SeaBaseRect.Bottom = 192 + cliff_cnt;
                        break;
                }
                { SeaTouchRect.Left = 0; SeaTouchRect.Top = 0; SeaTouchRect.Right = 64; SeaTouchRect.Bottom = 64; }
                { SeaAttackRect.Left = 0; SeaAttackRect.Top = 0; SeaAttackRect.Right = 64; SeaAttackRect.Bottom = 64; }
            }
            //ツッコミ采配（青）の場合
            if (SeaMonsterType == 4)
            {
                switch (this.direction)
                {
                    //↓
                    case 0:
                        SeaBaseRect.Left = 192; SeaBaseRect.Top = 256 + cliff_cnt; SeaBaseRect.Right = 256; SeaBaseRect.Bottom = 320 + cliff_cnt;
                        break;
                    //↑
                    case 1:
                        SeaBaseRect.Left = 128; SeaBaseRect.Top = 256 + cliff_cnt; SeaBaseRect.Right = 192; SeaBaseRect.Bottom = 320 + cliff_cnt;
                        break;
                    //←
                    case 2:
                        SeaBaseRect.Left = 64; SeaBaseRect.Top = 256 + cliff_cnt; SeaBaseRect.Right = 128; SeaBaseRect.Bottom = 320 + cliff_cnt;
                        break;
                    //→
                    case 3:
                        SeaBaseRect.Left = 0; SeaBaseRect.Top = 256 + cliff_cnt; SeaBaseRect.Right = 64; SeaBaseRect.Bottom = 320 + cliff_cnt;
                        break;
                }
                { SeaTouchRect.Left = 0; SeaTouchRect.Top = 0; SeaTouchRect.Right = 64; SeaTouchRect.Bottom = 64; }
                { SeaAttackRect.Left = 0; SeaAttackRect.Top = 0; SeaAttackRect.Right = 64; SeaAttackRect.Bottom = 64; }
            }
        }

        //海モンスターに触れたときの処理
        public void TouchObjectExec(Game_Battler touch_gb)
        {
            // Contact counts only while the battler's InvincibleCount is 0 and it is neither dead
            // nor in death flight. The bite branches and a successful type 3 drain set
            // InvincibleCount, so overlap on the following frames is ignored until it is back to
            // 0.
            if (touch_gb.InvincibleCount == 0 && !touch_gb.Status_Dead && !touch_gb.Status_DeadFlight)
            {
                //ツッコミ先生
                if (SeaMonsterType == 0 || SeaMonsterType == 1)
                {
                    //飲み込み系の場合
                    if (ActionType == 0)
                    {
                        // The swallow kills outright: 999 damage, death flight, speed zeroed and
                        // the battler hidden, then shifted 96 pixels down.
                        Game_Sound.PlaySE(Game_Sound.SE.EAT_MONSTER);

                        touch_gb.Damage_Value = 999; touch_gb.Status_Damage = true; touch_gb.SetDeathFlight(touch_gb.PLAYER_NAME + " がツッコミ先生に食べられて死亡");
                        touch_gb.VectorY = 0.0; touch_gb.VectorX = 0.0;
                        touch_gb.sys_invisible = true;

                        //食べられという演出をするための位置変更
                        touch_gb.Y = touch_gb.Y + 96;
                    }
                    //かじり系の場合
                    if (ActionType == 1)
                    {
                        // A bite kills only a human battler with no balloons left. Otherwise a
                        // human is marked for bomb and loses a balloon, while an AI battler only
                        // gets the damage flag. In every case damage rises by 8 and
                        // InvincibleCount is set to 20.
                        Game_Sound.PlaySE(Game_Sound.SE.BITE_MONSTER);

                        Scene_Battle_Object.Sprite_Battle.FlashAdd(4, touch_gb);
                        if (touch_gb.GBalloon.BalloonCount == 0 && !touch_gb.AI.AI_MODE)
                        { touch_gb.Status_Damage = true; touch_gb.SetDeathFlight(touch_gb.PLAYER_NAME + "がツッコミ先生にかじられて死亡"); }
                        else
                        { touch_gb.Status_Damage = true; if (!touch_gb.AI.AI_MODE) { touch_gb.Status_Bomb = true; touch_gb.GBalloon.CrashBalloon(); } }

                        touch_gb.Status_Damage = true; touch_gb.Damage_Value = touch_gb.Damage_Value + 8;
                        touch_gb.InvincibleCount = 20;
                    }
                }
                //デスツッコミ
                if (SeaMonsterType == 5)
                {
                    // This works like the bite but adds no damage and sets InvincibleCount to 25.
                    // A kill also raises bRecoveryChk.
                    Game_Sound.PlaySE(Game_Sound.SE.BITE_MONSTER);
                    Scene_Battle_Object.Sprite_Battle.FlashAdd(4, touch_gb);
                    if (touch_gb.GBalloon.BalloonCount == 0 && !touch_gb.AI.AI_MODE)
                    { touch_gb.Status_Damage = true; touch_gb.SetDeathFlight(touch_gb.PLAYER_NAME + "が デスツッコミ にかじられて死亡DEATH"); this.bRecoveryChk = true; }
                    else
                    { touch_gb.Status_Damage = true; if (!touch_gb.AI.AI_MODE) { touch_gb.Status_Bomb = true; touch_gb.GBalloon.CrashBalloon(); } }

                    touch_gb.Status_Damage = true;
                    touch_gb.InvincibleCount = 25;

                }
                //ミソツッコミ
                if (SeaMonsterType == 2)
                {
                    // The kill is credited to Owner_Battler through SetDeathFlight and raises
                    // bRecoveryChk so the owner is healed. A surviving human is marked for bomb
                    // but loses a balloon only when GetRandomize160 returns an even number.
                    Game_Sound.PlaySE(Game_Sound.SE.BITE_MONSTER);
                    Scene_Battle_Object.Sprite_Battle.FlashAdd(4, touch_gb);
                    if (touch_gb.GBalloon.BalloonCount == 0 && !touch_gb.AI.AI_MODE)
                    { touch_gb.Status_Damage = true; touch_gb.SetDeathFlight(touch_gb.PLAYER_NAME + "が " + this.Owner_Battler.PLAYER_NAME + " にかじられて死亡", Owner_Battler); this.bRecoveryChk = true; }
                    else
                    { touch_gb.Status_Damage = true; if (!touch_gb.AI.AI_MODE) { touch_gb.Status_Bomb = true; if (Game_System.GetRandomize160() % 2 == 0) { touch_gb.GBalloon.CrashBalloon(); } } }

                    touch_gb.Status_Damage = true; touch_gb.Damage_Value = touch_gb.Damage_Value + 8;
                    touch_gb.InvincibleCount = 25;
                }
                //ツッコミ采配
                if (SeaMonsterType == 3)
                {
                    // Drains 10 team cost from a battler of another team into the owner's team,
                    // but only if the victim's team stays at 0 or more. A team at 15 drops to 5
                    // and the owner's team gains 10. A team at 9 is left alone, and nothing else
                    // happens, not even the InvincibleCount change.
                    if (Owner_Battler.USER.TeamID != touch_gb.USER.TeamID)
                    {
                        int cost_down = 10;
                        if (!(Game_System.TeamCostValue[touch_gb.USER.TeamID] - cost_down < 0))
                        {
                            Game_System.TeamCostValue[Owner_Battler.USER.TeamID] = Game_System.TeamCostValue[Owner_Battler.USER.TeamID] + cost_down;
                            Game_System.TeamCostValue[touch_gb.USER.TeamID] = Game_System.TeamCostValue[touch_gb.USER.TeamID] - cost_down;
                            touch_gb.InvincibleCount = 10;
                            Game_Sound.PlaySE(Game_Sound.SE.ABSORB);
                            this.bRecoveryChk = true;
                        }
                    }
                }
            }
        }

        //対象となるプレイヤーにツッコミ先生が憑依していたら消すストッパーみたいな
        public static bool RemoveMisoTukkomi(Game_Battler LiveBattler)
        {
            // Flags only the first monster owned by this battler and returns true. Monsters made
            // without an owner (types 0, 1 and 5) never match, and false means none was found.
            foreach (var it in Game_Map.map_seaMonsters)
            {
                if (it.Owner_Battler != null)
                {
                    if (it.Owner_Battler == LiveBattler)
                    {
                        it.killObject = true;
                        return true;
                    }
                }
            }
            return false;
        }

        //ターゲットが死んだ場合にミソツッコミを登場させる
        public static bool AppearMisoTukkomi(Game_Battler DeadBattler)
        {
            // Only human battlers of team 0, 1 or 2 get a monster, of type 2, 3 or 4 respectively.
            // Any other team, or an AI battler, gets false and nothing is made.
            if (!DeadBattler.AI.AI_MODE)
            {
                //青軍のときは
                if (DeadBattler.USER.TeamID == 0)
                {
                    // The monster starts at the battler's X on the top row, may roam the full map
                    // width less 64, and has no target. The reference kept in MyMisoTukkomi is
                    // what the type 4 action later uses to place its object.
                    Game_SeaMonster itSeaMonster = new Game_SeaMonster(2, DeadBattler.X, 0, 0, (Game_Map.Width - 64), -1, null, DeadBattler);
                    DeadBattler.MyMisoTukkomi = itSeaMonster;
                    Game_Map.map_seaMonsters.Add(itSeaMonster);
                    Scene_Battle_Object.Sprite_Battle.FlashAdd(15, DeadBattler.X, 32);
                    Game_Sound.PlaySE(Game_Sound.SE.WARP);
                    return true;
                }
                else if (DeadBattler.USER.TeamID == 1)
                {
                    Game_SeaMonster itSeaMonster = new Game_SeaMonster(3, DeadBattler.X, 0, 0, (Game_Map.Width - 64), -1, null, DeadBattler);
                    DeadBattler.MyMisoTukkomi = itSeaMonster;
                    Game_Map.map_seaMonsters.Add(itSeaMonster);
                    Scene_Battle_Object.Sprite_Battle.FlashAdd(15, DeadBattler.X, 32);
                    Game_Sound.PlaySE(Game_Sound.SE.WARP);
                    return true;
                }
                else if (DeadBattler.USER.TeamID == 2)
                {
                    Game_SeaMonster itSeaMonster = new Game_SeaMonster(4, DeadBattler.X, 0, 0, (Game_Map.Width - 64), -1, null, DeadBattler);
                    DeadBattler.MyMisoTukkomi = itSeaMonster;
                    Game_Map.map_seaMonsters.Add(itSeaMonster);
                    Scene_Battle_Object.Sprite_Battle.FlashAdd(15, DeadBattler.X, 32);
                    Game_Sound.PlaySE(Game_Sound.SE.WARP);
                    return true;
                }
            }
            return false;

        }

        //発生させることができるか判定
        public static bool isEnableMisoTukkomi(Game_Battler deadGb)
        {
            // Returns true when at least two of teams 0 to 3 still have a living member. The
            // battler passed in plays no part in the result.
            int cnt = 0;
            for (int teamID = 0; teamID < 4; teamID++)
            {
                if (Game_Player.GetTeamAliveCount(teamID) > 0) { cnt++; }
            }

            if (cnt < 2) { return false; }
            else { return true; }
        }

        /// <summary>
        /// ツッコミ先生の登場
        /// </summary>
        /// <returns>登場した場合はモンスターの種類を返し、そうでなければ-1</returns>
        public static int Appear()
        {
            // In the ALBATROSU style, the type 5 spawn frame is pushed back by half of BASE_COST.
            int cost_cnt = 0;

            //アルバトロスの場合は半分のみカウントを行う
            if (BDFPacket.Game_Style == (int)BDFPacket.GAMESTYLE.ALBATROSU) { cost_cnt = Game_System.BASE_COST / 2; }

            // Because the test is equality, type 5 spawns only at frame count 8000, or 8000 plus
            // that offset, and only in the LANPAKU and ALBATROSU styles. This spawn does not
            // return early, so the water check below still runs and -1 may still be returned.
            if (Game_System.framecount == 8000 + cost_cnt)
            {
                if (BDFPacket.Game_Style == (int)BDFPacket.GAMESTYLE.LANPAKU || BDFPacket.Game_Style == (int)BDFPacket.GAMESTYLE.ALBATROSU)
                {
                    Game_Map.map_seaMonsters.Add(new Game_SeaMonster(5, Game_Map.Width / 2, 96, -Game_Map.Width, Game_Map.Width, 0, null, null));
                }
            }

            // Each type-2 map object is checked against each living battler whose horizontal
            // centre lies strictly between the object's left and right edges. The first spawn
            // returns at once, so at most one type 0 or 1 monster is made per call.
            foreach (var itObject in Game_Map.map_objcts)
            {
                if (itObject.objectType == 2)
                {
                    foreach (var it in Game_Battlers.Battler)
                    {
                        if (it != null)
                        {
                            if (!it.Status_Dead)
                            {
                                // The centre is X plus half the touch width. X 100 and width 32
                                // give 116, which counts for an object spanning 80 to 200 but not
                                // for one ending at 116.
                                int middle = it.X + it.chrTouchRect.Width / 2;
                                if (itObject.X < middle && middle < itObject.X + itObject.objTouchRect.Width)
                                {
                                    //ツッコミ先生
                                    if (!Game_Map.exists_monster[0])
                                    {
                                        // Type 0 needs framecount above 500, its exists_monster
                                        // flag clear, and a GetRandomize6000 roll of 5990 or more.
                                        if (Game_System.framecount > 500)
                                        {
                                            if (Game_System.GetRandomize6000() >= 5990)
                                            {
                                                // The action is chosen by height: if the battler's
                                                // bottom edge is lower than 64 pixels above the
                                                // object top, it is swallowed, otherwise bitten.
                                                // With object Y 400 the line is at 336. A battler at
                                                // Y 300 with height 48 ends at 348, so it is
                                                // swallowed; at Y 200 it ends at 248, so it is
                                                // bitten.
                                                if (itObject.Y - 64 < it.Y + it.chrTouchRect.Height)
                                                {
                                                    Game_Map.map_seaMonsters.Add(new Game_SeaMonster(0, middle, itObject.Y + 96, itObject.X, itObject.X + itObject.objTouchRect.Width, 0, it, null));
                                                    return 0;
                                                }
                                                else
                                                {
                                                    Game_Map.map_seaMonsters.Add(new Game_SeaMonster(0, middle, itObject.Y + 96, itObject.X, itObject.X + itObject.objTouchRect.Width, 1, it, null));
                                                    return 0;
                                                }
                                            }
                                        }
                                    }
                                    //ツッコミ王
                                    if (!Game_Map.exists_monster[1])
                                    {
                                        // Type 1 needs framecount above 1500 and a roll of 5999 or
                                        // more. It uses a 256-pixel band and starts the swallow
                                        // 128 below the object top instead of 96.
                                        if (Game_System.framecount > 1500)
                                        {
                                            if (Game_System.GetRandomize6000() >= 5999)
                                            {
                                                if (itObject.Y - 256 < it.Y + it.chrTouchRect.Height)
                                                {
                                                    Game_Map.map_seaMonsters.Add(new Game_SeaMonster(1, middle, itObject.Y + 128, itObject.X, itObject.X + itObject.objTouchRect.Width, 0, it, null));
                                                    return 1;
                                                }
                                                else
                                                {
                                                    Game_Map.map_seaMonsters.Add(new Game_SeaMonster(1, middle, itObject.Y + 96, itObject.X, itObject.X + itObject.objTouchRect.Width, 1, it, null));
                                                    return 1;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return -1;
        }

        //一番近いプレイヤーを取る
        int Get_NearlyPlayer()
        {
            // Finds the living human battler with the smallest Manhattan distance and returns its
            // PLAYER_ID, which Update uses as an index into Game_Battlers.Battler. If none is
            // found, or all are 100000 or more away, it returns 0. Ties keep the earlier battler
            // because the comparison is strict.
            int ret = 0;
            int kyori_x = 0;
            int kyori_y = 0;
            int dis = 100000;

            foreach (var it in Game_Battlers.Battler)
            {
                if (it != null)
                {
                    if (!it.AI.AI_MODE)
                    {
                        if (!it.Status_Dead && !it.Status_DeadFlight)
                        {
                            // A battler at 300,200 seen from 100,150 scores 200 + 50 = 250.
                            kyori_x = Math.Abs(it.X - X);
                            kyori_y = Math.Abs(it.Y - Y);

                            if (dis > (kyori_x + kyori_y)) { dis = kyori_x + kyori_y; ret = it.PLAYER_ID; }
                        }
                    }
                }
            }
            return ret;
        }

        //毎フレーム処理
        public void Update()
        {
            //デスツッコミの場合 誰かにターゲットを持ち
            if (SeaMonsterType == 5)
            {
                // Type 5 steps 12 pixels per frame on each axis toward its target. The vertical
                // step runs last, so when both axes differ the direction ends as up or down and
                // the walking frame follows it. When the target is exactly level on an axis, there
                // is no step on that axis.
                Target_Battler = Game_Battlers.Battler[Get_NearlyPlayer()];

                if (Target_Battler.X < X)
                {
                    this.direction = 2;
                    X -= 12;
                }
                else if (Target_Battler.X > X)
                {
                    this.direction = 3;
                    X += 12;
                }

                if (Target_Battler.Y < Y)
                {
                    this.direction = 1;
                    Y -= 12;
                }
                else if (Target_Battler.Y > Y)
                {
                    this.direction = 0;
                    Y += 12;
                }
            }

            //ツッコミ先生の場合
            if (SeaMonsterType == 0 || SeaMonsterType == 1)
            {
                switch (ActionType)
                {
                    //飲み込み系の場合の動き
                    case 0:

                        // The swallow stays under the target's X, clamped so the whole frame stays
                        // inside the move area. A type 0 at X 500 with an area of 80 to 200 ends
                        // at 136.
                        this.X = Target_Battler.X;

                        if (X > MoveAreaX2 - SeaBaseRect.Width) { X = MoveAreaX2 - SeaBaseRect.Width; }
                        if (X < MoveAreaX1) { X = MoveAreaX1; }

                        // Timeline: counts 0 to 59 rise, counts 60 and 120 switch frames, counts
                        // 120 to 179 sink back, and count 180 flags removal. Type 0 moves 2 pixels
                        // per frame (120 each way) and type 1 moves 8 (480 each way), so both end
                        // at their start height.
                        if (this.ActionCount == 60)
                        {
                            //飲み込みの最中の画像
                            if (SeaMonsterType == 0)
                            {
                                {
                                    SeaBaseRect.Left = 64;
                                    SeaBaseRect.Top = 0;
                                    SeaBaseRect.Right = 128;
                                    SeaBaseRect.Bottom = 64;
                                }
                            }
                            if (SeaMonsterType == 1)
                            {
                                {
                                    SeaBaseRect.Left = 512;
                                    SeaBaseRect.Top = 0;
                                    SeaBaseRect.Right = 1024;
                                    SeaBaseRect.Bottom = 512;
                                }
                            }
                        }

                        if (this.ActionCount == 120)
                        {
                            //完全に飲み込んだ最中の画像
                            if (SeaMonsterType == 0)
                            {
                                {
                                    SeaBaseRect.Left = 128;
                                    SeaBaseRect.Top = 0;
                                    SeaBaseRect.Right = 192;
                                    SeaBaseRect.Bottom = 64;
                                }
                            }
                            if (SeaMonsterType == 1)
                            {
                                {
                                    SeaBaseRect.Left = 1024;
                                    SeaBaseRect.Top = 0;
                                    SeaBaseRect.Right = 1536;
                                    SeaBaseRect.Bottom = 512;
                                }
                            }
                        }

                        if (this.ActionCount >= 0 && this.ActionCount < 60)
                        {
                            if (SeaMonsterType == 1) { Y = Y - 6; }
                            Y = Y - 2;
                        }
                        if (this.ActionCount >= 120 && this.ActionCount < 180)
                        {
                            if (SeaMonsterType == 1) { Y = Y + 6; }
                            Y = Y + 2;
                        }
                        if (this.ActionCount == 180)
                        {
                            killObject = true;
                        }
                        break;

                    //かじり系の場合の動き
                    case 1:

                        // On the first frame only, X is clamped and an upward kick of 20 (6 in a
                        // clock-up field) is added. Gravity then pulls VectorY back, and Y moves
                        // by its integer part each frame.
                        if (this.ActionCount == 0)
                        {
                            if (X > MoveAreaX2 - SeaBaseRect.Width) { X = MoveAreaX2 - SeaBaseRect.Width; }
                            if (X < MoveAreaX1) { X = MoveAreaX1; }

                            if (Game_System.bClockUpField)
                            {
                                VectorY = VectorY - 6;
                            }
                            else
                            {
                                VectorY = VectorY - 20;
                            }
                        }

                        VectorY = VectorY + Game_Map.Gravity;

                        Y = Y + (int)VectorY;

                        // The end test is skipped at count 0 and fires once the fall carries Y
                        // past InitialY.
                        if (this.ActionCount > 0)
                        {
                            if (InitialY < Y)
                            {
                                killObject = true;
                            }
                        }

                        // Two bite frames alternate every 64 timer units, on the same clock that
                        // GetBaseRect uses.
                        if (Game_System.GameTimer.Time / 64 % 2 == 0)
                        {
                            //かじり中の画像
                            if (SeaMonsterType == 0)
                            {
                                {
                                    SeaBaseRect.Left = 384;
                                    SeaBaseRect.Top = 0;
                                    SeaBaseRect.Right = 448;
                                    SeaBaseRect.Bottom = 64;
                                }
                            }
                            if (SeaMonsterType == 1)
                            {
                                {
                                    SeaBaseRect.Left = 0;
                                    SeaBaseRect.Top = 0;
                                    SeaBaseRect.Right = 512;
                                    SeaBaseRect.Bottom = 512;
                                }
                            }
                        }
                        else
                        {
                            //かじり中の画像
                            if (SeaMonsterType == 0)
                            {
                                {
                                    SeaBaseRect.Left = 448;
                                    SeaBaseRect.Top = 0;
                                    SeaBaseRect.Right = 512;
                                    SeaBaseRect.Bottom = 64;
                                }
                            }
                            if (SeaMonsterType == 1)
                            {
                                {
                                    SeaBaseRect.Left = 512;
                                    SeaBaseRect.Top = 0;
                                    SeaBaseRect.Right = 1024;
                                    SeaBaseRect.Bottom = 512;
                                }
                            }
                        }

                        break;

                }
                //行動カウンタ
                this.ActionCount++;
            }

            //ツッコミ采配
            if (SeaMonsterType == 3 && bKeyInputLock)
            {
                // While locked, type 3 plays a 12-count action of three frames shown for 3, 3 and
                // 6 counts. The order is 256, 320, 384 for ActionType 0 and 320, 384, 256
                // otherwise. Both boxes are zero for the whole action, so contact does nothing.
                switch (ActionType)
                {
                    case 0:
                        if (this.ActionCount >= 0 && this.ActionCount < 3)
                        { { SeaBaseRect.Left = 256; SeaBaseRect.Top = 0; SeaBaseRect.Right = 320; SeaBaseRect.Bottom = 64; } }

                        if (this.ActionCount >= 3 && this.ActionCount < 6)
                        { { SeaBaseRect.Left = 320; SeaBaseRect.Top = 0; SeaBaseRect.Right = 384; SeaBaseRect.Bottom = 64; } }

                        if (this.ActionCount >= 6 && this.ActionCount < 12)
                        { { SeaBaseRect.Left = 384; SeaBaseRect.Top = 0; SeaBaseRect.Right = 448; SeaBaseRect.Bottom = 64; } }
                        break;
                    default:
                        if (this.ActionCount >= 0 && this.ActionCount < 3)
                        { { SeaBaseRect.Left = 320; SeaBaseRect.Top = 0; SeaBaseRect.Right = 384; SeaBaseRect.Bottom = 64; } }

                        if (this.ActionCount >= 3 && this.ActionCount < 6)
                        { { SeaBaseRect.Left = 384; SeaBaseRect.Top = 0; SeaBaseRect.Right = 448; SeaBaseRect.Bottom = 64; } }

                        if (this.ActionCount >= 6 && this.ActionCount < 12)
                        { { SeaBaseRect.Left = 256; SeaBaseRect.Top = 0; SeaBaseRect.Right = 320; SeaBaseRect.Bottom = 64; } }
                        break;
                }

                { SeaAttackRect.Left = 0; SeaAttackRect.Top = 0; SeaAttackRect.Right = 0; SeaAttackRect.Bottom = 0; }
                { SeaTouchRect.Left = 0; SeaTouchRect.Top = 0; SeaTouchRect.Right = 0; SeaTouchRect.Bottom = 0; }

                // At count 12 the lock clears and the counter resets, and the increment below
                // leaves it at 1. In the same Update, GetBaseRect then runs unlocked and restores
                // the walking frame and the 64-pixel boxes.
                if (this.ActionCount == 12)
                {
                    this.bKeyInputLock = false;
                    this.ActionCount = 0;
                }
                //行動カウンタ
                this.ActionCount++;

            }

            //ツッコミ采配
            if (SeaMonsterType == 4 && bKeyInputLock)
            {
                // Type 4 plays a 15-count action. In the first 10 counts only left and right have
                // their own frame, so facing up or down keeps the frame shown before.
                if (this.ActionCount >= 0 && this.ActionCount < 10)
                {
                    if (this.direction == 2)
                    {
                        { SeaBaseRect.Left = 256; SeaBaseRect.Top = 320; SeaBaseRect.Right = 320; SeaBaseRect.Bottom = 384; }
                    }
                    if (this.direction == 3)
                    {
                        { SeaBaseRect.Left = 256; SeaBaseRect.Top = 256; SeaBaseRect.Right = 320; SeaBaseRect.Bottom = 320; }
                    }
                }

                if (this.ActionCount >= 10 && this.ActionCount < 15)
                {
                    if (this.direction == 2 || this.direction == 1)
                    {
                        { SeaBaseRect.Left = 320; SeaBaseRect.Top = 320; SeaBaseRect.Right = 384; SeaBaseRect.Bottom = 384; }
                    }
                    if (this.direction == 3 || this.direction == 0)
                    {
                        { SeaBaseRect.Left = 320; SeaBaseRect.Top = 256; SeaBaseRect.Right = 384; SeaBaseRect.Bottom = 320; }
                    }
                }

                { SeaAttackRect.Left = 0; SeaAttackRect.Top = 0; SeaAttackRect.Right = 0; SeaAttackRect.Bottom = 0; }
                { SeaTouchRect.Left = 0; SeaTouchRect.Top = 0; SeaTouchRect.Right = 0; SeaTouchRect.Bottom = 0; }

                // At count 10, a Game_Object with code 51 is added at the owner's MyMisoTukkomi
                // position, 64 pixels to the left when facing left or up and 96 to the right when
                // facing right or down. Owner_Battler and its MyMisoTukkomi must be set, as
                // AppearMisoTukkomi does.
                if (this.ActionCount == 10)
                {
                    //雷です
                    int KamiX = 0;

                    if (this.direction == 2 || this.direction == 1)
                    {
                        KamiX = -64;
                    }
                    if (this.direction == 3 || this.direction == 0)
                    {
                        KamiX = 96;
                    }


                    Game_Sound.PlaySE(Game_Sound.SE.THUNDER2);
                    Game_Map.map_objcts.Add(new Game_Object(Owner_Battler.MyMisoTukkomi.X + KamiX, Owner_Battler.MyMisoTukkomi.Y, 51, Owner_Battler));

                }

                // At count 15 the lock clears as for type 3, and the counter is reset and then
                // incremented to 1.
                if (this.ActionCount == 15)
                {
                    this.bKeyInputLock = false;
                    this.ActionCount = 0;
                }
                //行動カウンタ
                this.ActionCount++;
            }


            //オブジェクトが開始してからのカウント
            ObjectCount++;

            // Runs after all the type branches, so types 2 to 5 get their direction frame every
            // frame except during a lock.
            GetBaseRect(SeaMonsterType);

        }

        //ミソツッコミの回復処理
        public static void RecoveryMisoTukkomi()
        {
            // Heals the owner of the first flagged monster, clearing the flag first, then calls
            // itself to scan again from the start. Clearing before recursing is what ends the
            // chain, and the recursion goes one level deeper for each flagged monster. Flags on
            // monsters without an owner are left as they are.
            foreach (Game_SeaMonster SM in Game_Map.map_seaMonsters)
            {
                if (SM.Owner_Battler != null)
                {
                    if (SM.bRecoveryChk)
                    {
                        SM.bRecoveryChk = false;
                        Game_System.RecoveryPlayer(SM.Owner_Battler);
                        RecoveryMisoTukkomi();
                        break;
                    }
                }
            }

        }

    }

}
