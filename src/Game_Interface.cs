/*
 * Declares shared contracts: result codes for client and server connection operations, and the
 * members an AI controller exposes. Those members are battler references, level settings, pattern
 * state and one flag per simulated key. It also declares a battler's tunable stats, picture names,
 * special moves and damage entry points, plus one drawing method per visual state. No behaviour
 * lives here; implementers supply it.
 */
using Yanesdk;
using Yanesdk.System;
using Yanesdk.Draw;
using System.Runtime;
using System.Windows.Forms;

namespace BDF2007
{
    /// <summary>
    /// Values are set explicitly, so each code keeps its number if members are reordered. 0 means
    /// success.
    /// </summary>
    public enum BDFResult : int
    {
        NoError = 0, // エラーなし
        ClientEstablishedError = 1, //クライアント今成立してます
        ServerEstablishedError = 2,//サーバー今成立してます
        AlreadyServerConnectionError = 3,//もうサーバーに繋がってる;;
        AlreadyClientConnectionError = 4,//もうクライアントです
        ServerNotExists = 5,//サーバーが存在しません
        ConnectNone = 6,//接続してない
        ClientStoC_DISCONNECT = 7,//クライアントから切断した
        UDP_PORT_CLOSE = 8,//UDPのポートが閉鎖した
    }

    /// <summary>
    /// The AI classes in this program use members of the same names. LEVEL_SPEED feeds both their
    /// speed cap (LEVEL_SPEED + 4) and their flight-gauge threshold (LEVEL_SPEED * 12.5), and
    /// TemplateActionPattern carries their movement state between calls.
    /// </summary>
    interface Interface_AI
    {
        // 自分のバトラー
        Game_Battler MyBattler { get; set; }

        // ターゲットとなるバトラー
        Game_Battler TargetBattler { get; set; }

        // AIの動作モードを取得
        bool AI_MODE {get; set; }

        // プレイヤーと同じ能力を持つ
        // AIのレベルを取得
        // bonusでデッキ作成でプラスしている場合にプラス
        int LEVEL_SPEED { get; set; }
        int LEVEL_ATTACK { get; set; }
        int LEVEL_POSITIVE { get; set; }
        int LEVEL_OPERATIONS { get; set;}


        // AIが読みによってどれだけキーを保持するか(キーを押してから10=(1000/60)指し示す)
        int LEVEL_READING { get; set;}


        // テンプレート動作のカウント
        int TemplateActionCount { get; set;}

        // テンプレート動作のパターン、どの動きを繰り返すか
        int TemplateActionPattern { get; set;}



        // 各キーのフラグ
        bool KeyUP { get;set;}
        /// <summary>
        /// Each flag stands for one button. The AI code requests a press by setting it true.
        /// </summary>
        bool KeyDOWN { get;set;}
        bool KeyLEFT { get;set;}
        bool KeyRIGHT { get;set;}
        bool KeyFlight { get;set; }
        bool Key2 { get; set; }
        bool Key3 { get; set;}
        bool Key4 { get;set;}
        bool Key5 { get;set;}
        bool Key6 { get;set;}

        // AIをセットアップ
        void SetupAI(int lv_speed, int lv_attack, int lv_positive, int lv_operations, int lv_reading, int lv_resttime);

        // キャプテン用、テンプレート行動で負け動記載用
        void ActionTemplate();

        // ターゲットのバトラーを更新
        void TargetUpdate();

        // キーを初期化
        void KeyInit();

        // 負荷軽減用にキー入力を変換する用のコード
        void ConvertKey();

        // キャプテンのアップデート
        void update();
    }

    /// <summary>
    /// Most tunable stats come in pairs with a Bonus-prefixed twin, such as MAX_MoveSpeed and
    /// BonusMAX_MoveSpeed. The interface does not define how a pair is combined.
    /// </summary>
    interface Interface_Battler
    {
        // バトラーのコスト
        int BATTLER_COST { get; set; }

