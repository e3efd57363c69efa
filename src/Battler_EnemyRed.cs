/*
 * Defines the red wolf enemy battler. Its constructor fills in stats, the sprite sheet, the AI,
 * and the balloon and lock-on helpers. Its overrides decide how hits are taken and which 32-pixel
 * frame of the sheet is drawn. A hit pops a balloon only when balloons remain and
 * SPECIAL_CRASH_BALLOON is set, credits whoever caused it, and then always applies the base
 * damage. Each Graphic_ method picks an animation index and one of two frames that alternate with
 * the global game timer; every one except Graphic_PIYORI does nothing while isGraphicChange is
 * already true.
 */
using Yaneuraou = BDF2007;
namespace BDF2007
{
    /// <summary>
    /// Meets both interfaces through Game_Battler overrides, so all tuning specific to this enemy
    /// lives in the constructor.
    /// </summary>
    class Battler_EnemyRed:Game_Battler,Interface_Battler,Interface_Graphic_Pattern
    {

        public Battler_EnemyRed(int number)
        {
            GAnim.bInitialize[0] = false;
            Battler_Number = number;
            // Yaneuraou aliases this namespace, so this is BDF2007.Rect. Throughout the file the
            // third and fourth arguments behave as right and bottom edges, since frames like (32,
            // 96, 64, 128) are 32 pixels square.
            chrBaseRect = new Yaneuraou.Rect(0, 0, 32, 32);
            chrTouchRect = new Yaneuraou.Rect(0, 2, 32, 32);
            pictuer_name = "./dat/chr/wolf_red.png";
            class_version = 1;
            class_name = "ウルフ赤";
            cutin_pictuer_name = "";
            crisis_pictuer_name = "";

            // The AI receives this object before the constructor finishes, so its constructor sees
            // the fields set above but none of those set below.
            AI = new AI_WolfRed(this);

            //特技として敵が持っていて、特技で吹き飛ばしてしまうとアイテムになるもの。
            //これはすべてプレイヤーの特技を参照している。
            SPECIAL_COST[1] = 1000;//ERASER_SPECIAL
            SPECIAL_COST[2] = 1000;//BALLOON_TREE_SPECIAL
            SPECIAL_COST[3] = 1000;//BALLOON_BLOCK_SPECIAL
            SPECIAL_COST[4] = 1000;//THUNDER_SPECIAL

            //学習コスト
            BATTLER_COST = 180;

            //もんぜっと度の増加
            MonzetuUpValue = 1;

            //移動速度の初期化
            MoveSpeed = 1f;

            //打たれ強さ。
            Toughness = 10;

            MAX_MoveSpeed = 3f;
            flight_power = 4;
            flight_chargeSpeed = 5;

            create_BalloonSpeed = 1f;
            MAX_BalloonCount = 3;
            // MAX_BalloonCount must be assigned before this line, because the balloon holder is
            // sized from it at construction.
            GBalloon = new Game_Balloon(MAX_BalloonCount,this);
            GRockon = new Game_Rockon(this);
        }


        /// <summary>
        /// Always refuses, so this enemy never reports any special as usable.
        /// </summary>
        public override bool canSpecial(int special_number)
        {
            return false;
        }

        public override bool GetDamage(Game_Battler AttackBattler,int DamageValue, int PiyoriValue, int InvicibleValue,int x,int y, double VectorForceX, double VectorForceY)
        {
            // The return value depends only on the balloon count before this hit, so a hit that
            // pops the last balloon still returns false and only the next hit returns true.
            bool result = false;
            if (GBalloon.BalloonCount == 0)
            {
                result = true;
            }
            
            // The non-short-circuit & still evaluates both bools; a hit without the crash flag
            // leaves the balloons alone.
            if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON)
            {
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5,this);
                Status_Bomb = true;
                GBalloon.CrashBalloon();
                // The credit goes to the attacking battler's USER, not to this enemy.
                AttackBattler.USER.CrashBalloonCount++;
            }
            
