
/*
 * Defines one fighter type. The constructor sets its stats, sprite-sheet paths, AI, balloon and
 * lock-on helpers and the gauge cost of each special. canSpecial spends the gauge before a special
 * starts. Specail is then called again and again with the same number, and each call advances that
 * special's GAnim counter through sprite frames, hit boxes, sounds, flashes and spawned map
 * objects, until it clears Status_UseSpecail and resets the counter. The two SpecailDamage
 * overloads apply a special's hit to a struck battler through that battler's GetDamage, and a true
 * result there leads to SetDeathFlight with a kill message. The Graphic_ methods choose
 * sprite-sheet rectangles for plain states, and most skip their work once isGraphicChange is
 * already set.
 */
namespace BDF2007{
    class Battler_Riozu : Game_Battler, Interface_Battler , Interface_Graphic_Pattern{
        /// <summary>
        /// Chosen only on step 0 of special 2 and kept across later calls. 0 means an in-place
        /// beam, 1 spawns map object 122, and 2 spawns object 123 on a shorter timeline.
        /// </summary>
        int special_type = 0;

        public Battler_Riozu(int number){
            // Clears the entry for GAnim slot 0, the slot Graphic_Stand uses for its idle loop.
            GAnim.bInitialize[0] = false;
            //特殊ステータス
            this.Battler_Number = number;
            this.MonzetuUpValue = 4;
            this.MoveSpeed = 2;
            this.Toughness = 9;

            this.MAX_MoveSpeed = 5;
            this.flight_power = 3;
            this.flight_chargeSpeed = 3;
            this.create_BalloonSpeed = 3;
            this.MAX_BalloonCount = 4;
            // Rects are left, top, right, bottom on the sheet: one 32x64 cell at the sheet's
            // top-left corner.
            this.chrBaseRect = new Rect(0, 0, 32, 64);
            // The touch box starts one pixel below the sprite's top edge.
            this.chrTouchRect = new Rect(0, 1, 32, 63);
            this.pictuer_name = "./dat/chr/riozu.png";
            this.class_version = 1;
            this.class_name = "リオーズ";
            this.cutin_pictuer_name = "./dat/chr/riozu_cutin.png";
            this.crisis_pictuer_name = "./dat/chr/riozu_crisis.png";

            AI = new AI_Riozu(this);
            // The balloon holder is sized from MAX_BalloonCount, so it must be set on the line
            // above before this runs.
            GBalloon = new Game_Balloon(this.MAX_BalloonCount,this);
            GRockon = new Game_Rockon(this);

            //特殊行動考課
            BATTLER_COST = 340;
            // Indexes 1 to 4 match Specail cases 1 to 4. canSpecial compares MonzetuGage against
            // these values.
            SPECIAL_COST[1] = 100;
            SPECIAL_COST[2] = 100;
            SPECIAL_COST[3] = 50;
            SPECIAL_COST[4] = 200;
        }
        
        /// <summary>
        /// Spends the cost only when the gauge covers it. With gauge 150 and special 2 (cost 100),
        /// it passes 100 to MonzetuGageLevelDown and returns true. With gauge 40 and special 3
        /// (cost 50), it returns false and spends nothing.
        /// </summary>
        public override bool canSpecial(int special_number){
            if (this.MonzetuGage >= SPECIAL_COST[special_number]) {
                this.MonzetuGageLevelDown(SPECIAL_COST[special_number]);
                // Only costs strictly above 100 trigger the cut-in, so among the costs set here
                // only special 4 (200) shows it.
                if(SPECIAL_COST[special_number] > 100)BDF.Game_Screen.CutinStart(Game_Screen.CUTIN_TYPE.SPECIAL,PLAYER_ID);
                return true;
            } else {
                return false;
            }
        }
    
