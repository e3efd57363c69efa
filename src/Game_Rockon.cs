/*
 * Tracks which enemy a battler is locked on to and draws the lock-on marker and an edge-of-screen
 * arrow for it. Update calls target_update whenever no marker animation is playing; target_update
 * picks the nearest living, visible enemy and starts the animation. Once the marker count passes
 * 20, Update switches to the ace phase and re-targets toward the enemy team's ace. RockonAnmCount
 * advances only in DrawRockonDelta, which also ends the animation and clears the ace flag, so the
 * phase change and the next search both depend on the marker being drawn. DrawRockonCursor chooses
 * an arrow frame from the target's direction and distance.
 */
using System;
using Yanesdk.Draw;

namespace BDF2007
{
    class Game_Rockon : BDF
    {
        /// <summary>
        /// 操作プレイヤー
        /// </summary>
        public Game_Battler MyBattler;
        /// <summary>
        /// ロックしている対象Battler
        /// </summary>
        public Game_Battler TargetBattler;
        /// <summary>
        /// ロック探知アニメ用カウントです。モードで変化していきます。
        /// </summary>
        public int RockonAnmCount = 0;
        /// <summary>
        /// ロック探知アニメ開始fromクライアント
        /// </summary>
        public bool bViewRockonAnimation = false;
        /// <summary>
        /// エース証明アニメ開始
        /// </summary>
        public bool bRockonAce = false;

        //矢印
        private int CursorX;
        /// <summary>
        /// CursorX and CursorY hold the arrow position clamped to the screen margins. GetCursorRect
        /// compares them with those bounds to detect corners.
        /// </summary>
        private int CursorY;
        /// <summary>
        /// X_SA and Y_SA hold the target's unclamped offset from the view origin, that is, its
        /// on-screen position.
        /// </summary>
        private int X_SA;
        private int Y_SA;

        public  string rockon_cursor_pictuer_name = "./dat/system/rockon_cur.png";
        public string rockon_delta_pictuer_name = "./dat/system/rockon_delta.png";
        public string rockon_delta_ace_pictuer_name = "./dat/system/rockon_delta_Ace.png";

        /// <summary>
        /// Shared source rectangle, overwritten on every DrawRockonCursor call.
        /// </summary>
        Rect rc = new Rect();

        /// <summary>
        /// TargetBattler starts null, so nothing is drawn until target_update finds an enemy.
        /// </summary>
        public Game_Rockon(Game_Battler gb)
        {
            MyBattler = gb;
        }

