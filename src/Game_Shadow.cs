/*
 * Holds an X and Y integer pair set at construction.
 */
namespace BDF2007
{
    class Game_Shadow
    {
        public int X;
        public int Y;

        public Game_Shadow(int x,int y)
        {
            this.X = x;
            this.Y = y;
        }
    }
}
