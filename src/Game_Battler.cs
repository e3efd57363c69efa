/*
 * Runs the per-frame behaviour of a battle character that player or AI input drives. Each update
 * call advances gauges and timers, plays status animations, and turns the USER key states into the
 * following: ground movement, balloon creation, charged flights, crisis fields, special moves and
 * a per-character SEED mode. It then chooses a stand or flight graphic. Subclasses supply the real
 * canSpecial, Specail, SpecailDamage, GetDamage and Graphic_* behaviour; here those hooks do
 * nothing or return false. Six stat properties add a matching Bonus value on read, so their
 * setters store only the base. X2/Y2 depend on chrBaseRect being set first.
 */
using System.Windows.Forms;
using System.Web;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Net.Sockets;
namespace BDF2007
{
    /// <summary>
    /// Builds on Game_Character for position and movement helpers such as move_left and move_right.
    /// Many members used here, like USER, PLAYER_ID, Status_* flags, gauges and flight, come from
    /// that base or from other classes.
    /// </summary>
    class Game_Battler : Game_Character , Interface_Battler
    {
        /// <summary>
        /// バルーンの下手に固定される
        /// </summary>
        public int X2
        {
            // Shifts X left by half of chrBaseRect's width with integer division: X=100 and width
            // 32 give 84.
            get
            {
                return X - chrBaseRect.Width / 2;
            }
            // Inverse of the getter: assigning 84 with width 32 stores X=100. The same truncated
            // half is added, so for an odd width of 33 both directions use 16 and a round trip is
            // exact.
            set
            {
                X = chrBaseRect.Width / 2 + value;
            }
        }

        /// <summary>
        /// バルーンの下手に固定される
        /// </summary>
        public int Y2
        {
            // Shifts Y up by half of chrBaseRect's height: Y=200 and height 48 give 176.
            get
            {
                return Y - chrBaseRect.Height / 2;
            }

            // Inverse of the getter: 176 with height 48 stores Y=200.
            set
            {
                Y = value + chrBaseRect.Height / 2;

            }
        }

        /// <summary>
        /// キャラの購入に必要なポイントを定義する
        /// </summary>
        public int BATTLER_COST
        {
            get
            {
                return _BattlerCost;
            }
            set
            {
                _BattlerCost = value;
            }
        }
        /// <summary>
        /// Backing store for BATTLER_COST, 0 until assigned.
        /// </summary>
        private int _BattlerCost;

        /// <summary>
        /// バトラー作成時に不可視でつくられる
        /// </summary>
        public bool sys_invisible { get { return _sys_invisible; } set { _sys_invisible = value; } }

        /// <summary>
        /// Cleared to false at the start of every update, so it only reflects changes made later in
        /// the same frame.
        /// </summary>
        public bool isGraphicChange
        {
            get
            {
                return _isGraphicChange;
            }
            set
            {
                _isGraphicChange = value;
            }
        }
        bool _isGraphicChange;

        /// <summary>
        /// Reads as base plus BonusMonzetuUpValue; the setter replaces only the base. Storing 1.5
        /// with a bonus of 0.5 reads back 2.0. Added to MonzetuGage each time a charged flight is
        /// released.
        /// </summary>
        public float MonzetuUpValue
        {
            get
            {
                return _monzetuUpValue + BonusMonzetuUpValue;
            }
            set
            {
                _monzetuUpValue = value;
            }
        }
        float _monzetuUpValue;

        /// <summary>
        /// Passed to move_left and move_right as the speed cap; reads include BonusMAX_MoveSpeed.
        /// </summary>
        public double MAX_MoveSpeed
        {
            get
            {
                return _MAX_MoveSpeed + BonusMAX_MoveSpeed;
            }
            set
            {
                _MAX_MoveSpeed = value;
            }
        }

        double _MAX_MoveSpeed;

        /// <summary>
        /// Per-step speed given to move_left and move_right; reads include BonusMoveSpeed.
        /// </summary>
        public double MoveSpeed
        {
            get
            {
                return _MoveSpeed + BonusMoveSpeed;
            }
            set
            {
                _MoveSpeed = value;
            }
        }
        double _MoveSpeed;



        /// <summary>
        /// Full-charge flight strength; on release it is scaled by flightGageCount/128 before
        /// flight() is called. Reads include Bonusflight_power.
        /// </summary>
        public int flight_power
        {
            get
            {
                return _flight_power + Bonusflight_power;
            }
            set
            {
                _flight_power = value;
            }
        }
        int _flight_power;
        /// <summary>
        /// Passed to flightGageUpDown each frame key 5 charges. It also sits in the divisor
        /// (flight_chargeSpeed - 1) of the MonzetuGage gain on release. Reads include
        /// Bonusflight_chargeSpeed.
        /// </summary>
        public int flight_chargeSpeed
        {
            get
            {
                return _flight_chargeSpeed + Bonusflight_chargeSpeed;
            }
            set
            {
                _flight_chargeSpeed = value;
            }
        }
        int _flight_chargeSpeed;

