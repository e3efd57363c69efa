/*
 * Holds animation tick counters and resets them selectively. Each slot is indexed by a COUNTER
 * value; battler code reads a slot, advances it and zeroes it when its animation ends.
 * Initialize(int) zeroes only slots whose bInitialize flag has been cleared, always skipping the
 * slot passed in, while Initialize() zeroes every slot.
 */
namespace BDF2007
{
    class Game_Animation
    {
        /// <summary>アニメーションのカウンター変数だよ</summary>
        public int[] Counter = new int[14];

        /// <summary>Game_Animationクラスと他のクラスのgraphic処理が一緒だったとき
        /// カウンタが一緒なので初期化しない</summary>
        public bool[] bInitialize = new bool[14];

        /// <summary>初期化しないにセット</summary>
        public Game_Animation()
        {
            // Every flag starts true, which Initialize(int) treats as keep; a battler clears the
            // flag of each counter it wants reset whenever another animation starts.
            for (int i = 0; i < bInitialize.Length; i++)
            {
                bInitialize[i] = true;
            }
        }

        /// <summary>
        /// NotInitializeCountの引数のカウンタを除いて全てのカウンタをリセットするぜ
        /// 他のクラスで特別な初期化を行わなくても良い時はこれを使おう
        /// </summary>
        /// <param name="NotInitializeCount">初期化しないカウンタを引数に入れてくれ</param>
        public void Initialize(int NotInitializeCount)
        {
            for (int i = 0; i < bInitialize.Length; i++)
            {
                // Example: with only slot 0 flagged false, Initialize(5) zeroes slot 0 and nothing
                // else, and Initialize(0) zeroes nothing.
                if (!(i == NotInitializeCount) & !bInitialize[i])
                {
                    Counter[i] = 0;
                }
            }
        }

        /// <summary>
        /// 全てのカウンタを初期化するぜ
        /// </summary>
        public void Initialize()
        {
            // This ignores bInitialize and zeroes all 14 slots.
            for (int i = 0; i < bInitialize.Length; i++)
            {
                Counter[i] = 0;
            }
        }

        /// <summary>カウンタ変数の配列に渡す引数だぜ</summary>
        public enum COUNTER : int
        {
            /// <summary>
            /// Values run from 0 to 11, so slots 12 and 13 of the 14-element arrays have no name
            /// here.
            /// </summary>
            STAND,
            DAMAGE,
            BALLOON_CRASH,
            BALLOON_CREATE,
            WALKING,
            FLIGHT,
            DEATH_FLIGHT,
            PIYORI,
            SPECIAL1,
            SPECIAL2,
            SPECIAL3,
            SPECIAL4,
        }
    }
}
