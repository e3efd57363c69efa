/*
 * Builds the enemy side of each stage by appending AI users and battlers in pairs to the shared
 * BDF.Game_Users.User and BDF.Game_Battlers.Battler lists, so a new user and its battler share one
 * index. Every user added here gets TeamID 3, and team 3's cost value is set alongside. The
 * constructor picks the stages at which boss warnings fire. EnemyStageSetup passes the current
 * stage count to SetAIUser for three game styles, and SetAIUser chooses between a boss appearance,
 * the last-boss wave and a regular wave by stage and difficulty. SetLuciferData works on the index
 * that SetAIUser's last-boss branch stores in LuciferPlayerNo, which is 0 until that branch runs.
 */
using System;

namespace BDF2007
{
	internal class Game_Stage
	{
		/// <summary>
		/// Stage number that EnemyStageSetup passes to SetAIUser; the shown code sets it only in
		/// the constructor.
		/// </summary>
		public int GameStageCount;
		
		/// <summary>
		/// Each boss has a group of fields. Its HereComesNewChallenger flag is raised when the
		/// stage count equals its BASE count, and the boss is added when the stage count equals its
		/// Appear count. Both checks are skipped once its Exists flag is true.
		/// </summary>
		public bool MiddleBoss_HereComesNewChallenger;
		public bool MiddleBossExists;
		public bool MiddleBossStageExitFlag;
		/// <summary>
		/// The constructor replaces this default with a value from 8 upward.
		/// </summary>
		public int MiddleBossBASE_StageCount = 10;
		/// <summary>
		/// -1 matches no stage count from zero upward, so this boss is not added until the field is
		/// given a real stage.
		/// </summary>
		public int MiddleBossAppear_StageCount = -1;
		
		public bool MayaBoss_HereComesNewChallenger;
		public bool MayaBossExists;
		/// <summary>
		/// The constructor replaces this default; for example, a random value of 7 gives 12 + 7 % 3
		/// = 13.
		/// </summary>
		public int MayaBossBASE_StageCount = 15;
		public int MayaBossAppear_StageCount = -1;
		
		public bool AojiruBoss_HereComesNewChallenger;
		public bool AojiruBossExists;
		/// <summary>
		/// Stays -1, so the warning never fires, unless the constructor finds that every user holds
		/// the title.
		/// </summary>
		public int AojiruBossBASE_StageCount = -1;
		public int AojiruBossAppear_StageCount = -1;
		
		/// <summary>
		/// Index of the last boss in both lists. SetAIUser writes it in its last-boss branch, and
		/// SetLuciferData rebuilds the battler at this index, so before that branch runs
		/// SetLuciferData would act on index 0.
		/// </summary>
		public int LuciferPlayerNo = 0;
		/// <summary>
		/// With these defaults the last-boss stage comes one stage before the Berunaru stage.
		/// SetAIUser checks both only after the three randomly placed bosses.
		/// </summary>
		public int LastBossStageCount = 20;
		public int BerunaruBossStageCount = 21;

		public Game_Stage(int ini_stage)
		{
			this.GameStageCount = ini_stage;
			
			// Taking the random value modulo 3 spreads each boss over three possible stages. For a
			// nonnegative random value this gives 12 to 14 here and 8 to 10 for the middle boss
			// below.
			this.MayaBossBASE_StageCount = (12 + (BDF.Game_System.GetRandomize160()%3));
			this.MiddleBossBASE_StageCount = (8 + (BDF.Game_System.GetRandomize160()%3));
			
			// Counts the users holding the title. The equality test below also passes for an empty
			// list, since a count of 0 equals a list size of 0.
			int titleCount = 0;
			foreach(Game_User user in BDF.Game_Users.User)
			{
				if(user.bBerunaruTitle)
				{
					titleCount++;
				}
			}
			// The Aojiru group gets a stage only when every user has the title: 16 to 18 for a
			// nonnegative random value. Otherwise its base stays -1.
			if(titleCount == BDF.Game_Users.User.Count)
			{
				this.AojiruBossBASE_StageCount = (16 + (BDF.Game_System.GetRandomize160()%3));
			}
		}
		
		public void EnemyStageSetup()
		{
			// Any other game style gets no AI wave from this method.
			if ((((BDF.BDFPacket.Game_Style == 0) || (BDF.BDFPacket.Game_Style == 1)) || (BDF.BDFPacket.Game_Style == 4)))
			{
				SetAIUser(GameStageCount);
			}
		}

