/*
 * Game_AIBase holds the state a computer opponent needs: the battler it drives, the current
 * target, level settings, a persistent pattern number and a set of key flags. Its update works in
 * a fixed order: it stops when AI mode is off, the battler is dead, or fewer than 10 frames have
 * passed, then retargets, clears the flags, lets the subclass's ActionTemplate set them and
 * finally copies them into the user's PressKey array. The remaining helpers give distances and
 * comparisons against the target that the subclasses' decisions use.
 */
using System;

namespace BDF2007
{

    class Game_AIBase : Interface_AI
    {
        Game_Battler _MyBattler;          //! 参照するユーザー
        Game_Battler _TargetBattler;          //! ターゲットバトラー

		bool _AI_MODE;			//! CPU操作スイッチ
        int _LEVEL_SPEED;		//! cpuの動き
        int _LEVEL_ATTACK;		//! cpuの攻撃力
        int _LEVEL_POSITIVE;	//! cpuの積極的
        int _LEVEL_OPERATIONS;	//! cpu操じゅ能力
        int _LEVEL_READING;		//! cpu読み能力
        int _TemplateActionCount;
        /// <summary>
        /// The only decision state kept between frames; KeyInit does not touch it, so subclasses
        /// use it as the current phase.
        /// </summary>
        int _TemplateActionPattern;

        /// <summary>
        /// Flags for one frame; KeyInit clears all of them before each ActionTemplate call.
        /// </summary>
        bool _KeyUP;
        bool _KeyDOWN;
        bool _KeyLEFT;
        bool _KeyRIGHT;
        bool _KeyFlight;
        bool _Key1;
        bool _Key2;
        bool _Key3;
        bool _Key4;
        bool _Key5;
        bool _Key6;

        #region ゲッター・セッター
        public Game_Battler MyBattler
        {
            set { _MyBattler = value; }
            get { return _MyBattler; }
        }
        public Game_Battler TargetBattler
        {
            set { _TargetBattler = value; }
            get { return _TargetBattler; }
        }

        public bool AI_MODE
        {
            set { _AI_MODE = value; }
            get { return _AI_MODE; }
        }
        public int LEVEL_SPEED
        {
            set { _LEVEL_SPEED = value; }
            get { return _LEVEL_SPEED; }
        }
        public int LEVEL_ATTACK
        {
            set { _LEVEL_ATTACK = value; }
            get { return _LEVEL_ATTACK; }
        }
        public int LEVEL_POSITIVE
        {
            set { _LEVEL_POSITIVE = value; }
            get { return _LEVEL_POSITIVE; }
        }
        public int LEVEL_OPERATIONS
        {
            set { _LEVEL_OPERATIONS = value; }
            get { return _LEVEL_OPERATIONS; }
        }
        public int LEVEL_READING
        {
            set { _LEVEL_READING = value; }
            get { return _LEVEL_READING; }
        }

        public int TemplateActionCount
        {
            set { _TemplateActionCount = value; }
            get { return _TemplateActionCount; }
        }
        
        public int TemplateActionPattern
        {
            set { _TemplateActionPattern = value; }
            get { return _TemplateActionPattern; }
        }

        public bool KeyUP
        {
            set { _KeyUP = value; }
            get { return _KeyUP; }
        }
        public bool KeyDOWN
        {
            set { _KeyDOWN = value; }
            get { return _KeyDOWN; }
        }
        public bool KeyLEFT
        {
            set { _KeyLEFT = value; }
            get { return _KeyLEFT; }
        }
        public bool KeyRIGHT
        {
            set { _KeyRIGHT = value; }
            get { return _KeyRIGHT; }
        }
        public bool KeyFlight
        {
            set { _KeyFlight = value; }
            get { return _KeyFlight; }
        }
        public bool Key1
        {
            set { _Key1 = value; }
            get { return _Key1; }
        }
        public bool Key2
        {
            set { _Key2 = value; }
            get { return _Key2; }
        }
        public bool Key3
        {
            set { _Key3 = value; }
            get { return _Key3; }
        }
        public bool Key4
        {
            set { _Key4 = value; }
            get { return _Key4; }
        }
        public bool Key5
        {
            set { _Key5 = value; }
            get { return _Key5; }
        }
        public bool Key6
        {
            set { _Key6 = value; }
            get { return _Key6; }
        }
        #endregion

        public int FuzzyTime = 0;
        public Game_AIBase(Game_Battler gb)
        {
            MyBattler = gb;
        }
        public Game_AIBase(){}

        //CPUのレベルセットアップ
        public void SetupAI(int lv_speed, int lv_attack, int lv_positive, int lv_operations,int lv_reading,int lv_resttime)
        {
            // AI_MODE starts false, and this is where the shown code sets it true, so update acts
            // only after this call.
            LEVEL_SPEED = lv_speed;
            LEVEL_ATTACK = lv_attack;
            LEVEL_POSITIVE = lv_positive;
            LEVEL_OPERATIONS = lv_operations;
            LEVEL_READING = lv_reading;
            AI_MODE = true;
        }

