/*
 * Drives one battler by setting its virtual key flags. ActionTemplate reads the position of
 * MyBattler against TargetBattler. It moves a flight state machine held in TemplateActionPattern
 * and FuzzyTime. Then it calls SpecialUse, which may press one of Key1 to Key4. Because SpecialUse
 * runs last, any left or right keys it sets replace those chosen by the movement logic in the same
 * call.
 */
using System;

namespace BDF2007
{
	/// <summary>
	/// ベルナルド・エンリケのAIです。
	/// </summary>
	class AI_Berunaru : Game_AIBase
	{
		/// <summary>Map chip size in pixels: the step of the searches below.</summary>
		private const int CHIP_SIZE = 32;
		/// <summary>
		/// Every decision below dereferences MyBattler, so the battler passed in must not be null
		/// before ActionTemplate runs.
		/// </summary>
		public AI_Berunaru(Game_Battler gb)
		{
			this.MyBattler = gb;
		}

		#region 特殊な行動

		/// <summary>
		/// 特殊な
		/// </summary>
		void SpecialUse()
		{
			//スタンプクリッシュ
			if (GetABS_Y() < 128)
			{
				// Checks run in priority order, and the first that fires returns. Key1 fires when
				// the target is near in line and the roll exceeds 150. Key1 also fires for a
				// nearby object of type 1. Key2 fires for an enemy in the diagonal band below.
				// Key4 fires for an enemy close on both axes. Key3 fires for a target just
				// overhead.
				if (GetABS_X() < 1000)
				{


					if (GetRandomize160() > 150)
					{
						if (this.TargetBattler.X > this.MyBattler.X)
						{
							this.KeyRIGHT = true;
							this.KeyLEFT = false;
						}
						else
						{
							this.KeyRIGHT = false;
							this.KeyLEFT = true;
						}

						// A second roll above 155 also sets the flight gauge to 128 before the
						// attack.
						if (GetRandomize160() > 155)
							this.MyBattler.flightGageCount = 128;

						this.Key1 = true;

						return;
					}
				}
			}

			//回りの床にタッチできるならスタンピングシューズを出す

			//ターゲットに一致するマップオブジェクトがあるか探す
			foreach (Game_Object go in BDF.Game_Map.map_objcts)
			{

				// Ownership is compared by battler, not by team, so an object of type 1 owned by
				// any other battler counts.
				if (go.OwnerBattler != null && go.OwnerBattler != this.MyBattler)
				{
					if (go.objectType == 1)
					{
						//Y軸の高さがたしかめた場合
						if (Math.Abs(go.Y - this.MyBattler.Y) < 128)
						{
							//X軸に1000以内ならスタンプ召喚
							if (Math.Abs(go.X - this.MyBattler.X) < 1000)
							{

								if (go.X > this.MyBattler.X)
								{
									this.KeyRIGHT = true;
									this.KeyLEFT = false;
								}
								else
								{
									this.KeyRIGHT = false;
									this.KeyLEFT = true;
								}

								this.Key1 = true;
								return;
							}
						}
					}
				}
			}

			//回りに敵キャラクターがいるか探す
			Game_Battler gb;
			// flag starts false and is set only by the diagonal scans, so the check at the end of
			// each loop pass fires for the first enemy that matched.
			bool flag = false;

			// Dead battlers are skipped. Same-team battlers, including this one, are also skipped,
			// because the TeamID test fails for them.
			foreach (Game_Battler chr in BDF.Game_Battlers.Battler)
			{
				gb = chr;

				if (gb != null)
				{
					if (gb.Status_Dead == false && this.MyBattler.USER.TeamID != gb.USER.TeamID)
					{
						//自キャラより相手キャラクターの位置が下にある場合
						if (gb.Y > this.MyBattler.Y)
						{
							//自キャラより左にいる場合
							if (gb.X < this.MyBattler.X)
							{
								// Each step widens the search by one chip. It slides a
								// 64-pixel-wide window j pixels to the left. The vertical band
								// runs from Y - j to Y + j + 64. Example: with MyBattler at
								// (500,100) and j = 64, the enemy's touch-rect left must lie in
								// (436,500) and its top in (36,228).
								for (int j = 0; j < BDF.Game_Map.Height - this.MyBattler.Y; j += CHIP_SIZE)
								{
									//下方向にhitしているか調べる
									if (gb.X + gb.chrTouchRect.Left > this.MyBattler.X - j &&
										gb.X + gb.chrTouchRect.Left < this.MyBattler.X - j + (CHIP_SIZE * 2))
									{
										// The break leaves only this for loop, and the flag test
										// below then reports the hit.
										if (gb.Y + gb.chrTouchRect.Top > this.MyBattler.Y - j &&
											gb.Y + gb.chrTouchRect.Top < this.MyBattler.Y - (-j - (CHIP_SIZE * 2)))
										{
											flag = true;
											break;
										}
									}
								}
							}
							else
							{
								// This is the mirror of the scan above. The window runs from X + j
								// to X + j + 64 to the right.
								for (int j = 0; j < BDF.Game_Map.Height - this.MyBattler.Y; j += CHIP_SIZE)
								{
									//下方向にhitしているか調べる
									if (gb.X + gb.chrTouchRect.Left > this.MyBattler.X + j &&
										gb.X + gb.chrTouchRect.Left < this.MyBattler.X + (j + (CHIP_SIZE * 2)))
									{
										if (gb.Y + gb.chrTouchRect.Top > this.MyBattler.Y - j &&
											gb.Y + gb.chrTouchRect.Top < this.MyBattler.Y - (-j - (CHIP_SIZE * 2)))
										{
											flag = true;
											break;
										}
									}
								}
							}
						}
					}

					// Facing follows TargetBattler, not the enemy whose touch rect matched.
					if (flag == true)
					{
						if (this.TargetBattler.X > this.MyBattler.X)
						{
							this.KeyLEFT = false;
							this.KeyRIGHT = true;
						}
						else
						{
							this.KeyRIGHT = false;
							this.KeyLEFT = true;
						}

						if (BDF.Game_System.GetRandomize160() > 155)
							this.MyBattler.flightGageCount = 128;

						this.Key2 = true;
						return;
					}
				}
			}

			//回りからぺしゃんと潰されていた場合
			int count = 0;

			// Counts live enemies within 256 pixels horizontally and 128 vertically. Because the
			// test sits inside the loop, the first such enemy triggers Key4.
			foreach (Game_Battler chr in BDF.Game_Battlers.Battler)
			{

				gb = chr;

				if (gb != null)
				{
					if (gb.Status_Dead == false && this.MyBattler.USER.TeamID != gb.USER.TeamID)
					{
						//側面に敵がいる
						if (gb.X > this.MyBattler.X - (CHIP_SIZE * 8) &&
							gb.X < this.MyBattler.X + (CHIP_SIZE * 8))
						{
							//同じ高さに敵がいる
							if (gb.Y > this.MyBattler.Y - (CHIP_SIZE * 4) &&
								gb.Y < this.MyBattler.Y + (CHIP_SIZE * 4))
							{
								count++;
							}
						}
					}

					if (count > 0)
					{
						flag = true;

						if (this.TargetBattler.X > this.MyBattler.X)
						{
							this.KeyLEFT = false;
							this.KeyRIGHT = true;
						}
						else
						{
							this.KeyRIGHT = false;
							this.KeyLEFT = true;
						}

						// This branch uses a lower roll threshold (80) than the others before
						// refilling the gauge.
						if (GetRandomize160() > 80)
							this.MyBattler.flightGageCount = 128;

						this.Key4 = true;
						return;
					}
				}
			}

			//回りに敵キャラクターがいなく頭上にターゲットキャラクターが近くにいるなら
			//スターダストスパークルに移る
			if (this.isTargetHigh())
			{
				// This is reached only when no earlier branch returned. It needs the target above,
				// within 64 pixels across, and neither dead nor in DeadFlight. Unlike the other
				// branches, it leaves the direction keys as they are.
				if (this.GetABS_X() < (CHIP_SIZE * 2))
				{
					if (this.TargetBattler.Status_Dead == false && this.TargetBattler.Status_DeadFlight == false)
					{
						if (GetRandomize160() > 155)
							this.MyBattler.flightGageCount = 128;

						this.Key3 = true;
					}
				}
			}
		}