        //ロックオンマーカー表示
        public void DrawRockonDelta(int centerX,int centerY)
        {
            if (bViewRockonAnimation)
            {
                // The marker shrinks as the count grows: size 10 at count 0, 5 at 25 and 0 at 50.
                // The angle advances 25 degrees per step, so count 20 gives 500 % 360 = 140.
                float size =10f - ((float)RockonAnmCount / 5f);

                if (bRockonAce)
                {
                    Game_Screen.Screen.BltRotate((ITexture)Game_Cache.ReadCache(rockon_delta_ace_pictuer_name), TargetBattler.X - centerX, TargetBattler.Y - centerY, RockonAnmCount * 25 % 360 , size, BDF2007.Game_Screen.BLEND_MODE.ALPHA);
                }
                else
                {
                    Game_Screen.Screen.BltRotate((ITexture)Game_Cache.ReadCache(rockon_delta_pictuer_name), TargetBattler.X - centerX, TargetBattler.Y - centerY, RockonAnmCount * 25 % 360, size, BDF2007.Game_Screen.BLEND_MODE.ALPHA);
                }

                // The post-increment compares the old value, so the frame drawn at count 51 is the
                // last. Clearing bRockonAce here lets the next Update start a fresh non-ace
                // search.
                if (RockonAnmCount++ > 50)
                {
                    bViewRockonAnimation = false;
                    bRockonAce = false;
                }
            }
        }
        //画面外の矢印表示
        public void DrawRockonCursor(int centerX, int centerY)
        {
            // Nothing is drawn unless there is a target that is alive and visible.
            if (TargetBattler == null || TargetBattler.Status_Dead || TargetBattler.Status_Invisible) return;
            int rect = 0;
            // The target counts as off screen when its view-relative position is below 0 or beyond
            // the screen width or height.
            if (TargetBattler.X - centerX < 0 || TargetBattler.Y - centerY < 0 || TargetBattler.X - centerX > Game_Screen.Screen.Width || TargetBattler.Y - centerY > Game_Screen.Screen.Height)
            {
                X_SA = TargetBattler.X - centerX;
                Y_SA = TargetBattler.Y - centerY;

                // These must be set before GetCursorRect runs, because it reads them to detect
                // corners.
                CursorX = GetCursorX();
                CursorY = GetCursorY();
                
                //1f 1縮小
                if (Math.Abs(TargetBattler.X - MyBattler.X) < 1024 & Math.Abs(TargetBattler.Y - MyBattler.Y) < 767)
                {
                    // The column index rises as the target gets closer to this battler. It is 0
                    // outside 1024 by 767, 1 inside that box and 2 inside 640 by 480, with the
                    // later test overriding the earlier. For example, dx 800 and dy 100 gives 1.
                    rect = 1;
                }
                //2f 1縮小
                if (Math.Abs(TargetBattler.X - MyBattler.X) < 640 & Math.Abs(TargetBattler.Y - MyBattler.Y) < 480)
                {
                    rect = 2;
                }

                // GetCursorRect picks the row by direction. The next two lines then replace its
                // columns with the distance column and keep its Top and Bottom.
                rc = GetCursorRect(centerX, centerY);
                rc.Left = rect * 32;
                rc.Right = (rect + 1) * 32;
               
                Game_Screen.Screen.Blt((ITexture)Game_Cache.ReadCache(rockon_cursor_pictuer_name), CursorX, CursorY, rc);
            }
            //高度にターゲットできるとき
            else
            {
                // An on-screen target gets column 2 of the top row. It is centred horizontally on
                // the target, shifted left by half the 32 width, and drawn half the target's base
                // height below its Y.
                rc = new Rect(32 * 2, 0, 32 * 3, 32);
                //キャラ胴体に
                Game_Screen.Screen.Blt((ITexture)Game_Cache.ReadCache(rockon_cursor_pictuer_name), TargetBattler.X - centerX-32/2, TargetBattler.Y - centerY +TargetBattler.chrBaseRect.Height/2, rc);
            }
           
        }

        private int GetCursorX()
        {
            int value = 32;

            // The initial 32 is replaced at once, and the offset is clamped to 32 through Width -
            // 64. On a 640-wide screen, -200 becomes 32 and 900 becomes 576.
            value = X_SA;
            if (value < 32) value = 32;
            if (value > Game_Screen.Screen.Width - 64) value = Game_Screen.Screen.Width - 64;

            return value;
        }
        private int GetCursorY()
        {
            int value = 32;

            // Same clamp applied vertically, from 32 through Height - 64.
            value = Y_SA;
            if (value < 32) value = 32;
            if (value > Game_Screen.Screen.Height - 64) value = Game_Screen.Screen.Height - 64;

            return value;
        }


        /// <summary>
        /// 引数のようにロックオン対象はIDです
        /// </summary>
        /// <param name="player_id"></param>
        /// <returns></returns>
        public bool isRockonTargetBattler(int player_id)
        {
            // Returns false whenever nothing is locked.
            if (TargetBattler == null) return false;
            else if (TargetBattler.PLAYER_ID == player_id) return true;
            else return false;
        }
        /// <summary>
        /// カーソルを変更。
        /// </summary>
        /// <param name="centerX"></param>
        /// <param name="centerY"></param>
        /// <returns></returns>
        private Rect GetCursorRect(int centerX,int centerY)
        {
            Rect rc = new Rect();

            // Checks run in order and later matches replace earlier ones. A vertical direction
            // therefore wins over a horizontal one. A corner, where both clamped cursor
            // coordinates sit on their bounds, wins over both. If nothing matches, the empty Rect
            // is returned.
            if (TargetBattler.X - centerX < 0)
            {
                rc = new Rect(0, 64, 32, 96);
            }
            if (TargetBattler.X - centerX > Game_Screen.Screen.Width)
            {
                rc = new Rect(0, 96, 32, 128);
            }
            if (TargetBattler.Y - centerY < 0)
            {
                rc = new Rect(0, 0, 32, 32);
            }
            if (TargetBattler.Y - centerY > Game_Screen.Screen.Height)
            {
                rc = new Rect(0, 32, 32, 64);
            }
            //左上コーナー
            if (CursorX == 32 & CursorY == 32)
            {
                rc = new Rect(0, 224, 32, 256);
            }
            //右上コーナー
            if (CursorX == Game_Screen.Screen.Width - 64 & CursorY == 32)
            {
                rc = new Rect(0, 128, 32, 160);
            }
            //右下コーナー
            if (CursorX == Game_Screen.Screen.Width - 64 & CursorY == Game_Screen.Screen.Height - 64)
            {
                rc = new Rect(0, 160, 32, 192);
            }
            //左下コーナー
            if (CursorX == 32 & CursorY == Game_Screen.Screen.Height - 64)
            {
                rc = new Rect(0, 192, 32, 224);
            }
            
            return rc;
        }

