/*
 * Stores the player's key input frame by frame while recording is on and hands it back one frame
 * per call during playback. RecordingStart clears the list and turns recording on; each
 * RecordingMode call then appends copies of the press and push arrays, stopping at 1000 frames.
 * PlayBackStart rewinds the counter only when something was recorded, and PlayBackFlightMemory
 * replaces the caller's arrays with the stored ones until the list is used up. Each start method
 * switches the other mode off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.CodeDom.Compiler;


namespace BDF2007
{
    /// <summary>
    /// 各動画を記録するクラスをまとめたクラス
    ///   （プレイヤーの動きをストアする）
    /// </summary>
    class Game_RecordingMgr
    {
        public const Boolean DebugRecordingModeOFF = true;

        public  Boolean     bRecording = false;
        public  Boolean     bPlayBack  = false;

        /// <summary>
        /// Index of the next stored frame that PlayBackFlightMemory returns; RecordingStart,
        /// PlayBackStart and FlightInitialize reset it to 0.
        /// </summary>
        public  Int32       PlayBackCount = 0;     //リプレイ再生カウンター

        /// <summary>
        /// Frames in the order RecordingMode was called; RecordingMode stops adding at 1000
        /// entries.
        /// </summary>
        public  List<Game_Recording > FlightRecordList
                                = new List<Game_Recording>();   //リアルタイム記録リスト

        public Game_RecordingMgr()
        {
        }

        /// <summary>
        /// ☆レコーディング再生・記録機能モード
        /// 
        /// デバッグ用に入力された値をすべて記録し、再生できるようにする。
        /// ネット対応作成時最も怖いのは入力操作ではなく、記録＆再生だったりするので
        /// まずは下記手法で、本部分について手軽に検証して大丈夫だっつーことを、証明しなくては。
        /// 
        /// 記録中、負荷がほぼない事を確認。(2007/5/18)
        /// </summary>
        /// <param name="PressKey"></param>
        /// <param name="PushKey"></param>
        public void RecordingMode(bool[] PressKey, bool[] PushKey)
        {
            if(bRecording)                          // 録画中ならば
            {
                //------------------------------------------------------------
                //誰も何いれてないのに、入ってない事は記録しないように。                                
                //（諸処理解できていない部分があるので、しないようにしていたほうが安全）
                //------------------------------------------------------------
                if(FlightRecordList.Count==0){      //一個も記録してないときに以下処理
                    // Until the first frame is stored, a call where no PressKey entry is true is
                    // dropped, so the recording begins at the first press; PushKey is not checked
                    // here.
                    Boolean bOK = false;
                    foreach (Boolean bp in PressKey) //bOK試行ファクター
                            if (bp) bOK = true;      //だれかが入れていれば OKと判定
                    if (!bOK)                        //判定の過程 
                            return;                  //OKでない時は抜け出す
               }            
                // The arrays are cloned so that later changes to the caller's arrays do not alter
                // the stored frame, and the record and playback slots are cleared so no stored
                // frame carries those keys; both arrays need at least 9 entries.
                Game_Recording r = new Game_Recording(
                    (Boolean[])PressKey.Clone(),(Boolean[])PushKey.Clone());
                r.RecPressKey[KeyCodePlayBack]=false;
                r.RecPressKey[KeyCodeRecord  ]=false;
                r.RecPushKey [KeyCodePlayBack]=false;
                r.RecPushKey [KeyCodeRecord  ]=false;
                
                FlightRecordList.Add(r);        // 記録リストに追加

                // データ満タンならレコーディングを止める
                if (FlightRecordList.Count == 1000) 
                {
                    // Count is checked right after the add, so at most 1000 frames are kept; later
                    // calls store nothing because bRecording is now false.
                    RecordingEnd();
                }
            }

        }

        public void RecordingEnd()
        {
            bRecording = false;
        }

        /// <summary>
        /// Cancels playback and starts a new take; FlightInitialize drops all earlier frames.
        /// </summary>
        public void RecordingStart()
        {
            bRecording = true;
            bPlayBack  = false;
            PlayBackCount = 0;

            FlightInitialize();
        }

        public void PlayBackEnd()
        {
            bPlayBack = false;
        }



        public void PlayBackStart()
        {
            // With an empty list the call changes no state, so playback cannot start.
            if (FlightRecordList.Count > 0)
            {
                PlayBackCount = 0;
                bPlayBack = true;
                bRecording = false;
            }
        }

        /// <summary>
        /// 記録リストよりプレイヤーキーを再生する
        /// </summary>
        /// <param name="PressKeys"></param>
        /// <param name="PushKeys"></param>
        public void PlayBackFlightMemory(ref Boolean[] PressKeys ,ref Boolean[] PushKeys)
        {

            if (bPlayBack)
            {
                //終了判定
                if (PlayBackCount == FlightRecordList.Count) 
                {
                    // Returning to 0 and leaving the caller's arrays untouched marks the end; with
                    // 3 frames, calls one to three return frames 0 to 2 and the fourth call stops
                    // playback.
                    PlayBackCount = 0;
                    bPlayBack = false;
                }
                else
                {
                    // The stored arrays themselves are handed over, not copies, because arrays are
                    // reference types.
                    PressKeys = FlightRecordList[PlayBackCount].RecPressKey;
                    PushKeys = FlightRecordList[PlayBackCount].RecPushKey ;
                
                      PlayBackCount++;
                }
                //記録（プレス・プッシュ）を反映させる
                BDF.Game_Input.ConvertRecord_to_NetworkKey();
            }
        }

        /// <summary>
        /// 再生の強制終了メソッド
        /// </summary>
        /// <param name="gu"></param>
        public void PlayBackForceInit(Game_User gu)
        {
           // A record-key press during playback ends playback and clears that key in the user's
           // PressKey array.
           if(gu.PressKey[KeyCodeRecord])
           {
                PlayBackEnd();
                gu.PressKey[KeyCodeRecord] = false;
           }
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void FlightInitialize()
        {
            FlightRecordList.Clear();
            bRecording    = true;
            PlayBackCount = 0;
        }



        // キーコード
        public static Int32 KeyCodePlayBack = 8;
        /// <summary>
        /// Slot indices into the press and push arrays; they are static and not readonly.
        /// </summary>
        public static Int32 KeyCodeRecord   = 7;
    }
}