        /// <summary>
        /// Speed handed to CreateBalloon; reads include Bonuscreate_BalloonSpeed.
        /// </summary>
        public float create_BalloonSpeed
        {
            get
            {
                return _create_BalloonSpeed + Bonuscreate_BalloonSpeed;
            }
            set
            {
                _create_BalloonSpeed = value;
            }
        }
        float _create_BalloonSpeed;


        /// <summary>
        /// Its BalloonCount limits new balloons against MAX_BalloonCount and is normally the count
        /// passed to flight().
        /// </summary>
        public Game_Balloon GBalloon;
        public int selectViewOffsetX = 0;
        public int selectViewOffsetY = 0;
        /// <summary>
        /// update() calls AI.update() first every frame, so this must be assigned before the first
        /// update.
        /// </summary>
        public Game_AIBase AI;
        /// <summary>
        /// Only updated on frames where Game_Input.RockonKeyPress is true.
        /// </summary>
        public Game_Rockon GRockon;


        /// <summary>
        /// Holds the code returned by flight(). flightGraphic reads it as bit flags: 1 north, 2
        /// south, 4 west, 8 east, combined by sum, so 5 is north-west and 10 is south-east. 0 means
        /// standing; ground movement and the stand branch reset it to 0.
        /// </summary>
        public int flightdirection;

        public int ChangeClassBalloonCount;

        /// <summary>
        /// Set together with bChangeClassX/Y by the SEED branches of 山田一郎 and ミッシェル. Those branches
        /// save the battler's X/Y at the moment SEED starts.
        /// </summary>
        public bool bChangeClassCrisis;
        public int bChangeClassX;
        public int bChangeClassY;

        /// <summary>
        /// Set true by the same two SEED branches. They also copy MonzetuLimitGage and
        /// SPECIAL_CRASH_BALLOON into the two fields below, so the values travel with the request.
        /// </summary>
        public bool bChangeClass = false;

        /// <summary>
        /// Copy of MonzetuLimitGage taken when a class-changing SEED starts.
        /// </summary>
        public int ChangeClassMonzetuLimit = 0;

        /// <summary>
        /// Copy of SPECIAL_CRASH_BALLOON taken when a class-changing SEED starts.
        /// </summary>
        public bool bChangeClassSpecialCrash = false;

        public bool SPECIAL_CRASH_BALLOON = false;

        /// <summary>
        /// Five slots, all zero until assigned elsewhere.
        /// </summary>
        public int[] SPECIAL_COST = new int[5];

        /// <summary>flightGageUpDown fills the gauge to at most this.</summary>
        public const int FLIGHT_GAGE_MAX = 128;

