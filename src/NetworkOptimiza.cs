/*
 * Shortens repeated key-state strings for packets using a dictionary of up to 3845 entries. When
 * sending, ConvertKeyset returns "@" for a repeat of the last string, or "@" plus the STConverter
 * form of the index for a known string. A new string is registered and returned as is.
 * AnalyzeOptimiza reverses both "@" forms in client mode. Both sides' LastKeyCount and table have
 * to refer to the same entries for "@" to decode. When the table is full, SetKeyset overwrites the
 * entry with the lowest RefCount.
 */
using Yanesdk;
using Yanesdk.System;
using Yanesdk.Draw;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime;
using System.Windows.Forms;

namespace BDF2007
{
    [Serializable()]
    class NetworkOptimiza
    {
        /// <summary>
        /// 62 * 62 = 3844. SetKeyset starts reusing only once IndexSize exceeds this, so indices 0
        /// through 3844 are filled first.
        /// </summary>
        const int MAX_KEY = 62 * 62;

        public int LastKeyCount = 0;
        public string LastKeyset;
        /// <summary>
        /// Next fresh index. It stops growing once reuse begins.
        /// </summary>
        int IndexSize = 0;
        Dictionary<int, NetworkOptimizeList> KeyList = new Dictionary<int, NetworkOptimizeList>();

        /// <summary>
        /// Throws KeyNotFoundException if keyCount is not a key of KeyList. On success, this entry
        /// becomes the one a bare "@" refers to.
        /// </summary>
        public String GetKeyset(int keyCount)
        {
            LastKeyCount = keyCount;
            LastKeyset = KeyList[LastKeyCount].Keyset;

            return LastKeyset;
        }
        
        public String GetLastKeyset()
        {
            LastKeyset = KeyList[LastKeyCount].Keyset;
        
            return KeyList[LastKeyCount].Keyset;
        }

        /// <summary>
        /// Returns the entry's position in the KeyList.Values enumeration, and callers use that
        /// number as the dictionary key.
        /// </summary>
        public int GetIndex(String keyset)
        {
            int count = 0;

            foreach(NetworkOptimizeList nol in KeyList.Values)
            {
                // あったらキーカウントを返す
                if (nol.Keyset == keyset)
                {
                    return count;
                }


                count++;
            }

            // なかったら-1を返す
            return -1;
        }

        public String ConvertKeyset(String keyset)
        {
            // 最後に使ったキーセットなら最後に使った物を参照させる
            if (keyset == LastKeyset)
            {
                // A repeat of the previous string becomes a single "@". Its RefCount grows, which
                // makes GetLRU less likely to pick it.
                keyset = "@";
                LastKeyset = KeyList[LastKeyCount].Keyset;
                KeyList[LastKeyCount].RefCount++;

                return keyset;
            }

            // キーセットを参照
            int key = GetIndex(keyset);

            // すでにあるならそのキーを返す
            if (key > -1)
            {
                KeyList[key].RefCount++;
                LastKeyCount = key;
                LastKeyset = keyset;

                // Example: a string stored at index 5, sent after some other string, goes out as
                // "@" + DecimalToSt(5) and becomes the new last keyset.
                keyset = "@" + STConverter.DecimalToSt(key);

                return keyset;
            }

            // キーセットをセットする
            SetKeyset(keyset);

            // A new string is sent unchanged. Registering it lets its next use compress.
            return keyset;

        }


        /// <summary>
        /// Always resolves through the global BDF.BDFPacket.optimiza, not this instance. Outside
        /// client mode, or without a leading "@", the key is returned as given. An empty key makes
        /// Substring(0, 1) throw.
        /// </summary>
        public String AnalyzeOptimiza(String key)
        {

            // Client時のみ
            if (BDF.BDFPacket.bClientMode)
            {

                // @は直前に呼び出したキーを使う
                if (key.Substring(0, 1).Equals("@"))
                {
                    if (key.Length == 1)
                    {
                        return BDF.BDFPacket.optimiza.GetLastKeyset();
                    }

                    string key2 = key.Substring(1, key.Length - 1);

                    // The text after "@" is the STConverter form of an index, converted back and
                    // looked up with GetKeyset.
                    int kcount = STConverter.StToDecimal(key2);
                    return BDF.BDFPacket.optimiza.GetKeyset(kcount);

                }
            }


            return key;
        }

        public int DebugParsent()
        {
            int count = 0;
            // An empty table returns 0 before the division.
            if (KeyList.Count == 0)
                return 0;

            foreach (NetworkOptimizeList nol in KeyList.Values)
            {
                if (nol.RefCount > 0)
                    count++;
            }

            // Percentage of entries with RefCount above zero, truncated toward zero: 3 of 8 gives
            // 37.
            return (int)(((double)count / KeyList.Count) * 100);

        }

        public void DebugWrite()
        {
            System.Console.Write("デバッグ:" + BDF.Game_System.framecount + "-------------------------------\r\n");
            foreach (NetworkOptimizeList nol in KeyList.Values)
            {
                System.Console.Write("Index:" + nol.Index + " ref:" + nol.RefCount + " key:" + nol.Keyset + " LastKeyCount:" + LastKeyCount + " LastKeyset:" + LastKeyset + "\r\n");
            }
            System.Console.Write("----------------------------------------------------------------------\r\n");
        }

        /// <summary>
        /// A known string only gains a reference and becomes the last keyset. A new one takes the
        /// next free index, or the least-used index once IndexSize passes MAX_KEY.
        /// </summary>
        public void SetKeyset(String keyset)
        {
           
            int count = 0;
            // もしすでにあるkeysetなら参照回数を増やす
            foreach (NetworkOptimizeList nol in KeyList.Values)
            {
                
                if (nol.Keyset == keyset)
                {
                    nol.RefCount++;
                    LastKeyCount = count;
                    LastKeyset = keyset;
                    return;
                }

                count++;
            }

            //キーの容量がMAX_KEYを超えたら使われていないKEYの空きに登録する
            if (IndexSize > MAX_KEY)
            {
                // Table full: the least-used entry's index is reused for the new string.
                int key = GetLRU(); 
                LastKeyCount = key;
                LastKeyset = keyset;

                // 2度消すのは直接消すので問題なし
                KeyList.Remove(key);
                KeyList.Add(key, new NetworkOptimizeList(keyset, key));
            }
            else
            {
                KeyList.Add(IndexSize, new NetworkOptimizeList(keyset, IndexSize));
                LastKeyCount = IndexSize;
                LastKeyset = keyset;

                IndexSize++;
            }
            
        }

        /// <summary>
        /// 一番使われていないKeyを得る
        /// </summary>
        public int GetLRU()
        {
            // Returns the enumeration position of the first entry with the smallest RefCount, and
            // stops at the first zero. Starting from 99999, it returns -1 for an empty table or
            // when every RefCount is 99999 or more.
            int count = 0;
            int key = -1;
            int ref_count = 99999;
            

            foreach (NetworkOptimizeList nol in KeyList.Values)
            {
                if (nol.RefCount < ref_count)
                {
                    ref_count = nol.RefCount;
                    key = count;
                    if(ref_count == 0)
                    {
                        break;
                    }
                }
                count++;
            }

            return key;
        }
    }
}
