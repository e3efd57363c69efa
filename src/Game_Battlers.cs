/*
 * Holds the list of battlers in a match and creates battler objects from a character number. List
 * entries may be null, which the AI code checks for before use. MyUser looks up the local player's
 * battler by the ID that BDF.Game_Users supplies, and GetBattler maps each known number to a new
 * instance of its battler class for the given player.
 */
using System;
using System.Collections.Generic;
using Yanesdk;
using System.CodeDom;
using Yanesdk.Draw;
using System.IO.Ports;

namespace BDF2007
{
    class Game_Battlers
    {
        /// <summary>
        /// バトラーの最大数
        /// </summary>
        public const int MAX_BATTLERS = 17;
        /// <summary>
        /// Indexed by the same ID that MY_ID returns; entries can be null.
        /// </summary>
        public List<Game_Battler> Battler = new List<Game_Battler>();

        public Game_Battlers()
        {
        }
        public Game_Battler MyUser
        {
            get
            {
                // List indexing throws ArgumentOutOfRangeException when MY_ID is negative or not
                // below Battler.Count.
                return Battler[MY_ID];
            }
        }
        public int MY_ID
        {
            get { return BDF.Game_Users.MY_ID; }
        }
        /// <summary>
        /// 入力されたナンバーに対応したバトラーを取得する
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public Game_Battler GetBattler(int number,int player_id)
        {
            // Numbers 0 to 17 and 90 to 98 each create a fresh battler bound to player_id; every
            // call returns a new object, so two calls give two separate battlers.
            switch (number)
            {
                case 0:
                    return new Battler_Sky(player_id);
                case 1:
                    return new Battler_Tukkomi(player_id);
                case 2:
                    return new Battler_Riozu(player_id);
                case 3:
                    return new Battler_Omori(player_id);
                case 4:
                    return new Battler_Hotaru(player_id);
                case 5:
                    return new Battler_Housei(player_id);
                case 6:
                    return new Battler_Bdfboy(player_id);
                case 7:
                    return new Battler_Dekkun(player_id);
                case 8:
                    return new Battler_Riesu(player_id);

                case 9:
                    return new Battler_Misshel(player_id);
                case 10:
                    return new Battler_Pakkun(player_id);
                case 11:
                    return new Battler_Kana(player_id);
                case 12:
                    return new Battler_Oyaji(player_id);
                case 13:
                    return new Battler_Dandy(player_id);
                case 14:
                    return new Battler_Saireen(player_id);
                case 15:
                    return new Battler_Penpera(player_id);
                case 16:
                    return new Battler_Napo(player_id);
                case 17:
                    return new Battler_Sesiry(player_id);

                case 98:
                    return new Battler_NapoI(player_id);
                
                case 97:
                    return new Battler_Berunaru(player_id);
                    
                case 96:
                    return new Battler_Maya(player_id);
                    
                case 94:
                    return new Battler_Lucifer(player_id);
                    
                case 95:
                    return new Battler_SOmori(player_id);

                case 90:
                    return new Battler_EnemyRed(player_id);
                case 91:
                    return new Battler_EnemyYellow(player_id);
                case 92:
                    return new Battler_EnemyGreen(player_id);
                case 93:
                    return new Battler_EnemyBlack(player_id);
                
                // Any other number throws a plain Exception, so callers must pass a listed value;
                // 18 and 89 both throw.
                default:
                    throw new Exception();

            }
        }
    }
}
