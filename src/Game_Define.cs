namespace BDF2007
{
    /// <summary>Menu keys of the result screen, as BDFKey slots.</summary>
    static class GameKey
    {
        public const int ACT1 = 0, UP = 1, DOWN = 2, LEFT = 3, RIGHT = 4, JUMP = 5;
    }

    /// <summary>BltRotate's anchor for the result screen's pictures: their centre.</summary>
    static class E_BLTLAYER
    {
        public const int HERE_COMES = 4;
    }
}
