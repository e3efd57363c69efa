/*
 * Wraps four Yanesdk sound banks, each loaded from a definition text file: main BGM, JAM BGM,
 * sound effects and voices. Enum values are used directly as indices into these banks. Every BGM
 * call stops both music banks before starting a track, so only one song plays at a time. Map BGM
 * numbers of JAMCOUNT or more are routed to the JAM bank when jam.dat exists. Master volume is
 * clamped to 0..1, written to volume.conf on each change and read back when the object is
 * constructed.
 */
using System;
using System.Text;

using System.IO;
using System.Xml.Schema;

using Yanesdk.Draw;
using Yanesdk.Sound;
using Yanesdk.System;
using Yanesdk.Input;



namespace BDF2007
{
    class Game_Sound
    {
        /// <summary>
        /// Offset separating the two BGM banks: a number at or above it is shifted down by this
        /// amount to index BGML2. For example, 101 becomes index 1.
        /// </summary>
        const int JAMCOUNT = 100;

        //BDF FC全曲
        public enum BGM : int
        {
            CHR_SELECT = 0,
            CHR_PINCH = 1,
            BGM_BATTLE1 = 2,
            BGM_ResultWin = 3,
            //決戦前フィールド
            BGM_SELECT2 = 4,
            //集中戦の特殊BGM(ここからコードで特殊)
            BATTLE_LASTBOSS2=5,			// 集中戦2の先頭BGM
            BATTLER_WIN_BGM,			// 集中戦でのワイン
            BATTLER_WIN_FANFARE,		// 　〃
            BGM_BATTLE2,				// マルモ戦BGM
            GAME_OVER,					// 負けたとき
            BGM_BATTLE3,				// パチ戦BGM
            BGM_LASTBOSS_APPEAR,		// ボス登場BGM
            //決戦前ピンチBGM
            BGM_CRISIS,					// 集中戦でのピンチ曲
            BGM_BATTLE4,				// マンボ戦BGM
            BGM_BATTLE5,				// ジェネラル戦BGM
            BGM_BATTLE6,				// ピリカ戦BGM
            BGM_BATTLE7,				// 占い師戦BGM
            BGM_BATTLE8,
            BGM_BATTLE9,
            BGM_BATTLE10,
            BGM_BATTLE11,
            BGM_BALLOON_CLEAR,			// 風船割りの割りクリア
            BGM_BALLOON_GAMEOVER,		// 　〃クリア失敗

            BGM_LOSE,					// バトルに負けたとき

            BGM_DEKKUN_CRISIS,			// ピカーリヤピンチ曲

            //隠れキャラの雄たけびBGM
            BATTLE_LASTBOSS1,			// 集中戦1曲戦(アダルトビジョン戦)
            BATTLE_MIDDLE_BOSS,			// 占い師戦では無い隠れキャラボス戦BGM
            BGM_HERE_COMES,				// 決戦準備BGM
            BGM_CLOCK_UP,				// クロックJAのBGM
            BGM_MAYA_BATTLE,			// マヤ戦BGM
            BGM_BERUNARU_BATTLE,		// ベルナール戦BGM
            BGM_LASTSTAGE_CLEAR,		// 最終ステージクリア後のナレーションBGM
            BGM_STAFF_ROLL,				// エンディングBGM
            BATTLE_LASTBOSS3,			// 集中戦3曲戦(ラスボス戦)
            BATTLE_AOZIRU,				// 虎太郎戦（特殊BGM）

        };

        //BDF JAMステージのBGM
        public enum BGM2 : int
        {
            /// <summary>
            /// These values start at JAMCOUNT, so PlayBGM2 turns them into BGML2 indices 0 and 1.
            /// </summary>
            JAM_SKILL = 100,			// 技ステージのBGM
            JAM_FUTURE = 101,			// 仮面メットステージのBGM
        }

        /// <summary>
        /// BGML holds the main songs indexed from 0; BGML2 holds the JAM songs, also indexed from
        /// 0.
        /// </summary>
        public SoundLoader BGML;
        public SoundLoader BGML2;

