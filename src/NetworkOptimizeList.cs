/*
 * Holds a key-set string, an index, and a reference counter that starts at zero; the class is
 * marked serializable.
 */
using System;

namespace BDF2007
{
    /// <summary>
    /// ネットワーク最適化用のリストリングルートクラス
    /// </summary>
    [Serializable]
    class  NetworkOptimizeList
    {
        public Int32    Index;
        public string   Keyset = "";
        public Int32    RefCount = 0; 

        public NetworkOptimizeList(string keyset,Int32 index)
        {
            this.Keyset = keyset;
            this.Index = index;
        }
    }

}