        //!ターゲットシステム
        //!あらゆるAIが使うターゲットシステムっす
        //!一番近い別チーム人をターゲットにしている
        public void TargetUpdate()
        {
            // Picks the living enemy with the smallest Manhattan distance, |dx| + |dy|, skipping
            // battlers that share the player ID or team. Example: self at (100,100) and an enemy
            // at (300,160) scores 260. The strict comparison keeps the earlier battler on ties and
            // never picks one at 100000 or more, and TargetBattler is assigned only on a match, so
            // it keeps its previous value when no candidate remains.
            int xx = 0;
            int yy = 0;
            int cal_al = 100000;                //とりあえずでかい数字おいとくぜ☆
            //バトラー全員と距離対決だ！
            foreach (Game_Battler cb in BDF.Game_Battlers.Battler)
            {
                if (cb!= null)
                {
                    //俺じゃぁなくて、同じユーザーじゃなくて
                    //死亡フラグが建ってないで。
                    if (MyBattler.PLAYER_ID != cb.PLAYER_ID){
                        if(MyBattler.USER.TeamID != cb.USER.TeamID){
                            
                    if (!cb.Status_DeadFlight & !cb.Status_Dead){
                    xx = Math.Abs(MyBattler.X - cb.X);
                    yy = Math.Abs(MyBattler.Y - cb.Y);
                    //コスト計算
                    if (cal_al > (xx + yy))
                    {
                        cal_al = xx + yy;
                        TargetBattler = cb;
                    }}
                }
                        }}}
        }

        //AIキーリセット
        public void KeyInit()
        {
            KeyUP = false;
            KeyDOWN = false;
            KeyLEFT = false;
            KeyRIGHT = false; 
            KeyFlight = false;
            Key1 = false;
            Key2 = false;
            Key3 = false;
            Key4 = false;
            Key5 = false;
            Key6 = false;
        }

        //キーを汎用的に動くAIキーに書き込んであげるぞ
        public void ConvertKey()
        {
            // Each flag maps to a fixed PressKey slot: up 1, down 2, left 3, right 4, flight 5,
            // Key1 0, Key2 6, Key3 9, Key4 10. Entries are only set to true here, never cleared.
            if (KeyUP) MyBattler.USER.PressKey[1] = true;
            if (KeyDOWN) MyBattler.USER.PressKey[2] = true;
            if (KeyLEFT) MyBattler.USER.PressKey[3] = true;
            if (KeyRIGHT) MyBattler.USER.PressKey[4] = true;
            if (KeyFlight) MyBattler.USER.PressKey[5] = true;
            if (Key1) MyBattler.USER.PressKey[0] = true;
            if (Key2) MyBattler.USER.PressKey[6] = true;
            if (Key3) MyBattler.USER.PressKey[9] = true;
            if (Key4) MyBattler.USER.PressKey[10] = true;
        }

        //AIルーチンテンプレート・サンプルです・・・
        public virtual void ActionTemplate()
        {

        }

        /// <summary>
        /// The order matters: TargetUpdate must run before ActionTemplate, which reads
        /// TargetBattler, and KeyInit must clear the flags before it so that keys from the previous
        /// frame do not reach ConvertKey. TargetBattler stays null only until a first target is
        /// found, since TargetUpdate never resets it.
        /// </summary>
        public void update()
        {
            ///AIモード状態でなかったらｏｋしない
            if (!AI_MODE) return;
            //死んでたら動かない
            if (MyBattler.Status_Dead || MyBattler.Status_DeadFlight) return;
            //開始してすぐは動かない
            if (BDF.Game_System.framecount < 10) return;
            //操作の前にターゲットとるんでしょう？
            TargetUpdate();
            //誰もいなかったら遊ぶな
            if (TargetBattler == null) return;
            //キーを初期化して
            KeyInit();
            //アクション実行します
            //状況を把握して
            //今何をしなければならないのか
            ActionTemplate();
            //キーをすり込みます
            //行動の変換
            ConvertKey();
        }

        public int GetBalloonDifference()
        {
            // Positive when the battler has fewer balloons than its maximum; 3 left of 5 gives 2.
            return MyBattler.MAX_BalloonCount - MyBattler.GBalloon.BalloonCount;
        }
        public int GetABS_X()
        {
            return Math.Abs( TargetBattler.X - MyBattler.X);
        }
        public int GetABS_Y()
        {
            return Math.Abs(TargetBattler.Y - MyBattler.Y);
        }
        public bool isTargetHigh()
        {
            // Equal Y counts as high, so a target level with the battler takes the high branches.
            return TargetBattler.Y <= MyBattler.Y ? true : false;
        }
        public bool isTargetLeft()
        {
            return TargetBattler.X < MyBattler.X ? true:false;
        }
        public bool isTargetBalloonAdvantage()
        {
            // True when the target has at least as many balloons as this battler, a tie included.
            return TargetBattler.GBalloon.BalloonCount < MyBattler.GBalloon.BalloonCount ?false:true;
        }
        public int GetRandomize160()
        {
            // Seeds the system's GetRandomize160 with the absolute value of X plus all five
            // levels; at X 300 with levels 4, 3, 2, 1 and 1 the argument is 311.
            return BDF.Game_System.GetRandomize160(Math.Abs(MyBattler.X + LEVEL_SPEED + LEVEL_ATTACK + LEVEL_POSITIVE + LEVEL_OPERATIONS + LEVEL_READING));
        }
    }
}