        //BDF
        public enum SE : int
        {
            /// <summary>
            /// PlaySE passes these values as SEL indices; the trailing numbers record the implicit
            /// values, and an insertion shifts every later one.
            /// </summary>
            CRASH_BALLOON = 0,
            EAT_MONSTER = 1,
            BITE_MONSTER,   //2
            APPEAR_MONSTER, //3
            CREATE_BALLOON, //4
            ATK_BAZOOKA,    //5
            SYS_CANCEL,     //6
            ATK_LASER,      //7
            ATK_DRAGOON_FMOVE,//8
            SUCCESS_BALLOON,//9
            THUNDER,        //10
            POWERUP,        //11
            SEED1,          //12
            SWICH1,         //13
            CANON1,         //14
            CANCEL1,        //15
            OK1,            //16
            SELECT,         //17
            CHR_DECIDE,     //18
            EXPLOSION,      //19
            NEWTYPE,        //20
            DRAGOON,        //21
            DRAGOONATK,     //22
            ENERGY_UP,      //23
            MEGAOP,         //24
            EXPLOSION2,     //25
            EXPLOSION_CHARGE,//26
            DARKNESS,       //27
            BURST,          //28
            CANCEL2,        //29
            THUNDER2,       //30
            THUNDER3,       //31
            ATK_BAZOOKA2,   //32
            WIND,           //33
            ATK_HIT,        //34
            ATK_SHOOT,      //35
            DAMAGE_SASARI,  //36
            THROWING,       //37
            ATK_BLOW,       //38
            ROCKON,         //39
            KATI,           //40
            DRAGUNOV,       //41
            GET_ACE,        //42
            WARP,           //43
            COIN,           //44
            NOIZE1,         //45
            NOIZE2,         //46
            NOIZE3,         //47
            SWING,          //48
            ABSORB,         //49
            DOKUROWARAI,    //50
            OYAJI_IMPACT,   //51
            BROWN_BOM,      //52
            OYAJI_IMPACT_APPEND, // 53
            BATTING,            // 54
            BOSSHIT,            // 55
            ITEM_GET,           // 56
            SEA_WALK,           // 57
            ATK_ICE,            // 58
            ATK_SWORD,          // 59
            CLOCK_UP,           // 60
            CLOCK_OVER,         // 61
            FUE,                // 62
        };
        public enum VOICE : int
        {
            READY = 0,
            GO = 1,
            LEVEL_UP = 2,
            LEVEL_MAX = 3,
        };

        /// <summary>
        /// One loader instance builds all four banks in the constructor.
        /// </summary>
        SmartSoundLoader SmartSoundLoader = new SmartSoundLoader();
        public SoundLoader SEL;
        public SoundLoader VOICEL;
        private bool _bJAMProject = false;
        public bool bJAMProject { get { return _bJAMProject; } }

        public void JAMProjectCheck()
        {
            // The path is relative to the working directory; this flag only affects the bank
            // choice in PlayBGM_MAP.
            _bJAMProject = File.Exists("./dat/jam.dat");
        }

        public Game_Sound()
        {
            JAMProjectCheck();
            // The JAM bank is loaded whether or not the flag is set.
            BGML = SmartSoundLoader.LoadDefFile("dat/bgm/BGM.txt",true);
            BGML2 = SmartSoundLoader.LoadDefFile("dat/jam/BGM.txt", true);

            SEL = SmartSoundLoader.LoadDefFile("dat/se/SE.txt", true);
            VOICEL = SmartSoundLoader.LoadDefFile("dat/vc/VC.txt", true);

            // The saved volume is applied last, after all banks exist; if the file is missing, the
            // default master volume stays.
            LoadVolumeFile();
        }

        //BGMを再生させる関数(False=1曲のみ True=Loop)
        public void PlayBGM_MAP()
        {
            // BDF JAM(JAM並行処理追加分)の場合
            if (bJAMProject && BDF.Game_Map.MapBGM_No >= JAMCOUNT)
            {
                // Only when both conditions hold; otherwise any number, including one of 100 or
                // more, is passed unchanged to PlayBGM as a BGML index.
                BDF.Game_Sound.PlayBGM2(BDF.Game_Map.MapBGM_No, true);
            }
            else
            {
                BDF.Game_Sound.PlayBGM(BDF.Game_Map.MapBGM_No, true);
            }

        }
        public void PlayBGM(int bgm_no, bool loopflag)
        {
            // Loop is set on the stored sound before PlayBGM, so -1 (repeat) or 0 (play once)
            // applies to this start.
            if (loopflag)
              BGML.GetSound(bgm_no).Loop = -1;
            else
              BGML.GetSound(bgm_no).Loop = 0;
            // The main bank fades over 50 while the JAM bank is cut at once; then the new track
            // starts.
            BGML.StopBGMFade(50);
            BGML2.StopBGM();
            BGML.PlayBGM(bgm_no);
        }

