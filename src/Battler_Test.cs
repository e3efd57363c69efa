/*
 * Defines a test battler whose stats, sprite paths, AI and balloon holder are fixed in the
 * constructor, and whose sprite frame size can be cycled at runtime. Each of specials 1 to 3, when
 * its animation counter allows, bumps testvalue and calls Test. Test maps that value to a base
 * rectangle cut from the sprite sheet and a touch rectangle of the same size at the origin.
 * Repeated specials therefore step through ten frame sizes and wrap back to the first. canSpecial
 * lets any special start once it has triggered the special cut-in.
 */
namespace BDF2007
{
    class Battler_Test : Game_Battler, Interface_Battler, Interface_Graphic_Pattern
    {
        /// <summary>
        /// テスト用の値を代入して切り替える
        /// </summary>
        public int testvalue = 0;
        //コンストラクタ
        public Battler_Test(int number)
        {
            GAnim.bInitialize[0] = false;

            Battler_Number = number; //Construct_Battlersのインスタンス番号
            MonzetuUpValue = 20.5f; //文字発光係数
            MoveSpeed = 0.5; //移動加速East
            Toughness = 10; //攻撃受けの頑強値
            MAX_MoveSpeed = 2; //最高移動速度East

            flight_power = 4;
            flight_chargeSpeed = 5;

            create_BalloonSpeed = 20;
            MAX_BalloonCount = 4; //最大Balloon保持数

            pictuer_name = "./dat/chr/testchr.png";
            class_version = 1;
            class_name = "テスト";
            cutin_pictuer_name = "./dat/chr/saireen_cutin.png";
            crisis_pictuer_name = "./dat/chr/saireen_crisis.png";

            AI = new Game_AIBase(this);
            // The balloon holder gets MAX_BalloonCount as set above, so that assignment must stay
            // before this line or the holder is sized from the inherited value.
            GBalloon = new Game_Balloon(MAX_BalloonCount, this);

            // testvalue is still 0 here, so the battler starts with a 32 by 64 base frame and
            // touch area.
            Test();

            BATTLER_COST = 50;
        }
        /// <summary>
        /// special_number is ignored. It always starts the special cut-in for this player's ID and
        /// reports that the special may be used.
        /// </summary>
        public override bool canSpecial(int special_number)
        {
            Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SPECIAL, PLAYER_ID);
            return true;
        }