        // 移動速度
        double MAX_MoveSpeed { get; set; }
        double BonusMAX_MoveSpeed { get; set; }
        // VectorXとYはマイナスの移動量が入る
        double MoveSpeed { get; set; }
        double BonusMoveSpeed { get; set; }

        // 浮力・・・上昇の際の割合が高くなる
        float MonzetuUpValue { get; set; }
        float BonusMonzetuUpValue { get; set; }


        // 衝突判定を無視する
        bool sys_invisible { get; set; }
        int Toughness{ get; set; }// だめーじほれーしょん

        // フライトパワー
        int flight_power { get; set; }
        int Bonusflight_power { get; set; }
        int flight_chargeSpeed { get; set; }
        int Bonusflight_chargeSpeed { get; set; }

        // バルーン生成速度
        float create_BalloonSpeed { get; set; }
        float Bonuscreate_BalloonSpeed { get; set; }

        

        // プレイヤー矩形情報
        Rect chrBaseRect { get; set; }
        /// <summary>
        /// The AI classes read the target's chrTouchRect.Height as a vertical margin while the
        /// target still has balloons.
        /// </summary>
        Rect chrTouchRect { get; set; }
        Rect chrAttackRect { get; set; }

        // プレイヤーのピクチャの情報
        string pictuer_name { get; set; }

        // カットインピクチャの情報
        string cutin_pictuer_name { get; set; }

        // シチュエーションピクチャの情報
        string crisis_pictuer_name { get; set; }


        // スペシャルカットインピクチャの情報
        string scutin_pictuer_name { get; set; }

        // 種情報
        string seed_pictuer_name { get; set; }


        // 色違いのパレット切り替えを行う場合の差し替える色情報
        bool isGraphicChange { get; set; }

        // 各クラスコード ATK HIS ARM FEL 3文字一組
        string class_name { get; set; }

        // バージョン情報
        int class_version { get; set; }

        // スペシャルが使えるかどうかテスト
        bool canSpecial(int special_number);

        // スペシャルを発動する
        void Specail(int special_number);

        // スペシャルを発生させる
        void SpecailDamage(Game_Battler gb, int special_number);
        /// <summary>
        /// Overload that also passes the game object through which the special takes effect.
        /// </summary>
        void SpecailDamage(Game_Battler gb, int special_number, Game_Object gameObject);

        // ダメージを受ける
        // ダメージ結果を返す
        bool GetDamage(Game_Object gameObject, int DamageValue, int PiyoriValue, int InvicibleValue, int X, int Y, double VectorForceX, double VectorForceY);
        /// <summary>
        /// Same damage entry point, but keyed on the attacking battler instead of a map object. The
        /// bool is the damage result.
        /// </summary>
        bool GetDamage(Game_Battler AttackBattler, int DamageValue, int PiyoriValue, int InvicibleValue, int X, int Y, double VectorForceX, double VectorForceY);
    }

    // ゲームプレイヤークラスの明確化
    interface Interface_Graphic_Pattern
    {  
        void Graphic_Stand();
        void Graphic_MoveLeft();
        void Graphic_MoveRight();
        void Graphic_Special(int SpecialNumber);
        void Graphic_PIYORI();
        void Graphic_Damage();
        void Graphic_DeathFlight();
        void Graphic_Crash();
        void Graphic_BalloonCrash();  	// 「風船が破壊されてしまったピクチャ」並んで描写してるので第一層で描写する
        void Graphic_CreateBalloon();	// 「風船を作成してるピクチャ」
        /// <summary>
        /// Eight flight directions, one per compass point: North is straight up and East faces
        /// right.
        /// </summary>
        void Graphic_flightNorthWest();	//ななめ左上飛行
        void Graphic_flightNorth();		//真上飛行
        void Graphic_flightNorthEast();	//ななめ右上飛行
        void Graphic_flightEast();		//右向き飛行
        void Graphic_flightSouthEast();	//ななめ右下飛行
        void Graphic_flightSouth();		//下向き飛行
        void Graphic_flightSouthWest();	//ななめ左下飛行
        void Graphic_flightWest();		//左向き飛行
    }
}
