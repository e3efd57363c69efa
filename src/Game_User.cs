/*
 * Holds one player's identity, team, key-state arrays, match statistics and result-screen
 * selections. AcePoint combines the statistics into one score. ChooseBattlerNumber wraps the
 * character selection index. NextViewCorrectUser moves the watched PLAYER_ID to the next teammate
 * once per clearing of DisableChangeView.
 */
using Yanesdk.Draw;

namespace BDF2007
{
    class Game_User
    {
        public int PLAYER_ID = 0;
        public bool SystemDebugSwitch = false;

        public int _ChooseBattlerNumber = 0;
        /// <summary>
        /// Setter rules: 18..89 wraps to 0 and any negative wraps to 17. Values 0..17 and 90 or
        /// more are stored only while the current value is below 90; otherwise the result is 0.
        /// Example: setting -1 gives 17, setting 95 from 5 gives 95, and after that any later value
        /// in 0..17 or 90+ gives 0.
        /// </summary>
        public int ChooseBattlerNumber
        {
            get
            {
                return _ChooseBattlerNumber;
            }
            set
            {
                if (value < 90 && value > 17)
                {
                    _ChooseBattlerNumber = 0;
                }
                else if (value < 0)
                {
                    _ChooseBattlerNumber = 17;
                }
                else
                {
                    if (_ChooseBattlerNumber < 90)
                    {
                        _ChooseBattlerNumber = value;
                    }
                    else
                    {
                        _ChooseBattlerNumber = 0;
                    }
                }
            }
        }
        public int RockonTarget = 0; //0=auto 1=manual
        public int RatingMsgValue = 0;

        /// <summary>
        /// PLAYER_ID being watched; it starts at the player's own ID and is exposed through
        /// CorrectUser_PLAYERID.
        /// </summary>
        public int _DeadViewCorrectUser = 0;

        public string PLAYER_NAME = "";
        public int MAX_MonzetuCombo = 0;
        public int TotalKillPlayerCount = 0; //総合戦績敵
        public int TotalKillFriendCount = 0; //総合戦績味方
        public int DeadPlayerCount = 0;
        public int StageKillPlayerCount = 0;
        public int CrashBalloonCount = 0;
        public int CrisisUseCount = 0;
        public int LostCostCount = 0;
        public int BossTotalDamage = 0;
        public int SpecialCutinCount = 0;
        public int Win = 0;
        public int Lose = 0;
        public int Rank = 0;
        public int TeamID = 0;
        public bool bLuciferTitle = false;
        public bool bBerunaruTitle = false;
        public bool bUseSkytan = false;

        /// <summary>
        /// Both arrays have 11 entries, one per key slot, for the previous and current key state.
        /// </summary>
        public bool[] BeforePressKey = new bool[11];
        public bool[] PressKey = new bool[11];

        public GlTexture GL_MAX_MonzetuCombo;
        public GlTexture GL_TotalKillPlayerCount;
        public GlTexture GL_TotalKillFriendCount;
        public GlTexture GL_DeadPlayerCount;
        public GlTexture GL_CrashBalloonCount;
        public GlTexture GL_CrisisUseCount;
        public GlTexture GL_LostCostCount;
        public GlTexture GL_AcePoint;

        public bool DisableChangeView = false;

        public bool bResult_Ready = false;
        public int ResultSingleGameMode = 0;
        public int ResultServerGameMode = 0;
        public int ResultClientGameMode = 0;

        /// <summary>
        /// Integer score; LostCostCount / 10 truncates. Example: combo 30, boss damage 10, kills 3,
        /// balloons 2, deaths 1, friend kills 0, crisis 1, lost cost 55 gives 30 + 50 + 6 + 8 - 25
        /// - 0 + 50 - 5 = 114.
        /// </summary>
        public int AcePoint
        {
            get
            {
                return MAX_MonzetuCombo
                    + BossTotalDamage * 5
                    + TotalKillPlayerCount * 2
                    + CrashBalloonCount * 4
                    - DeadPlayerCount * 25
                    - TotalKillFriendCount * 100
                    + CrisisUseCount * 50
                    - LostCostCount / 10;
            }
        }

        public Game_User(string pname, int player_id, bool GetLucifer, bool GetBerunaru, bool UseSkytan)
        {
            PLAYER_NAME = pname;
            PLAYER_ID = player_id;
            _DeadViewCorrectUser = player_id;
            bLuciferTitle = GetLucifer;
            bBerunaruTitle = GetBerunaru;
            bUseSkytan = UseSkytan;
        }

        /// <summary>
        /// Walks Game_Battlers in list order over battlers sharing this TeamID, dead or alive, and
        /// picks the first PLAYER_ID greater than the one currently watched. If none is greater, it
        /// wraps to the first teammate's ID it met.
        /// </summary>
        public void NextViewCorrectUser()
        {
            if (DisableChangeView == true) return;

            bool flag = false;
            int first_id = -1;

            foreach (Game_Battler gb in BDF.Game_Battlers.Battler)
            {
                if (gb.USER.TeamID == TeamID)
                {
                    if (first_id < 0) first_id = gb.USER.PLAYER_ID;
                    if (_DeadViewCorrectUser < gb.USER.PLAYER_ID)
                    {
                        _DeadViewCorrectUser = gb.USER.PLAYER_ID;
                        flag = true;
                        break;
                    }
                }
            }
            // first_id stays -1 when no battler has this TeamID, so the watched ID becomes -1.
            if (flag == false) _DeadViewCorrectUser = first_id;

            // Locks switching: further calls return at once until DisableChangeView is set false
            // again.
            DisableChangeView = true;
        }
        public int CorrectUser_PLAYERID
        {
            get
            {
                return _DeadViewCorrectUser;
            }
        }

        public GlTexture Surface_Name;
        public bool ConnectionOut = false;
        public int SyncOutCount = 0;

        /// <summary>
        /// Named integer codes grouped by mode: three here, five in resutServerMode and two in
        /// resutClientMode.
        /// </summary>
        public class resultSingleMode
        {
            public const int SINGLE = 0;
            public const int TRIP = 1;
            public const int EXIT = 2;
        }

        public class resutServerMode
        {
            public const int MULTI = 0;
            public const int VSMODE = 1;
            public const int SURVIVAL = 2;
            public const int DEATHMATCH = 3;
            public const int EXIT = 4;
        }

        public class resutClientMode
        {
            public const int READY = 0;
            public const int EXIT = 1;
        }
    }
}
