/*
 * Holds the list of users and the local user's index. It counts connected users, and connected
 * non-AI users, and resets per-user score and team fields.
 */
using System;
using System.Collections.Generic;

namespace BDF2007 {
	class Game_Users {
		public int MY_ID;
		/// <summary>
		/// A user's position in this list is used as an index, for example by MY_ID in MyUser.
		/// </summary>
		public List<Game_User> User = new List<Game_User>();
		//--------------------------------------------------------------------------
		// ● 便利メソッド mine
		//--------------------------------------------------------------------------
		public Game_User MyUser {
			get {
				// List indexing throws ArgumentOutOfRangeException when MY_ID is outside the list.
				return User[MY_ID];
			}
		}
		//--------------------------------------------------------------------------
		// ● 総ユーザー数カウント
		//--------------------------------------------------------------------------
		public int GetUsersCount(){
			int c = 0;
			foreach(Game_User u in User)
			{
				// Only users still connected are counted.
				if(u.ConnectionOut == false)
				{
					c += 1;
				}
			}

			return c;
		}
		//--------------------------------------------------------------------------
		// ● イニシャライズ
		//--------------------------------------------------------------------------
		public void ACEPoint_Initialize(){
			// Walks the global BDF.Game_Users list rather than this instance's User list, and
			// skips null entries.
			foreach(Game_User i in BDF.Game_Users.User)
			{
				if(i != null)
				{
					i.TotalKillPlayerCount = 0;
					i.DeadPlayerCount = 0;
					i.StageKillPlayerCount = 0;
					i.TotalKillFriendCount = 0;
					i.CrisisUseCount = 0;
					i.LostCostCount = 0;
					i.BossTotalDamage = 0;
					i.MAX_MonzetuCombo = 0;
					i.CrashBalloonCount = 0;
				}
			}
			Console.Write("Game_USERS ACEPoint_Initialize \r\n");
		}
		//--------------------------------------------------------------------------
		// ● ModeChangeのイニシャライズ
		//--------------------------------------------------------------------------
		public void ModeChangeInitialize(){
			foreach(Game_User i in BDF.Game_Users.User)
			{
				if(i != null)
				{
					// Team 0 is set for every user in the list that is not null.
					i.TeamID = 0;
				}
			}
			Console.Write("Game_USERS ModeChangeInitialize \r\n");
		}
		//--------------------------------------------------------------------------
		// ● 総ユーザー数カウント
		// ターゲット選択用
		//--------------------------------------------------------------------------
		public int GetUsersFriendCount(){
			int c = 0;
			foreach(Game_User u in User)
			{
				if(u.ConnectionOut == false)
				{
					// Looks up each connected user's battler by PLAYER_ID and counts it only when
					// AI_MODE is off, which leaves only human-controlled users.
					if(BDF.Game_Battlers.Battler[u.PLAYER_ID].AI.AI_MODE == false)
					{
						c += 1;
					}
				}
			}

			return c;
		}
	}
}
