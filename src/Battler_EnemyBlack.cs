/*
 * Defines an opponent battler whose constructor fixes its stats, sprite sheet, AI and balloons,
 * and whose overrides answer the damage, special-move and pose calls made on a Game_Battler. It
 * has no usable specials: canSpecial returns false for every number, and Specail and SpecailDamage
 * do nothing. Damage handling reports whether the battler had no balloons left, may crash its
 * balloons, and then applies the default damage. Each pose method picks an animation number and
 * one of two sprite cells from the game timer, and most do so only while isGraphicChange is false,
 * setting it so later calls skip the work.
 */
using Yanesdk;
using Yanesdk.Draw;
using Yanesdk.System;

namespace BDF2007 {
    class Battler_EnemyBlack : Game_Battler, Interface_Battler, Interface_Graphic_Pattern {

        public Battler_EnemyBlack(int number) {
            GAnim.bInitialize[0] = false;

            //基本パラメータ
            this.Battler_Number = number;

            // The touch rect differs from the base rect only in its second value (2 instead of 0).
            // Every pose except the flight poses resets it to this same value.
            this.chrBaseRect = new Rect(0, 0, 32, 32);
            this.chrTouchRect = new Rect(0, 2, 32, 32);

            this.pictuer_name = "./dat/chr/wolf_black.png";
            this.class_version = 1;
            this.class_name = "ウルフ黒";
            this.cutin_pictuer_name = "";
            this.crisis_pictuer_name = "";

            this.AI = new AI_WolfBlack(this);

            //スペシャルゲージコスト
            this.SPECIAL_COST[1] = 1000;
            // All four special costs are 1000, though canSpecial refuses every special.
            this.SPECIAL_COST[2] = 1000;
            this.SPECIAL_COST[3] = 1000;
            this.SPECIAL_COST[4] = 1000;

            this.BATTLER_COST = 250;
            this.MonzetuUpValue = 1f;

            this.MoveSpeed = 2.0;
            this.Toughness = 12;
            this.MAX_MoveSpeed = 3.0;

            this.flight_power = 6;
            this.flight_chargeSpeed = 6;

            this.create_BalloonSpeed = 1f;
            this.MAX_BalloonCount = 4;
            // MAX_BalloonCount must be set before this line because its value is passed to the
            // Game_Balloon constructor.
            GBalloon = new Game_Balloon(MAX_BalloonCount, this);
            GRockon = new Game_Rockon(this);
        }

        /// <summary>
        /// Returns false for every special_number, including values outside 0 to 4.
        /// </summary>
        public override bool canSpecial(int special_number) {
            if (special_number == 0) {
                return (false);
            } else if (special_number == 1) {
                return (false);
            } else if (special_number == 2) {
                return (false);
            } else if (special_number == 3) {
                return (false);
            } else if (special_number == 4) {
                return (false);
            }

            return (false);
        }

        /// <summary>
        /// Returns true only if BalloonCount was already 0 when the hit arrived, so a hit that
        /// crashes balloons returns false. With SPECIAL_CRASH_BALLOON set and balloons left, a
        /// flash is added, Status_Bomb is raised, CrashBalloon runs and the attacker's
        /// USER.CrashBalloonCount rises by one. SetDefaultDamage runs in every case.
        /// </summary>
        public override bool GetDamage(Game_Battler AttackBattler, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY) {
            bool ret = false;
            if (0 == GBalloon.BalloonCount) {
                ret = true;
            }

            //バルーン全損
            if (0 < GBalloon.BalloonCount && SPECIAL_CRASH_BALLOON) {
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                this.Status_Bomb = true;
                GBalloon.CrashBalloon();
                AttackBattler.USER.CrashBalloonCount++;
            }
            SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
            return (ret);
        }

