//DLLのImport用

using Yanesdk;

namespace BDF2007
{
    /// <summary>
    /// Tracks one battler's balloon count and the charge toward a new balloon, and maps both to 32
    /// by 32 source rectangles for drawing.
    /// </summary>
    class Game_Balloon
    {
        //バルーンの取得最大数
        public const int BOMB_BALLOON_MAX_COUNT = 10;

        //公開フィールド

        //風船画像のファイル名
        public string[]    pictuer_name = new string[] {"./dat/system/balloon.png",
                                                       "./dat/system/balloon1.png",
                                                       "./dat/system/balloon2.png",
                                                       "./dat/system/balloon3.png",
                                                       "./dat/system/balloon4.png"};

        //非公開フィールド

        //バルーン表示用のみ
        private Yanesdk.Draw.Rect view_rc = new Yanesdk.Draw.Rect();

        //表示用 フォーカス用同じ
        private Rect BaseRect = new Rect( 0, 0, 32 , 32 );

        //タッチ用風船矩形（風船の数によって変わる）
        private Rect TouchRect;


        //プロパティ 1-4

        //バルーン数
        private int balloon_count;

        //バルーンを沸かせるゲージ
        public float CreateBalloonCount;

        /// <summary>
        /// Setting the count also picks TouchRect; every value from 0 to 4 gets the same rectangle,
        /// and values outside that range keep the previous one.
        /// </summary>
        public int BalloonCount
        {
            get
            {
                return balloon_count;
            }
            set
            {
                balloon_count = value;
                switch(value)
                {
                    case 0:
                        TouchRect = new Rect(5, 2, 30, 32);
                        break;
                    case 1:
                        TouchRect = new Rect(5, 2, 30, 32);
                        break;
                    case 2:
                        TouchRect = new Rect(5, 2, 30, 32);
                        break;
                    case 3:
                        TouchRect = new Rect(5, 2, 30, 32);
                        break;
                    case 4:
                        TouchRect = new Rect(5, 2, 30, 32);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns one 32 by 32 cell per count: count 1 gives X 0 to 32, each extra balloon moves
        /// 32 to the right, and count 0 gives an empty rectangle. While the owner is bombing with
        /// fewer than 10 bombs, the row moves down to Y 32 and the index grows by one, so 2
        /// balloons draw from X 64 to 96. Sums above 4 return the rectangle left from the previous
        /// read.
        /// </summary>
        public Yanesdk.Draw.Rect BalloonViewRect 
        {
            get
            {
                int xofs = 0;
                int yofs = 0;
                int bofs = 0;
                if (ownerBattler.Status_Bomb)
                {
                    if (ownerBattler.Status_BombCount < BOMB_BALLOON_MAX_COUNT)
                    {
                        bofs++;
                        xofs = 0;
                        yofs = 32;
                    }
                }
                switch (this.BalloonCount + bofs)
                {
                    case 0:
                        view_rc.Top = yofs;
                        view_rc.Left = xofs;
                        view_rc.Bottom = yofs;
                        view_rc.Right = xofs;
                        break;
                    case 1:
                        view_rc.Top = yofs;
                        view_rc.Left = xofs;
                        view_rc.Bottom = 32 + yofs;
                        view_rc.Right = 32 + xofs;
                        break;
                    case 2:
                        view_rc.Top = yofs;
                        view_rc.Left = 32 + xofs;
                        view_rc.Bottom = 32 + yofs;
                        view_rc.Right = 64 + xofs;
                        break;
                    case 3:
                        view_rc.Top = yofs;
                        view_rc.Left = 64 + xofs;
                        view_rc.Bottom = 32 + yofs;
                        view_rc.Right = 96 + xofs;
                        break;
                    case 4:
                        view_rc.Top = yofs;
                        view_rc.Left = 96 + xofs;
                        view_rc.Bottom = 32 + yofs;
                        view_rc.Right = 128 + xofs;
                        break;
                }

                return view_rc;
            }
        }

        /// <summary>
        /// A separate instance, so reading the charge cell does not overwrite the balloon cell.
        /// </summary>
        private Yanesdk.Draw.Rect view_rc2 = new Yanesdk.Draw.Rect();
        /// <summary>
        /// Picks the charge-meter cell on row Y 64 to 96: a charge under 100 uses X 0, 100 up to
        /// 200 uses X 32, and 200 through 300 uses X 64; a charge above 300 keeps the previous
        /// Left.
        /// </summary>
        public Yanesdk.Draw.Rect BalloonMakeViewRect
        {
            get
            {
                view_rc2.Top = 64;
                view_rc2.Bottom = 96;
                if (CreateBalloonCount < 100f) view_rc2.Left = 0;
                if (CreateBalloonCount >= 100 & CreateBalloonCount < 200) view_rc2.Left = 32;
                if (CreateBalloonCount >= 200 & CreateBalloonCount <= 300) view_rc2.Left = 64;
                view_rc2.Right = view_rc2.Left + 32;
                return view_rc2;
            }
        }
        public Rect BalloonTouchRect
        {
            get
            {
                return TouchRect;
            }
        }
        public Rect BalloonBaseRect
        {
            get
            {
                return BaseRect;
            }
        }
        /// <summary>
        /// Removes one balloon and plays the crash sound; at zero balloons nothing happens, so this
        /// method never makes the count negative.
        /// </summary>
        public void CrashBalloon()
        {
            if (BalloonCount > 0)
            {
                BalloonCount-=1;
                BDF.Game_Sound.PlaySE(Game_Sound.SE.CRASH_BALLOON);
            }
        }

        //コンストラクタ

        public Game_Balloon(int InitBCount, Game_Battler _ownerBattler)
        {
            //初期化
            this.BalloonCount = InitBCount;
            this.ownerBattler = _ownerBattler;
        }

        //フィールド

        public Game_Battler ownerBattler;


        //GB01 風船作る処理
        public bool CreateBalloon( float CreateBalloonSpeed )
        {
            // Each call either completes or advances the charge: once CreateBalloonCount has
            // reached 300 the next call adds a balloon, resets the charge and returns true;
            // otherwise it adds CreateBalloonSpeed and returns false. At speed 50, six calls reach
            // 300 and the seventh yields the balloon.
            if( this.CreateBalloonCount >= 300.0f)
            {
                BDF.Game_Sound.PlaySE(Game_Sound.SE.SUCCESS_BALLOON);
                this.BalloonCount += 1;
                this.CreateBalloonCount = 0.0f;
                return true;
            }
            else
            {
                BDF.Game_Sound.PlaySE(Game_Sound.SE.CREATE_BALLOON);
                this.CreateBalloonCount += CreateBalloonSpeed;
                return false;
            }
        }
    }
}