		#endregion

		#region ベルナルドAI

		/// <summary>
		/// Patterns: 0 approaches in the air, 1 climbs, 2 aims a dive, 3 and 4 dive, 5 backs away
		/// from the target, 6 and 7 work off the right and left map edges. A recurring test
		/// releases flight when flightGageCount exceeds FLIGHT_GAGE_MAX - 8. That release sets
		/// FuzzyTime.
		/// </summary>
		public override void ActionTemplate()
		{
			// At exactly zero the battler presses flight and FuzzyTime drops to -1, so the next
			// call takes the pattern branch. SpecialUse is not called on this call.
			if (this.FuzzyTime == 0)
			{
				this.KeyFlight = true;
				this.FuzzyTime--;
			}
			else
			{
				switch (this.TemplateActionPattern)
				{
						//空中を飛んでいる場合
					case 0:

						//ほとんど敵キャラクターに接近していた場合
						if (this.GetABS_X() < (CHIP_SIZE * 4) && this.GetABS_Y() < (CHIP_SIZE * 4))
						{
							// Within 128 on both axes, or within 64 across, the battler switches
							// to the back-off pattern 5.
							this.TemplateActionPattern = 5;
						}
						else if (this.GetABS_X() < (CHIP_SIZE * 2))
						{
							this.TemplateActionPattern = 5;
						}
						//もし、相手キャラクターから一定線以上離れていたら急降下する
						else if (this.GetABS_X() > (CHIP_SIZE * 8) && this.GetABS_Y() > (CHIP_SIZE * 8))
						{
							// Both distances must exceed 256. For example, 300 across but 100 down
							// falls through to the steering below.
							this.TemplateActionPattern = 4;
						}
						else
						{
							//左方向に進んでいるかつ、左から急降下がしずらい場合
							if (this.TargetBattler.X < this.MyBattler.X)
							{
								//左に飛ぶことができる
								if (this.MyBattler.VectorX > -(LEVEL_SPEED + 4))
								{
									// Flight is kept while the horizontal speed is above
									// -(LEVEL_SPEED + 4). Once it reaches that limit the battler
									// switches to climbing. The two direction tests are
									// complements, so exactly one of them runs.
									this.KeyFlight = true;
								}
								else
								{
									this.TemplateActionPattern = 1;
								}
							}

							//右方向に進んでいるかつ、右から急降下がしずらい場合
							if (!(this.TargetBattler.X < this.MyBattler.X))
							{
								//右に飛ぶことができる
								if (this.MyBattler.VectorX < (LEVEL_SPEED + 4))
								{
									this.KeyFlight = true;
								}
								else
								{
									this.TemplateActionPattern = 1;
								}
							}

							// Once the gauge is nearly full, the battler pushes toward the target,
							// up or down by its height. It then releases flight, waits 20, and
							// climbs.
							if (this.KeyFlight)
							{
								if (this.MyBattler.flightGageCount > Game_Battler.FLIGHT_GAGE_MAX - 8)
								{
									if (this.TargetBattler.X > this.MyBattler.X)
									{
										this.KeyRIGHT = true;
									}
									else
									{
										this.KeyLEFT = true;
									}

									if (this.isTargetHigh())
									{
										this.KeyUP = true;
										this.TemplateActionPattern = 1;
									}
									else
									{
										this.KeyDOWN = true;
										this.TemplateActionPattern = 1;
									}

									this.KeyFlight = false;
									this.FuzzyTime = 20;
								}
							}
						}
						break;

						//メインパターン　上と横の向きに上昇する
					case 1:
						{
							// KeyFlight is set just above, so the gauge check is the only real
							// condition here.
							this.KeyUP = true;
							this.KeyFlight = true;

							if (this.KeyFlight)
							{
								if (this.MyBattler.flightGageCount > (Game_Battler.FLIGHT_GAGE_MAX - 8))
								{
									// With the target above, the battler steers away from it
									// horizontally. Otherwise it steers toward it. It then moves
									// to the dive-aim pattern with a wait of 25.
									if (this.isTargetHigh())
									{
										if (this.TargetBattler.X > this.MyBattler.X)
										{
											this.KeyLEFT = true;
										}
										else
										{
											this.KeyRIGHT = true;
										}
									}
									else
									{
										if (this.TargetBattler.X < this.MyBattler.X)
										{
											this.KeyLEFT = true;
										}
										else
										{
											this.KeyRIGHT = true;
										}
									}

									this.KeyFlight = false;
									this.TemplateActionPattern = 2;
									this.FuzzyTime = 25;
								}
							}
						}
						break;

						//急降下　空中から急降下か下部から急降下をする
					case 2:

						//敵キャラクターより下に飛ぶことができたら
						if (this.TargetBattler.Y < this.MyBattler.Y)
						{
							// These assignments run in sequence, so a later one wins. A stalled
							// VectorX of 0 overrides the return to climbing, and the aim test
							// below can override both.
							this.TemplateActionPattern = 1;
						}

						if (this.MyBattler.VectorX == 0)
						{
							this.TemplateActionPattern = 0;
						}

						//急降下するための狙いを定める
						if (this.GetABS_X() < (CHIP_SIZE * 5))
						{

							if (this.TargetBattler.X > this.MyBattler.X)
							{
								if (this.MyBattler.VectorX >= 1)
								{
									// The target must be below a drop predicted as VectorX × 16.
									// Example: VectorX = 3 needs the target more than 48 pixels
									// lower. A leftward VectorX of -2 accepts a target up to 32
									// pixels above.
									if (this.TargetBattler.Y > this.MyBattler.Y + (this.MyBattler.VectorX * (CHIP_SIZE / 2)))
									{

										this.KeyFlight = false;
										this.TemplateActionPattern = 4;
									}
								}
							}
							else
							{
								if (this.MyBattler.VectorX <= -1)
								{
									if (this.TargetBattler.Y > this.MyBattler.Y + (this.MyBattler.VectorX * (CHIP_SIZE / 2)))
									{
										this.KeyFlight = false;
										this.TemplateActionPattern = 4;
									}
								}
							}
						}

						break;

						//ほとんど接近状態　急降下する（または浮く）
					case 3:
					case 4:

						// Pattern 3 shares this dive body with 4.
						this.KeyFlight = true;

						if (this.KeyFlight)
						{
							if (this.MyBattler.flightGageCount > Game_Battler.FLIGHT_GAGE_MAX - 8)
							{
								if (this.TargetBattler.X > this.MyBattler.X)
								{
									this.KeyRIGHT = true;
								}
								else
								{
									this.KeyLEFT = true;
								}

								if (this.isTargetHigh())
								{
									this.KeyUP = true;
								}
								else
								{
									this.KeyDOWN = true;
								}

								this.FuzzyTime = 20;
								this.KeyFlight = false;

								// After the release, being within 128 on both axes sends the
								// battler back to pattern 0.
								if (this.GetABS_Y() < (CHIP_SIZE * 4) && this.GetABS_X() < (CHIP_SIZE * 4))
								{
									//浮く場合
									this.TemplateActionPattern = 0;
								}
							}
						}

						break;

						//この状態になった場合　壁を背にして移動する
					case 5:

						//接触状態から離れた場合
						if (this.GetABS_X() > (CHIP_SIZE * 6) && this.GetABS_Y() > (CHIP_SIZE * 6))
						{
							this.TemplateActionPattern = 0;
						}

						// Being within 192 of either map edge hands off to the edge patterns.
						// These checks run after the test above, so an edge hand-off replaces a
						// pattern-0 change made there.
						if (this.MyBattler.X > BDF.Game_Map.Width - (CHIP_SIZE * 6))
						{
							this.TemplateActionPattern = 6;
						}
						else if (this.MyBattler.X < (CHIP_SIZE * 6))
						{
							this.TemplateActionPattern = 7;
						}
						else
						{
							//ターゲットが右方向にいる場合
							if (this.TargetBattler.X > this.MyBattler.X)
							{
								this.KeyLEFT = true;
								this.KeyFlight = true;
								this.KeyUP = true;
							}
							else
							{
								this.KeyRIGHT = true;
								this.KeyFlight = true;
								this.KeyUP = true;
							}
						}


						//浮き上がる
						if (this.KeyFlight)
						{
							// A release here resets the pattern to 5 whatever was chosen above in
							// this call.
							if (this.MyBattler.flightGageCount > Game_Battler.FLIGHT_GAGE_MAX - 8)
							{
								this.TemplateActionPattern = 5;
								this.FuzzyTime = 10;
								this.KeyFlight = false;
							}
						}

						break;

						//画面の右端にいて壁を背にして移動する
					case 6:

						// The battler returns to pattern 5 once it is more than 128 pixels from
						// the right edge.
						if (this.MyBattler.X < BDF.Game_Map.Width - (CHIP_SIZE * 4))
						{
							this.TemplateActionPattern = 5;
						}

						//左方向に行くようにする
						this.KeyLEFT = true;
						this.KeyFlight = true;


						// Near the top (Y < 96) with the target within 96 vertically, it presses
						// down. Otherwise it presses up.
						if (this.MyBattler.Y < (CHIP_SIZE * 3))
						{
							if (this.GetABS_Y() < (CHIP_SIZE * 3))
							{
								this.KeyDOWN = true;
							}
						}
						if (!this.KeyDOWN)
							this.KeyUP = true;

						// When pinned within 128 of the right edge with the target close on its
						// left, it turns toward the wall. Both keys of each pair are set
						// explicitly so the earlier choices are replaced.
						if (this.MyBattler.X > BDF.Game_Map.Width - (CHIP_SIZE * 4))
						{
							if (this.isTargetLeft())
							{
								if (this.GetABS_X() < (CHIP_SIZE * 3))
								{
									if (this.GetABS_Y() < (CHIP_SIZE * 2))
									{
										this.KeyRIGHT = true;
										this.KeyLEFT = false;

										if (this.isTargetHigh())
										{
											this.KeyDOWN = true;
											this.KeyUP = false;
										}
										else
										{
											this.KeyDOWN = false;
											this.KeyUP = true;
										}
									}
									else
									{
										if (this.MyBattler.Y < (CHIP_SIZE * 8))
										{
											this.KeyUP = false;
											this.KeyDOWN = true;
										}
										else
										{
											this.KeyUP = true;
											this.KeyDOWN = false;
										}
									}
								}
							}
						}


						//浮き上がる
						if (this.KeyFlight)
						{
							// The edge patterns release flight with a wait of 15 but keep their
							// pattern number.
							if (this.MyBattler.flightGageCount > Game_Battler.FLIGHT_GAGE_MAX - 8)
							{
								this.KeyFlight = false;
								this.FuzzyTime = 15;
							}
						}

						break;

						//画面の左端にいて壁を背にして移動する
					case 7:

						//横から離れた場合
						if (this.MyBattler.X > (CHIP_SIZE * 4))
						{
							// The battler returns to pattern 5 once X exceeds 128.
							this.TemplateActionPattern = 5;
						}

						//右方向に行くようにする
						this.KeyRIGHT = true;
						this.KeyFlight = true;


						if (this.MyBattler.Y < (CHIP_SIZE * 3))
						{
							if (this.GetABS_Y() < (CHIP_SIZE * 3))
							{
								this.KeyDOWN = true;
							}
						}
						if (!this.KeyDOWN)
							this.KeyUP = true;

						// This mirrors the right-edge escape, with the target on the right and the
						// battler turning left.
						if (this.MyBattler.X < (CHIP_SIZE * 4))
						{
							if (!this.isTargetLeft())
							{
								if (this.GetABS_X() < (CHIP_SIZE * 3))
								{
									if (this.GetABS_Y() < (CHIP_SIZE * 2))
									{
										this.KeyRIGHT = false;
										this.KeyLEFT = true;

										if (this.isTargetHigh())
										{
											this.KeyDOWN = true;
											this.KeyUP = false;
										}
										else
										{
											this.KeyDOWN = false;
											this.KeyUP = true;
										}
									}
									else
									{
										if (this.MyBattler.Y < (CHIP_SIZE * 8))
										{
											this.KeyUP = false;
											this.KeyDOWN = true;
										}
										else
										{
											this.KeyUP = true;
											this.KeyDOWN = false;
										}
									}
								}
							}
						}

						//浮き上がる
						if (this.KeyFlight)
						{
							if (this.MyBattler.flightGageCount > Game_Battler.FLIGHT_GAGE_MAX - 8)
							{
								this.KeyFlight = false;
								this.FuzzyTime = 15;
							}
						}

						break;
				}

				// Runs after every pattern step, so its direction keys overwrite those set above.
				this.SpecialUse();
			}

		}

		#endregion


	}
}