        /// <summary>
        /// Same as the Game_Battler overload, but the crash is credited to
        /// gameObject.OwnerBattler's USER.
        /// </summary>
        public override bool GetDamage(Game_Object gameObject, int DamageValue, int PiyoriValue, int InvicibleValue, int x, int y, double VectorForceX, double VectorForceY) {
            bool ret = false;
            if (0 == GBalloon.BalloonCount) {
                ret = true;
            }

            //バルーン全損
            if (0 < GBalloon.BalloonCount && SPECIAL_CRASH_BALLOON) {
                BDF.Scene_Battle_Object.Sprite_Battle.FlashAdd(5, this);
                this.Status_Bomb = true;
                GBalloon.CrashBalloon();
                gameObject.OwnerBattler.USER.CrashBalloonCount++;
            }
            SetDefaultDamage(DamageValue, PiyoriValue, InvicibleValue, x, y, VectorForceX, VectorForceY);
            return (ret);
        }
        /// <summary>
        /// Both SpecailDamage overloads leave this battler unchanged.
        /// </summary>
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number) {

        }
        public override void SpecailDamage(Game_Battler crash_gb, int specail_number, Game_Object gameObject) {

        }
        /// <summary>
        /// Every branch returns without effect, so any number, listed or not, does nothing.
        /// </summary>
        public override void Specail(int number) {
            if (number == 0) {
                return;
            } else if (number == 1) {
                return;
            } else if (number == 2) {
                return;
            } else if (number == 3) {
                return;
            } else if (number == 4) {
                return;
            }
        }

        /// <summary>
        /// Unlike the other poses, this one has no isGraphicChange guard, so it reinitializes
        /// animation 7 and resets both rects on every call. The timer is divided by 4 * 64 = 256
        /// instead of 64, so its two frames alternate four times more slowly; they are the same
        /// cells Graphic_DeathFlight uses.
        /// </summary>
        public override void Graphic_PIYORI() {
            this.GAnim.Initialize(7);
            this.isGraphicChange = (true);
            this.chrTouchRect = new Rect(0, 2, 32, 32);
            if ((BDF.Game_System.GameTimer.Time / (4 * 64)) % 2 == 0) {
                this.chrBaseRect = new Rect(0, 96, 32, 128);
            } else {
                this.chrBaseRect = new Rect(32, 96, 64, 128);
            }
        }