        /// <summary>
        /// フレーム毎処理
        /// </summary>
        public void update()
        {

            // Runs before any flag in this frame is reset and before USER.PressKey is read below.
            AI.update();

            // Status_CreateBalloon is raised again only when a balloon is actually created later
            // in this call. That makes Graphic_CreateBalloon near the end play just for that
            // frame.
            isGraphicChange = false;
            Status_CreateBalloon = false;


            //モンゼツゲージを回復
            if (MonzetuLimitGage < 500)
            {
                // Recovers one point every 24 frames while below 500. Going from 0 to 500 takes
                // 500 × 24 = 12000 frames; the check below keeps it at 500.
                if (Game_System.framecount % 24 == 0)
                {
                    MonzetuLimitGage++;
                    if (MonzetuLimitGage > 500)
                    {
                        MonzetuLimitGage = 500;
                    }

                    // Voices play only for the battler owned by the local user. The gauge rises by
                    // exactly 1, so 200 and 500 are each hit once per climb.
                    if (Game_Users.MyUser == this.USER)
                    {
                        if (MonzetuLimitGage == 200) Game_Sound.PlayVOICE(Game_Sound.VOICE.LEVEL_UP);
                        if (MonzetuLimitGage == 500) Game_Sound.PlayVOICE(Game_Sound.VOICE.LEVEL_MAX);
                    }
                }
            }

            //無敵状態カウンタの更新
            if (InvincibleCount > 0)
                InvincibleCount--;

            //モンゼツ状態カウンタのタイムアウト
            if (MonzetuComboTimeout > 0)
                MonzetuComboTimeout--;

            // Also covers a timeout already at 0. The combo count survives only while the timeout
            // is still positive.
            if (MonzetuComboTimeout == 0)
                MonzetuComboCount = 0;

            // While dead-falling, DeathFlight moves this battler and its fall graphic is chosen
            // every frame. Later steps still run.
            if (Status_DeadFlight)
            {
                DeathFlight(this);
                Graphic_DeathFlight();
            }


            //自キャラなら影を表示する
            UpdateShadow();


            //ぴより期間
            if (Status_PIYORI)
            {

                // Counts how many of keys 1 to 4 changed state since the previous frame. If at
                // least two changed, the counter gains 2 extra. Mashing then advances it by 3 per
                // frame instead of 1, ending the 500-count stun after about 167 frames instead of
                // 500.
                int keycount = 0;
                for (int i = 1; i < 5; i++)
                {

                    if (USER.BeforePressKey[i] != USER.PressKey[i])
                    {
                        keycount++;
                    }
                }

                if (keycount > 1) Status_PIYORICount += 2;

                if (Status_PIYORICount < 500)
                {
                    Graphic_PIYORI();

                    // Adds a flash effect offset by (0, -32) from the battler every tenth frame
                    // while stunned.
                    if (Game_System.framecount % 10 == 0) Scene_Battle_Object.Sprite_Battle.FlashAdd(14, 0, -32, this);


                    Status_PIYORICount++;

                }
                else
                {
                    // Once the counter reaches 500, only PIYORI_Value is zeroed here;
                    // Status_PIYORI and the counter are left as they are.
                    PIYORI_Value = 0;
                }
            }

            //爆弾期間
            if (Status_Bomb)
            {


                // The bomb state lasts 30 frames of Graphic_BalloonCrash, after which both flag
                // and counter reset. While it is set, ground movement and charged-flight release
                // are blocked.
                if (Status_BombCount < 30)
                {
                    Graphic_BalloonCrash();

                    Status_BombCount++;

                }
                else
                {
                    Status_Bomb = false;
                    Status_BombCount = 0;
                }
            }

            //ダメージモーションを呼ぶ
            if (Status_Damage)
            {
                // Damage_Value serves as the number of damage-motion frames left. A value of 3
                // plays Graphic_Damage three times and clears Status_Damage on the fourth frame.
                if (Damage_Value == 0)
                { Status_Damage = false; }
                else
                {
                    Graphic_Damage();
                    Damage_Value--;
                }
            }


            // Key 7 calls VariableOpen on every frame it is held, before the SEED check that uses
            // the same key.
            if (USER.PressKey[7])
            {
                Game_System.VariableOpen(this);

            }

            //エクステンドシードをする
            if (USER.PressKey[7])
            {
                //主人公
                if (class_name == "DAN")
                {
                    // Each character branch below follows the same pattern. It needs canSEED to
                    // pass and SEED not already active, applies its own effects, starts the SEED
                    // cut-in and sets Status_SEED. It then returns, so the rest of update
                    // (movement, flight, specials, graphics) is skipped on the frame SEED begins.
                    if (canSEED(USER, this))
                    {
                        if (!Status_SEED)
                        {
                            Status_Damage = false;
                            Damage_Value = 0;
                            MonzetuGage = 0;
                            // SeedTimer is 3000 here; other branches use 10000 or 2000, or do not
                            // set it.
                            SeedTimer = 3000;
                            Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SEED, PLAYER_ID);
                            Status_SEED = true;
                            return;
                        }
                    }
                }


                //ほたる
                if (class_name == "ほたる")
                {
                    // Unlike the branch above, this one leaves MonzetuGage untouched.
                    if (canSEED(USER, this))
                    {
                        if (!Status_SEED)
                        {
                            Status_Damage = false;
                            Damage_Value = 0;
                            SeedTimer = 3000;
                            Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SEED, PLAYER_ID);
                            Status_SEED = true;
                            return;
                        }
                    }
                }


                //リエス
                if (class_name == "リエス")
                {
                    if (canSEED(USER, this))
                    {
                        if (!Status_SEED)
                        {
                            Status_Damage = false;
                            Damage_Value = 0;
                            // The largest SeedTimer of any branch.
                            SeedTimer = 10000;
                            Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SEED, PLAYER_ID);
                            Status_SEED = true;
                            return;
                        }
                    }
                }



