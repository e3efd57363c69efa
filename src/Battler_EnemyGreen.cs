/*
 * Defines a green wolf enemy battler. The constructor fills in sprite rectangles, picture path,
 * costs, movement and balloon stats, and attaches AI_WolfGreen, a Game_Balloon sized by
 * MAX_BalloonCount and a Game_Rockon. The two GetDamage overloads share one rule: a hit reports a
 * final blow only when no balloons were left when it arrived. Otherwise a balloon may be crashed
 * and the attacker's user credited, and SetDefaultDamage then applies the hit. The Graphic_*
 * overrides pick an animation number and a 32-pixel cell on the sheet; most are guarded by
 * isGraphicChange, so only the first such call while it is false takes effect.
 */
namespace BDF2007
{
    class Battler_EnemyGreen:Game_Battler,Interface_Battler,Interface_Graphic_Pattern
    {
        public Battler_EnemyGreen(int number)
        {
            GAnim.bInitialize[0] = false;
            Battler_Number = number;
            // chrBaseRect selects the drawn cell on wolf_green.png. chrTouchRect, whose top
            // coordinate is 2, is set to this same value again by the ground and damage poses.
            chrBaseRect=new Yanesdk.Draw.Rect(0,0,32,32);//アニメーション拡張画像位置
            chrTouchRect = new Yanesdk.Draw.Rect(0, 2, 32, 32);
            pictuer_name = "./dat/chr/wolf_green.png";
            class_version = 1;
            class_name = "ウルフ緑";
            cutin_pictuer_name = "";
            crisis_pictuer_name = "";
            //必ず、BitBattlerから継承したクラスの場合以下を作ってね。
            AI = new AI_WolfGreen(this);
            // canSpecial below refuses every special number whatever these costs are.
            SPECIAL_COST[1] = 1000;
            SPECIAL_COST[2] = 1000;
            SPECIAL_COST[3] = 1000;
            SPECIAL_COST[4] = 1000;
            BATTLER_COST = 100;

            MonzetuUpValue = 1f;

            MoveSpeed = 1;
            Toughness = 7;
            MAX_MoveSpeed = 3;
            flight_power = 4;
            flight_chargeSpeed = 5;

            create_BalloonSpeed = 1f;//風船チャージスピード
            // MAX_BalloonCount must be assigned before Game_Balloon is built, because its value is
            // passed to the Game_Balloon constructor.
            MAX_BalloonCount = 2;
            GBalloon = new Game_Balloon(MAX_BalloonCount, this);
            GRockon = new Game_Rockon(this);//ロックオンターゲット情報指定
        }
        public override bool canSpecial(int special_number)
        {
            return false;
        }
        /// <summary>
        /// The balloon count is read before CrashBalloon runs, so the result reflects the balloons
        /// present when the hit arrived, not the count after it.
        /// </summary>
        public override bool GetDamage(Game_Battler AttackBattler, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
        {
            bool destroy_flag = false;//ファイナルヒットのフラグ
            
            if (GBalloon.BalloonCount == 0)
            {//最終ヒット?
                destroy_flag = true;
            }

            // With bool operands & evaluates both sides and acts as a logical and. A balloon is
            // crashed only when one remains and SPECIAL_CRASH_BALLOON is set: the sprite flashes,
            // Status_Bomb is set, and the attacker's user gains one CrashBalloonCount.
            if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON)
            {
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                Status_Bomb = true;
                GBalloon.CrashBalloon();
                AttackBattler.USER.CrashBalloonCount++;
            }
            // The damage, piyori and invincibility values and the force vector go to
            // SetDefaultDamage on every hit, whatever the balloon outcome.
            SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);