        /// <summary>
        /// Returns true only for a non-boss battler that had zero balloons when hit. A hit that
        /// pops the last balloon still returns false, and the next hit returns true. Callers in
        /// SpecailDamage use that result to call SetDeathFlight. In boss mode the result is always
        /// false, and defeat comes from the direct SetDeathFlight call below instead.
        /// </summary>
        public override bool GetDamage(Game_Battler AttackBattler, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
        {
            bool is_DeathFlight = false;
            if (this.bBossFlag)
            {
                // The boss's balloon count is reset to 4 on every hit, so the balloon path never
                // decides a boss's defeat.
                this.GBalloon.BalloonCount = 4;
                // Boss damage from a battler is scaled up by 1.25 and truncated: 20 adds 25, 4
                // adds 5, 3 adds 3 (3.75 cut down).
                this.BOSS_TotalDamage += (int)(DamageValue * 1.25);
                this.USER.BossTotalDamage += (int)(DamageValue * 1.25);
                // Integer division halves the value: 5 gives 2.
                this.Damage_Value = DamageValue / 2;
                this.InvincibleCount = 20;
                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);
                this.Status_Invisible = false;
                // Strictly greater, so a total exactly equal to BOSS_MAXHP does not end the fight
                // yet.
                if (this.BOSS_TotalDamage > this.BOSS_MAXHP)
                {
                    this.SetDeathFlight("", AttackBattler);
                    // Requests a screenshot only when the finishing attacker is the local player's
                    // battler.
                    if (AttackBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID) { BDF.Game_Screen.bScreenShot = true; }
                }
            }
            else
            {
                // Checked before any balloon is popped, so the death result reflects the count at
                // the moment of the hit.
                if (this.GBalloon.BalloonCount == 0){ is_DeathFlight = true; }
                // A balloon is popped only when the SPECIAL_CRASH_BALLOON flag is set and one
                // remains. The attacker's user gets credit for the pop.
                if (this.GBalloon.BalloonCount > 0 & this.SPECIAL_CRASH_BALLOON)
                {
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                    this.Status_Bomb = true;
                    this.GBalloon.CrashBalloon();
                    AttackBattler.USER.CrashBalloonCount++;
                }
                // Runs for every non-boss hit, whether or not a balloon was popped.
                this.SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
            }
            return is_DeathFlight;
        }
    
        /// <summary>
        /// Same flow as the battler overload, with four differences. Damage is divided by 1.25
        /// instead of multiplied, invincibility is 50 instead of 20, credit goes to the object's
        /// OwnerBattler, and a finishing hit returns before the boss hit sound, flash and
        /// visibility reset.
        /// </summary>
        public override bool GetDamage(Game_Object gameObject, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY)
        {
            bool is_DeathFlight = false;
            if (this.bBossFlag)
            {
                this.GBalloon.BalloonCount = 4;
                // Truncated division: 20 adds 16, and 7 adds 5 (5.6 cut down).
                this.BOSS_TotalDamage += (int)(DamageValue / 1.25);
                this.USER.BossTotalDamage += (int)(DamageValue / 1.25);
                this.Damage_Value = DamageValue / 2;
                this.InvincibleCount = 50;
                if (this.BOSS_TotalDamage > this.BOSS_MAXHP)
                {
                    this.SetDeathFlight("", gameObject.OwnerBattler);
                    if (gameObject.OwnerBattler.PLAYER_ID == BDF.Game_Battlers.MY_ID) { BDF.Game_Screen.bScreenShot = true; }
                    // is_DeathFlight is still false here, so the boss path returns false just as
                    // the other overload does.
                    return is_DeathFlight;
                }
                BDF.Game_Sound.PlaySE(Game_Sound.SE.BOSSHIT);
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(39, this);
                this.Status_Invisible = false;
            }
            else
            {
                if (this.GBalloon.BalloonCount == 0) { is_DeathFlight = true; }
                if (this.GBalloon.BalloonCount > 0 & this.SPECIAL_CRASH_BALLOON)
                {
                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                    this.Status_Bomb = true;
                    this.GBalloon.CrashBalloon();
                    gameObject.OwnerBattler.USER.CrashBalloonCount++;
                }
                this.SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
            }

            return is_DeathFlight;
        }

