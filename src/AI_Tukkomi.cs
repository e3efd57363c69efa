/*
 * Picks one frame of inputs for a computer-controlled battler. A state machine keeps its step in
 * TemplateActionPattern across calls, numbered 0 to 5. Each step compares MyBattler with
 * TargetBattler and may press direction keys, press KeyFlight while the flight gauge is above
 * LEVEL_SPEED * 12.5, and pick the next step. After the state machine, an attack section checks
 * its conditions in a fixed order and returns at the first one that sets Key4, Key2, Key1 or Key3,
 * so each call sets at most one of those four keys.
 */
namespace BDF2007
{
    class AI_Tukkomi : Game_AIBase
    {
        public AI_Tukkomi(Game_Battler gb)
            : base()
        {
            // Every later call reads position, vector and gauge from this battler, so it must be
            // set before ActionTemplate runs.
            this.MyBattler = gb;
        }
        /// <summary>
        /// Runs the movement step first and the attack checks after it, so the direction keys set
        /// by an attack check can override the ones set by the state machine.
        /// </summary>
        public override void ActionTemplate()
        {
            switch (this.TemplateActionPattern)
            {
                //ゲーム開始時
                case 0:
                    // Both distances must be under 128 to jump to pattern 5, and the break skips
                    // the rest of pattern 0 for this call.
                    if (GetABS_X() < 128 & GetABS_Y() < 128)// ターゲットが近い場合
                        { TemplateActionPattern = 5; break; }

                    //ターゲットがXで陣取ったら
                    if (TargetBattler.X < MyBattler.X) { if (MyBattler.VectorX > -(LEVEL_SPEED + 4)) { KeyFlight = true; } else { TemplateActionPattern = 1; } }
                    // Flight is pressed only while VectorX has not yet reached LEVEL_SPEED + 4
                    // toward the target; once it has, the machine moves to pattern 1. With
                    // LEVEL_SPEED 4 the limit is 8.
                    if (TargetBattler.X >= MyBattler.X) { if (MyBattler.VectorX < (LEVEL_SPEED + 4)) { KeyFlight = true; } else { TemplateActionPattern = 1; } }
                    //飛行ゲージが溜まったら
                    if (KeyFlight)
                        if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                        {
                            //左右のベクトルを強制加算
                            if (TargetBattler.X > MyBattler.X) { KeyRIGHT = true; } else { KeyLEFT = true; }
                            //垂直
                            if (isTargetHigh()) { KeyUP = true; TemplateActionPattern = 1; } else { KeyDOWN = true; TemplateActionPattern = 3; }
                            // The flight key is released once the boost keys are set. The gauge
                            // limit is LEVEL_SPEED * 12.5, so LEVEL_SPEED 4 needs a gauge above
                            // 50.
                            KeyFlight = false;
                        }
                    break;
                //paturn1 下方でターゲットの上空に横方向の反動
                //上ボタン押下
                case 1:
                    KeyUP = true;
                    // KeyFlight is set just above the check that reads it, so the gauge level is
                    // the only thing that gates the boost in this pattern.
                    KeyFlight = true;
                    //飛行ゲージが溜まったら
                    if (KeyFlight)
                        if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                        {
                            //左右のベクトルを強制加算
                            if (isTargetHigh()) { if (TargetBattler.X > MyBattler.X) { KeyLEFT = true; } else { KeyRIGHT = true; } }
                            else { if (TargetBattler.X < MyBattler.X) { KeyLEFT = true; } else { KeyRIGHT = true; } }
                            KeyFlight = false;
                            // The horizontal push is mirrored by isTargetHigh(): a high target to
                            // the right gives LEFT, and a low target to the right gives RIGHT.
                            TemplateActionPattern = 2;
                        }
                    break;

                //pattern2 上方でフォールでターゲットとの位置情報を得て下方で微調整
                case 2:
                    //ターゲットがY下にいたら下方を目指す
                    if (TargetBattler.Y < MyBattler.Y) { TemplateActionPattern = 1; }
                    //ふわふわしたらやめる
                    if (MyBattler.VectorX == 0 | GetABS_X() < 320) { TemplateActionPattern = 0; }

                    //ターゲットがX正位置にいたとき上方で反動の限界値付近になったら下方へ方向転換
                    if (TargetBattler.X > MyBattler.X)
                    {
                        if (MyBattler.VectorX >= 1)
                        {
                            // The limit grows with speed. At VectorX 2 the target's Y must exceed
                            // MyBattler.Y + 64 before the machine switches to pattern 3.
                            if (TargetBattler.Y > MyBattler.Y + (MyBattler.VectorX * 32))
                            {
                                KeyFlight = false;
                                TemplateActionPattern = 3;
                            }
                        }
                    }
                    else
                    {
                        //ターゲットがX負位置にいたとき上方で反動の限界値付近になったら下方へ方向転換
                        if (MyBattler.VectorX <= -1)
                        {
                            // VectorX is negative here, so the limit falls below MyBattler.Y. At
                            // VectorX -2 it is MyBattler.Y - 64.
                            if (TargetBattler.Y > MyBattler.Y + (MyBattler.VectorX * 32))
                            {
                                KeyFlight = false;
                                TemplateActionPattern = 3;
                            }
                        }
                    }
                    break;

                //パターン３ 下方でターゲットとの横位置を調整 目標の上方でエンド 目標の下方になったら戻る
                case 3:
                    KeyFlight = false;
                    //ターゲットの横位置と同化がある程度近まったら
                    if (GetABS_X() < 128)
                    {
                        TemplateActionPattern = 4;
                    }
                    //下方に持ってきてターゲットが下方に遷移したら元に戻る
                    if (TargetBattler.Y > MyBattler.Y + 64)
                    {
                    }
                    else
                    {
                        TemplateActionPattern = 1;
                    }

                    if (GetABS_X() > 320) { TemplateActionPattern = 0; }
                    break;

                //パターン４ターゲット落下時の緊急下方反動
                case 4:
                    //下方へ微調整 ターゲットXが大きい時はベクトルが+でないと下方に移動できない
                    if (TargetBattler.X < MyBattler.X) { if (MyBattler.VectorX > 0) { KeyDOWN = true; KeyFlight = true; } }
                    //下方へ微調整 ターゲットXが小さい時はベクトルが－でないと下方に移動できない
                    if (TargetBattler.X >= MyBattler.X) { if (MyBattler.VectorX < 0) { KeyDOWN = true; KeyFlight = true; } }

                    //飛行ゲージが溜まったら追加で微調整する
                    if (KeyFlight)
                        if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                        {
                            //左右のベクトルを強制加算
                            if (TargetBattler.X > MyBattler.X) { KeyRIGHT = true; } else { KeyLEFT = true; }
                            //接近していたら
                            if (GetABS_X() < 128) { KeyDOWN = true; } else { TemplateActionPattern = 3; }
                            // Pattern 3, if chosen just above, can still be replaced by 1 further
                            // down in this case.
                            KeyFlight = false;
                        }
                    //ターゲットが当たり判定の高さがゼロならターゲット値をゼロに、高さがあればその高さをターゲット値にして
                    //ターゲット位置が目標位置に到達したのなら、パターン1（上方反動追撃）に遷移
                    int 当た;
                    // The margin is 0 for a target without balloons and the target's touch-rect
                    // height otherwise. The margin moves the Y line that decides whether the
                    // machine goes back to pattern 1.
                    if (TargetBattler.GBalloon.BalloonCount == 0)
                    {
                        当た = 0;
                    }
                    else
                    {
                        当た = TargetBattler.chrTouchRect.Height;
                        
                    }
                        //下方に持ってきてターゲットが下方に遷移したら元に戻る
                        if (TargetBattler.Y > MyBattler.Y +当た )
                    {
                    }
                    else
                    {
                        // This runs after the gauge block, so it overrides any pattern 3 set
                        // there.
                        TemplateActionPattern = 1;
                    }
                    break;

                //パターン５ ターゲットの横位置を調整
                //目標の上方まで上昇して直線的に上昇中の比較的低い位置で目標になる
                case 5:
                    //ターゲットの横により近づく　
                    if (TargetBattler.X > MyBattler.X)
                    {
                        KeyLEFT = true;
                        // Both branches set KeyFlight, so only the gauge check decides whether the
                        // boost below fires.
                        KeyFlight = true;
                    }
                    else
                    {
                        KeyRIGHT = true;
                        KeyFlight = true;
                    }
                    //飛行ゲージが溜まったら追加で微調整する
                    if (KeyFlight)
                    {
                        if (MyBattler.flightGageCount > LEVEL_SPEED * 12.5)
                        {
                            //左右のベクトルを強制加算
                            if (TargetBattler.X > MyBattler.X) { KeyLEFT = true; } else { KeyRIGHT = true; }
                            KeyUP = true;

                            // After boosting upward, the machine goes back to pattern 0, which
                            // re-checks distance and may return here at once.
                            TemplateActionPattern = 0;
                            KeyFlight = false;
                        }
                    }
                    break;

                // An unknown pattern value skips movement, but the attack section below still
                // runs.
                default:
                    break;
            }

            /////////////////////////////////////////////////////////////////////////////////////////////////////////
            //ここから通常攻撃
            //////////////////////////////////////////////////////
            //風船判定フラグを初期化
            bool 風船判定フラグ = false;

            //風船のない敵バトラーがいたらKey4を押す
            foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
            {
                // Only living battlers on another TeamID count.
                if (gb == null) { continue; }
                if (gb.Status_Dead) { continue; }
                if (gb.USER.TeamID == MyBattler.USER.TeamID) { continue; }
                if (gb.GBalloon.BalloonCount != 0) { continue; }
                // The first such enemy with zero balloons ends the call with Key4, skipping the
                // breath, Key1 and recoil checks.
                Key4 = true;
                return;
            }
            Game_Battler GB;
            //直線にいたらブレスする
            if (!isTargetHigh() & GetABS_Y() < 256 & GetABS_X() < 256)
            {
                // Key2 needs a target that is not high, within 256 on both axes, and neither
                // Status_Dead nor Status_DeadFlight.
                if (!TargetBattler.Status_Dead & !TargetBattler.Status_DeadFlight)
                { Key2 = true; return; }
            }

            //上に目標がいてバトラーからみて上方の直線にいたら反動を得てKey1ボタンを押す
            if (GetABS_Y() < 128 & GetABS_X() < 1000)
            {
                // Without a roll above 150 the Key1 attempt is skipped this call, even when the
                // range check passes.
                if (GetRandomize160() > 150)
                {
                    // The gauge is written directly as 128 instead of waiting for it to fill.
                    MyBattler.flightGageCount = 128;
                    // Both direction keys are set explicitly, replacing whatever the state machine
                    // pressed this call.
                    if (TargetBattler.X > MyBattler.X) { KeyRIGHT = true; KeyLEFT = false; } else { KeyRIGHT = false; KeyLEFT = true; }
                    Key1 = true;
                    return;
                }
            }
            /////////////////////////////////////////////////////////////////////////////////////////////////////////
            //ここから反動の飛行感知
            ////////////////////////////////////

            foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
            {
                // Dead battlers and teammates are skipped. Only enemies with a smaller Y than
                // MyBattler are tested.
                GB = gb;
                if (GB == null) { continue; }
                if (GB.Status_Dead) { continue; }
                if (GB.USER.TeamID == MyBattler.USER.TeamID) { continue; }
                //相手が近くで上にいたら
                if (GB.Y < MyBattler.Y)
                {
                    if (GB.X < MyBattler.X)
                    {
                        // Windows step by 64 while i stays below MyBattler.Y. With MyBattler at
                        // (500, 300) and i = 64, the enemy's touch-rect corner must lie strictly
                        // inside X 436..820 and Y 236..492. If MyBattler.Y is 64 or less, no
                        // window is tested.
                        for (int i = 64; i < MyBattler.Y; i += 64)
                        {
                            if (GB.X + GB.chrTouchRect.Left > MyBattler.X - i
                                & GB.X + GB.chrTouchRect.Left < MyBattler.X + (i + 256))
                                if (GB.Y + GB.chrTouchRect.Top > MyBattler.Y - i
                                    & GB.Y + GB.chrTouchRect.Top < MyBattler.Y - i + 256)
                                { 風船判定フラグ = true; break; }
                        }
                    }
                    else
                    {
                        // This side starts at i = 0, and its X window starts at MyBattler.X + i
                        // instead of MyBattler.X - i. With i = 0 the window is X 500..756 and Y
                        // 300..556 for the same position.
                        for (int i = 0; i < MyBattler.Y; i += 64)
                        {
                            if (GB.X + GB.chrTouchRect.Left > MyBattler.X + i
                                & GB.X + GB.chrTouchRect.Left < MyBattler.X + (i + 256))
                                if (GB.Y + GB.chrTouchRect.Top > MyBattler.Y - i
                                    & GB.Y + GB.chrTouchRect.Top < MyBattler.Y - i + 256)
                                { 風船判定フラグ = true; break; }
                        }
                    }
                }
                // The flag is never reset between battlers, but the code returns as soon as it is
                // set.
                if (風船判定フラグ)
                {
                    //反動の修正を付加
                    if (TargetBattler.X > MyBattler.X) { KeyRIGHT = true; } else { KeyLEFT = true; }
                    // The push direction follows TargetBattler, not the enemy GB that set the
                    // flag.
                    Key3 = true;
                    return;
                }
            }






        }
    }
}