        /// <summary>
        /// ターゲットを決定。ほぼアニメの開始時間に使用
        /// </summary>
        private void target_update()
        {
            //距離計算
            int length_x = 0;
            int length_y = 0;
            // Starting at 100000 means an enemy at Manhattan distance 100000 or more is never
            // chosen.
            int length = 100000;
            Game_Battler target = null;
            //ロックオン対象選定
            foreach (Game_Battler gb in Game_Battlers.Battler)
            {
                if (gb != null)
                {
                    //プレイヤーと本人ではない？
                    if (MyBattler.PLAYER_ID != gb.PLAYER_ID)
                    {
                        //敵であるか
                        if (MyBattler.USER.TeamID != gb.USER.TeamID)
                        {
                            //ステータス判定
                            if (!gb.Status_DeadFlight & !gb.Status_Dead & !gb.Status_Invisible)
                            {
                                // Distance is Manhattan, |dx| + |dy|. The strict comparison keeps
                                // the earlier battler in the list on a tie.
                                length_x = Math.Abs(MyBattler.X - gb.X);
                                length_y = Math.Abs(MyBattler.Y - gb.Y);

                                if (length > length_x + length_y)
                                {
                                    length = length_x + length_y;
                                    target = gb;
                                }
                            }
                        }
                    }
                }
            }
            //エースAI設定
            if (bRockonAce)
            {
                if (target != null)
                {
                    // In the ace phase the lock moves to the battler at the index returned for the
                    // nearest enemy's team, without the status checks above. An index not below
                    // the list count falls back to the nearest enemy. If no enemy was found,
                    // TargetBattler keeps its previous value.
                    int target_number = Game_Player.GetAceBattlerID(target.USER.TeamID);
                    if (target_number < Game_Battlers.Battler.Count)
                    {
                        //エースAIにする
                        TargetBattler = Game_Battlers.Battler[target_number];
                    }
                    else
                    {
                        TargetBattler = target;
                    }
                }

            }
            else
            {
                // Outside the ace phase the target may become null, which stops cursor drawing.
                TargetBattler = target;
            }

            //ロックオンできる敵がいるときのみ
            if (TargetBattler != null)
            {
                // Restarting the count resets the marker's size and rotation for the new target.
                // The sound plays only when this battler is the local user's.
                RockonAnmCount = 0;
                bViewRockonAnimation = true;
                //サウンド開始
                if (Game_Battlers.MyUser == MyBattler)
                    Game_Sound.PlaySE(Game_Sound.SE.ROCKON);
            }
        }
        public void Update()
        {
            

            // While the marker animation plays, the target is held. Once it ends, the search
            // repeats on every call until an enemy is found.
            if (bViewRockonAnimation)
            {

                //ロックオン対象判定
                if (!bRockonAce)
                {
                    // After more than 20 counts in the normal phase, the ace phase begins. The
                    // count is reset, then target_update re-targets with bRockonAce set; if a
                    // target exists, that call resets the count again and plays the lock sound a
                    // second time.
                    if (RockonAnmCount > 20)
                    {
                        bRockonAce = true;
                        RockonAnmCount = 0;
                        //サウンド開始
                        if (Game_Battlers.MyUser == MyBattler)
                            Game_Sound.PlaySE(Game_Sound.SE.ROCKON);
                        target_update();
                    }
                }
            }
            else
                target_update();


           
        }
    }
}
