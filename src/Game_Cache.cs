/*
 * Keeps loaded GlTexture objects in a Hashtable keyed by file name, so every request for the same
 * path returns one shared texture. ReadCache loads the file on a miss. On a hit whose cached
 * object reports IsLost, it removes the entry and loads the file again. The CreateCache variants
 * add an entry only when the key is absent, which keeps Hashtable.Add from meeting a duplicate
 * key.
 */
using Yanesdk.System;
using Yanesdk.Input;
using Yanesdk.Draw;
using System;
using System.Collections;//ArrayList
using System.Collections.Generic;
using System.ComponentModel;//Yanesdk Graphic
using System.IO;//Yanesdk Graphic
using System.Drawing;//Yanesdk Graphic
using System.Drawing.Imaging;//Yanesdk Graphic

namespace BDF2007
{
    //キャッシュ
    class Game_Cache : IDisposable
    {
        public const string p = "YOUR_PASSWORD_HERE";
        /// <summary>
        /// Holds only the texture created last; the entries themselves live in Cache.
        /// </summary>
        private GlTexture gl;
        /// <summary>
        /// ハッシュテーブル
        /// </summary>
        private System.Collections.Hashtable Cache = new System.Collections.Hashtable();

        /// <summary>
        /// キャッシュインスタンスを作成する
        /// </summary>
        public Game_Cache()
        {
            Cache.Clear();
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// 指定されたファイルをグラフィックデータを返す
        /// </summary>
        /// <param name="filename">ファイル名</param>
        public GlTexture ReadCache(string filename)
        {
            if (Cache.ContainsKey(filename) == false)
            {
                //無ければ作成する
                this.CreateCache(filename);
            }
            else
            {
                //ファイルパスのキーをチェックして
                if (((Yanesdk.System.CachedObject)Cache[filename]).IsLost)
                {
                    Cache.Remove(filename);
                    this.CreateCache(filename);
                }
            }

            return ((GlTexture)Cache[filename]);
        }

        /// <summary>
        /// The key is the file name alone, so colorkey matters only when this call is the one that
        /// loads the file. An entry already made with the other setting is returned unchanged.
        /// </summary>
        public GlTexture ReadCache(string filename, bool colorkey)
        {
            if (Cache.ContainsKey(filename) == false)
            {
                //無ければ作成する
                this.CreateCache(filename, colorkey);
            }
            else
            {
                //ファイルパスのキーをチェックして
                if (((Yanesdk.System.CachedObject)Cache[filename]).IsLost)
                {
                    Cache.Remove(filename);
                    this.CreateCache(filename, colorkey);
                }
            }

            return ((GlTexture)Cache[filename]);
        }

        /// <summary>
        /// 指定されたファイルのグラフィックデータのキャッシュを作成
        /// </summary>
        /// <param name="filename">ファイル名</param>
        public void CreateCache(string filename)
        {
            if (Cache.ContainsKey(filename) == false)
            {
                gl = new GlTexture();
                // This overload always applies SetColorKey(0, 0) before loading. The bool overload
                // applies it only when asked, and CreateBackGroundCache never does.
                gl.ColorKey.SetColorKey(0, 0);
                gl.Load(filename);
                Cache.Add(filename, gl);
            }
        }
        public void CreateCache(string filename, bool colorkey)
        {
            if (Cache.ContainsKey(filename) == false)
            {
                gl = new GlTexture();
                if (colorkey == true)
                    gl.ColorKey.SetColorKey(0, 0);
                gl.Load(filename);
                Cache.Add(filename, gl);
            }
        }

        /// <summary>
        /// 指定されたファイルのグラフィックデータのキャッシュを作成
        /// </summary>
        /// <param name="filename">ファイル名</param>
        public void CreateBackGroundCache(string filename)
        {
            if (Cache.ContainsKey(filename) == false)
            {
                gl = new GlTexture();
                gl.Load(filename);
                Cache.Add(filename, gl);
            }
        }
    }//end Game_Cach
}