		/// <summary>
		/// Removes the first AI battler together with the user at the same index, then recurses to
		/// look for the next one. The recursion is needed because removing an item from a list
		/// during foreach invalidates the enumerator; the break leaves that enumerator before it is
		/// used again. num counts every entry, the null slots of users who left included, so it is
		/// the AI battler's own index.
		/// </summary>
		public void RemoveAIUser()
		{
			int num = 0;
			foreach (Game_Battler b in BDF.Game_Battlers.Battler)
			{
				if (b != null)
				{
					if (b.AI.AI_MODE)
					{
						// Both lists are cut at the same index so the users and battlers after it
						// still line up.
						BDF.Game_Battlers.Battler.RemoveAt(num);
						BDF.Game_Users.User.RemoveAt(num);
						// Each call removes at most one AI pair, and the recursion ends when a
						// full pass finds none. With k AI battlers there are k + 1 nested calls.
						RemoveAIUser();

						break;
					}
				}
				num++;
			}
		}

		/// <summary>
		/// Appends one AI user at index u, the user count before the add, and then its battler.
		/// This relies on Battler having exactly as many entries as User, so that Battler[u] is the
		/// battler just added.
		/// </summary>
		public void SetAIUserAdd(int EnemyLevel)
		{
			System.Console.Write("Game_Stage:SetAIUserAdd ->"+ EnemyLevel + "\r\n");
			
			int u = BDF.Game_Users.User.Count;

			BDF.Game_Users.User.Add(new Game_User("-1", u, false,false,false));
			BDF.Game_Users.User[u].TeamID = 3;

			// Levels 0 to 3 give plain AI battlers. Levels 4 to 20 also mark the battler as a
			// boss, with a BOSS_MAXHP that grows with u. For example, u = 3 gives 1250 at levels 4
			// and 5, 875 at levels 6 to 11 and 13 to 20, and 1750 at level 12.
			switch (EnemyLevel)
			{
				case 0:
				{
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(91, u));
					BDF.Game_Battlers.Battler[u].AI.SetupAI(1, 1, 1, 1, 1, 1);
					break;
				}
				case 1:
				{
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(92, u));
					BDF.Game_Battlers.Battler[u].AI.SetupAI(1, 1, 1, 1, 1, 1);
					break;
				}
				case 2:
				{
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(90, u));
					BDF.Game_Battlers.Battler[u].AI.SetupAI(1, 1, 1, 1, 1, 1);
					break;
				}
				case 3:
				{
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(93, u));
					BDF.Game_Battlers.Battler[u].AI.SetupAI(1, 1, 1, 1, 1, 1);
					break;
				}
				case 4:
				{
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(95, u));
					BDF.Game_Battlers.Battler[u].AI.SetupAI(1, 1, 1, 1, 1, 1);
					BDF.Game_Battlers.Battler[u].bBossFlag = true;
					BDF.Game_Battlers.Battler[u].BOSS_MAXHP = (500 + (u*250));
					BDF.Game_Battlers.Battler[u].BOSS_TotalDamage = 0;
					// Only level 4 overrides special costs, using the same four values the
					// middle-boss branch of SetAIUser sets.
					BDF.Game_Battlers.Battler[u].SPECIAL_COST[1] = 40;
					BDF.Game_Battlers.Battler[u].SPECIAL_COST[2] = 60;
					BDF.Game_Battlers.Battler[u].SPECIAL_COST[3] = 60;
					BDF.Game_Battlers.Battler[u].SPECIAL_COST[4] = 100;
					break;
				}
				case 5:
				{
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(96,u));
					BDF.Game_Battlers.Battler[u].AI.SetupAI(1, 1, 1, 1, 1, 1);
					BDF.Game_Battlers.Battler[u].bBossFlag = true;
					BDF.Game_Battlers.Battler[u].BOSS_MAXHP = (500+(u*250));
					BDF.Game_Battlers.Battler[u].BOSS_TotalDamage = 0;
					break;
				}
				case 6:
				{
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(13, u));
					BDF.Game_Battlers.Battler[u].AI.SetupAI(1, 1, 1, 1, 1, 1);
					BDF.Game_Battlers.Battler[u].bBossFlag = true;
					BDF.Game_Battlers.Battler[u].BOSS_MAXHP = (500+(u*125));
					BDF.Game_Battlers.Battler[u].BOSS_TotalDamage = 0;
					break;
				}
				case 7:
				{
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(1, u));
					BDF.Game_Battlers.Battler[u].AI.SetupAI(1, 1, 1, 1, 1, 1);
					BDF.Game_Battlers.Battler[u].bBossFlag = true;
					BDF.Game_Battlers.Battler[u].BOSS_MAXHP = (500+(u*125));
					BDF.Game_Battlers.Battler[u].BOSS_TotalDamage = 0;
					break;
				}
				case 8:
				{
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(2, u));
					BDF.Game_Battlers.Battler[u].AI.SetupAI(1, 1, 1, 1, 1, 1);
					BDF.Game_Battlers.Battler[u].bBossFlag = true;
					BDF.Game_Battlers.Battler[u].BOSS_MAXHP = (500+(u*125));
					BDF.Game_Battlers.Battler[u].BOSS_TotalDamage = 0;
					break;
				}
				case 9:
				{
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(8,u));
					BDF.Game_Battlers.Battler[u].AI.SetupAI(1, 1, 1, 1, 1, 1);
					BDF.Game_Battlers.Battler[u].bBossFlag = true;
					BDF.Game_Battlers.Battler[u].BOSS_MAXHP = (500+(u*125));
					BDF.Game_Battlers.Battler[u].BOSS_TotalDamage = 0;
					break;
				}
				case 10:
				{
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(14, u));
					BDF.Game_Battlers.Battler[u].AI.SetupAI(1, 1, 1, 1, 1, 1);
					BDF.Game_Battlers.Battler[u].bBossFlag = true;
					BDF.Game_Battlers.Battler[u].BOSS_MAXHP = (500+(u*125));
					BDF.Game_Battlers.Battler[u].BOSS_TotalDamage = 0;
					break;
				}
				case 11:
				{
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(0, u));
					BDF.Game_Battlers.Battler[u].AI.SetupAI(1, 1, 1, 1, 1, 1);
					BDF.Game_Battlers.Battler[u].bBossFlag = true;
					BDF.Game_Battlers.Battler[u].BOSS_MAXHP = (500+(u*125));
					BDF.Game_Battlers.Battler[u].BOSS_TotalDamage = 0;
					break;
				}
				case 12:
				{
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(6, u));
					BDF.Game_Battlers.Battler[u].AI.SetupAI(1, 1, 1, 1, 1, 1);
					BDF.Game_Battlers.Battler[u].bBossFlag = true;
					BDF.Game_Battlers.Battler[u].BOSS_MAXHP = (1000+(u*250));
					BDF.Game_Battlers.Battler[u].BOSS_TotalDamage = 0;
					break;
				}
				case 13:
				{
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(12,u));
					BDF.Game_Battlers.Battler[u].AI.SetupAI(1, 1, 1, 1, 1, 1);
					BDF.Game_Battlers.Battler[u].bBossFlag = true;
					BDF.Game_Battlers.Battler[u].BOSS_MAXHP = (500+(u*125));
					BDF.Game_Battlers.Battler[u].BOSS_TotalDamage = 0;
					break;
				}
				case 14:
				{
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(5,u));
					BDF.Game_Battlers.Battler[u].AI.SetupAI(1, 1, 1, 1, 1, 1);
					BDF.Game_Battlers.Battler[u].bBossFlag = true;
					BDF.Game_Battlers.Battler[u].BOSS_MAXHP = (500+(u*125));
					BDF.Game_Battlers.Battler[u].BOSS_TotalDamage = 0;
					break;
				}
				case 15:
				{
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(7, u));
					BDF.Game_Battlers.Battler[u].AI.SetupAI(1, 1, 1, 1, 1, 1);
					BDF.Game_Battlers.Battler[u].bBossFlag = true;
					BDF.Game_Battlers.Battler[u].BOSS_MAXHP = (500+(u*125));
					BDF.Game_Battlers.Battler[u].BOSS_TotalDamage = 0;
					break;
				}
				case 16:
				{
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(11,u));
					BDF.Game_Battlers.Battler[u].AI.SetupAI(1, 1, 1, 1, 1, 1);
					BDF.Game_Battlers.Battler[u].bBossFlag = true;
					BDF.Game_Battlers.Battler[u].BOSS_MAXHP = (500+(u*125));
					BDF.Game_Battlers.Battler[u].BOSS_TotalDamage = 0;
					break;
				}
				case 17:
				{
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(15,u));
					BDF.Game_Battlers.Battler[u].AI.SetupAI(1, 1, 1, 1, 1, 1);
					BDF.Game_Battlers.Battler[u].bBossFlag = true;
					BDF.Game_Battlers.Battler[u].BOSS_MAXHP = (500+(u*125));
					BDF.Game_Battlers.Battler[u].BOSS_TotalDamage = 0;
					break;
				}
				case 18:
				{
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(10,u));
					BDF.Game_Battlers.Battler[u].AI.SetupAI(1, 1, 1, 1, 1, 1);
					BDF.Game_Battlers.Battler[u].bBossFlag = true;
					BDF.Game_Battlers.Battler[u].BOSS_MAXHP = (500+(u*125));
					BDF.Game_Battlers.Battler[u].BOSS_TotalDamage = 0;
					break;
				}
				case 19:
				{
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(4,u));
					BDF.Game_Battlers.Battler[u].AI.SetupAI(1, 1, 1, 1, 1, 1);
					BDF.Game_Battlers.Battler[u].bBossFlag = true;
					BDF.Game_Battlers.Battler[u].BOSS_MAXHP = (500+(u*125));
					BDF.Game_Battlers.Battler[u].BOSS_TotalDamage = 0;
					break;
				}
				case 20:
				{
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(16,u));
					BDF.Game_Battlers.Battler[u].AI.SetupAI(1, 1, 1, 1, 1, 1);
					BDF.Game_Battlers.Battler[u].bBossFlag = true;
					BDF.Game_Battlers.Battler[u].BOSS_MAXHP = (500+(u*125));
					BDF.Game_Battlers.Battler[u].BOSS_TotalDamage = 0;
					break;
				}
			}

			// The name and the balloon flag are applied after the switch, to whatever battler the
			// chosen case appended at u.
			BDF.Game_Users.User[u].PLAYER_NAME = "AI";
			BDF.Game_Battlers.Battler[u].SPECIAL_CRASH_BALLOON = true;
		}
		
		/// <summary>
		/// Replaces the battler at LuciferPlayerNo, rather than appending one, with a new battler
		/// from GetBattler(94, ...) and gives it boss settings. The user entry at that index is
		/// left unchanged.
		/// </summary>
		public void SetLuciferData()
		{
			BDF.Game_Battlers.Battler[LuciferPlayerNo] = BDF.Game_Battlers.GetBattler(94, LuciferPlayerNo);
			
			// Invisibility is set in every mode except easy mode.
			if(BDF.Game_System.bEasyMode==false)
			{
				BDF.Game_Battlers.Battler[LuciferPlayerNo].Status_Invisible = true;
			}
			BDF.Game_Battlers.Battler[LuciferPlayerNo].SPECIAL_COST[1] = 15;
			BDF.Game_Battlers.Battler[LuciferPlayerNo].SPECIAL_COST[2] = 30;
			BDF.Game_Battlers.Battler[LuciferPlayerNo].SPECIAL_COST[3] = 15;
			BDF.Game_Battlers.Battler[LuciferPlayerNo].SPECIAL_COST[4] = 200;
			BDF.Game_Battlers.Battler[LuciferPlayerNo].AI.SetupAI(1,1,1,1,1,1);
			BDF.Game_Battlers.Battler[LuciferPlayerNo].bBossFlag = true;
			// For example, LuciferPlayerNo = 4 gives 1000 + 4 * 200 = 1800.
			BDF.Game_Battlers.Battler[LuciferPlayerNo].BOSS_MAXHP = (1000+(LuciferPlayerNo*200));
			BDF.Game_Battlers.Battler[LuciferPlayerNo].BOSS_TotalDamage = 0;
			
			BDF.Game_Battlers.Battler[LuciferPlayerNo].InvincibleCount = 200;
				
			// Team 3's cost is held at 9999 while every dead AI battler is passed to
			// RecoveryPlayer. Only after that loop is the cost set to its final value.
			BDF.Game_System.TeamCostValue[3] = 9999;
			if(BDF.Game_System.TeamCostValue[3]>=10000){BDF.Game_System.TeamCostValue[3] = 9999;}
			foreach(Game_Battler v in BDF.Game_Battlers.Battler)
			{
				if(v!=null)
				{
					if(v.AI.AI_MODE)
					{
						if(v.Status_Dead)
						{
							BDF.Game_System.RecoveryPlayer(v);
						}
					}
				}
			}
			// The final cost is 500 per index, capped just below 10000. Index 4 gives 2000; index
			// 20 gives 10000, which is lowered to 9999.
			BDF.Game_System.TeamCostValue[3] = (500*LuciferPlayerNo);
			if(BDF.Game_System.TeamCostValue[3]>=10000){BDF.Game_System.TeamCostValue[3] = 9999;}
			// The map BGM is switched to number 25 and restarted only while bJAMProject is false.
			if(BDF.Game_Sound.bJAMProject==false)
			{
				BDF.Game_Map.MapBGM_No = 25;
				BDF.Game_Sound.PlayBGM_MAP();
			}
		}

		/// <summary>
		/// Adds the enemies for one stage and first sets team 3's cost to stage_count * 50, for
		/// example 350 at stage 7; the boss branches overwrite that value. The checks run in a
		/// fixed order: Aojiru, Maya, then the middle boss. The first boss whose Appear stage
		/// matches returns before any regular enemies are added.
		/// </summary>
		public void SetAIUser(int stage_count)
		{
			int pno = 0;
            // un is the user count on entry. The last-boss branch uses it as the number of extra
            // enemies.
            int un = BDF.Game_Users.User.Count;

			// pno is stage + 2, capped at 30. For example, stage 5 gives 7, and every stage from
			// 28 up gives 30.
			pno = (stage_count+2);
			
			BDF.Game_System.TeamCostValue[3] = (stage_count*50);
			
			if(pno>30)
			{
				pno=30;
			}

			if(BDF.Game_System.bEasyMode)
			{
				if(pno>15)
				{
					pno = 15;
				}
			}
			
			// A match on the BASE stage only raises the warning flag and then falls through to the
			// later checks.
			if(AojiruBossExists==false)
			{
				if(stage_count==AojiruBossBASE_StageCount)
				{
					AojiruBoss_HereComesNewChallenger=true;
				}
				
				if(stage_count==AojiruBossAppear_StageCount)
				{
					// The five boss users take indexes sn to sn + 4. Each is paired with its
					// battler right after it is added, so the two lists stay the same length.
					int sn=0;
					sn = BDF.Game_Users.User.Count;

					BDF.Game_Users.User.Add(new Game_User("ダンディ", (sn), false,false,false));
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(13, sn));
					  
					BDF.Game_Users.User.Add(new Game_User("ツッコミ", (sn+1), false,false,false));
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(01, sn+1));

					BDF.Game_Users.User.Add(new Game_User("リオーズ", (sn+2), false,false,false));
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(02, sn+2));
					 
					BDF.Game_Users.User.Add(new Game_User("リエス", (sn+3), false,false,false));
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(08, sn+3));

					BDF.Game_Users.User.Add(new Game_User("サイレーン", (sn+4), false,false,false));
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(14, sn+4));
                    
                    BDF.Game_System.TeamCostValue[3] = 0;

					// All five get the same BOSS_MAXHP, computed from the first index. For
					// example, sn = 2 gives 1000 + 2 * 250 = 1500 for each.
					for(int i=sn;i<(sn+5);i++)
					{
						BDF.Game_Users.User[i].TeamID = 3;
						BDF.Game_Battlers.Battler[i].AI.SetupAI(1,1,1,1,1,1);
						BDF.Game_Battlers.Battler[i].bBossFlag = true;
						BDF.Game_Battlers.Battler[i].BOSS_MAXHP = (1000+(sn*250) );
						BDF.Game_Battlers.Battler[i].BOSS_TotalDamage = 0;
					}
					
					// Returning here skips the Maya, middle-boss, last-boss and regular-wave steps
					// for this stage.
					return;
				}
			}
			

			if(MayaBossExists==false)
			{
				if(stage_count==MayaBossBASE_StageCount)
				{
					MayaBoss_HereComesNewChallenger=true;
				}
				if(stage_count==MayaBossAppear_StageCount)
				{
					int sn=0;
					sn = BDF.Game_Users.User.Count;
					
					// Cost drops to 0 on this boss stage. BOSS_MAXHP grows by 500 per existing
					// user; for example, sn = 3 gives 2500.
					BDF.Game_System.TeamCostValue[3] = 0;

					BDF.Game_Users.User.Add(new Game_User("マヤ", (sn), false,false,false));
					BDF.Game_Users.User[sn].TeamID = 3;
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(96,sn));
					BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
					BDF.Game_Battlers.Battler[sn].bBossFlag = true;
					BDF.Game_Battlers.Battler[sn].BOSS_MAXHP = (1000+(sn*500) );
					BDF.Game_Battlers.Battler[sn].BOSS_TotalDamage = 0;
					
					return;
				}
			}
			
			if(MiddleBossExists==false)
			{
				if(stage_count==MiddleBossBASE_StageCount)
				{
					MiddleBoss_HereComesNewChallenger=true;
				}
				if(stage_count == MiddleBossAppear_StageCount)
				{
					int sn=0;
					sn = BDF.Game_Users.User.Count;
					
					BDF.Game_System.TeamCostValue[3] = 0;

					BDF.Game_Users.User.Add(new Game_User("大森喜一", (sn), false,false,false));
					BDF.Game_Users.User[sn].TeamID = 3;
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(95,sn));
					BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
					BDF.Game_Battlers.Battler[sn].bBossFlag = true;
					BDF.Game_Battlers.Battler[sn].BOSS_MAXHP = (1000+(sn*500) );
					BDF.Game_Battlers.Battler[sn].BOSS_TotalDamage = 0;
					// These special-cost overrides match the ones given to level 4 in
					// SetAIUserAdd.
					BDF.Game_Battlers.Battler[sn].SPECIAL_COST[1] = 40;
					BDF.Game_Battlers.Battler[sn].SPECIAL_COST[2] = 60;
					BDF.Game_Battlers.Battler[sn].SPECIAL_COST[3] = 60;
					BDF.Game_Battlers.Battler[sn].SPECIAL_COST[4] = 100;
					
					return;
				}
			}
            
			// Unlike the randomly placed bosses, this branch does not return. With the default
			// stage numbers, the Berunaru stage therefore also reaches the regular wave below.
			// Since pno ends at 10, ten more enemies of type 93 are added outside easy mode, while
			// easy mode adds its fixed eight.
			if(stage_count==BerunaruBossStageCount)
			{
				int sn=0;
				sn = BDF.Game_Users.User.Count;
				pno = un;
				
				BDF.Game_System.TeamCostValue[3] = 9999;

				BDF.Game_Users.User.Add(new Game_User("ベルナール", (sn), false,false,false));
				BDF.Game_Users.User[sn].TeamID = 3;
				BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(97,sn));
				BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
				BDF.Game_Battlers.Battler[sn].bBossFlag = true;
				// For example, sn = 2 gives 1000 + 500 + 250 = 1750.
				BDF.Game_Battlers.Battler[sn].BOSS_MAXHP = (1000+(sn*250))+250;
				BDF.Game_Battlers.Battler[sn].BOSS_TotalDamage = 0;
				pno = 10;
				
			}
			
			// Adds the boss plus one extra enemy for each user present on entry, in both modes.
			// For example, 3 users put the boss at index 3 and enemies at indexes 4 to 6.
			if(stage_count==LastBossStageCount)
			{
				int sn=0;
				sn = BDF.Game_Users.User.Count;
				pno = un;
				
				// Cost is 500 per existing user, capped at 9999; for example, 3 users give 1500.
				BDF.Game_System.TeamCostValue[3] = (500*sn);
				if(BDF.Game_System.TeamCostValue[3]>=10000){BDF.Game_System.TeamCostValue[3] = 9999;}

				BDF.Game_Users.User.Add(new Game_User("ルシファー", (sn), false,false,false));
				// Stored for SetLuciferData, which later rebuilds the battler in this slot.
				LuciferPlayerNo = sn;
				BDF.Game_Users.User[sn].TeamID = 3;
				BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(9,sn));
				BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
				BDF.Game_Battlers.Battler[sn].bBossFlag = true;
				BDF.Game_Battlers.Battler[sn].BOSS_MAXHP = (500);
				BDF.Game_Battlers.Battler[sn].BOSS_TotalDamage = 0;
				

				for(int i = 0; i < pno; i++)
				{
					// sn is read again on each pass, so each enemy gets the next index after the
					// one before.
					sn = BDF.Game_Users.GetUsersCount();
					BDF.Game_Users.User.Add(new Game_User("-1", (sn), false,false,false));
					BDF.Game_Users.User[sn].TeamID = 3;
					BDF.Game_Users.User[sn].PLAYER_NAME = "狼";
					BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(93, sn));
					BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
					BDF.Game_Battlers.Battler[sn].SPECIAL_CRASH_BALLOON = true;
				}
			}
			else
			{
				// Easy mode ignores pno and uses fixed counts per stage band. Stage 0 adds none,
				// stages 1 and 2 add stage + 1, stages 3 to 8 add stage enemies in total, stages 9
				// to 11 add six, and stages 12 up add eight.
				if(BDF.Game_System.bEasyMode)
				{
					// On bools, & evaluates both sides but gives the same result as && here.
					if((stage_count>=1) & (stage_count < 3))
					{
						// For example, stage 2 adds three enemies of type 91.
						for(int i = 0; i < stage_count+1; i++)
						{
							int sn = BDF.Game_Users.User.Count;
							BDF.Game_Users.User.Add(new Game_User("-1", (sn), false,false,false));
							BDF.Game_Users.User[sn].TeamID = 3;
							BDF.Game_Users.User[sn].PLAYER_NAME = "狼";
							BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(91, sn));
							BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
							BDF.Game_Battlers.Battler[sn].SPECIAL_CRASH_BALLOON = true;
						}
					}
					if((stage_count>=3) & (stage_count < 6))
					{
						for(int i = 0; i < 3; i++)
						{
							int sn = BDF.Game_Users.User.Count;
							BDF.Game_Users.User.Add(new Game_User("-1", (sn), false,false,false));
							BDF.Game_Users.User[sn].TeamID = 3;
							BDF.Game_Users.User[sn].PLAYER_NAME = "狼";
							BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(91, sn));
							BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
							BDF.Game_Battlers.Battler[sn].SPECIAL_CRASH_BALLOON = true;
						}
						// Runs stage - 3 times, for example twice at stage 5, giving five enemies
						// in all.
						for(int i = 3; i < stage_count; i++)
						{
							int sn = BDF.Game_Users.User.Count;
							BDF.Game_Users.User.Add(new Game_User("-1", (sn), false,false,false));
							BDF.Game_Users.User[sn].PLAYER_NAME = "狼";
							BDF.Game_Users.User[sn].TeamID = 3;
							BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(92, sn));
							BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
							BDF.Game_Battlers.Battler[sn].SPECIAL_CRASH_BALLOON = true;
							
						}
					}
					if((stage_count>=6) & (stage_count < 9))
					{
						for(int i = 0; i < 3; i++)
						{
							int sn = BDF.Game_Users.User.Count;
							BDF.Game_Users.User.Add(new Game_User("-1", (sn), false,false,false));
							BDF.Game_Users.User[sn].TeamID = 3;
							BDF.Game_Users.User[sn].PLAYER_NAME = "狼";
							BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(91, sn));
							BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
							BDF.Game_Battlers.Battler[sn].SPECIAL_CRASH_BALLOON = true;
						}
						// At stage 8 this adds five of type 92 after the three of type 91.
						for(int i = 3; i < stage_count; i++)
						{
							int sn = BDF.Game_Users.User.Count;
							BDF.Game_Users.User.Add(new Game_User("-1", (sn), false,false,false));
							BDF.Game_Users.User[sn].TeamID = 3;
							BDF.Game_Users.User[sn].PLAYER_NAME = "狼";
							BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(92, sn));
							BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
							BDF.Game_Battlers.Battler[sn].SPECIAL_CRASH_BALLOON = true;
						}
					}
					if((stage_count>=9) & (stage_count < 12))
					{
						for(int i = 0; i < 3; i++)
						{
							int sn = BDF.Game_Users.User.Count;
							BDF.Game_Users.User.Add(new Game_User("-1", (sn), false,false,false));
							BDF.Game_Users.User[sn].TeamID = 3;
							BDF.Game_Users.User[sn].PLAYER_NAME = "狼";
							BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(92, sn));
							BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
							BDF.Game_Battlers.Battler[sn].SPECIAL_CRASH_BALLOON = true;
						}
						for(int i = 0; i < 3; i++)
						{
							int sn = BDF.Game_Users.User.Count;
							BDF.Game_Users.User.Add(new Game_User("-1", (sn), false,false,false));
							BDF.Game_Users.User[sn].TeamID = 3;
							BDF.Game_Users.User[sn].PLAYER_NAME = "狼";
							BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(90, sn));
							BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
							BDF.Game_Battlers.Battler[sn].SPECIAL_CRASH_BALLOON = true;
						}
					}
					if((stage_count>=12) & (stage_count < 15))
					{
						for(int i = 0; i < 4; i++)
						{
							int sn = BDF.Game_Users.User.Count;
							BDF.Game_Users.User.Add(new Game_User("-1", (sn), false,false,false));
							BDF.Game_Users.User[sn].TeamID = 3;
							BDF.Game_Users.User[sn].PLAYER_NAME = "狼";
							BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(92, sn));
							BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
							BDF.Game_Battlers.Battler[sn].SPECIAL_CRASH_BALLOON = true;
						}
						for(int i = 0; i < 4; i++)
						{
							int sn = BDF.Game_Users.User.Count;
							BDF.Game_Users.User.Add(new Game_User("-1", (sn), false,false,false));
							BDF.Game_Users.User[sn].TeamID = 3;
							BDF.Game_Users.User[sn].PLAYER_NAME = "狼";
							BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(90, sn));
							BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
							BDF.Game_Battlers.Battler[sn].SPECIAL_CRASH_BALLOON = true;
						}
					}
					if(stage_count >= 15)
					{
						// i % 4 cycles through the types 93, 91, 93, 92. The eight enemies are
						// therefore four of type 93 and two each of types 91 and 92.
						for(int i = 0; i < 8; i++)
						{
							switch(i%4)
							{
								case 0:
								{
									int sn = BDF.Game_Users.User.Count;
									BDF.Game_Users.User.Add(new Game_User("-1", (sn), false,false,false));
									BDF.Game_Users.User[sn].TeamID = 3;
									BDF.Game_Users.User[sn].PLAYER_NAME = "狼";
									BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(93, sn));
									BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
									BDF.Game_Battlers.Battler[sn].SPECIAL_CRASH_BALLOON = true;
									break;
								}
								case 1:
								{
									int sn = BDF.Game_Users.User.Count;
									BDF.Game_Users.User.Add(new Game_User("-1", (sn), false,false,false));
									BDF.Game_Users.User[sn].TeamID = 3;
									BDF.Game_Users.User[sn].PLAYER_NAME = "狼";
									BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(91, sn));
									BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
									BDF.Game_Battlers.Battler[sn].SPECIAL_CRASH_BALLOON = true;
									break;
								}
								case 2:
								{
									int sn = BDF.Game_Users.User.Count;
									BDF.Game_Users.User.Add(new Game_User("-1", (sn), false,false,false));
									BDF.Game_Users.User[sn].TeamID = 3;
									BDF.Game_Users.User[sn].PLAYER_NAME = "狼";
									BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(93, sn));
									BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
									BDF.Game_Battlers.Battler[sn].SPECIAL_CRASH_BALLOON = true;
									break;
								}
								case 3:
								{
									int sn = BDF.Game_Users.User.Count;
									BDF.Game_Users.User.Add(new Game_User("-1", (sn), false,false,false));
									BDF.Game_Users.User[sn].TeamID = 3;
									BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(92, sn));
									BDF.Game_Users.User[sn].PLAYER_NAME = "狼";
									BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
									BDF.Game_Battlers.Battler[sn].SPECIAL_CRASH_BALLOON = true;
									break;
								}
							}
						}
					}
				}
				else
				{
					// Outside easy mode, pno enemies are added, and their type follows the stage:
					// 91 below 3, 92 for 3 to 6, 90 for 7 to 14, and 93 from 15 up. For example,
					// stage 5 adds seven of type 92.
					for(int i = 0; i < pno; i++)
					{
						int sn = BDF.Game_Users.User.Count;
						BDF.Game_Users.User.Add(new Game_User("-1", (sn), false,false,false));
					  
						BDF.Game_Users.User[sn].TeamID = 3;
					  
						// The bands do not overlap, so for a stage of zero or more each pass
						// appends exactly one battler to match the user added above.
						if((stage_count>=0) & (stage_count < 3))
						{
							BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(91,sn));
							BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
						}
						if((stage_count>=3) & (stage_count < 7))
						{
							BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(92,sn)); 
							BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
					      }
						if((stage_count>=7) & (stage_count < 15))
						{
							BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(90,sn));
							BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
						}
						if(stage_count>= 15)
						{
							BDF.Game_Battlers.Battler.Add(BDF.Game_Battlers.GetBattler(93,sn));
							BDF.Game_Battlers.Battler[sn].AI.SetupAI(1,1,1,1,1,1);
						}
						BDF.Game_Users.User[sn].PLAYER_NAME = "狼";
						BDF.Game_Battlers.Battler[sn].SPECIAL_CRASH_BALLOON = true;
					}
				}	     
			}
		}
	}
}