                //親父
                if (class_name == "親父スーパーマン")
                {
                    if (canSEED(USER, this))
                    {
                        if (!Status_SEED)
                        {
                            // The only SEED branch that also ends a PIYORI stun.
                            Status_PIYORI = false;
                            Status_Damage = false;
                            Damage_Value = 0;
                            MonzetuGage = 0;
                            SeedTimer = 2000;
                            Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SEED, PLAYER_ID);
                            Status_SEED = true;
                            return;
                        }
                    }
                }

                //サイレーン
                if (class_name == "サイレーン")
                {
                    if (canSEED(USER, this))
                    {
                        if (!Status_SEED)
                        {
                            Status_Damage = false;
                            Damage_Value = 0;
                            MonzetuGage = 0;
                            SeedTimer = 3000;
                            Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SEED, PLAYER_ID);
                            Status_SEED = true;
                            return;
                        }
                    }
                }

                //スカイ
                if (class_name == "スカイ")
                {
                    if (canSEED(USER, this))
                    {
                        if (!Status_SEED)
                        {
                            Status_Damage = false;
                            Damage_Value = 0;
                            SeedTimer = 3000;
                            Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SEED, PLAYER_ID);
                            Status_SEED = true;
                            return;
                        }
                    }
                }


                // Class-changing SEED: no timer or damage reset. Instead it records position,
                // limit gauge and crash flag in the bChangeClass fields and raises bChangeClass.
                if (class_name == "山田一郎")
                {
                    if (canSEED(USER, this))
                    {
                        if (!Status_SEED)
                        {

                            MonzetuGage = 0;

                            Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SEED, PLAYER_ID);
                            Status_SEED = true;

                            bChangeClassX = X;
                            bChangeClassY = Y;
                            bChangeClass = true;
                            ChangeClassMonzetuLimit = MonzetuLimitGage;
                            bChangeClassSpecialCrash = SPECIAL_CRASH_BALLOON;

                            return;
                        }
                    }
                }

                //ミッシェル
                if (class_name == "ミッシェル")
                {
                    // Same class-change recording as the branch above.
                    if (canSEED(USER, this))
                    {
                        if (!Status_SEED)
                        {
                            MonzetuGage = 0;
                            Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SEED, PLAYER_ID);
                            Status_SEED = true;

                            bChangeClassX = X;
                            bChangeClassY = Y;
                            bChangeClass = true;
                            ChangeClassMonzetuLimit = MonzetuLimitGage;
                            bChangeClassSpecialCrash = SPECIAL_CRASH_BALLOON;

                            return;
                        }
                    }
                }

            }



            //エクステンドシードをする
            if (USER.PressKey[10])
            {
                // This character enters SEED with key 10 instead of 7 and changes nothing but the
                // cut-in and flag. Because it returns, key 10's special 4 handling further down is
                // not reached on that frame.
                if (class_name == "ルシファー")
                {
                    if (canSEED(USER, this))
                    {
                        if (!Status_SEED)
                        {
                            Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SEED, PLAYER_ID);
                            Status_SEED = true;
                            return;
                        }
                    }

                }

            }


            //ロックオン
            if (Game_Input.RockonKeyPress)
            {
                // Lock-on only advances while the lock-on key is held.
                GRockon.Update();
            }




            //左移動
            if (USER.PressKey[3])
            {
                // Facing follows the key unless DirectionLock is set. When the step actually
                // happens, direction is set to 0 again without the lock check.
                if (!DirectionLock) direction = 0;

                // Ground walking only happens when not flying; airborne motion comes from flight()
                // on key 5 release.
                if (!isFlight(PLAYER_ID))
                {
                    if (!Status_Bomb && !Status_UseSpecail)
                    {
                        move_left(MoveSpeed, MAX_MoveSpeed);
                        direction = 0;
                        Graphic_MoveLeft();
                        flightdirection = 0;
                    }
                }
            }

            //右移動
            if (USER.PressKey[4])
            {

                // If left and right are both held, both blocks run and this one is last, so the
                // battler ends facing right.
                if (!DirectionLock) direction = 1;
                if (!isFlight(PLAYER_ID))
                {
                    if (!Status_Bomb && !Status_UseSpecail)
                    {
                        // Unlike move_left, this call also receives the base rectangle's width.
                        move_right(MoveSpeed, chrBaseRect.Width, MAX_MoveSpeed);
                        direction = 1;
                        Graphic_MoveRight();
                        flightdirection = 0;
                    }
                }
            }

            //ゲームオーバーになっていた場合は視点移動
            if (Status_Dead)
            {
                // Looks up the battler registered under this USER's PLAYER_ID, whose MyMisoTukkomi
                // decides what a dead player's keys do.
                Game_Battler gb = Game_Battlers.Battler[USER.PLAYER_ID];

                // With no MyMisoTukkomi, holding key 5 moves the view to another user. Any frame
                // without key 5 sets DisableChangeView back to false.
                if (gb.MyMisoTukkomi == null)
                {
                    if (USER.PressKey[5])
                    {
                        USER.NextViewCorrectUser();
                    }
                    else
                    {
                        USER.DisableChangeView = false;
                    }
                }
            }


            if (Status_Dead)
            {
                // bMove allows one WalkMisoTukkomi call per frame. Priority runs key 1 (code 1,
                // skipped if key 2 is held), then key 2 (code 0, skipped if key 3 is held), then
                // key 3 (code 2), then key 4 (code 3).
                bool bMove = false;

                Game_Battler gb = Game_Battlers.Battler[USER.PLAYER_ID];


                if (USER.PressKey[5])
                {
                    if (gb.MyMisoTukkomi != null)
                    {
                        if (gb.MyMisoTukkomi.SeaMonsterType == 4)
                        {
                            // Counts map objects with objectNumber 51. The input lock is set only
                            // when the type is 4, it is not already locked, and fewer than 30 such
                            // objects exist.
                            int bc = 0;

                            foreach (Game_Object go in Game_Map.map_objcts)
                            {
                                if (go.objectNumber == 51) bc++;
                            }

                            if (!gb.MyMisoTukkomi.bKeyInputLock & bc < 30)
                            {
                                gb.MyMisoTukkomi.bKeyInputLock = true;
                            }
                        }
                    }




                }


                if (USER.PressKey[1])
                {
                    if (gb.MyMisoTukkomi == null)
                    {
                    }
                    else
                    {


                        if (!bMove)
                        {
                            if (!(USER.PressKey[2]))
                            {
                                gb.MyMisoTukkomi.WalkMisoTukkomi(1);
                                bMove = true;

                            }
                        }
                    }
                }

                if (USER.PressKey[2])
                {


                    if (gb.MyMisoTukkomi == null)
                    {
                    }
                    else
                    {


                        if (!(USER.PressKey[3]))
                        {

                            if (!bMove)
                            {

                                gb.MyMisoTukkomi.WalkMisoTukkomi(0);
                                bMove = true;
                            }
                        }
                    }
                }

                if (USER.PressKey[3])
                {


                    if (gb.MyMisoTukkomi == null)
                    {
                    }
                    else
                    {


                        if (!bMove)
                        {
                            gb.MyMisoTukkomi.WalkMisoTukkomi(2);
                            bMove = true;
                        }
                    }
                }

                if (USER.PressKey[4])
                {

                    if (gb.MyMisoTukkomi == null)
                    {
                    }
                    else
                    {

                        if (!bMove)
                        {
                            gb.MyMisoTukkomi.WalkMisoTukkomi(3);
                            bMove = true;

                        }
                    }
                }

            }
            //Status_Deadの最後


            //8番を押した場合
            if (USER.PressKey[5])
            {

                // Key 5 is handled whether or not the battler is dead; isCanFlight decides whether
                // anything happens.
                if (isCanFlight())
                {
                    // Already airborne: holding key 5 only charges the gauge.
                    if (isFlight(PLAYER_ID))
                    {
                        //上昇中の場合パワーを溜める

                        flightGageUpDown(flight_chargeSpeed);


                    }
                    else
                    //8番を押した場合　浮遊していなかった場合
                    {
                        // On the ground, key 5 with key 2 and neither 3 nor 4 creates a balloon
                        // while below MAX_BalloonCount. Any other combination charges the gauge
                        // instead.
                        if (isCanCreateBalloon())
                        {
                            if (USER.PressKey[2] & !USER.PressKey[3] & !USER.PressKey[4])
                            {

                                if (MAX_BalloonCount > GBalloon.BalloonCount)
                                {
                                    CreateBalloon(this, create_BalloonSpeed);
                                    Status_CreateBalloon = true;
                                    // Zeroing the charge stops the held key from also launching a
                                    // flight when released.
                                    flightGageCount = 0;
                                }
                            }
                            else
                            {
                                flightGageUpDown(flight_chargeSpeed);

                            }
                        }
                    }
                }
            }
            else
            {
                //ボタンを離した場合はその時の溜まったパワーで飛行しようと試みる
                if (flightGageCount > 0)
                {

                    // Runs on each frame key 5 is up with charge left, then the charge is cleared
                    // below. A release during a bomb or special therefore discards the charge.
                    if (!Status_Bomb & !isUseSpecail())
                    {
                        //SEED中の場合は倍率UP
                        if (Status_SEED)
                        {
                            // SEED doubles the charge, capped at 128: 80 becomes 160, then 128.
                            flightGageCount *= 2;
                            if (flightGageCount > 128)
                                flightGageCount = 128;
                        }




                        // Scales power by the charge fraction: flight_power 20 with charge 64
                        // gives 20 × 64 / 128 = 10.
                        int _flight_power = (int)((float)flight_power * (float)flightGageCount / 128);

                        // A small charge that truncates to 0 is raised to 1. For example, power 20
                        // with charge 3 gives 0.47, which truncates to 0 and becomes 1.
                        if (_flight_power < 1) _flight_power++;


                        int BalloonCount = GBalloon.BalloonCount;

                        // ルシファー and boss battlers fly as if holding 4 balloons, regardless of
                        // GBalloon.
                        if (class_name == "ルシファー") BalloonCount = 4;
                        if (bBossFlag) BalloonCount = 4;

                        flightdirection = flight(this, _flight_power, BalloonCount);

                        // Gain equals charge / (flight_chargeSpeed - 1) / 2 plus MonzetuUpValue.
                        // Charge 64 with chargeSpeed 5 gives 64 / 4 / 2 = 8, plus the up value.
                        MonzetuGage += (float)flightGageCount / (float)(flight_chargeSpeed - 1) / 2 + MonzetuUpValue;


                        flightGraphic();

                    }
                }
                // Reset on every frame key 5 is not held, whether or not a flight was made.
                flightGageCount = 0;//8番を離したら溜めたパワーはなくなる
                flightGagetmp = 0;//8番を離したら溜めたパワー経過時間のタイマーはなくなる



            }
            //逆カルママジックショー
            if (USER.PressKey[8])
            {
                if (isCanSpecial())
                {
                    // Crisis fields are unavailable when Game_Style is 5. The use count rises
                    // before CrisisFieldUse runs.
                    if (BDFPacket.Game_Style != 5)
                    {
                        if (canCrisisField(USER))
                        {
                            USER.CrisisUseCount++;
                            Game_System.CrisisFieldUse(this);
                        }
                    }
                }
            }


            // ESC in styles 0 and 3, or as server in styles 1, 2, 4 and 5, drops
            // Scene_Battle_Object and ends the frame. A client first sends a "B" packet carrying
            // MY_ID. Other combinations fall through and continue.
            if (Game_System.GetAsyncKey_ESCState())
            {

                if (BDFPacket.Game_Style == 0 || BDFPacket.Game_Style == 3)
                {
                    Scene_Battle_Object = null;
                    return;
                }
                else if (BDFPacket.Game_Style == 1 || BDFPacket.Game_Style == 2 || BDFPacket.Game_Style == 4 || BDFPacket.Game_Style == 5)
                {
                    if (BDFPacket.bServerMode)
                    {
                        Scene_Battle_Object = null;
                        return;

                    }
                    else if (BDFPacket.bClientMode)
                    {

                        BDFPacket.Send(BDFPacket.CreatePacket("B", Game_Battlers.MY_ID.ToString()));

                        Scene_Battle_Object = null;
                        return;

                    }



                }

            }


            // Keys 0, 6, 9 and 10 select specials 1 to 4 in that order, so a later key held in the
            // same frame overwrites UseSpecailNo. If CrisisTeamUseCheck passes, the special starts
            // without canSpecial. Otherwise canSpecial decides, and a refusal clears
            // Status_UseSpecail even if an earlier key set it this frame.
            if (USER.PressKey[0])
            {
                if (isCanSpecial())
                {


                    if (Game_System.CrisisTeamUseCheck(this))
                    {

                        UseSpecailNo = 1;
                        Status_UseSpecail = true;
                    }
                    else
                    {

                        UseSpecailNo = 1;

                        // The base canSpecial always returns false, so without an override this
                        // path never starts a special.
                        if (canSpecial(UseSpecailNo))
                        {
                            Status_UseSpecail = true;
                        }
                        else
                        {
                            Status_UseSpecail = false;
                        }

                    }
                }

            }

            if (USER.PressKey[6])
            {
                if (isCanSpecial())
                {

                    if (Game_System.CrisisTeamUseCheck(this))
                    {

                        UseSpecailNo = 2;
                        Status_UseSpecail = true;
                    }
                    else
                    {
                        UseSpecailNo = 2;

                        if (canSpecial(UseSpecailNo))
                        {
                            Status_UseSpecail = true;
                        }
                        else
                        {
                            Status_UseSpecail = false;
                        }
                    }

                }
            }

            if (USER.PressKey[9])
            {
                if (isCanSpecial())
                {

                    if (Game_System.CrisisTeamUseCheck(this))
                    {

                        UseSpecailNo = 3;
                        Status_UseSpecail = true;
                    }
                    else
                    {

                        UseSpecailNo = 3;
                        if (canSpecial(UseSpecailNo))
                        {
                            Status_UseSpecail = true;
                        }
                        else
                        {
                            Status_UseSpecail = false;
                        }
                    }
                }

            }

            if (USER.PressKey[10])
            {
                if (isCanSpecial())
                {

                    if (Game_System.CrisisTeamUseCheck(this))
                    {

                        UseSpecailNo = 4;
                        Status_UseSpecail = true;
                    }
                    else
                    {
                        UseSpecailNo = 4;
                        if (canSpecial(UseSpecailNo))
                        {
                            Status_UseSpecail = true;
                        }
                        else
                        {
                            Status_UseSpecail = false;
                        }

                    }
                }

            }




            // Plays only on the frame a balloon was created, before the stand or flight graphic
            // below is chosen.
            if (Status_CreateBalloon)
            {
                Graphic_CreateBalloon();
            }


            //浮遊もしてない,必殺技中ではない場合立ちモーションを呼ぶ
            if (!isFlight(PLAYER_ID) & !isUseSpecail())
            {
                // Neither flying nor using a special: stand and reset the flight direction code.
                Graphic_Stand();
                flightdirection = 0;
            }
            else
            {
                flightGraphic();
            }


            //必殺技
            if (isUseSpecail())
            {
                // Runs every frame while a special is active, using the number chosen by the most
                // recent key press.
                Specail(UseSpecailNo);
            }

        }






        /// <summary>
        /// 飛行中のグラフィックを呼び分ける
        /// </summary>
        void flightGraphic()
        {
            // Codes 0, 1, 2, 4, 5, 6, 8, 9 and 10 each map to a graphic. Any other value, such as
            // 3 or 12, matches no case and leaves the current graphic as it is.
            switch (flightdirection)
            {
                case 0:
                    Graphic_Stand();
                    break;
                case 1:
                    Graphic_flightNorth();
                    break;
                case 2:
                    Graphic_flightSouth();
                    break;
                case 4:
                    Graphic_flightWest();
                    break;
                case 5:
                    Graphic_flightNorthWest();
                    break;
                case 6:
                    Graphic_flightSouthWest();
                    break;
                case 8:
                    Graphic_flightEast();
                    break;
                case 9:
                    Graphic_flightNorthEast();
                    break;
                case 10:
                    Graphic_flightSouthEast();
                    break;


            }
        }



        /// <summary>
        /// 通常が条件を満たすなら発動するチェック
        /// </summary>
        public virtual bool canSpecial(int special_number) { return false; }






        /// <summary>
        /// Updateのなかに入照比必殺技の発動トリガーは入れないようにする
        /// 必殺技が稼働していた時に呼ぶ
        /// 1ボタン,２ボタン押した時の処理を必殺技ごとに記述する。
        /// </summary>
        public virtual void Specail(int special_number) { }



        /// <summary>
        /// キャラクターの専用クラスのUpdateの中に記述する
        /// 必殺技に設定している必殺技ごとの当たり判定処理を記述する
        /// </summary>
        public virtual void SpecailDamage(Game_Battler gb, int special_number, Game_Object gameObject) { }
        /// <summary>
        /// Overload without a target object; the base version does nothing.
        /// </summary>
        public virtual void SpecailDamage(Game_Battler gb, int special_number) { }



        /// <summary>
        /// やられた時に呼ばれる
        /// 常にCharクラスで呼ばれる
        /// 
        /// </summary>
        /// <param name="DamageValue">ダメージ値</param>
        /// <param name="PiyoriValue">ぴより化値</param>
        /// <param name="InvicibleValue">無敵時間</param>
        /// <param name="X">X値補正</param>
        /// <param name="Y">Y値補正</param>
        /// <param name="VectorForceX">あたりを受けたときのベクトル</param>
        /// <param name="VectorForceY">あたりを受けたときのベクトル</param>
        public virtual bool GetDamage(Game_Object gameObject, int DamageValue, int PiyoriValue, int InvicibleValue, int X, int Y, double VectorForceX, double VectorForceY)
        {
            // Base version reports no damage taken; battler subclasses override it.
            return false;

        }
        /// <summary>
        /// Same as the overload above but keyed on the attacking battler; the base returns false.
        /// </summary>
        public virtual bool GetDamage(Game_Battler AttackBattler,int DamageValue, int PiyoriValue, int InvicibleValue, int X, int Y, double VectorForceX, double VectorForceY)
        {
            return false;

        }



        /// <summary>
        /// グラフィックを立ちに変更する
        /// </summary>
        public virtual void Graphic_Stand() { }

        /// <summary>
        /// グラフィックを西に移動に変更する
        /// </summary>
        public virtual void Graphic_MoveLeft() { }

        /// <summary>
        /// グラフィックを東に移動に変更する
        /// </summary>
        public virtual void Graphic_MoveRight() { }


        /// <summary>
        /// グラフィックを必殺技に変更する
        /// </summary>
        public virtual void Graphic_Special(int SpecialNumber) { }

        /// <summary>
        /// グラフィック情報をPIYORIに更新する
        /// </summary>
        public virtual void Graphic_PIYORI() { }

        /// <summary>
        /// グラフィック情報をダメージに更新する
        /// </summary>
        public virtual void Graphic_Damage() { }

        /// <summary>
        /// グラフィック情報を落下中に更新する
        /// </summary>
        public virtual void Graphic_DeathFlight() { }


        /// <summary>
        /// グラフィック情報をクラッシュに更新する
        /// </summary>
        public virtual void Graphic_Crash() { }

        /// <summary>
        /// グラフィック情報をクラッシュに更新する
        /// </summary>
        public virtual void Graphic_BalloonCrash() { }

        /// <summary>
        /// バルーン作成モーション
        /// </summary>
        public virtual void Graphic_CreateBalloon() { }


        /// <summary>
        /// グラフィック情報の飛行を北西の物に更新する
        /// </summary>
        public virtual void Graphic_flightNorthWest() { }

        /// <summary>
        /// グラフィック情報の飛行を北の物に更新する
        /// </summary>
        public virtual void Graphic_flightNorth() { }

        /// <summary>
        /// グラフィック情報の飛行を北東の物に更新する
        /// </summary>
        public virtual void Graphic_flightNorthEast() { }

        /// <summary>
        /// グラフィック情報の飛行を東の物に更新する
        /// </summary>
        public virtual void Graphic_flightEast() { }

        /// <summary>
        /// グラフィック情報の飛行を南東の物に更新する
        /// </summary>
        public virtual void Graphic_flightSouthEast() { }

        /// <summary>
        /// グラフィック情報の飛行を南の物に更新する
        /// </summary>
        public virtual void Graphic_flightSouth() { }

        /// <summary>
        /// グラフィック情報の飛行を南西の物に更新する
        /// </summary>
        public virtual void Graphic_flightSouthWest() { }

        /// <summary>
        /// グラフィック情報の飛行を西の物に更新する
        /// </summary>
        public virtual void Graphic_flightWest() { }

        /// <summary>
        /// チップ名を返す
        /// </summary>
        public string pictuer_name 
        { 
            get { return _pictuer_name; }
            set { _pictuer_name = value; }
        }
        /// <summary>
        /// カットイン名を返す
        /// </summary>
        public string scutin_pictuer_name
        {
            get { return _scutin_pictuer_name; }
            set { _scutin_pictuer_name = value; }
        }


        /// <summary>
        /// カットイン名を返す
        /// </summary>
        public string cutin_pictuer_name
        {
            get { return _cutin_pictuer_name; }
            set { _cutin_pictuer_name = value; }
        }

        /// <summary>
        /// カットイン名を返す
        /// </summary>
        public string crisis_pictuer_name
        {
            get { return _crisis_pictuer_name; }
            set { _crisis_pictuer_name = value; }
        }

        /// <summary>
        /// SEED用カットイン名を返す
        /// </summary>
        public string seed_pictuer_name
        {
            get { return _seed_pictuer_name; }
            set { _seed_pictuer_name = value; }
        }

        /// <summary>
        /// キャラクター名
        /// </summary>
        public string class_name 
        {
            // update compares this with exact literal strings to pick a SEED branch, so any other
            // spelling gets no SEED.
            get { return _class_name; }
            set { _class_name = value; }
        }
        /// <summary>
        /// キャラVer
        /// </summary>

        public int class_version { get { return _class_version; } set { _class_version = value; } }


        string _pictuer_name;
        string _cutin_pictuer_name;
        string _scutin_pictuer_name;
        string _crisis_pictuer_name;
        string _class_name;
        string _seed_pictuer_name;
        int _class_version;
        /// <summary>
        /// 当たり判定用の四角形情報
        /// </summary>
        public Rect chrTouchRect { get { return _chrTouchRect; } set { _chrTouchRect = value; } }

        /// <summary>
        /// 当たり判定用の四角形情報
        /// </summary>
        public Rect chrBaseRect { get { return _chrBaseRect; } set { _chrBaseRect = value; } }

        /// <summary>
        /// 当たり判定用の四角形情報
        /// </summary>
        public Rect chrAttackRect { get { return _chrAttackRect; } set { _chrAttackRect = value; } }

        Rect _chrTouchRect;
        /// <summary>
        /// Backing store for chrBaseRect, whose width and height X2, Y2 and move_right rely on.
        /// </summary>
        Rect _chrBaseRect;
        Rect _chrAttackRect;


        /// <summary>
        /// Backing store for sys_invisible, false until assigned.
        /// </summary>
        private bool _sys_invisible;



    }
}