        public override void SpecailDamage(Game_Battler crash_gb, int specail_number)
        {
            switch (specail_number)
            {
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
            }
        }
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number, Game_Object gameObject)
        {
            switch (specail_number)
            {
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
            }
        }
        /// <summary>
        /// スペシャル
        /// </summary>
        /// <param name="number"></param>
        public override void Specail(int number)
        {
            // Specials 1, 2 and 3 are handled alike, each gated by its own animation counter at
            // indices 8, 9 and 10. Any other number does nothing.
            switch (number)
            {
                case 1:
                    // A counter of -1 or less blocks the special. Otherwise the next size step is
                    // applied, the in-use flag is cleared and the counter is reset to 0.
                    if (GAnim.Counter[8] > -1)
                    {
                        // Incrementing before calling Test means the first special moves from the
                        // constructor's case 0 to case 1.
                        testvalue++;
                        Test();
                        Status_UseSpecail = false;
                        GAnim.Counter[8] = 0;
                    }
                    break;
                case 2:
                    if (GAnim.Counter[9] > -1)
                    {
                        testvalue++;
                        Test();
                        Status_UseSpecail = false;
                        GAnim.Counter[9] = 0;
                    }
                    break;
                case 3:
                    if (GAnim.Counter[10] > -1)
                    {
                        testvalue++;
                        Test();
                        Status_UseSpecail = false;
                        GAnim.Counter[10] = 0;
                    }
                    break;

            }
        }
        public void Test()
        {
            // Rect is built from left, top, right and bottom, as the matching touch sizes show.
            // The base rectangle is a cut from the sheet, and the touch rectangle has its width
            // and height placed at 0,0. For example case 2 cuts x 96 to 192 and y 0 to 64, a 96 by
            // 64 frame, with touch 0,0 to 96,64. Values outside 0 to 9 leave both rectangles
            // unchanged.
            switch (testvalue)
            {
                // Cases 0 to 3 form the 64-high top row with widths 32, 64, 96 and 128.
                case 0:
                    chrBaseRect = new Rect(0, 0, 32, 64);
                    chrTouchRect = new Rect(0,0, 32, 64);
                    break;
                case 1:
                    chrBaseRect = new Rect(32, 0, 96, 64);
                    chrTouchRect = new Rect(0, 0, 64, 64);
                    break;
                case 2:
                    chrBaseRect = new Rect(96, 0, 192, 64);
                    chrTouchRect = new Rect( 0,0, 96, 64);
                    break;
                case 3:
                    chrBaseRect = new Rect(192, 0, 320, 64);
                    chrTouchRect = new Rect( 0,0, 128, 64);
                    break;

                // Cases 4 to 7 repeat those widths in the 96-high row from y 64 to 160.
                case 4:
                    chrBaseRect = new Rect(0, 64, 32, 160);
                    chrTouchRect = new Rect( 0,0, 32, 96);
                    break;
                case 5:
                    chrBaseRect = new Rect(32, 64, 96, 160);
                    chrTouchRect = new Rect( 0,0, 64, 96);
                    break;
                case 6:
                    chrBaseRect = new Rect(96, 64, 192, 160);
                    chrTouchRect = new Rect( 0,0, 96, 96);
                    break;
                case 7:
                    chrBaseRect = new Rect(192, 64, 320, 160);
                    chrTouchRect = new Rect( 0,0, 128, 96);
                    break;

                // Case 8 is a single 256 by 256 frame below both rows, and case 9 a 32 by 32 frame
                // beside it.
                case 8:
                    chrBaseRect = new Rect(0, 160, 256, 416);
                    chrTouchRect = new Rect( 0,0, 256, 256);
                    break;
                case 9:
                    chrBaseRect = new Rect(256, 160,288, 192);
                    chrTouchRect = new Rect( 0,0, 32, 32);
                    // Setting -1 makes the next increment in Specail land on 0, so the cycle wraps
                    // back to the smallest frame.
                    testvalue = -1;
                    break;
            }
        }
        #region Graphic
        /// <summary>
        /// PIYORI
        /// </summary>
        public override void Graphic_PIYORI()
        {
        }
        /// <summary>
        /// DeathFlight
        /// </summary>
        public override void Graphic_DeathFlight()
        {
        }
        /// <summary>
        /// Damage
        /// </summary>
        public override void Graphic_Damage()
        {
        }
        /// <summary>
        /// CreateBalloonグラフィック
        /// </summary>
        public override void Graphic_CreateBalloon()
        {
        }
        /// <summary>
        /// BalloonCrashグラフィック
        /// </summary>
        public override void Graphic_BalloonCrash()
        {
        }
        /// <summary>
        /// Standグラフィック
        /// </summary>
        public override void Graphic_Stand()
        {
        }
        /// <summary>
        /// MoveLeftグラフィック
        /// </summary>
        public override void Graphic_MoveLeft()
        {
        }
        /// <summary>
        /// MoveRightグラフィック
        /// </summary>
        public override void Graphic_MoveRight()
        {
        }
        /// <summary>
        /// flightSouthEastグラフィック
        /// </summary>
        public override void Graphic_flightSouthEast()
        {
        }
        /// <summary>
        /// flightEastグラフィック
        /// </summary>
        public override void Graphic_flightEast()
        {
        }
        /// <summary>
        /// flightNorthEastグラフィック
        /// </summary>
        public override void Graphic_flightNorthEast()
        {
        }
        /// <summary>
        /// flightNorthグラフィック
        /// </summary>
        public override void Graphic_flightNorth()
        {
        }
        /// <summary>
        /// flightNorthWestグラフィック
        /// </summary>
        public override void Graphic_flightNorthWest()
        {
        }
        /// <summary>
        /// flightSouthグラフィック
        /// </summary>
        public override void Graphic_flightSouth()
        {
        }
        /// <summary>
        /// flightSouthWestグラフィック
        /// </summary>
        public override void Graphic_flightSouthWest()
        {
        }
        /// <summary>
        /// flightWestグラフィック
        /// </summary>
        public override void Graphic_flightWest()
        {
        }

        #endregion  /*Graphic*/
    }
}