            return destroy_flag;
        }
        /// <summary>
        /// Same rule as the battler overload, for hits from a Game_Object. The balloon credit goes
        /// to the user of the object's OwnerBattler.
        /// </summary>
        public override bool GetDamage(Game_Object gameObject, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
        {
            bool destroy_flag = false;//ファイナルヒットのフラグ

            if (GBalloon.BalloonCount == 0)
            {//最終ヒット?
                destroy_flag = true;
            }

            if (GBalloon.BalloonCount > 0 & SPECIAL_CRASH_BALLOON)
            {
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                Status_Bomb = true;
                GBalloon.CrashBalloon();
                gameObject.OwnerBattler.USER.CrashBalloonCount++;
            }
            SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
            return destroy_flag;
        }
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number)
        {
        }
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number, Game_Object gameObject)
        {

        }
        /// <summary>
        /// スペシャル行動時の固有の処理を記述してね。
        /// </summary>
        public override void Specail(int number)
        {
            
        }
        /// <summary>
        /// Unlike the other poses, this one has no isGraphicChange guard, so it re-initialises
        /// animation 7 and overwrites the rect on every call. It also alternates cells every 256
        /// timer units instead of 64: the cell at (0,96) while Time/256 is even, the one at 32
        /// otherwise.
        /// </summary>
        public override void Graphic_PIYORI()
        {
            GAnim.Initialize(7);//アニメーションの初期化
            isGraphicChange = true;
            chrTouchRect = new Yanesdk.Draw.Rect(0, 2, 32, 32);

            if (BDF.Game_System.GameTimer.Time / 256 % 2 == 0)
            {
                chrBaseRect = new Yanesdk.Draw.Rect(0, 96, 32, 128);
            }
            else
            {
                chrBaseRect = new Yanesdk.Draw.Rect(32, 96, 64, 128);
            }

        }
        /// <summary>
        /// Uses the same row-96 cells as the piyori pose, but with animation 6 and the 64-unit
        /// alternation.
        /// </summary>
        public override void Graphic_DeathFlight()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(6);//アニメーションの初期化
                isGraphicChange = true;
                chrTouchRect = new Yanesdk.Draw.Rect(0, 2, 32, 32);

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(0, 96, 32, 128);
                }
                else
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(32, 96, 64, 128);
                }
            }

        }
        /// <summary>
        /// The damage and balloon-crash poses draw the same row-128 cells and differ only in
        /// animation number (3 versus 2).
        /// </summary>
        public override void Graphic_Damage()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(3);//アニメーションの初期化
                isGraphicChange = true;
                chrTouchRect = new Yanesdk.Draw.Rect(0, 2, 32, 32);

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(0, 128, 32, 160);
                }
                else
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(32, 128, 64, 160);
                }
            }
        }
        /// <summary>
        /// Balloon creation shares row 96 with the piyori pose but uses the cells starting at 64
        /// and 96.
        /// </summary>
        public override void Graphic_CreateBalloon()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(3);//アニメーションの初期化
                isGraphicChange = true;
                chrTouchRect = new Yanesdk.Draw.Rect(0, 2, 32, 32);

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(64, 96, 96, 128);
                }
                else
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(96, 96, 128, 128);
                }
            }
        }
        public override void Graphic_BalloonCrash()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(2);//アニメーションの初期化
                isGraphicChange = true;
                chrTouchRect = new Yanesdk.Draw.Rect(0, 2, 32, 32);

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(0, 128, 32, 160);
                }
                else
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(32, 128, 64, 160);
                }
            }
        }
        /// <summary>
        /// Every guarded pose follows this pattern while isGraphicChange is false. It initialises
        /// the animation, sets the flag so later Graphic_* calls are ignored, resets chrTouchRect,
        /// and picks one of two cells 32 pixels apart, the left one when Time/64 is even. At Time
        /// 128 the quotient is 2, so cell (0,0) is drawn; at Time 64 it is 1, so cell (32,0) is
        /// drawn.
        /// </summary>
        public override void Graphic_Stand()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(0);//アニメーションの初期化
                isGraphicChange = true;
                chrTouchRect = new Yanesdk.Draw.Rect(0, 2, 32, 32);

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(0, 0, 32, 32);
                }
                else
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(32, 0, 64, 32);
                }
            }
        }
        /// <summary>
        /// Left and right walking both use animation 4 on row 32: left takes cells 0 and 32, right
        /// takes 64 and 96.
        /// </summary>
        public override void Graphic_MoveLeft()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(4);//アニメーションの初期化
                isGraphicChange = true;
                chrTouchRect = new Yanesdk.Draw.Rect(0, 2, 32, 32);

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(0, 32, 32, 64);
                }
                else
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(32, 32, 64, 64);
                }
            }
        }
        public override void Graphic_MoveRight()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(4);//アニメーションの初期化
                isGraphicChange = true;
                chrTouchRect = new Yanesdk.Draw.Rect(0, 2, 32, 32);

                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(64, 32, 96, 64);
                }
                else
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(96, 32, 128, 64);
                }
            }
        }
        /// <summary>
        /// The flight poses leave chrTouchRect as it is. All of them use animation 5 on row 64, the
        /// east-facing ones with cells 64 and 96 and the west-facing ones with cells 0 and 32.
        /// </summary>
        public override void Graphic_flightSouthEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);//アニメーションの初期化
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(64, 64, 96, 96);
                }
                else
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(96, 64, 128, 96);
                }
            }
        }
        public override void Graphic_flightEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);//アニメーションの初期化
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(64, 64, 96, 96);
                }
                else
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(96, 64, 128, 96);
                }
            }
        }
        public override void Graphic_flightNorthEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);//アニメーションの初期化
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(64, 64, 96, 96);
                }
                else
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(96, 64, 128, 96);
                }
            }
        }
        /// <summary>
        /// North facing reuses the east-facing cells 64 and 96, choosing the rect before
        /// initialising the animation.
        /// </summary>
        public override void Graphic_flightNorth()
        {
            if (!isGraphicChange)
            {
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(64, 64, 96, 96);
                }
                else
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(96, 64, 128, 96);
                }
                GAnim.Initialize(5);//アニメーションの初期化
                isGraphicChange = true;
            }
        }
        public override void Graphic_flightNorthWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);//アニメーションの初期化
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(0, 64, 32, 96);
                }
                else
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(32, 64, 64, 96);
                }
            }
        }
        /// <summary>
        /// South facing only restarts animation 5 and sets the flag, keeping whatever cell
        /// chrBaseRect already holds.
        /// </summary>
        public override void Graphic_flightSouth()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);//アニメーションの初期化
                isGraphicChange = true;
            }
        }
        public override void Graphic_flightSouthWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);//アニメーションの初期化
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(0, 64, 32, 96);
                }
                else
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(32, 64, 64, 96);
                }
            }
        }
        public override void Graphic_flightWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);//アニメーションの初期化
                isGraphicChange = true;
                if (BDF.Game_System.GameTimer.Time / 64 % 2 == 0)
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(0, 64, 32, 96);
                }
                else
                {
                    chrBaseRect = new Yanesdk.Draw.Rect(32, 64, 64, 96);
                }
            }
        }
    }
}