        /// <summary>
        /// Called with the battler a special hit. In each handled case nothing happens while the
        /// target's InvincibleCount is nonzero. Case 1 does nothing at all.
        /// </summary>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number){
            // Stays 0 unless special 4 sets it to 1. It is passed as the PiyoriValue argument of
            // GetDamage.
            int  temp_int = 0;
            switch (specail_number){
                //セルフガードまたは再利用させたらここの処理忘れっぽいので注意。
                case 1:
                    break;

                //オプチィック・ブラスト
                case 2:
                    if (crash_gb.InvincibleCount == 0){
                        // Uses this battler's own special-2 counter, so the flash and sound fire
                        // on steps 0, 3, 6 and so on, not on every hit.
                        if (GAnim.Counter[9] % 3 == 0){
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1,crash_gb);
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.CRASH_BALLOON);
                        }
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(2,crash_gb);
                        // Each hit deals 20 damage, 1 PiyoriValue and 2 InvicibleValue, with no
                        // knockback force.
                        if (crash_gb.GetDamage(this, 20, 1, 2, crash_gb.X, crash_gb.Y, 0, 0))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のオプチィック・ブラストで撃破", this);
                        }
                        // Only when this battler is a boss does the beam pop target balloons, and
                        // only on every third step.
                        if (GAnim.Counter[9] % 3 == 0){
                            if (bBossFlag){
                                if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                            }
                        }
                        MonzetuComboCountUp(false); //コンボ延長
                    }
                    break;

                //トラトラトラ
                case 3:
                    if (crash_gb.InvincibleCount == 0){
                        // 120 damage and 10 PiyoriValue. The vertical force is the target's
                        // current VectorY minus 20.
                        if (crash_gb.GetDamage(this, 120, 10, 2, crash_gb.X, crash_gb.Y, 0, crash_gb.VectorY - 20))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + "トラトラトラで戦死", this);
                        }
                        // A boss attacker pops one target balloon per hit, in addition to the
                        // damage.
                        if (bBossFlag){
                            if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                        }

                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(2,crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.CRASH_BALLOON);

                        // Once the combo count reaches 30, hits only extend the combo and no
                        // longer raise it.
                        if (MonzetuComboCount < 30){
                            MonzetuComboCountUp(); //コンボ
                        }else{
                            MonzetuComboCountUp(false);//コンボ延長
                        }
                        // The second argument is the shake strength, 4 here against 6 for the
                        // explosions in Specail.
                        BDF.Game_Screen.SetScreenShake(crash_gb,4);
                    }
                    break;

                //エクストリームブラスト 
                case 4:
                    if (crash_gb.InvincibleCount == 0){
                        if (crash_gb.Status_PIYORI == false)
                        {
                            // Reads the special-4 counter, Counter[11]. Step 96 sends PiyoriValue
                            // 1 and step 97 sends 0, so stun builds only on every other hit.
                            if (GAnim.Counter[11] % 2 == 0)
                            {
                                temp_int = 1;
                            }
                            // The flash and sound fire every fourth step of the special, not on
                            // every hit.
                            if (GAnim.Counter[11] % 4 == 0)
                            {
                                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(1,crash_gb);
                                BDF.Game_Sound.PlaySE(Game_Sound.SE.CRASH_BALLOON);
                            }

                            // Only 4 damage per hit. Special 4's hit box stays up for more than a
                            // hundred steps, so the total comes from many small hits.
                            if (crash_gb.GetDamage(this, 4, temp_int, 2, crash_gb.X, crash_gb.Y, 0, 0))
                            {
                                crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のエクストリームブラストで戦死", this);
                            }
                            if (bBossFlag)
                            {
                                if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                            }
                        }
                        MonzetuComboCountUp(false); //コンボ延長
                    }
                    break;

                //無茶しやがって・・・
                case 99:
                    // Follows case 3 step by step, but with 60 damage and 7 PiyoriValue.
                    if (crash_gb.InvincibleCount == 0)
                    {
                        if (crash_gb.GetDamage(this, 60, 7, 2, crash_gb.X, crash_gb.Y, 0, crash_gb.VectorY - 20))
                        {
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + "の「無茶しやがって・・・」の犠牲になった", this);
                        }
                        if (bBossFlag)
                        {
                            if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                        }
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(2,crash_gb);
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.CRASH_BALLOON);

                        if (MonzetuComboCount < 30)
                        {
                            MonzetuComboCountUp(); //コンボ
                        }
                        else
                        {
                            MonzetuComboCountUp(false);//コンボ延長
                        }
                        BDF.Game_Screen.SetScreenShake(crash_gb,4);
                    }
                    break;
            }
        }

        /// <summary>
        /// Used when a map object spawned by special 2 does the hitting. Only case 2 is handled, so
        /// other special numbers do nothing here.
        /// </summary>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number,Game_Object gameObject)
        {
            switch (specail_number){
                //オプチィック・バースト
                case 2:
                    // The object's owner is skipped, so the object spawned with this battler as
                    // owner never damages this battler.
                    if (crash_gb.InvincibleCount == 0 & crash_gb != gameObject.OwnerBattler){
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(2,crash_gb);
                        // Each contact deals 50 damage with InvicibleValue 10. There is no
                        // every-third-step gate as in the beam case.
                        if (crash_gb.GetDamage(this, 50, 1, 10, crash_gb.X, crash_gb.Y, 0, 0)){
                            crash_gb.SetDeathFlight(crash_gb.PLAYER_NAME + " が " + this.PLAYER_NAME + " のオプチィック・バーストで撃破", this);
                        }                        
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.CRASH_BALLOON);
                        if (bBossFlag){
                            if (crash_gb.GBalloon.BalloonCount > 0) crash_gb.GBalloon.CrashBalloon();
                        }
                        MonzetuComboCountUp(false); //コンボ延長
                    }
                    break;
            }
        }

        /// <summary>
        /// Advances one step of a running special per call. Each case snapshots its GAnim counter
        /// into temp_int, picks frames and hit boxes by range, increments the counter, and ends by
        /// clearing Status_UseSpecail and zeroing the counter. A number with no case does nothing.
        /// </summary>
        public override void Specail(int number)
        {
            //特殊攻撃だけIF文でやる。範囲外エラーがうざいので。
            int temp_int;
            switch (number){
                //めったやたら・・・
                case 1:
                    // Special 1 owns GAnim slot 8.
                    GAnim.Initialize(8);
                    isGraphicChange = true;
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    chrAttackRect = new Rect(0, 0, 0, 0);
                    temp_int = GAnim.Counter[8];
                    if (temp_int >= 0 & temp_int < 20) chrBaseRect = new Rect(64, 256, 96, 320);
                    if (temp_int >= 20 & temp_int < 35) chrBaseRect = new Rect(96, 256, 128, 320);
                    if (temp_int >= 35 & temp_int < 70) chrBaseRect = new Rect(128, 256, 160, 320);
                    // From step 120 up to 149 no range matches, so the frame set at step 70 stays
                    // on screen.
                    if (temp_int >= 70 & temp_int < 120) chrBaseRect = new Rect(160, 256, 192, 320);

                    if (temp_int == 5) BDF.Game_Sound.PlaySE(Game_Sound.SE.APPEAR_MONSTER);
                    if (temp_int == 70) BDF.Game_Sound.PlaySE(Game_Sound.SE.ENERGY_UP);

                    // The flash at offset (0, -32) fires on the same step as the ENERGY_UP sound.
                    if (temp_int == 70) BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(6, 0, -32, this);

                    // At step 150 the bonus values are applied and the special ends. The increment
                    // below still runs afterwards, so the counter is left at 1.
                    if (GAnim.Counter[8] >= 150){
                        Status_Bonus = true;
                        Bonusflight_power = 2;
                        Bonusflight_chargeSpeed = 3;
                        BonusMAX_MoveSpeed = 1;
                        Bonuscreate_BalloonSpeed = 2;
                        BonusMonzetuUpValue = 0;
                        Status_UseSpecail = false;
                        GAnim.Counter[8] = 0;
                    }
                    GAnim.Counter[8] += 1; 
                    break;

                //オプチィック・ブラスト/オプチィック・バースト
                case 2:
                    // Special 2 owns GAnim slot 9. SpecailDamage reads the same counter to pace
                    // the beam's flash and sound.
                    GAnim.Initialize(9);
                    isGraphicChange = true;
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    temp_int = GAnim.Counter[9];

                    // The variant is chosen from flightGageCount on step 0 only. 32 or less gives
                    // 0, 33 to 95 gives 1, and 96 or more gives 2.
                    if (temp_int == 0)
                    {
                        chrAttackRect = new Rect(0, 0, 0, 0);
                        special_type = 0;
                        if (flightGageCount > 32 & flightGageCount < 96)
                        {
                            special_type = 1;
                        }
                        if (flightGageCount >= 96)
                        {
                            special_type = 2;
                        }
                    }

                    if (special_type == 2)
                    {
                        // Each direction value shifts the row down 64 pixels: direction 0 uses
                        // rows 256 to 320, direction 1 uses rows 320 to 384.
                        if (temp_int >= 0 & temp_int < 5) chrBaseRect = new Rect(192, 256 + (this.direction * 64), 224, 320 + (this.direction * 64));
                        if (temp_int >= 5 & temp_int < 8) chrBaseRect = new Rect(224, 256 + (this.direction * 64), 256, 320 + (this.direction * 64));
                        if (temp_int >= 8) chrBaseRect = new Rect(192, 256 + (this.direction * 64), 224, 320 + (this.direction * 64));

                        if (temp_int == 5)
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_LASER);
                            if (this.direction == 0)
                            {
                                // The spawn x is 50 pixels left of X2 for direction 0 and exactly
                                // X2 otherwise. Y is 44 above Y2 in both cases.
                                BDF.Game_Map.map_objcts.Add(new Game_Object(X2-50, Y2-44, 123, this));//右ベクトルへ攻撃
                            }
                            else
                            {
                                BDF.Game_Map.map_objcts.Add(new Game_Object(X2, Y2-44, 123, this)); //左ベクトルへ攻撃    
                            }
                        }

                        GAnim.Counter[9] += 1;
                        // The counter passes 16 after 17 calls, and variant 2 then ends with the
                        // counter at 0.
                        if (GAnim.Counter[9] > 16)
                        {
                            Status_UseSpecail = false;
                            GAnim.Counter[9] = 0;
                        }
                    }

                    if (special_type <= 1)
                    {
                        // Variants 0 and 1 step through eleven frames, two steps each, from x 128
                        // to 448 on the direction's row.
                        if (temp_int >= 0  & temp_int < 2)  chrBaseRect = new Rect(128, 128 + (this.direction * 64), 160, 192 + (this.direction * 64));
                        if (temp_int >= 2  & temp_int < 4)  chrBaseRect = new Rect(160, 128 + (this.direction * 64), 192, 192 + (this.direction * 64));
                        if (temp_int >= 4  & temp_int < 6)  chrBaseRect = new Rect(192, 128 + (this.direction * 64), 224, 192 + (this.direction * 64));
                        if (temp_int >= 6  & temp_int < 8)  chrBaseRect = new Rect(224, 128 + (this.direction * 64), 256, 192 + (this.direction * 64));
                        if (temp_int >= 8  & temp_int < 10) chrBaseRect = new Rect(256, 128 + (this.direction * 64), 288, 192 + (this.direction * 64));
                        if (temp_int >= 10 & temp_int < 12) chrBaseRect = new Rect(288, 128 + (this.direction * 64), 320, 192 + (this.direction * 64));
                        if (temp_int >= 12 & temp_int < 14) chrBaseRect = new Rect(320, 128 + (this.direction * 64), 352, 192 + (this.direction * 64));
                        if (temp_int >= 14 & temp_int < 16) chrBaseRect = new Rect(352, 128 + (this.direction * 64), 384, 192 + (this.direction * 64));
                        if (temp_int >= 16 & temp_int < 18) chrBaseRect = new Rect(384, 128 + (this.direction * 64), 416, 192 + (this.direction * 64));
                        if (temp_int >= 18 & temp_int < 20) chrBaseRect = new Rect(416, 128 + (this.direction * 64), 448, 192 + (this.direction * 64));
                        if (temp_int >= 20 & temp_int < 22) chrBaseRect = new Rect(448, 128 + (this.direction * 64), 480, 192 + (this.direction * 64));
                        // Steps 22 to 31 alternate two frames every two steps: temp_int % 4 of 0
                        // or 1 picks x 480, and 2 or 3 picks x 512.
                        if (temp_int >= 22 & temp_int < 32)
                        {
                            if (temp_int % 4 < 2)
                            {
                                chrBaseRect = new Rect(480, 128 + (this.direction * 64), 512, 192 + (this.direction * 64));
                            }
                            else
                            {
                                chrBaseRect = new Rect(512, 128 + (this.direction * 64), 544, 192 + (this.direction * 64));
                            }
                        }

                        if (temp_int == 22)
                        {
                            BDF.Game_Sound.PlaySE(Game_Sound.SE.ATK_LASER);
                        }

                        if (special_type == 0)
                        {
                            // The beam's hit box is rebuilt on every step from 23 on, so it
                            // follows the battler. For direction 0 it spans x from -X to 0, and
                            // otherwise from 32 to the map width, always 16 pixels tall.
                            if (temp_int > 22)
                            {
                                if (this.direction == 0)
                                {//右ベクトルへ攻撃
                                    chrAttackRect = new Rect(-X, 0, 0, 16);
                                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(18, 0, -10, this);
                                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(20, -32, -10, this);
                                }
                                else
                                {//左ベクトルへ攻撃    
                                    chrAttackRect = new Rect(32, 0, BDF.Game_Map.Width, 16);
                                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(19, 16, -10, this);
                                    BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(21, 32, -10, this);
                                }
                            }
                            else
                            {
                                // Before step 23 the hit box is emptied so the charging frames
                                // deal no damage.
                                chrAttackRect = new Rect(0, 0, 0, 0);
                            }
                        }

                        if (special_type == 1)
                        {
                            // Variant 1 spawns object 122 once, on step 22. Its hits then go
                            // through the object overload of SpecailDamage.
                            if (temp_int == 22)
                            {
                                if (this.direction == 0)
                                {
                                    BDF.Game_Map.map_objcts.Add(new Game_Object(X2-200, Y2-44, 122, this));//右ベクトルへ攻撃
                                }
                                else
                                {
                                    BDF.Game_Map.map_objcts.Add(new Game_Object(X2, Y2-44, 122, this)); //左ベクトルへ攻撃    
                                }
                            }
                        }
                        GAnim.Counter[9] += 1;
                        // Variants 0 and 1 end after 33 calls, leaving the counter at 0.
                        if (GAnim.Counter[9] > 32)
                        {
                            Status_UseSpecail = false;
                            GAnim.Counter[9] = 0;
                        }
                    }
                    break;

                //ディスト・ペッカー
                case 3:
                    // Special 3 owns GAnim slot 10.
                    GAnim.Initialize(10);
                    isGraphicChange = true;
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    temp_int = GAnim.Counter[10];
                    if (temp_int >= 0 & temp_int < 10) chrBaseRect = new Rect(128, 64, 160, 128);
                    if (temp_int >= 10 & temp_int < 20) chrBaseRect = new Rect(160, 64, 192, 128);
                    if (temp_int >= 20 & temp_int < 25) chrBaseRect = new Rect(192, 64, 224, 128);
                    if (temp_int >= 25 & temp_int < 60) chrBaseRect = new Rect(224, 64, 256, 128);
                    if (temp_int >= 60 & temp_int < 80) chrBaseRect = new Rect(256, 64, 288, 128);
                    if (temp_int >= 80 & temp_int < 120) chrBaseRect = new Rect(288, 64, 320, 128);

                    if (GAnim.Counter[10] == 50) BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION_CHARGE);

                    if (GAnim.Counter[10] == 80)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION2);
                        BDF.Game_Screen.SetScreenShake(6);
                    }

                    // The explosion hit box is live for step 80 only. It spans 135 pixels either
                    // side horizontally and, vertically, from -Y down to 64.
                    if (GAnim.Counter[10] == 80)
                    {
                        chrAttackRect = new Rect(-135, -Y, 135, 64);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(11, 0, -96, this);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(12, 0, -490, this);
                    }
                    else
                    {
                        // Every other step empties the hit box, so an earlier step's box never
                        // lingers.
                        chrAttackRect = new Rect(0, 0, 0, 0);
                    }

                    // Checked before the increment, so the special ends when step 121 is reached
                    // and the counter is left at 1. From step 120 on no frame range matches, so
                    // the last frame stays.
                    if (GAnim.Counter[10] > 120)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[10] = 0;
                    }
                    GAnim.Counter[10] += 1;
                    break;

                //インフェルノ
                case 4:
                    // Special 4 owns GAnim slot 11. SpecailDamage case 4 reads the same counter to
                    // pace its stun and flash.
                    GAnim.Initialize(11);
                    isGraphicChange = true;
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    temp_int = GAnim.Counter[11];
                    if (temp_int >= 0 & temp_int < 5) chrBaseRect = new Rect(128, 128 + (this.direction * 64), 160, 192 + (this.direction * 64));
                    if (temp_int >= 5 & temp_int < 10) chrBaseRect = new Rect(160, 128 + (this.direction * 64), 192, 192 + (this.direction * 64));
                    if (temp_int >= 10 & temp_int < 15) chrBaseRect = new Rect(192, 128 + (this.direction * 64), 224, 192 + (this.direction * 64));
                    if (temp_int >= 15 & temp_int < 20) chrBaseRect = new Rect(224, 128 + (this.direction * 64), 256, 192 + (this.direction * 64));
                    if (temp_int >= 20 & temp_int < 50) chrBaseRect = new Rect(256, 128 + (this.direction * 64), 288, 192 + (this.direction * 64));
                    if (temp_int >= 50 & temp_int < 80) chrBaseRect = new Rect(544, 128 + (this.direction * 64), 576, 192 + (this.direction * 64));
                    if (temp_int >= 80 & temp_int < 85) chrBaseRect = new Rect(576, 128 + (this.direction * 64), 608, 192 + (this.direction * 64));
                    if (temp_int >= 85 & temp_int < 90) chrBaseRect = new Rect(608, 128 + (this.direction * 64), 640, 192 + (this.direction * 64));
                    if (temp_int >= 90 & temp_int < 95) chrBaseRect = new Rect(640, 128 + (this.direction * 64), 672, 192 + (this.direction * 64));
                    // From step 95 the frame flips on every call by parity: even steps use x 672
                    // and odd steps use x 704.
                    if (temp_int >= 95 & temp_int < 200) {
                        if (temp_int % 2 == 0) { 
                            chrBaseRect = new Rect(672, 128 + (this.direction * 64), 704, 192 + (this.direction * 64)); 
                        }else{
                            chrBaseRect = new Rect(704, 128 + (this.direction * 64), 736, 192 + (this.direction * 64));
                        }
                    }

                    if (GAnim.Counter[11] == 95)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.MEGAOP);
                    }

                    // The hit box is live from step 96 through step 201. It is 480 pixels tall
                    // (-240 to 240) and reaches sideways as the special 2 beam does.
                    if (GAnim.Counter[11] > 95)
                    {
                        if (this.direction == 0)
                        {//右ベクトルへ攻撃
                            chrAttackRect = new Rect(-X, -240, 0, 240);
                            if (temp_int % 3 == 0) BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(7, -16, 0, this);
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(9, -32, 0, this);
                        }
                        else
                        {//左ベクトルへ攻撃    
                            chrAttackRect = new Rect(32, -240, BDF.Game_Map.Width, 240);

                            if (temp_int % 3 == 0) BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(8, 16, 0, this);
                            BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(10, 32, 0, this);
                        }
                    }
                    else
                    {
                        chrAttackRect = new Rect(0, 0, 0, 0);
                    }

                    if (GAnim.Counter[11] > 200)
                    {
                        // This call has just set a live hit box above, so it is emptied again
                        // before the special ends.
                        chrAttackRect = new Rect(0, 0, 0, 0);
                        // Sets MonzetuComboTimeout to 300 as special 4 ends.
                        this.MonzetuComboTimeout = 300;
                        Status_UseSpecail = false;
                        GAnim.Counter[11] = 0;
                    }
                    GAnim.Counter[11] += 1; 
                    break;

                //無茶しやがって・・・
                case 99:
                    // Shares slot 11 with special 4. Both read and reset the same counter, and
                    // SpecailDamage case 4 paces itself from it too.
                    GAnim.Initialize(11);
                    isGraphicChange = true;
                    chrTouchRect = new Rect(0, 1, 32, 64);
                    temp_int = GAnim.Counter[11];

                    if (temp_int >= 0 & temp_int < 20) chrBaseRect = new Rect(224, 64, 256, 128);
                    if (temp_int >= 20 & temp_int < 80) chrBaseRect = new Rect(256, 64, 288, 128);

                    if (GAnim.Counter[11] == 50) BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION_CHARGE);

                    if (GAnim.Counter[11] == 80)
                    {
                        BDF.Game_Sound.PlaySE(Game_Sound.SE.EXPLOSION2);
                        BDF.Game_Screen.SetScreenShake(6);
                    }

                    // The explosion hit box appears on five single steps: 20, 35, 50, 65 and 75.
                    // The explosion sound and shake come later, at step 80.
                    if (GAnim.Counter[11] == 20 || GAnim.Counter[11] == 35 || GAnim.Counter[11] == 50 || GAnim.Counter[11] == 65 || GAnim.Counter[11] == 75)
                    {
                        chrAttackRect = new Rect(-135, -Y, 135, 64);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(11, 0, -96, this);
                        BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(12, 0, -490, this);
                    }
                    else
                    {
                        chrAttackRect = new Rect(0, 0, 0, 0);
                    }

                    // Ends when step 81 is reached, with the counter left at 1 after the
                    // increment. Step 80 matches no frame range, so the frame from steps 20 to 79
                    // stays.
                    if (GAnim.Counter[11] > 80)
                    {
                        Status_UseSpecail = false;
                        GAnim.Counter[11] = 0;
                    }
                    GAnim.Counter[11] += 1;
                    break;
            }
        }

        //===================================

        //【ぴより】
        public override void Graphic_PIYORI()
        {
            // No isGraphicChange check here. This method replaces whatever frame another state has
            // already set.
            GAnim.Initialize(7);
            isGraphicChange = true;
            chrTouchRect = new Rect(0, 1, 32, 64);

            // The frame toggles every 256 timer units: Time 0 to 255 picks x 64, and 256 to 511
            // picks x 96.
            if ((BDF.Game_System.GameTimer.Time / 256) % 2 == 0)
            {
                chrBaseRect = new Rect(64, 192, 96, 256);
            }
            else
            {
                chrBaseRect = new Rect(96, 192, 128, 256);
            }
        }

        //【死亡】
        public override void Graphic_DeathFlight()
        {
            // Only the first graphic method called while isGraphicChange is false sets the frame.
            // Later ones leave it alone until the flag is cleared.
            if (!isGraphicChange)
            {
                GAnim.Initialize(6);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);

                // The frame alternates every 64 timer units between rows 64 and 128 of column 64.
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    chrBaseRect = new Rect(64, 64, 96, 128);
                }
                else
                {
                    chrBaseRect = new Rect(64, 128, 96, 192);
                }
            }
        }

        //【被弾】
        public override void Graphic_Damage()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(1);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                // Same cell as Graphic_BalloonCrash. The two differ only in the GAnim slot they
                // pass, 1 here and 2 there.
                chrBaseRect = new Rect(64, 64 + (direction * 64), 96, 128 + (direction * 64));
            }
        }

        //【風船調達】
        public override void Graphic_CreateBalloon()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(3);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);

                // The frame alternates every 64 timer units between rows 64 and 128 of column 96.
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    chrBaseRect = new Rect(96, 64, 128, 128);
                }
                else
                {
                    chrBaseRect = new Rect(96, 128, 128, 192);
                }
            }
        }

        //【風船爆破】
        public override void Graphic_BalloonCrash()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(2);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);
                chrBaseRect = new Rect(64, 64 + (direction * 64), 96, 128 + (direction * 64));
            }
        }

        //【待機】
        public override void Graphic_Stand()
        {
            // Idle animation on GAnim slot 0. Slot 0's entry is cleared in the constructor.
            if (!isGraphicChange)
            {
                GAnim.Initialize(0);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);

                int c = GAnim.Counter[0];
                // The first 150 steps show one 32-wide cell. After that, each frame is 64 pixels
                // wide and lasts 10 steps, until the frame at x 672 holds for 30 steps.
                if (c >= 0 & c < 150) chrBaseRect = new Rect(64, 0, 96, 64);
                if (c >= 150 & c < 160) chrBaseRect = new Rect(96, 0, 160, 64);
                if (c >= 160 & c < 170) chrBaseRect = new Rect(160, 0, 224, 64);
                if (c >= 170 & c < 180) chrBaseRect = new Rect(224, 0, 288, 64);
                if (c >= 180 & c < 190) chrBaseRect = new Rect(288, 0, 352, 64);
                if (c >= 190 & c < 200) chrBaseRect = new Rect(352, 0, 416, 64);
                if (c >= 200 & c < 210) chrBaseRect = new Rect(416, 0, 480, 64);
                if (c >= 210 & c < 220) chrBaseRect = new Rect(480, 0, 544, 64);
                if (c >= 220 & c < 230) chrBaseRect = new Rect(544, 0, 608, 64);
                if (c >= 230 & c < 240) chrBaseRect = new Rect(608, 0, 672, 64);
                if (c >= 240 & c < 270) chrBaseRect = new Rect(672, 0, 736, 64);
                // At 270 the counter jumps back to 150 and the increment below makes it 151. The
                // loop therefore replays steps 151 to 270, and the 150-step opening pose shows
                // only the first time. For example, c = 155 shows x 96 to 160.
                if (c >= 270) GAnim.Counter[0] = 150;
                GAnim.Counter[0] += 1;
            }
        }

        //【スローで移動★】
        public override void Graphic_MoveLeft()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(4);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);

                // Left movement uses row 64 and Graphic_MoveRight uses row 0. Both switch frames
                // every 64 timer units on GAnim slot 4.
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 64, 32, 128);
                }
                else
                {
                    chrBaseRect = new Rect(32, 64, 64, 128);
                }
            }
        }

        public override void Graphic_MoveRight()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(4);
                isGraphicChange = true;
                chrTouchRect = new Rect(0, 1, 32, 63);

                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 0, 32, 64);
                }
                else
                {
                    chrBaseRect = new Rect(32, 0, 64, 64);
                }
            }
        }

        //【浮遊】
        public override void Graphic_flightSouthWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                // The flight methods leave chrTouchRect as it was, unlike the ground states. All
                // eight share slot 5 and the same two row-128 frames whatever the direction.
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else
                {
                    chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }

        public override void Graphic_flightWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                // The frame switches every 64 timer units: Time 0 to 63 shows x 0, and 64 to 127
                // shows x 32.
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else
                {
                    chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }

        public override void Graphic_flightNorthWest()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                // Uses the same cells and timing as every other flight direction, so a change to
                // the flight art has to be made in all eight methods.
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else
                {
                    chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }

        public override void Graphic_flightNorth()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                // Upward flight shows the same row-128 frames as sideways flight, with no vertical
                // variant.
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else
                {
                    chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }

        public override void Graphic_flightNorthEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                // Like the other flight methods, does nothing once isGraphicChange is already set.
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else
                {
                    chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }

        public override void Graphic_flightSouth()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                // Downward flight uses the same frames as well. The direction does not shift the
                // row as it does in Graphic_Damage.
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else
                {
                    chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }

        public override void Graphic_flightSouthEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                // Sets only the sprite cell. The GAnim slot 5 initialisation above is the only
                // other effect.
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else
                {
                    chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }

        public override void Graphic_flightEast()
        {
            if (!isGraphicChange)
            {
                GAnim.Initialize(5);
                isGraphicChange = true;

                // Last of the eight identical flight methods. The frame depends only on the game
                // timer, not on any GAnim counter.
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0)
                {
                    chrBaseRect = new Rect(0, 128, 32, 192);
                }
                else
                {
                    chrBaseRect = new Rect(32, 128, 64, 192);
                }
            }
        }
    }
}
