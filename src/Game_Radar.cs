/*
 * Collects what the radar should show. Each update clears two lists and refills them with the IDs
 * of living battlers, and the living radar-visible map objects, within 2560 of the local user's
 * battler on both axes. Nothing is drawn here. The constants give the radar panel's size and fixed
 * screen position, and the picture paths name one image per marker kind.
 */
using Yanesdk;
using Yanesdk.System;
using Yanesdk.Draw;
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Windows.Forms;

namespace BDF2007
{
    // レーダー用クラス
    class Game_Radar
    {
        #region - メンバ変数

        // ビット単位の幅・高さ
        public const int RADAR_WIDTH = 160;
        public const int RADAR_HEIGHT = 160;

        // レーダーの範囲
        public const int RADAR_AREA_WIDTH = 2160+400;
        /// <summary>
        /// Half-extent of the search: 2160 + 400 = 2560 each way from the player, so the tracked
        /// square is 5120 across.
        /// </summary>
        public const int RADAR_AREA_HEIGHT = 2160+400;

        // 画面X座標
        public int DrawX
        {
            // Fixed screen position of the radar panel; DrawY is fixed the same way.
            get
            {
                return 464;
            }
        }

        // 画面Y座標
        public int DrawY
        {
            get
            {
                return 48;
            }
        }

        /// <summary>
        /// Rebuilt by every update, so readers only ever see the last call's result.
        /// LinkedList.Contains scans linearly, which makes each refill quadratic in the number of
        /// entries.
        /// </summary>
        public LinkedList<int> onPlayerID = new LinkedList<int>();
        public LinkedList<Game_Object> onObjectID = new LinkedList<Game_Object>();

        // Radar内に表示するピクチャ
        public string radar_pictuer = "./dat/system/radar_160x160.png";
        public string radar_enemy_pictuer = "./dat/system/radar_red.png";
        public string radar_teammate_pictuer = "./dat/system/radar_blue.png";
        public string radar_teammate_rockon_pictuer = "./dat/system/radar_green.png";
        public string radar_targetpictuer = "./dat/system/radar_purple.png";
        public string radar_attackobject_pictuer = "./dat/system/radar_black.png";
        public string radar_rockonTarget_pictuer = "./dat/system/radar_yellow.png";
       
        public int radar_alpha = 125;
        #endregion


        /// <summary>
        /// Clearing comes before the dead check, so a dead local player ends up with empty lists,
        /// not stale ones.
        /// </summary>
        public void update()
        {
            Game_Battler mybattler = BDF.Game_Battlers.MyUser;

            // 比較用リスト初期化
            onPlayerID.Clear();
            onObjectID.Clear();

            if (mybattler.Status_Dead)
            {
                return;
            }

            //
            // プレイヤーのリストを作成する
            //
            foreach (Game_Battler t in BDF.Game_Battlers.Battler)
            {
                // nullチェック
                if (t != null)
                {
                    // Skips the local battler itself and dead battlers. Null slots were filtered
                    // just above.
                    if (mybattler != t && t.Status_Dead==false)
                    {

                        // Always true here, because a dead local battler already returned.
                        if (mybattler.Status_Dead == false)
                        {
                            // 自分を中心にした周辺の実体を検索
                            // XY座標のチェック
                            if (mybattler.X - Game_Radar.RADAR_AREA_WIDTH < t.X && mybattler.X + Game_Radar.RADAR_AREA_WIDTH > t.X)
                            {
                                if (mybattler.Y - Game_Radar.RADAR_AREA_HEIGHT < t.Y && mybattler.Y + Game_Radar.RADAR_AREA_HEIGHT > t.Y)
                                {
                                    // 範囲内に居るなら
                                    if (!onPlayerID.Contains(t.PLAYER_ID))
                                    {
                                        onPlayerID.AddFirst(t.PLAYER_ID);
                                    }
                                    // Contains keeps each PLAYER_ID once, and continue skips the
                                    // Remove below for battlers in range.
                                    continue;
                                }
                            }
                        }

                        // Reached for battlers out of range. It only removes the ID if an earlier
                        // battler with the same PLAYER_ID added it during this pass.
                        onPlayerID.Remove(t.PLAYER_ID);
                    }
                }
            }

            //
            //オブジェクトのリストを作成する
            //
            foreach (Game_Object t in BDF.Game_Map.map_objcts)
            {

                // 自分を中心にした周辺の実体を検索
                // XY座標のチェック
                if (mybattler.X - Game_Radar.RADAR_AREA_WIDTH < t.X && mybattler.X + Game_Radar.RADAR_AREA_WIDTH > t.X)
                {
                    if (mybattler.Y - Game_Radar.RADAR_AREA_HEIGHT < t.Y && mybattler.Y + Game_Radar.RADAR_AREA_HEIGHT > t.Y)
                    {
                        
                        // 死亡状態ならレーダーに表示しない
                        // オプションでレーダーに映らない設定があるならレーダーに表示しない
                        if (t.bDead==false && t.bOnRadarEnable==true)
                        {
                            // 範囲内に居るなら
                            if (!onObjectID.Contains(t))
                            {
                                // Objects are stored by reference, and Contains keeps one entry
                                // per equal object.
                                onObjectID.AddFirst(t);
                            }

                            continue;
                        }
                    }
                }

                // The list was cleared at the start, so this only removes an equal object that an
                // earlier entry of this pass added.
                onObjectID.Remove(t);
            }
        }
    }
}