        /// <summary>
        /// Shares PIYORI's cells but uses animation 6 and the divisor 64.
        /// </summary>
        public override void Graphic_DeathFlight() {
            if (this.isGraphicChange == false) {
                this.GAnim.Initialize(6);
                this.isGraphicChange = (true);
                this.chrTouchRect = new Rect(0, 2, 32, 32);
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
                    this.chrBaseRect = new Rect(0, 96, 32, 128);
                } else {
                    this.chrBaseRect = new Rect(32, 96, 64, 128);
                }
            }
        }
        /// <summary>
        /// Graphic_Damage and Graphic_BalloonCrash show the same two cells at top 128 and differ
        /// only in animation number, 3 against 2.
        /// </summary>
        public override void Graphic_Damage() {
            if (this.isGraphicChange == false) {
                this.GAnim.Initialize(3);
                this.isGraphicChange = (true);
                this.chrTouchRect = new Rect(0, 2, 32, 32);
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
                    this.chrBaseRect = new Rect(0, 128, 32, 160);
                } else {
                    this.chrBaseRect = new Rect(32, 128, 64, 160);
                }
            }
        }
        /// <summary>
        /// The cells work out to (64, 96, 96, 128) and (96, 96, 128, 128). They are the right half
        /// of the row whose left half PIYORI and DeathFlight use.
        /// </summary>
        public override void Graphic_CreateBalloon() {
            if (this.isGraphicChange == false) {
                this.GAnim.Initialize(3);
                this.isGraphicChange = (true);
                this.chrTouchRect = new Rect(0, 2, 32, 32);
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
                    this.chrBaseRect = new Rect(2 * 32, 3 * 32, 3 * 32, 4 * 32);
                } else {
                    this.chrBaseRect = new Rect(3 * 32, 3 * 32, 4 * 32, 4 * 32);
                }
            }
        }
        public override void Graphic_BalloonCrash() {
            if (this.isGraphicChange == false) {
                this.GAnim.Initialize(2);
                this.isGraphicChange = (true);
                this.chrTouchRect = new Rect(0, 2, 32, 32);
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
                    this.chrBaseRect = new Rect(0, 128, 32, 160);
                } else {
                    this.chrBaseRect = new Rect(32, 128, 64, 160);
                }
            }
        }
        /// <summary>
        /// The default pose, with animation 0, shows the first two cells of the top row; the first
        /// matches the rect set in the constructor.
        /// </summary>
        public override void Graphic_Stand() {
            if (this.isGraphicChange == false) {
                this.GAnim.Initialize(0);
                this.isGraphicChange = (true);
                this.chrTouchRect = new Rect(0, 2, 32, 32);
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
                    this.chrBaseRect = new Rect(0, 0, 32, 32);
                } else {
                    this.chrBaseRect = new Rect(32, 0, 64, 32);
                }
            }
        }
        /// <summary>
        /// Left movement uses the two left cells at top 32; right movement uses the two cells to
        /// their right. Both use animation 4.
        /// </summary>
        public override void Graphic_MoveLeft() {
            if (this.isGraphicChange == false) {
                this.GAnim.Initialize(4);
                this.isGraphicChange = (true);
                this.chrTouchRect = new Rect(0, 2, 32, 32);
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
                    this.chrBaseRect = new Rect(0, 32, 32, 64);
                } else {
                    this.chrBaseRect = new Rect(32, 32, 64, 64);
                }
            }
        }
        public override void Graphic_MoveRight() {
            if (this.isGraphicChange == false) {
                this.GAnim.Initialize(4);
                this.isGraphicChange = (true);
                this.chrTouchRect = new Rect(0, 2, 32, 32);
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
                    this.chrBaseRect = new Rect(64, 32, 96, 64);
                } else {
                    this.chrBaseRect = new Rect(96, 32, 128, 64);
                }
            }
        }

        /// <summary>
        /// Flight poses use animation 5 and leave chrTouchRect as the previous pose set it.
        /// East-facing directions, including NorthEast and North, share the cells at left 64 and 96
        /// of the row at top 64.
        /// </summary>
        public override void Graphic_flightSouthEast() {
            if (this.isGraphicChange == false) {
                this.GAnim.Initialize(5);
                this.isGraphicChange = (true);
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
                    this.chrBaseRect = new Rect(64, 64, 96, 96);
                } else {
                    this.chrBaseRect = new Rect(96, 64, 128, 96);
                }
            }
        }
        public override void Graphic_flightEast() {
            if (this.isGraphicChange == false) {
                this.GAnim.Initialize(5);
                this.isGraphicChange = (true);
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
                    this.chrBaseRect = new Rect(64, 64, 96, 96);
                } else {
                    this.chrBaseRect = new Rect(96, 64, 128, 96);
                }
            }
        }
        public override void Graphic_flightNorthEast() {
            if (this.isGraphicChange == false) {
                this.GAnim.Initialize(5);
                this.isGraphicChange = (true);
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
                    this.chrBaseRect = new Rect(64, 64, 96, 96);
                } else {
                    this.chrBaseRect = new Rect(96, 64, 128, 96);
                }
            }
        }

        /// <summary>
        /// Same cells as the east-facing poses, with the rect chosen before the animation is
        /// initialized.
        /// </summary>
        public override void Graphic_flightNorth() {
            if (this.isGraphicChange == false) {
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
                    this.chrBaseRect = new Rect(64, 64, 96, 96);
                } else {
                    this.chrBaseRect = new Rect(96, 64, 128, 96);
                }
                this.GAnim.Initialize(5);
                this.isGraphicChange = (true);
            }
        }
        /// <summary>
        /// West-facing directions share the two left cells of the row at top 64.
        /// </summary>
        public override void Graphic_flightNorthWest() {
            if (this.isGraphicChange == false) {
                this.GAnim.Initialize(5);
                this.isGraphicChange = (true);
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
                    this.chrBaseRect = new Rect(0, 64, 32, 96);
                } else {
                    this.chrBaseRect = new Rect(32, 64, 64, 96);
                }
            }
        }

        /// <summary>
        /// Only initializes animation 5 and sets the flag; chrBaseRect keeps whatever cell the
        /// previous pose chose.
        /// </summary>
        public override void Graphic_flightSouth() {
            if (this.isGraphicChange == false) {
                this.GAnim.Initialize(5);
                this.isGraphicChange = (true);
            }
        }
        public override void Graphic_flightSouthWest() {
            if (this.isGraphicChange == false) {
                this.GAnim.Initialize(5);
                this.isGraphicChange = (true);
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
                    this.chrBaseRect = new Rect(0, 64, 32, 96);
                } else {
                    this.chrBaseRect = new Rect(32, 64, 64, 96);
                }
            }
        }
        public override void Graphic_flightWest() {
            if (this.isGraphicChange == false) {
                this.GAnim.Initialize(5);
                this.isGraphicChange = (true);
                if ((BDF.Game_System.GameTimer.Time / 64) % 2 == 0) {
                    this.chrBaseRect = new Rect(0, 64, 32, 96);
                } else {
                    this.chrBaseRect = new Rect(32, 64, 64, 96);
                }
            }
        }
    }
}