            // Base damage, stun and knockback apply whether or not a balloon was popped.
            SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
            return result;
        }
        /// <summary>
        /// Same rules as the battler overload, except the pop is credited to the object's owning
        /// battler.
        /// </summary>
        public override bool GetDamage(Game_Object gameObject,int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
        {

            bool result = false;
            if (GBalloon.BalloonCount == 0)
            {
                result = true;
            }
            
            if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON)
            {
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                Status_Bomb = true;
                GBalloon.CrashBalloon();
                // Uses OwnerBattler, so a thrown or placed object credits the battler that owns
                // it.
                gameObject.OwnerBattler.USER.CrashBalloonCount++;
            }
            
            SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
            return result;
        }
        /// <summary>
        /// Does nothing, so special damage has no effect on this enemy.
        /// </summary>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number)
        {
            ;
        }
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number, Game_Object gameObject)
        {
            ;
        }
        /// <summary>
        /// Does nothing for any special number, which matches canSpecial refusing all of them.
        /// </summary>
        public override void Specail(int number)
        {
            ;
        }


        //自身の画像を行列の登録画像に合わせて調整する
        public override void Graphic_PIYORI()
        {
            // Unlike the other Graphic_ methods, this one has no isGraphicChange guard, so it
            // resets animation 7 and overrides any frame already chosen this update.
            GAnim.Initialize(7);
            
            isGraphicChange = true;
            chrTouchRect = new Yaneuraou.Rect(0, 2, 32, 32);
            // It flips at a quarter of the usual rate. With integer time, Time 300 gives 300 / 256
            // = 1, which is odd, so the second frame is drawn; Time 600 gives 2 and the first
            // frame.
            if (BDF.Game_System.GameTimer.Time / 256 % 2 == 0)
            {
                chrBaseRect = new Yaneuraou.Rect(0, 96, 32, 128);
            }
            else
            {
                chrBaseRect = new Yaneuraou.Rect(32, 96, 64, 128);
            }
        }
        public override void Graphic_DeathFlight()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(6);
                isGraphicChange = true;
                chrTouchRect = new Yaneuraou.Rect(0, 2, 32, 32);
                
                // With integer time, Time 130 gives 130 / 64 = 2, which is even, so the first
                // frame is drawn; Time 200 gives 3 and the second frame. The frame therefore
                // changes every 64 ticks.
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    // Shares its pair of frames with the stun pose, and only the animation index
                    // and flip rate differ.
                    chrBaseRect = new Yaneuraou.Rect(0, 96, 32, 128);
                }
                else
                {
                    chrBaseRect = new Yaneuraou.Rect(32, 96, 64, 128);
                }
            }
        }
        public override void Graphic_Damage()
        {
            if (!isGraphicChange)
            {
                // Uses the same frames as Graphic_BalloonCrash; only the animation index differs
                // (3 here, 2 there).
                GAnim.Initialize(3);
                isGraphicChange = true;
                chrTouchRect = new Yaneuraou.Rect(0, 2, 32, 32);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                chrBaseRect = new Yaneuraou.Rect(0, 128, 32, 160);
                }
                else
                {
                    chrBaseRect = new Yaneuraou.Rect(32, 128, 64, 160);
                }
            }
        }
        public override void Graphic_CreateBalloon()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(3);
                isGraphicChange = true;
                chrTouchRect = new Yaneuraou.Rect(0, 2, 32, 32);

                // The balloon-making frames sit in the right half of the row that holds the stun
                // frames.
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yaneuraou.Rect(64, 96, 96, 128);
                }
                else
                {
                    chrBaseRect = new Yaneuraou.Rect(96, 96, 128, 128);
                }
            }
        }
        public override void Graphic_BalloonCrash()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(2);
                isGraphicChange = true;
                chrTouchRect = new Yaneuraou.Rect(0, 2, 32, 32);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yaneuraou.Rect(0, 128, 32, 160);
                }
                else
                {
                    chrBaseRect = new Yaneuraou.Rect(32, 128, 64, 160);
                }
            }
        }
        public override void Graphic_Stand()
        {
            if (!isGraphicChange)
            {
                // Animation index 0 with the top row of the sheet is the idle pose, and it matches
                // the rect the constructor starts with.
                GAnim.Initialize(0);
                isGraphicChange = true;
                chrTouchRect = new Yaneuraou.Rect(0, 2, 32, 32);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yaneuraou.Rect(0, 0, 32, 32);
                }
                else
                {
                    chrBaseRect = new Yaneuraou.Rect(32, 0, 64, 32);
                }
            }
        }
        public override void Graphic_MoveLeft()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(4);
                isGraphicChange = true;
                chrTouchRect = new Yaneuraou.Rect(0, 2, 32, 32);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    // Left-facing walk frames take x 0 to 64 of this row, and right-facing frames
                    // take x 64 to 128 of the same row.
                    chrBaseRect = new Yaneuraou.Rect(0, 32, 32, 64);
                }
                else
                {
                    chrBaseRect = new Yaneuraou.Rect(32, 32, 64, 64);
                }
            }

        }
        public override void Graphic_MoveRight()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(4);
                isGraphicChange = true;
                chrTouchRect = new Yaneuraou.Rect(0, 2, 32, 32);
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yaneuraou.Rect(64, 32, 96, 64);
                }
                else
                {
                    chrBaseRect = new Yaneuraou.Rect(96, 32, 128, 64);
                }
            }
        }

        public override void Graphic_flightSouthEast()
        {
            if (!isGraphicChange)
            {
                // All east-leaning flight directions share the right-hand pair on row 64. Unlike
                // the ground poses, the flight methods leave chrTouchRect as it was.
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yaneuraou.Rect(64, 64, 96, 96);
                }
                else
                {
                    chrBaseRect = new Yaneuraou.Rect(96, 64, 128, 96);
                }
            }
        }
        public override void Graphic_flightEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yaneuraou.Rect(64, 64, 96, 96);
                }
                else
                {
                    chrBaseRect = new Yaneuraou.Rect(96, 64, 128, 96);
                }
            }
        }
        public override void Graphic_flightNorthEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yaneuraou.Rect(64, 64, 96, 96);
                }
                else
                {
                    chrBaseRect = new Yaneuraou.Rect(96, 64, 128, 96);
                }
            }
        }
        public override void Graphic_flightNorth()
        {
            if (!isGraphicChange)
            {
                // Picks the same east-side pair as the other northern and eastern directions; here
                // the frame is set before the animation and flag, and the outcome is unchanged.
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yaneuraou.Rect(64, 64, 96, 96);
                }
                else
                {
                    chrBaseRect = new Yaneuraou.Rect(96, 64, 128, 96);
                }
                GAnim.Initialize(5);
                isGraphicChange = true;
            }
        }
        public override void Graphic_flightNorthWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    // West-leaning flight directions share the left-hand pair of frames on row 64.
                    chrBaseRect = new Yaneuraou.Rect(0, 64, 32, 96);
                }
                else
                {
                    chrBaseRect = new Yaneuraou.Rect(32, 64, 64, 96);
                }
            }
        }
        public override void Graphic_flightSouth()
        {
            if (!isGraphicChange)
            {
                // Sets only the animation and the flag, so chrBaseRect stays as it was.
                GAnim.Initialize(5);
                isGraphicChange = true;
            }

        }
        public override void Graphic_flightSouthWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yaneuraou.Rect(0, 64, 32, 96);
                }
                else
                {
                    chrBaseRect = new Yaneuraou.Rect(32, 64, 64, 96);
                }
            }
        }
        public override void Graphic_flightWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yaneuraou.Rect(0, 64, 32, 96);
                }
                else
                {
                    chrBaseRect = new Yaneuraou.Rect(32, 64, 64, 96);
                }
            }
        }
    }
}