        public void PlayBGM2(int bgm_no, bool loopflag)
        {
            // The same routine as PlayBGM, but the index is reduced by JAMCOUNT, so the caller
            // passes the full BGM2-style number.
            if (loopflag)
              BGML2.GetSound(bgm_no - JAMCOUNT).Loop = -1;
            else
              BGML2.GetSound(bgm_no - JAMCOUNT).Loop = 0;
            BGML.StopBGMFade(50);
            BGML2.StopBGM();
            BGML2.PlayBGM(bgm_no - JAMCOUNT);
        }
        public void PlayBGM_PINCH()
        {
            // Uses the BGM enum overload, so the current main track is stopped without a fade.
            BDF.Game_Sound.PlayBGM(BGM.CHR_PINCH, true);
        }
        public void StopBGM()
        {
            BGML.StopBGM();
            BGML2.StopBGM();
        }
        /// <summary>
        /// Unlike the int overload, this stops BGML immediately instead of fading it.
        /// </summary>
        public void PlayBGM(BGM bgm, bool loopflag)
        {
            if (loopflag)
                BGML.GetSound((int)bgm).Loop = -1;
            else
                BGML.GetSound((int)bgm).Loop = 0;
            BGML.StopBGM();
            BGML2.StopBGM();
            BGML.PlayBGM((int)bgm);
        }

        public void ChangeUpVolume(){
          // Steps of 0.02, clamped at the top: for example, 0.99 + 0.02 = 1.01, which becomes 1.0.
          // Every step is saved to disk.
          Sound.MasterVolume += 0.02f;
          if( Sound.MasterVolume > 1.0f ) Sound.MasterVolume = 1.0f;
          SaveVolumeFile();
        }
        public void ChangeDownVolume(){
          Sound.MasterVolume -= 0.02f;
          // Clamped at 0.0 so repeated presses cannot go negative.
          if( Sound.MasterVolume < 0.0f ) Sound.MasterVolume = 0.0f;
          SaveVolumeFile();
        }

        /*****************************************************************************************
        /*	名前	：SaveVolumeFile
        /*	説明	：音量設定保存
        /***************************************************************************************/
        private void SaveVolumeFile(){
          // Any I/O failure is swallowed; the new volume still stays in effect for this session.
          try{
            const String fname = @".\volume.conf";
            // OpenOrCreate does not truncate, so a shorter value overwrites only the start. Older
            // bytes may remain after the line break, but LoadVolumeFile reads only the first line.
            FileStream fs = File.Open( fname, FileMode.OpenOrCreate );
            // Code page 932 is Shift_JIS, the same encoding LoadVolumeFile uses.
            StreamWriter sw = new StreamWriter( fs, Encoding.GetEncoding(932) );
            sw.Write( Sound.MasterVolume.ToString() + "\r\n" );
            sw.Close();
            fs.Close();
          }catch(Exception e){
          }
        }
        private void LoadVolumeFile(){
          // A missing file, empty first line or unparsable number throws and is ignored, leaving
          // MasterVolume unchanged.
          try{
            const String fname = @".\volume.conf";
            FileStream fs = File.OpenRead( fname );
            StreamReader sr = new StreamReader( fs, Encoding.GetEncoding(932) );
            sr.BaseStream.Seek( 0, SeekOrigin.Begin );
            String strLine = sr.ReadLine();
            // The value is parsed with the current culture, matching the culture ToString used
            // when it was saved.
            Sound.MasterVolume = Single.Parse( strLine );
            sr.Close();
          }catch(Exception e){
          }
        }


        public void PlaySE(SE se)
        {
            // The enum value is cast to the SEL index.
            SEL.PlaySE((int)se);
        }
        public void PlayVOICE(VOICE vc)
        {
            VOICEL.PlaySE((int)vc);
        }
        public void UpdateSound()
        {
            // Updates only the effect and voice banks; the BGM banks are not touched here.
            SEL.UpdateSE();
            VOICEL.UpdateSE();
        }
    }
}
