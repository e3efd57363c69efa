/*
 * Draws the per-frame overlays on the shared screen: a list of positioned effect animations
 * (Game_Flash), one-frame colour covers, an FPS readout and a set of cut-in sequences. Cut-ins are
 * selected by flags on BDF.Game_Screen and timed by the shared ScreenCutInCount. Update runs once
 * per frame: it draws and ages the effects, steps the ShakeX counter, applies the screen shake and
 * colour covers, then presents the screen and polls events. Draw_CUTIN is called separately with
 * ForwardDraw true or false, and each call made while ScreenCutIN is set advances ScreenCutInCount
 * by one. The fields rad, rate and rc keep their values between calls, so each cut-in that uses
 * them overwrites what the last one left.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Yanesdk.Draw;
using Yanesdk.Input;

namespace BDF2007
{
    /// <summary>
    /// Owns the live effect list and the scratch values used for rotation, zoom and source
    /// rectangles; everything else it draws comes from the BDF globals.
    /// </summary>
    class Sprite_Master : BDF, IDisposable
    {
        //バックグラウンド
        private GlTexture tex_background = new GlTexture();

        //演出
        //参照：BDF.Game_Flash
        private List<Game_Flash> flash_list=new List<Game_Flash>();
        /// <summary>
        /// Rotation passed to BltRotate by the HERECOMES and READYGO cut-ins; it is rewritten on
        /// every call that uses it.
        /// </summary>
        private int rad = 0;
        /// <summary>
        /// Zoom factor for BltRotate. HERECOMES adds to it after count 500, so leftover values from
        /// READYGO or BATTLEOVER carry into that phase.
        /// </summary>
        private float rate = 0;

        /// <summary>
        /// Built once in the constructor and drawn from Update.
        /// </summary>
        private FpsLayer fpsLayer;

        /// <summary>
        /// Source rectangle and stretched target size for the GO image in the READYGO sequence.
        /// </summary>
        private Rect ready_rc;
        private Size ready_sz;
        /// <summary>
        /// Source cell of the effect being drawn in draw_flash, rebuilt for each item before it is
        /// blitted.
        /// </summary>
        private Rect rc;

        public Sprite_Master()
        {
            // Bound to the shared fpsTimer, so the readout reports that timer's rate, not a count
            // of its own.
            fpsLayer = new FpsLayer(BDF.Game_System.fpsTimer);

        }
        public void Dispose()
        {

        }
        //演出追加用メソッド-------------------------------------------------
        //指定した座標にアニメを追加
        public void FlashAdd(int flash_number,int x,int y)
        {
            if (flash_list != null)
            {
                flash_list.Add(new Game_Flash(flash_number, x, y));
            }
        }
        //指定したキャラクターの位置に演出を追加
        public void FlashAdd(int flash_number, Game_Battler gb)
        {
            if (flash_list != null)
            {
                // Copies the battler's coordinates at the moment of the call; this overload does
                // not pass the battler itself on.
                flash_list.Add(new Game_Flash(flash_number, gb.X, gb.Y));
            }
        }
        //指定した座標にアニメを追加＋指定キャラを見るように設定（演出にもspecial_turn適用させるため）
        public void FlashAdd(int flash_number, int x, int y,Game_Battler chrbase)
        {
            if (flash_list != null)
            {
                // The battler goes to Game_Flash. draw_flash adds baseViewCharacter's X/Y to
                // draw_x/draw_y when that is set.
                flash_list.Add(new Game_Flash(flash_number, x, y,chrbase));
            }
        }
        //--------------------------------------------------------------------
        //スクリーンカバー
        private void ScreenFlash() 
        {
            // Every cover uses alpha 160. Each flag is cleared once drawn, so a cover lasts one
            // frame unless something sets it again. Several may stack in one frame, in the order
            // blue, red, yellow, white.
            BDF.Game_Screen.Screen.SetColor(255, 255, 255, 160);
            if (BDF.Game_Screen.ScreenFlash_Blue)
            {
                BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.blue_pictuer_name, false), 0, 0);
                BDF.Game_Screen.ScreenFlash_Blue = false;
            }
            if (BDF.Game_Screen.ScreenFlash_Red)
            {
                BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.red_pictuer_name, false), 0, 0);
                BDF.Game_Screen.ScreenFlash_Red = false;
            }
            if (BDF.Game_Screen.ScreenFlash_Yellow)
            {
                BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.yellow_pictuer_name, false), 0, 0);
                BDF.Game_Screen.ScreenFlash_Yellow = false;
            }
            if (BDF.Game_Screen.ScreenFlash_White)
            {
                BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.white_pictuer_name, false), 0, 0);
                BDF.Game_Screen.ScreenFlash_White= false;
            }
        }

        public void Update()
        {
            // Font size is set again on every frame before drawing.
            fpsLayer.FontSize = 9;
            // The FPS readout is drawn only while Game_Mode is 2, anchored 105 pixels in from the
            // right edge.
            if (BDF.BDFPacket.Game_Mode == 2)
            {
                fpsLayer.OnDraw(BDF.Game_Screen.Screen, BDF.Game_Screen.Screen.Width - 105, 5);
            }
            // Drawing comes before aging. An effect with LifeCount 0 and LifeLimitCount 3 is drawn
            // at counts 0, 1, 2 and 3, then removed after the fourth draw.
            draw_flash();

            //生存時間のリミットを超えた演出は削除する
            FlashLifeLimit();

            //0～100を繰り返すカウンタ（：SDL.Game_System：ShakeX）
            if (BDF.Game_System.ShakeX < 100)
            {
                // Counts 0 through 100 inclusive: at 99 it steps to 100, at 100 it wraps to 0,
                // giving 101 values per cycle.
                BDF.Game_System.ShakeX++;
            }
            else
            {
                BDF.Game_System.ShakeX = 0;
            }

            //スクリーン揺れ（：SDL.Game_Screen）
            BDF.Game_Screen.Shake();
            // Covers are drawn after the effects and the shake, so they sit over both.
            ScreenFlash();

            // Presents everything drawn this frame. Polling events afterwards keeps the window
            // responsive between frames.
            BDF.Game_Screen.Screen.Update();
            SDLFrame.PollEvent();
        }

        /// <summary>
        /// ForwardDraw true draws the full-screen and character cut-ins; false draws only the
        /// special-attack bands. Both paths advance ScreenCutInCount.
        /// </summary>
        public void Draw_CUTIN( bool ForwardDraw)
        {
            if (BDF.Game_Screen.ScreenCutIN)
            {
                if (ForwardDraw)
                {
                    // Each character cut-in divides the shared counter by its own divisor, giving
                    // a slower clock for revealing its message.
                    int cut_count;
                    
                    //ベルーナのクライシスムーブシーン
                    if (BDF.Game_Screen.b_BERU2_CUTIN)
                    {
                        // Divisor 2: the message reveal below reaches its full 256 rows at
                        // cut_count 240, which is counter 480.
                        cut_count = BDF.Game_Screen.ScreenCutInCount / 2;

                        BDF.Game_Screen.Screen.SetColor(255, 255, 255, 160);
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache("./dat/chr/beruna-ru_crisis.png",true), 0, 0);
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.WindowBase_pictuerName, false), 32, 200);
                        BDF.Game_Screen.Screen.SetColor(255);

                        // The message is shown top-down as a growing slice: height is cut_count +
                        // 16, capped at 256. At counter 100, cut_count is 50 and 66 rows are
                        // shown.
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.BerunaruMessage3_pictuerName,true), 32, 200, new Rect(0, 0, 576, (cut_count + 16 < 256 ? cut_count + 16 : 256)));
                    }

                    //BERUNARUのクライシスムーブシーン
                    if (BDF.Game_Screen.b_BERU_CUTIN)
                    {
                        cut_count = BDF.Game_Screen.ScreenCutInCount / 2;
                        BDF.Game_Screen.Screen.SetColor(255, 255, 255, 160);
                        // The portrait slides left by x = 200 - cut_count. It reaches x 0 at
                        // cut_count 200 and is held at 0 after that.
                        if (cut_count > 200)
                        {
                            BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache("./dat/chr/beruna-ru_crisis.png", true), 0, 0);
                        }
                        else
                        {
                            BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache("./dat/chr/beruna-ru_crisis.png", true), 200-cut_count, 0);
                        }
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.WindowBase_pictuerName, false), 32, 200);
                        BDF.Game_Screen.Screen.SetColor(255);
                        
                        // Message 1 is shown until cut_count 240, then message 2. Its slice is
                        // cut_count - 244 rows, so at cut_count 260 it shows 16 rows, the size
                        // message 1 started at.
                        if (cut_count > 240)
                        {
                            BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.BerunaruMessage2_pictuerName,true), 32, 200, 
                                new Rect(0, 0, 576, (cut_count - 260 + 16 < 256 ? cut_count-260 + 16 : 256)));                        
                        }
                        else
                        {
                            BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.BerunaruMessage1_pictuerName,true), 32, 200, 
                                new Rect(0, 0, 576, (cut_count + 16 < 256 ? cut_count + 16 : 256)));
                        }
                    }

                    //先代召喚獣マヤ
                    if (BDF.Game_Screen.b_MAYA_CUTIN)
                    {
                        // Divisor 3 here, so the full 256-row reveal takes counter 720.
                        cut_count = BDF.Game_Screen.ScreenCutInCount / 3;
                        BDF.Game_Screen.Screen.SetColor(255, 255, 255, 160);
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache("./dat/chr/maya_crisis.png",true), 200, 0);
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.WindowBase_pictuerName, false), 32, 200);
                        BDF.Game_Screen.Screen.SetColor(255);
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.MayaMessage_pictuerName,true), 32, 200,
                            new Rect(0, 0, 576, (cut_count + 16 < 256 ? cut_count + 16 : 256)));
                    }

                    //大森の時間帯
                    if (BDF.Game_Screen.b_OMORI_CUTIN)
                    {
                        // Divisor 4: the full reveal takes counter 960.
                        cut_count = BDF.Game_Screen.ScreenCutInCount / 4;
                        BDF.Game_Screen.Screen.SetColor(255);
                        BDF.Game_Screen.Screen.SetColor(255, 255, 255, 160);
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache("./dat/chr/somori_crisis.png", true), 200, 0);
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.WindowBase_pictuerName, false), 32, 200);
                        BDF.Game_Screen.Screen.SetColor(255);
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.SOmoriMessage_pictuerName,true), 32, 200,
                            new Rect(0, 0, 576, (cut_count + 16 < 256 ? cut_count + 16 : 256)));
                    }

                    //ルシファーの侵食
                    if (BDF.Game_Screen.b_HERECOMES_CUTIN)
                    {
                        // This sequence uses the raw counter, so its timings are in calls, not in
                        // divided units.
                        cut_count = BDF.Game_Screen.ScreenCutInCount;
                        
                        //JINGLE
                        if (cut_count <= 1)
                        {
                            // BGM 27 is requested on every call while the counter is at most 1.
                            BDF.Game_Sound.PlayBGM(27, false);
                        }
                       if (cut_count > 500)
                       {
                           // After count 500 the zoom grows by 0.1 per call from its last value.
                           // If it was left at 1, it is 11 by count 600.
                           rate+=0.1f;
                       }
                       else
                        {
                            // Shrinks from 10 at count 0 to 5 at count 60, and is clamped to 1
                            // from count 108 on.
                            rate = 10 - BDF.Game_Screen.ScreenCutInCount/12f;
                            if (rate < 1) rate = 1;
                        }
                        
                        //回転の制御
                        if (BDF.Game_Screen.ScreenCutInCount < 129)
                        {
                            // Rotation climbs 20 per call, reaching 2560 at count 128. From count
                            // 129 it is held at 2540.
                            rad = BDF.Game_Screen.ScreenCutInCount * 20;
                        }
                        else
                        {
                            rad = 2540;
                        }
                        // Alpha is 255 minus the count for the first 100 calls (255 down to 156),
                        // then a fixed 185.
                        BDF.Game_Screen.Screen.SetColor(255, 255, 255, BDF.Game_Screen.ScreenCutInCount < 100 ? 255 - BDF.Game_Screen.ScreenCutInCount : 185);
                        BDF.Game_Screen.Screen.BltRotate((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.HereComes_pictuerName,true), 320, 240,rad,rate,4);
                        BDF.Game_Screen.Screen.SetColor(255);
                    }

                    //ルシファー来たぞ１
                    if (BDF.Game_Screen.b_LUCIFER_CUTIN)
                    {
                        // Divisor 4, and the same capped slice reveal as the other message
                        // cut-ins.
                        cut_count = BDF.Game_Screen.ScreenCutInCount / 4;
                        BDF.Game_Screen.Screen.SetColor(255, 255, 255, 160);
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.LuciferAppear_pictuerName,true), 200, 0);
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.WindowBase_pictuerName, false), 32, 200);
                        BDF.Game_Screen.Screen.SetColor(255);
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.Lucifer1Message_pictuerName,true), 32, 200,
                            new Rect(0, 0, 576, (cut_count + 16 < 256 ? cut_count + 16 : 256)));
                    }
                    //ルシファー来たぞ２
                    if (BDF.Game_Screen.b_LUCIFER2_CUTIN)
                    {
                        cut_count = BDF.Game_Screen.ScreenCutInCount / 4;
                        BDF.Game_Screen.Screen.SetColor(255, 255, 255, 160);
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache("./dat/chr/lucifer_crisis.png",true), 90, -20);
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.WindowBase_pictuerName, false), 32, 200);
                        BDF.Game_Screen.Screen.SetColor(255);
                        // bEasyMode picks a different message image; the portrait, window and
                        // timing are the same.
                        if (BDF.Game_System.bEasyMode)
                        {
                            BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.Lucifer5Message_pictuerName,true), 32, 200,
                                new Rect(0, 0, 576, (cut_count + 16 < 256 ? cut_count + 16 : 256)));
                        }
                        else
                        {
                            BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.Lucifer2Message_pictuerName,true), 32, 200,
                                new Rect(0, 0, 576, (cut_count + 16 < 256 ? cut_count + 16 : 256)));
                        }
                        
                        // SetLuciferData is called when the counter reaches 799 and on every later
                        // call while this flag stays set.
                        if (BDF.Game_Screen.ScreenCutInCount >= 400*2-1)
                        {
                            BDF.Game_Stage.SetLuciferData();
                        }
                    }
                    //ルシファー来たぞ３
                    if (BDF.Game_Screen.b_LUCIFER3_CUTIN)
                    {
                        cut_count = BDF.Game_Screen.ScreenCutInCount / 4;
                        BDF.Game_Screen.Screen.SetColor(255, 255, 255, 160);
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache("./dat/chr/lucifer_crisis.png", true), 90, -20);
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.WindowBase_pictuerName, false), 32, 200);
                        BDF.Game_Screen.Screen.SetColor(255);
                        // bEasyMode chooses between Lucifer4 and Lucifer3 messages.
                        if (BDF.Game_System.bEasyMode)
                        {
                            BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.Lucifer4Message_pictuerName,true), 32, 200,
                                new Rect(0, 0, 576, (cut_count + 16 < 256 ? cut_count + 16 : 256)));
                        }
                        else
                        {
                            BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.Lucifer3Message_pictuerName,true), 32, 200,
                                new Rect(0, 0, 576, (cut_count + 16 < 256 ? cut_count + 16 : 256)));
                        }
                    }

                    //アオジル
                    if (BDF.Game_Screen.b_AOJIRU_CUTIN)
                    {
                        // Divisor 3, so the message is fully shown at counter 720.
                        cut_count = BDF.Game_Screen.ScreenCutInCount / 3;
                        BDF.Game_Screen.Screen.SetColor(255, 255, 255, 160);
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache("./dat/chr/dandy_crisis.png",true), 180, 20);
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.WindowBase_pictuerName, false), 32, 200);
                        BDF.Game_Screen.Screen.SetColor(255);
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.AojiruMessage_pictuerName,true), 32, 200,
                            new Rect(0, 0, 576, (cut_count + 16 < 256 ? cut_count + 16 : 256)));
                    }
                    
                }

                // Same condition as the block above. The counter is incremented at the end of this
                // block, so every forward cut-in in one call sees the same count.
                if (ForwardDraw)
                {

                    //ゲームオーバー
                    if (BDF.Game_Screen.b_GAMEOVER_CUTIN)
                    {
                        // The image's vertical centre descends 1.6 pixels per call: y 160 at count
                        // 100, screen middle 240 at count 150.
                        float rc = BDF.Game_Screen.ScreenCutInCount *1.6f;
                        BDF.Game_Screen.Screen.BltRotate(BDF.Game_Cache.ReadCache(BDF.Game_Screen.GameOver_pictuer_name,true), 320, (int)rc
                            , 0, 1, 4);
                    }
                    //バトルオーバー
                    if (BDF.Game_Screen.b_BATTLEOVER_CUTIN)
                    {
                        rate = 1;
                        // Zoom falls quadratically from 20. At count 30 it is 11, at 40 it is 4,
                        // and from count 44 (20 - 19.36 = 0.64) it is clamped to 1.
                        rate = 20 - (float)Math.Pow((double)(BDF.Game_Screen.ScreenCutInCount / 10f), 2);
                        if (rate < 1) rate = 1;

                        BDF.Game_Screen.Screen.BltRotate(BDF.Game_Cache.ReadCache(BDF.Game_Screen.BattleOver_pictuer_name,true), 320, 240
                            , 0, rate, 4);
                    }
                    //クロックアップ表示
                   if (BDF.Game_Screen.b_CLOCK_UP || BDF.Game_Screen.b_CLOCK_OVER)
                    {
                        // Shown only for the first 240 calls. Alpha falls 2 per call from 255 (57
                        // at count 99), then holds at 50. Both images draw if both flags are set.
                        if (BDF.Game_Screen.ScreenCutInCount < 240)
                        {
                            BDF.Game_Screen.Screen.SetColor(255, 255, 255,BDF.Game_Screen.ScreenCutInCount*2 < 200 ? 255 - BDF.Game_Screen.ScreenCutInCount*2 : 50);
                            if (BDF.Game_Screen.b_CLOCK_UP) BDF.Game_Screen.Screen.BltRotate(BDF.Game_Cache.ReadCache(BDF.Game_Screen.ClockUp_pictuerName, true), 320, 240, 0, 1, 4);
                            if (BDF.Game_Screen.b_CLOCK_OVER) BDF.Game_Screen.Screen.BltRotate(BDF.Game_Cache.ReadCache(BDF.Game_Screen.ClockOver_pictuerName, true), 320, 240, 0, 1, 4);
                            BDF.Game_Screen.Screen.SetColor(255);
                        }
                    }

                    //READYGO
                   if (BDF.Game_Screen.b_READYGO_CUTIN || BDF.Game_Screen.b_BALLOONTRIP_CUTIN)
                   {
                       // First phase, counts below 240: the READY or BALLOONTRIP image spins in
                       // and shrinks from zoom 10 to 1.
                       if (BDF.Game_Screen.ScreenCutInCount < 240)
                       {
                           // The voice is requested only when the counter is exactly 1, so it
                           // plays once per sequence if the count passes through 1.
                           if (BDF.Game_Screen.ScreenCutInCount == 1)
                           {
                               BDF.Game_Sound.PlayVOICE(Game_Sound.VOICE.READY);
                           }
                           rate = 10 - BDF.Game_Screen.ScreenCutInCount / 12f;
                           if (rate < 1) rate = 1;
                           if (BDF.Game_Screen.ScreenCutInCount < 129)
                           {
                               // Spins 20 per call up to count 128, then snaps to 0 so the image
                               // rests unrotated.
                               rad = BDF.Game_Screen.ScreenCutInCount * 20;
                           }
                           else
                           {
                               rad = 0;
                           }

                           // Fades from 255 to 156 over the first 100 calls, then holds at 155.
                           BDF.Game_Screen.Screen.SetColor(255, 255, 255, BDF.Game_Screen.ScreenCutInCount < 100 ? 255 - BDF.Game_Screen.ScreenCutInCount : 155);
                           // The BALLOONTRIP image takes the place of the READY image when its
                           // flag is set; otherwise both flags show READY.
                           if (BDF.Game_Screen.b_BALLOONTRIP_CUTIN)
                           {
                               BDF.Game_Screen.Screen.BltRotate((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_Screen.BalloonTrip_pictuer_name, true), 320, 240, rad, rate, 4);
                           }
                           else
                           {
                               BDF.Game_Screen.Screen.BltRotate((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_Screen.Ready_pictuer_name, true), 320, 240, rad, rate, 4);
                           }
                           BDF.Game_Screen.Screen.SetColor(255);
                       }
                       else
                       {
                           // Second phase, count 240 and above: the GO voice is requested only at
                           // count 241.
                           if (BDF.Game_Screen.ScreenCutInCount == 241)BDF.Game_Sound.PlayVOICE(Game_Sound.VOICE.GO);
                           GlTexture gt = BDF.Game_Cache.ReadCache(BDF.Game_Screen.Go_pictuer_name, true);
                           float BandSize;
                           // Width grows by the square of the calls since 240, while height loses
                           // 2 per call. At count 250 the image is drawn width+100 wide and
                           // height-20 tall.
                           float xcount = gt.Width + (float)Math.Pow((double)(BDF.Game_Screen.ScreenCutInCount - 240), 2);
                           BandSize = gt.Height - (BDF.Game_Screen.ScreenCutInCount - 240) * 2;
                           // The image is drawn only while the band is taller than 6 pixels. For a
                           // 64-pixel-high image that means counts 240 through 268.
                           if (BandSize > 6)
                           {
                               ready_sz = new Size( xcount,  BandSize);
                               ready_rc = new Rect(0, 0, gt.Width, gt.Height);
                               // Fades 4 per call from 255 after count 240: 215 at count 250.
                               BDF.Game_Screen.Screen.SetColor(255, 255, 255, BDF.Game_Screen.ScreenCutInCount < 340 ? 255 - (BDF.Game_Screen.ScreenCutInCount - 240) * 4 : 155);
                               // Centred on the screen by subtracting half of the stretched size
                               // from the screen midpoint.
                               BDF.Game_Screen.Screen.Blt(gt,
                                   (int)(BDF.Game_Screen.Screen.Width / 2 - xcount / 2), 
                                   (int)(BDF.Game_Screen.Screen.Height / 2 - BandSize / 2), 
                                    ready_rc,  ready_sz);
                               BDF.Game_Screen.Screen.SetColor(255);
                           }
                       }
                   }
                    //クライシスムーブ開始演出
                    if(BDF.Game_Screen.b_Crisis_CUTIN)
                    {
                        BDF.Game_Screen.Screen.SetColor(255, 255, 255, 120);
                        // Background chosen by CrisisFieldUseTeam, drawn at alpha 120 before the
                        // opaque layers on top.
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.CrisisField_pictuerName[BDF.Game_System.CrisisFieldUseTeam], false), 0, 0);
                        BDF.Game_Screen.Screen.SetColor(255);
                        // Jitter offset: for a non-negative random value, value % 40 is 0..39, so
                        // xcount is -19..20. The same offset is used for x and y, so the shake is
                        // diagonal.
                        int xcount = 20  - BDF.Game_System.GetRandomize160()% 40;
                        BDF.Game_Screen.Screen.BltRotate((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.CrisisMsg_pictuerName, true), 
                            320-xcount, 
                            240-xcount, 45, 2, 4);
                        // The battler's crisis portrait is placed using its own
                        // selectViewOffsetX/Y, shifted 200 to the right.
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.CrisisFiledUseBattler.crisis_pictuer_name, true), 
                            200 + BDF.Game_System.CrisisFiledUseBattler.selectViewOffsetX, 
                            BDF.Game_System.CrisisFiledUseBattler.selectViewOffsetY);
                        // The user's Surface_Name is drawn at scale 2, centred horizontally, 128
                        // pixels above the bottom edge.
                        BDF.Game_Screen.Screen.BltRotate((ITexture)BDF.Game_System.CrisisFiledUseBattler.USER.Surface_Name,
                            BDF.Game_Screen.Screen.Width /2, 
                            BDF.Game_Screen.Screen.Height - 128,0,2,1);
                    }
                    if (BDF.Game_Screen.b_SEED_CUTIN)
                    {
                        // Sound effects are tied to exact counts, 1 and 50, so each plays once as
                        // the counter passes.
                        if (BDF.Game_Screen.ScreenCutInCount == 1)
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_BAZOOKA2);
                        }
                        if (BDF.Game_Screen.ScreenCutInCount == 50)
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.SEED1);
                        BDF.Game_Screen.Screen.SetColor(255, 255, 255, 255);
                        // Only the first entry of ScreenCutInUsers is used here. Its seed image is
                        // right-aligned against the screen edge.
                        GlTexture tex = BDF.Game_Cache.ReadCache(BDF.Game_Battlers.Battler[BDF.Game_Screen.ScreenCutInUsers[0]].seed_pictuer_name, false);
                        BDF.Game_Screen.Screen.Blt((ITexture)tex, BDF.Game_Screen.Screen.Width - (int)tex.Width, 0);
                        BDF.Game_Screen.Screen.SetColor(255, 255, 255, 180);
                        // Counts 11 to 19 show frame 0 of SEED_B_pictuer at alpha 180.
                        if (BDF.Game_Screen.ScreenCutInCount > 10 & BDF.Game_Screen.ScreenCutInCount < 20)
                            BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.SEED_B_pictuer[0], false), 0, 0);
                        // Counts 20 to 83 step one frame every 4 calls, indexes 0 to 15, so
                        // SEED_B_pictuer needs at least 16 entries.
                        if (BDF.Game_Screen.ScreenCutInCount >= 20 & BDF.Game_Screen.ScreenCutInCount < 84)
                        {
                            BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(
                                BDF.Game_System.SEED_B_pictuer[(BDF.Game_Screen.ScreenCutInCount - 20) / 4], false), 0, 0);
                        }
                        BDF.Game_Screen.Screen.SetColor(255);
                    }
                    if (BDF.Game_Screen.b_FEEDOUT_CUTIN1)
                    {
                        // Black fades in at 2 alpha per call and is fully opaque from count 128
                        // (256 is capped to 255).
                        int alpha_count = BDF.Game_Screen.ScreenCutInCount * 2;
                        if (alpha_count > 255) alpha_count = 255;
                        BDF.Game_Screen.Screen.SetColor(255, 255, 255, alpha_count);
                        BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(BDF.Game_System.black_pictuer_name, false), 0, 0);
                        BDF.Game_Screen.Screen.SetColor(255);
                    }
                    // Advanced once per forward call, after all forward cut-ins have read it.
                    BDF.Game_Screen.ScreenCutInCount += 1;
                }
                else
                {

                    
                    #region SP.Trans 必殺演出
                    if (BDF.Game_Screen.b_Special_CUTIN)
                    {

                        // Each user in ScreenCutInUsers gets its own band. The same index selects
                        // Game_Users.User and Game_Battlers.Battler.
                        for (int count = 0; count < BDF.Game_Screen.ScreenCutInUsers.Count; count++)
                        {
                            // Timing here uses the per-user SpecialCutinCount, not the shared
                            // counter, so bands started at different times animate independently.
                            int count2 = BDF.Game_Users.User[BDF.Game_Screen.ScreenCutInUsers[count]].SpecialCutinCount;
                            // The thunder effect is requested on the user's first band frame only.
                            if (count2 == 0) BDF.Game_Sound.PlaySE(Game_Sound.SE.THUNDER);
                            int scount;
                            int pwidth = (int)BDF.Game_Cache.ReadCache(
                                BDF.Game_Battlers.Battler[BDF.Game_Screen.ScreenCutInUsers[count]].cutin_pictuer_name).Width;
                            if (count2 < 20)
                            {
                                // The portrait slides in from the right by pwidth/20 per frame,
                                // using integer division. For pwidth 300 the step is 15: x is
                                // Width-285 at frame 19, and from frame 20 it rests at Width-300.
                                scount = BDF.Game_Screen.Screen.Width + -(pwidth / 20 * count2);
                            }
                            else
                            {
                                scount = BDF.Game_Screen.Screen.Width - pwidth;
                            }
                            BDF.Game_Screen.Screen.SetColor(255, 255, 255, 150);
                            // Background is picked by the user's TeamID. Rows are (count % 4) *
                            // 120, so at most four distinct bands exist, and a fifth user is drawn
                            // over row 0.
                            BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(
                                BDF.Game_Screen.cutinBK_pictuer_name[BDF.Game_Battlers.Battler[BDF.Game_Screen.ScreenCutInUsers[count]].USER.TeamID], false), 0, (count % 4) * 120);
                            BDF.Game_Screen.Screen.SetColor(255);
                            // The alternate portrait is used only when the battler has Status_SEED
                            // and a non-null scutin_pictuer_name; otherwise the normal cut-in
                            // image is used.
                            if (BDF.Game_Battlers.Battler[BDF.Game_Screen.ScreenCutInUsers[count]].Status_SEED && 
                                BDF.Game_Battlers.Battler[BDF.Game_Screen.ScreenCutInUsers[count]].scutin_pictuer_name != null)
                            {
                                BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(
                                    BDF.Game_Battlers.Battler[BDF.Game_Screen.ScreenCutInUsers[count]].scutin_pictuer_name), 
                                scount, (count % 4) * 120);
                            }
                            else
                            {
                                BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(
                                    BDF.Game_Battlers.Battler[BDF.Game_Screen.ScreenCutInUsers[count]].cutin_pictuer_name), 
                                scount, (count % 4) * 120);
                            }
                            // The user's Surface_Name is drawn at x 96 on the band's top edge.
                            BDF.Game_Screen.Screen.BltRotate((ITexture)BDF.Game_Battlers.Battler[BDF.Game_Screen.ScreenCutInUsers[count]].USER.Surface_Name, 
                                8*12,(count % 4) * 120, 0, 1, 1);
                            // The Variable_OK image slides left 20 pixels per frame from x 640: x
                            // is 440 at frame 10.
                            if (BDF.Game_Battlers.Battler[BDF.Game_Screen.ScreenCutInUsers[count]].UseSpecailNo == 99)//必殺値99＝ヴァリアブル必殺だったら
                            {
                                BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(
                                   BDF.Game_System.Variable_OK_pictuerName), 
                                   640 - (BDF.Game_Users.User[BDF.Game_Screen.ScreenCutInUsers[count]].SpecialCutinCount * 2) * 10, 
                                   (count % 4) * 120 + 90);
                            }

                            // Advanced after drawing, so frame 0 is the first one shown.
                            BDF.Game_Users.User[BDF.Game_Screen.ScreenCutInUsers[count]].SpecialCutinCount++;
                        }

                    }
                    #endregion
                    // The shared counter still advances on this path, even though the band drawing
                    // above uses only per-user counts.
                    BDF.Game_Screen.ScreenCutInCount += 1;
                }
            }
        }

        //演出用
        private void draw_flash()
        {
            // Scratch values bx, by, lx, ly and pro are reused for different purposes within one
            // item, so read each use after its latest assignment.
            if (flash_list.Count > 0)
            {
                int cellX;
                int pro;
                int bx;
                int by;
                int lx;
                int ly;

                foreach (var item in flash_list)
                {
                    //消えAnime
                    if (item.DrawShadowout)
                    {
                        // Fade-out alpha is alpha - LifeCount * DrawShadowSpeed, clamped at 0.
                        // With alpha 255 and speed 5 it is 155 at LifeCount 20 and 0 from
                        // LifeCount 51.
                        bx = (int)(item.alpha - (item.LifeCount * item.DrawShadowSpeed));
                        if (bx < 0) bx = 0;

                        BDF.Game_Screen.Screen.SetColor(255, 255, 255, bx);
                    }
                    else
                    {
                        BDF.Game_Screen.Screen.SetColor(255, 255, 255, item.alpha);
                    }

                    //アニメーション有り演出のための処理
                    if (item.animation) 
                    {
                        // The frame index is LifeCount / delay_frame. It wraps only when
                        // LoopFrameValue is 2 or more; otherwise it keeps growing across the
                        // sheet.
                        bx = item.LifeCount / item.delay_frame;
                        if (item.LoopFrameValue > 1)//LoopFrameが２以上なら、閾値を算出
                        {
                            bx = bx % item.LoopFrameValue;
                        }
                        // Both edges shift by Right times the frame index. For a rectangle with
                        // Left 0 and Right 64, frame 2 gives edges 128 and 192.
                        cellX = item.flash_pictuer_rect.Right * bx;
                        rc = new Rect(item.flash_pictuer_rect.Left + cellX,item.flash_pictuer_rect.Top,
                            item.flash_pictuer_rect.Right + cellX,item.flash_pictuer_rect.Bottom);
                    }
                    else //無しのValは全角表示
                    {
                        rc = new Rect(item.flash_pictuer_rect.Left, item.flash_pictuer_rect.Top, item.flash_pictuer_rect.Right, item.flash_pictuer_rect.Bottom);
                    }

                    //Special_Viewの確認
                    bx = 0;by = 0;
                    // With a base character, draw_x/draw_y act as offsets from that character's
                    // position; without one they are used as-is.
                    if (item.baseViewCharacter != null)
                    {
                        bx = item.baseViewCharacter.X;
                        by = item.baseViewCharacter.Y;
                    }

                    // DrawSprite effects skip every LifeCount divisible by 3 (0, 3, 6...), which
                    // makes them blink. Other effects draw on every frame.
                    if (!item.DrawSprite || (item.DrawSprite & item.LifeCount % 3 != 0))//回復演出ヒットマークの点滅用
                    {
                        //ループ演出設定
                        if (item.DrawTopLoop)
                        {
                            // Copies are stacked upward, one rectangle height apart, until they
                            // pass the top. With ly 200 and height 64, pro is 5 and copies 1 to 4
                            // are drawn.
                            ly = by + item.draw_y;
                            pro = ly / item.flash_pictuer_rect.Height;
                            pro += 2;
                            for (int count = 1; count < pro; count++)
                            {
                                BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(item.flash_pictuer_name), 
                                    bx + item.draw_x - BDF.Game_Screen.Screen_X - item.flash_pictuer_rect.Width / 2,
                                    -(item.flash_pictuer_rect.Height * count) + by + item.draw_y - BDF.Game_Screen.Screen_Y - item.flash_pictuer_rect.Height / 2,
                                    rc);
                            }
                        }
                        if (item.DrawLeftLoop)
                        {
                            // Copies run leftward to the map's left edge. With lx 200 and width
                            // 64, pro is 4, so three copies are drawn at -64, -128 and -192.
                            lx = bx + item.draw_x;
                            pro = lx / item.flash_pictuer_rect.Width;
                            pro ++;
                            for (int count = 1;count < pro; count++)
                            {
                                BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(item.flash_pictuer_name),
                                    -(item.flash_pictuer_rect.Width * count) + bx + item.draw_x - BDF.Game_Screen.Screen_X - item.flash_pictuer_rect.Width / 2,
                                    by + item.draw_y - BDF.Game_Screen.Screen_Y - item.flash_pictuer_rect.Height / 2, rc);
                            }

                        }
                        if (item.DrawRightLoop)
                        {
                            lx = bx + item.draw_x;
                            // Copies run rightward up to Game_Map.Width, counted from the anchor
                            // in whole rectangle widths.
                            pro = (BDF.Game_Map.Width - lx) / item.flash_pictuer_rect.Width;
                            pro ++;
                            for (int count = 1; count < pro; count++)
                            {
                                BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(item.flash_pictuer_name),
                                    item.flash_pictuer_rect.Width * count + bx + item.draw_x - BDF.Game_Screen.Screen_X - item.flash_pictuer_rect.Width / 2,
                                    by + item.draw_y - BDF.Game_Screen.Screen_Y - item.flash_pictuer_rect.Height / 2, rc);
                            }

                        }
                        // The tile at the anchor is drawn only here, so effects with a side loop
                        // show only the repeated copies. A top loop does not suppress it.
                        if (!item.DrawLeftLoop & !item.DrawRightLoop)
                        {
                            // Every blit centres the rectangle on its point and subtracts
                            // Screen_X/Screen_Y to turn map coordinates into screen coordinates.
                            BDF.Game_Screen.Screen.Blt((ITexture)BDF.Game_Cache.ReadCache(item.flash_pictuer_name, true), 
                                bx + item.draw_x - BDF.Game_Screen.Screen_X - item.flash_pictuer_rect.Width / 2,
                                by + item.draw_y - BDF.Game_Screen.Screen_Y - item.flash_pictuer_rect.Height / 2,
                                rc);
                        }
                    }
                }
                // Resets colour to opaque white so later drawing is not tinted by the last
                // effect's alpha.
                BDF.Game_Screen.Screen.SetColor(255);
            }


        }

        /// <summary>
        /// 演出の生存期限を超えたら削除
        /// </summary>
        private void FlashLifeLimit()
        {
            // Removal by index keeps count in place, so the next effect shifts into this slot and
            // the scan goes on without advancing earlier effects again.
            int count = 0;
            while (count < flash_list.Count)
            {
                var item = flash_list[count];
                // An effect whose LifeCount already meets its limit is removed without being aged.
                // One with limit 0 is dropped on its first pass after a single draw.
                if (item.LifeCount >= item.LifeLimitCount)
                {
                    flash_list.RemoveAt (count);
                    continue;
                }
                else
                {
                    // Only surviving effects are aged, so LifeCount never goes past
                    // LifeLimitCount.
                    item.LifeCount++;
                }
                count++;
            }

        }
    }
}
