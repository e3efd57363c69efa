/*
 * Holds one pair of key-state arrays; the constructor keeps the caller's references, not copies.
 */
namespace BDF2007 {
    class Game_Recording {

        public bool[] RecPressKey = new bool[11];
        public bool[] RecPushKey = new bool[11];

        public Game_Recording(bool[] _PressKey, bool[] _PushKey) {
            RecPressKey = _PressKey;
            RecPushKey = _PushKey;
        }
    }
}
