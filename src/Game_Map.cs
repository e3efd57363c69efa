/*
 * Builds the play field for a match and runs its per-frame map logic. CreateMap picks a map
 * number: a restart reuses the current map, a random draw avoids the last two maps, and fixed
 * numbers are used for burst, boss and survival play. In some game styles it then sends that
 * number out as a packet. CreateMap(int) builds a number it is given, and both entry points go
 * through CreateMapObject, which sets backgrounds, music, size and objects and places the
 * battlers. update is called once per frame: it drives objects, sea monsters and gravity, then
 * runs MapAction (which adds objects) and two pruning passes (which remove them), so the list only
 * changes outside its foreach loops.
 */
using System.Collections.Generic;

namespace BDF2007 {


/// <summary>
/// Map state shared with the rest of the game. Several methods reach the object and monster lists
/// through BDF.Game_Map rather than through this instance, so they act on whatever instance that
/// reference holds.
/// </summary>
class Game_Map {
    /// <summary>
    /// Background image paths for the current map, listed row by row (the _r_c suffix gives row,
    /// then column). Each path is passed to Game_Cache.CreateBackGroundCache while the map is being
    /// built.
    /// </summary>
    public string[] Name2;
    /// <summary>
    /// Background panel grid. In every case that sets these, Width equals W_PanelCount × 640 and
    /// Height equals H_PanelCount × 480; for example, a 3 × 3 grid gives 1920 × 1440.
    /// </summary>
    public int W_PanelCount, H_PanelCount;
    /// <summary>
    /// Map size in pixels. Object positions are computed from it, it is the modulus for battler
    /// placement and random spawn positions, and update uses Height + 256 as the lowest point a
    /// battler can reach.
    /// </summary>
    public int Width = 0, Height = 0;
    /// <summary>
    /// Number of the last map built. CreateMap stores it after building and CreateMap(int) stores
    /// it before. A synced restart reuses it, and MapAction reads it to enable the timed spawns on
    /// maps 6 and 99.
    /// </summary>
    public int playMapNo = 0;
    /// <summary>
    /// Starts at -1, which no random draw (range 2 to 26) can equal, so the first pick is
    /// unrestricted.
    /// </summary>
    public int beforeMapNo = -1; //連続ステージ選出防止用
    public int before2MapNo = -1; //連続ステージ選出防止用
    public int WindPower = 0;
    public int WindDirection = 0; //0左 1右
    public bool BossStage = false;
    /// <summary>
    /// Added to every battler's VectorY on each update. CreateMapObject resets it to 0.1 before
    /// each build; case 15 raises it to 0.15 and case 24 lowers it to 0.05. At 0.1, a VectorY of -2
    /// reaches 0 after 20 updates.
    /// </summary>
    public double Gravity = 0.1;
    /// <summary>
    /// Music number for the map. Each case stores it before calling the argument-less PlayBGM_MAP,
    /// and MapAction changes it mid-match in survival play, so keep it assigned before that call.
    /// </summary>
    public int MapBGM_No = 0;

    /* map object */
    public List<Game_Object> map_objcts = new List<Game_Object>();
    /* map sea monster */
    public List<Game_SeaMonster> map_seaMonsters = new List<Game_SeaMonster>();
    /// <summary>
    /// Indexed by SeaMonsterType. SeaMonsterErase clears the flag for types 0 and 1 when such a
    /// monster is removed.
    /// </summary>
    public bool[] exists_monster = new bool[2]; //画面内に右端左端の海中モンスターが存在するか

    /// <summary>
    /// Reset by CreateMap() but not by CreateMap(int). MapAction raises it once every 504 frames in
    /// survival play.
    /// </summary>
    public int SurvivalAppearCount = 0; //サバイバルモードで敵が出現した回数

    /// <summary>
    /// Set from GameScore / 100 in MapAction and held between 0 and 199. On map 99 the type-119
    /// spawn interval is 200 - atk_level frames, so it ranges from 200 frames down to 1.
    /// </summary>
    long atk_level = 0;

    /// <summary>
    /// Chooses the map number in stages, with each later stage overriding the earlier ones: restart
    /// reuse or a random pick, then burst, then boss-stage numbers, then survival. It then builds
    /// the map, sends the number when networked, and records it in playMapNo.
    /// </summary>
    public void CreateMap()
    {
        SurvivalAppearCount = 0; //呼ばれるたびにカウンターリセット

        // The object list is emptied here because CreateMapObject only adds to it.
        map_objcts.Clear();

        int tmp_map_No = 0;
        // On a synced restart the current map is kept, so the same map is rebuilt. The random
        // branch below is skipped and the repeat history stays as it was.
        if ( BDF.Game_System.SyncOutReStartGame == true )
            tmp_map_No = BDF.Game_Map.playMapNo;
        // Burst style (3) always plays map 99, even on a restart, and never touches the repeat
        // history.
        if ( BDF.BDFPacket.Game_Style == 3 ) //バースト
        {
            tmp_map_No = 99;
        }
        else
        {
            if ( BDF.Game_System.SyncOutReStartGame == false )
            {
                // The generator is seeded from GameTimer.Time, so the same time value always gives
                // the same sequence of draws.
                System.Random c = new System.Random( BDF.Game_System.GameTimer.Time );
                bool isOK = true;
                // Draws are repeated until one differs from both previous maps. For example, with
                // beforeMapNo 5 and before2MapNo 9, a draw of 9 is rejected and a draw of 12 is
                // accepted; the history then becomes 12 and 5.
                while( isOK ) //前回や前々回と同じMAPにならないよう
                {
                    // Next(25) returns 0 to 24, so candidates run from 2 to 26; map 1 and the maps
                    // numbered in the 90s are never drawn.
                    tmp_map_No = c.Next( 25 ) + 2;
                    if (( tmp_map_No != beforeMapNo) && ( tmp_map_No!=before2MapNo ))
                    {
                        // The shift must happen before beforeMapNo is overwritten, or the older
                        // entry would be lost.
                        before2MapNo = beforeMapNo;
                        beforeMapNo = tmp_map_No;
                        isOK = false;
                    }
                }
            }
        }

        //ステージの出現パターンを作る
        //ランダムで出現するMAPと
        //ステージ番号で出現するMAPがある
        if ( BDF.BDFPacket.Game_Style == 0 || BDF.BDFPacket.Game_Style == 1 )
        {
            // These checks run one after another and each overwrites tmp_map_No, so if the stage
            // count matches several thresholds the last match wins; for instance, equal
            // middle-boss and last-boss counts give 98. The random draw above has already been
            // recorded in the history even when a boss map replaces it.
            if ( BDF.Game_Stage.GameStageCount == BDF.Game_Stage.AojiruBossAppear_StageCount )
            {
                tmp_map_No = 94;
            }
            // The stage right after the last-boss stage uses map 95.
            if ( BDF.Game_Stage.GameStageCount == BDF.Game_Stage.LastBossStageCount + 1 )
            {
                tmp_map_No = 95;
            }
            if ( BDF.Game_Stage.GameStageCount == BDF.Game_Stage.MayaBossAppear_StageCount )
            {
                tmp_map_No = 96;
            }
            if ( BDF.Game_Stage.GameStageCount == BDF.Game_Stage.MiddleBossAppear_StageCount )
            {
                tmp_map_No = 97;
            }
            if ( BDF.Game_Stage.GameStageCount == BDF.Game_Stage.LastBossStageCount )
            {
                tmp_map_No = 98;
            }
        }

        //サバイバルモード
        if (BDF.BDFPacket.Game_Style == 4)
        {
            // Survival always uses map 93, overriding the random pick and the boss numbers.
            tmp_map_No = 93;
            SurvivalAppearCount = 0;
        }

        // The map is built locally before the number is sent, so the sender's map is complete when
        // the packet goes out.
        CreateMapObject( tmp_map_No );

        //マルチでリスタートする場合はフレームを初回時のものに設定してから生成する必通(同期させるため)
        if ( BDF.BDFPacket.Game_Style != 0 && BDF.BDFPacket.Game_Style !=3 )
        {
            // Every style except 0 and 3 sends an "M" packet whose payload is the map number as
            // text.
            BDF.BDFPacket.Send( BDF.BDFPacket.CreatePacket( "M", tmp_map_No.ToString() ) );
        }
        // playMapNo is updated only after building, so anything that reads it during
        // CreateMapObject still sees the previous map.
        playMapNo = tmp_map_No;
    }
    /// <summary>
    /// Builds a given map number directly. There is no random pick, no history update, no packet
    /// and no survival-counter reset, and playMapNo is set before the build starts.
    /// </summary>
    public void CreateMap(int map_number)
    {
        map_objcts.Clear();
        playMapNo = map_number;
        System.Console.Write( "Client CreateMap :" + map_number + "\r\n" );
        CreateMapObject( map_number );
    }

    /// <summary>
    /// Builds one map from its number. Each case sets Name2, the panel grid, the music and the map
    /// size, caches the backgrounds, and adds objects; boss, survival and burst cases also place
    /// battlers. After the switch, a shared block places battlers on the ordinary maps. A number
    /// with no case changes only Gravity here, plus battler positions if the number is below 90.
    /// </summary>
    private void CreateMapObject(int map_number) {
        // All building happens between Select and Unselect on the screen, so any early exit added
        // inside must still reach Unselect.
        BDF.Game_Screen.Screen.Select();
        // Count is shared across cases as a battler index or a loop variable. Cases 93 and 98 rely
        // on it still being 0 when their placement loops start.
        int Count = 0;

        // Gravity is reset here so that maps which do not set it get 0.1 rather than the previous
        // map's value.
        Gravity = 0.1;

        switch ( map_number ) {
        case 1: break;

        // Sky map on a 3 × 3 grid, 1920 × 1440. Most other cases follow the same order: paths,
        // grid, music, cache, size, then objects.
        case 2:
            Name2 = new string[9] {
               "./dat/background/sky2_1_1.jpg",
               "./dat/background/sky2_1_2.jpg",
               "./dat/background/sky2_1_3.jpg",
               "./dat/background/sky2_2_1.jpg",
               "./dat/background/sky2_2_2.jpg",
               "./dat/background/sky2_2_3.jpg",
               "./dat/background/sky2_3_1.jpg",
               "./dat/background/sky2_3_2.jpg",
               "./dat/background/sky2_3_3.jpg"
            };
            // 3 × 640 = 1920 and 3 × 480 = 1440, which matches the size set below.
            W_PanelCount = 3; H_PanelCount = 3;
            MapBGM_No = 2;
            BDF.Game_Sound.PlayBGM_MAP();
            // Every background path is cached when the map is built.
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1920;
            Height = 1440;

            // The vertical argument Height - 64 equals 1376 here; the horizontal -512 lies left of
            // 0.
            map_objcts.Add( new Game_Object( 0-512, Height-64, 19 ) );

            map_objcts.Add( new Game_Object( 1024+256, Height-64, 19 ) );

            map_objcts.Add( new Game_Object( 768, Height-64-20, 10 ) );

            // 1024 - 128 + 128 - 256 equals 768, so the two type-3 objects sit side by side at
            // horizontal 768 and 1024, both at vertical 768.
            map_objcts.Add( new Game_Object( 1024-128+128-256, 768, 3 ) );
            map_objcts.Add( new Game_Object( 1024, 768, 3 ) );

            break;

        case 3:
            Name2 = new string[9] {
               "./dat/background/sky3_1_1.jpg",
               "./dat/background/sky3_1_2.jpg",
               "./dat/background/sky3_1_3.jpg",
               "./dat/background/sky3_2_1.jpg",
               "./dat/background/sky3_2_2.jpg",
               "./dat/background/sky3_2_3.jpg",
               "./dat/background/sky3_3_1.jpg",
               "./dat/background/sky3_3_2.jpg",
               "./dat/background/sky3_3_3.jpg"
            };
            W_PanelCount = 3; H_PanelCount = 3;
            MapBGM_No = 8;
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1920;
            Height = 1440;

            // Sky map, 1920 × 1440, with a floor and a two-sided stair of type-12 objects.
            map_objcts.Add( new Game_Object( 0, Height-64, 17 ) );

            map_objcts.Add( new Game_Object( 1280, Height-64, 17 ) );

            map_objcts.Add( new Game_Object( 640, Height-64-20, 11 ) );

            // The type-12 objects come in mirrored pairs whose horizontal values always add up to
            // 1792 (128 + 1664, 256 + 1536, and so on). Each pair moves 128 inward and 160 up,
            // from 1024 to 224.
            map_objcts.Add( new Game_Object( 128, 1024, 12 ) );
            map_objcts.Add( new Game_Object( 1536+128, 1024, 12 ) );
            map_objcts.Add( new Game_Object( 256, 864, 12 ) );
            map_objcts.Add( new Game_Object( 1536, 864, 12 ) );
            map_objcts.Add( new Game_Object( 384, 704, 12 ) );
            map_objcts.Add( new Game_Object( 1408, 704, 12 ) );
            map_objcts.Add( new Game_Object( 512, 544, 12 ) );
            map_objcts.Add( new Game_Object( 1280, 544, 12 ) );
            map_objcts.Add( new Game_Object( 640, 384, 12 ) );
            map_objcts.Add( new Game_Object( 1152, 384, 12 ) );
            map_objcts.Add( new Game_Object( 768, 224, 12 ) );
            map_objcts.Add( new Game_Object( 1024, 224, 12 ) );

            break;

        case 4:
            // Uses rows 2 and 3 of the sky2 set as a 3 × 2 grid, so the height is 960.
            Name2 = new string[6] {
               "./dat/background/sky2_2_1.jpg",
               "./dat/background/sky2_2_2.jpg",
               "./dat/background/sky2_2_3.jpg",
               "./dat/background/sky2_3_1.jpg",
               "./dat/background/sky2_3_2.jpg",
               "./dat/background/sky2_3_3.jpg",
            };
            W_PanelCount = 3; H_PanelCount = 2;
            MapBGM_No = 10;
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1920;
            Height = 960;

            // Three type-11 objects 640 apart cover the full 1920 width at vertical 876 (960 -
            // 84).
            map_objcts.Add( new Game_Object( 0, Height-64-20, 11 ) );
            map_objcts.Add( new Game_Object( 640, Height-64-20, 11 ) );
            map_objcts.Add( new Game_Object( 1280, Height-64-20, 11 ) );

            break;

        case 5:
            Name2 = new string[4] {
               "./dat/background/forest1_1_1.jpg",
               "./dat/background/forest1_1_2.jpg",
               "./dat/background/forest1_2_1.jpg",
               "./dat/background/forest1_2_2.jpg"
            };
            W_PanelCount = 2; H_PanelCount = 2;
            MapBGM_No = 13;
            // Some cases fade the current music out over 1000 before starting their own; the
            // others call PlayBGM_MAP without a fade.
            BDF.Game_Sound.BGML.StopBGMFade( 1000 );
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1280;
            // 512 + 256 + 128 + 64 equals 960, which is 2 × 480.
            Height = 512+256+128+64;

            // 0 - 128 - 64 - 128 equals -320, so this object starts left of the map's left edge.
            map_objcts.Add( new Game_Object( 0-128-64-128, Height-64, 17 ) );

            map_objcts.Add( new Game_Object( 960, Height-64, 17 ) );

            map_objcts.Add( new Game_Object( 320, Height-64-20, 11 ) );
            map_objcts.Add( new Game_Object( 624, 256, 14 ) );

            map_objcts.Add( new Game_Object( 256, 256+128, 4 ) );
            // Width - 512 equals 768, which mirrors the object at 256 across the 1280-wide map.
            map_objcts.Add( new Game_Object( Width-512, 256+128, 4 ) );

            Count = 0;
            foreach( Game_Battler battler in BDF.Game_Battlers.Battler ) {
                if ( battler!=null ) {
                    battler.GAnim.Initialize();
                    battler.X = (192* Count)%(Width-64);
                    int num = (192* Count)%(Width-64);
                    battler.Y += num*256;
                    Count++;
                }
            }
            break;

        case 6:
            // Space map on a 4 × 4 grid with scattered type-71 objects. MapAction also spawns
            // type-13 objects on this map while playMapNo is 6.
            Name2 = new string[16] {
               "./dat/background/space_2_1_1.jpg",
               "./dat/background/space_2_1_2.jpg",
               "./dat/background/space_2_1_3.jpg",
               "./dat/background/space_2_1_4.jpg",
               "./dat/background/space_2_2_1.jpg",
               "./dat/background/space_2_2_2.jpg",
               "./dat/background/space_2_2_3.jpg",
               "./dat/background/space_2_2_4.jpg",
               "./dat/background/space_2_3_1.jpg",
               "./dat/background/space_2_3_2.jpg",
               "./dat/background/space_2_3_3.jpg",
               "./dat/background/space_2_3_4.jpg",
               "./dat/background/space_2_4_1.jpg",
               "./dat/background/space_2_4_2.jpg",
               "./dat/background/space_2_4_3.jpg",
               "./dat/background/space_2_4_4.jpg"
            };
            W_PanelCount = 4; H_PanelCount = 4;
            MapBGM_No = 14;
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            // 1024 * 2 + 512 equals 2560, which is 4 × 640.
            Width = 1024*2+512;
            Height = 1920;

            map_objcts.Add(
                new Game_Object( 512, 512, 71 ) );
            map_objcts.Add(
                new Game_Object( 1440, 1440, 71 ) );
            map_objcts.Add(
                new Game_Object( 1024, 1024, 71 ) );
            map_objcts.Add(
                new Game_Object( 2048, 256, 71 ) );
            map_objcts.Add(
                new Game_Object( 1920, 768, 71 ) );
            map_objcts.Add(
                new Game_Object( 1600, 1280, 71 ) );
            map_objcts.Add(
                new Game_Object( 2048, 1600, 71 ) );
            map_objcts.Add(
                new Game_Object( 768, 1280, 71 ) );
            map_objcts.Add(
                new Game_Object( 1792, 768, 71 ) );
            map_objcts.Add(
                new Game_Object( 0, 1792, 71 ) );
            map_objcts.Add(
                new Game_Object( 256, 1024, 71 ) );

            break;

        case 7:
            Name2 = new string[4] {
               "./dat/background/earth_1_1_1.jpg",
               "./dat/background/earth_1_1_2.jpg",
               "./dat/background/earth_1_2_1.jpg",
               "./dat/background/earth_1_2_2.jpg"
            };
            // Two-panel-by-two-panel earth map, 1280 × 960.
            W_PanelCount = 2; H_PanelCount = 2;
            MapBGM_No = 15;
            BDF.Game_Sound.BGML.StopBGMFade( 1000 );
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1024+256;
            Height = 960;

            // Height - 80 equals 880.
            map_objcts.Add( new Game_Object( 256+128, Height-80, 18 ) );

            map_objcts.Add( new Game_Object( 0, Height-64-20, 15 ) );

            break;

        case 8:
            Name2 = new string[9] {
               "./dat/background/earth_2_1_1.jpg",
               "./dat/background/earth_2_1_2.jpg",
               "./dat/background/earth_2_1_3.jpg",
               "./dat/background/earth_2_2_1.jpg",
               "./dat/background/earth_2_2_2.jpg",
               "./dat/background/earth_2_2_3.jpg",
               "./dat/background/earth_2_3_1.jpg",
               "./dat/background/earth_2_3_2.jpg",
               "./dat/background/earth_2_3_3.jpg"
            };
            W_PanelCount = 3; H_PanelCount = 3;
            MapBGM_No = 16;
            BDF.Game_Sound.BGML.StopBGMFade( 1000 );
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1920;
            Height = 1440;

            // Type-5 objects sit in two rows (384 and Height - 80 = 1360), each with columns at
            // 256, 768 and 1600.
            map_objcts.Add( new Game_Object( 256, 384, 5 ) );
            map_objcts.Add( new Game_Object( 768, 384, 5 ) );
            map_objcts.Add( new Game_Object( 1600, 384, 5 ) );
            map_objcts.Add( new Game_Object( 256, Height-80, 5 ) );
            map_objcts.Add( new Game_Object( 768, Height-80, 5 ) );
            map_objcts.Add( new Game_Object( 1600, Height-80, 5 ) );

            // Type-2 objects form a middle row at vertical 768.
            map_objcts.Add( new Game_Object( 512, 768, 2 ) );
            map_objcts.Add( new Game_Object( 960, 768, 2 ) );
            map_objcts.Add( new Game_Object( 1600, 768, 2 ) );

            map_objcts.Add( new Game_Object( 512, 512, 1 ) );
            map_objcts.Add( new Game_Object( 1280, 1024, 1 ) );

            map_objcts.Add( new Game_Object( 0, Height-64-20, 11 ) );
            map_objcts.Add( new Game_Object( 640, Height-64-20, 11 ) );
            map_objcts.Add( new Game_Object( 1280, Height-64-20, 11 ) );
        break;

        case 9:
            Name2 = new string[9] {
               "./dat/background/earth_2_1_1.jpg",
               "./dat/background/earth_2_1_2.jpg",
               "./dat/background/earth_2_1_3.jpg",
               "./dat/background/earth_2_2_1.jpg",
               "./dat/background/earth_2_2_2.jpg",
               "./dat/background/earth_2_2_3.jpg",
               "./dat/background/earth_2_3_1.jpg",
               "./dat/background/earth_2_3_2.jpg",
               "./dat/background/earth_2_3_3.jpg"
            };
            W_PanelCount = 3; H_PanelCount = 3;
            MapBGM_No = 17;
            BDF.Game_Sound.BGML.StopBGMFade( 1000 );
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1920;
            Height = 1440;

            {
            // 128 - 128 + 128 equals 128. The braces keep object_item local to this case.
            Game_Object object_item = new Game_Object( 800, 128-128+128, 2 );
            // MoveArea.Bottom is set to the map height (1440) before the object is added.
            object_item.MoveArea.Bottom = Height;
            map_objcts.Add( object_item );
            }

            // The upper left group descends inward (256, 352, 448), and the right groups mirror
            // the left ones around 832: 128↔1536, 256↔1408, 512↔1152.
            map_objcts.Add( new Game_Object( 128, 256, 3 ) );
            map_objcts.Add( new Game_Object( 256, 352, 3 ) );
            map_objcts.Add( new Game_Object( 128+256+128, 448, 3 ) );

            map_objcts.Add( new Game_Object( Width-128-256, 256, 3 ) );
            map_objcts.Add( new Game_Object( Width-512, 352, 3 ) );
            map_objcts.Add( new Game_Object( Width-768, 448, 3 ) );

            // The lower groups rise inward from 1248 to 1056, mirroring the upper groups
            // vertically.
            map_objcts.Add( new Game_Object( 128, 1248, 3 ) );
            map_objcts.Add( new Game_Object( 256, 1152, 3 ) );
            map_objcts.Add( new Game_Object( 512, 1056, 3 ) );

            map_objcts.Add( new Game_Object( Width-128-256, 1248, 3 ) );
            map_objcts.Add( new Game_Object( Width-512, 1152, 3 ) );
            map_objcts.Add( new Game_Object( Width-768, 1056, 3 ) );

            map_objcts.Add( new Game_Object( 0, Height-64-20, 11 ) );
            map_objcts.Add( new Game_Object( 640, Height-64-20, 11 ) );
            map_objcts.Add( new Game_Object( 1280, Height-64-20, 11 ) );

            break;

        case 10:
            Name2 = new string[9] {
               "./dat/background/earth_2_1_1.jpg",
               "./dat/background/earth_2_1_2.jpg",
               "./dat/background/earth_2_1_3.jpg",
               "./dat/background/earth_2_2_1.jpg",
               "./dat/background/earth_2_2_2.jpg",
               "./dat/background/earth_2_2_3.jpg",
               "./dat/background/earth_2_3_1.jpg",
               "./dat/background/earth_2_3_2.jpg",
               "./dat/background/earth_2_3_3.jpg"
            };
            W_PanelCount = 3; H_PanelCount = 3;
            MapBGM_No = 18;
            BDF.Game_Sound.BGML.StopBGMFade( 1000 );
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1920;
            Height = 1440;

            // Two type-19 objects at vertical 1360 (Height - 80), plus a row of type-11 objects
            // spanning the map width.
            map_objcts.Add( new Game_Object( 0, Height-80, 19 ) );
            map_objcts.Add( new Game_Object( 1280, Height-80, 19 ) );

            map_objcts.Add( new Game_Object( 0, Height-64-20, 11 ) );
            map_objcts.Add( new Game_Object( 640, Height-64-20, 11 ) );
            map_objcts.Add( new Game_Object( 1280, Height-64-20, 11 ) );

            break;

        case 11:
            Name2 = new string[9] {
               "./dat/background/sky3_1_1.jpg",
               "./dat/background/sky3_1_2.jpg",
               "./dat/background/sky3_1_3.jpg",
               "./dat/background/sky3_2_1.jpg",
               "./dat/background/sky3_2_2.jpg",
               "./dat/background/sky3_2_3.jpg",
               "./dat/background/sky3_3_1.jpg",
               "./dat/background/sky3_3_2.jpg",
               "./dat/background/sky3_3_3.jpg"
            };
            W_PanelCount = 3; H_PanelCount = 3;
            MapBGM_No = 19;
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1920;
            Height = 1440;

            map_objcts.Add( new Game_Object( 0, Height-64, 17 ) );

            map_objcts.Add( new Game_Object( 1280, Height-64, 17 ) );

            map_objcts.Add( new Game_Object( 640, Height-64-20, 11 ) );

            // Rising line: Count 0 gives (256, 1184) and Count 8 gives (1792, 928), for nine
            // objects.
            for( Count = 0; Count < 9; Count++ ) {
                map_objcts.Add( new Game_Object( Count*192+256, Height-256-32*Count, 12 ) );
            }
            // Falling line under the top: Count 0 gives (256, 160) and Count 7 gives (1600, 384),
            // for eight objects.
            for( Count = 0; Count < 8; Count++ ) {
                map_objcts.Add( new Game_Object( (Count)*192+256, (+160+32*Count), 12 ) );
            }
            break;

        case 12:
            Name2 = new string[8] {
               "./dat/background/space_2_1_1.jpg",
               "./dat/background/space_2_1_2.jpg",
               "./dat/background/space_2_2_1.jpg",
               "./dat/background/space_2_2_2.jpg",
               "./dat/background/space_2_3_1.jpg",
               "./dat/background/space_2_3_2.jpg",
               "./dat/background/space_2_4_1.jpg",
               "./dat/background/space_2_4_2.jpg"
            };
            // Two-column space map, 1280 × 1920, with a single type-71 object. It uses the same
            // music number as map 6.
            W_PanelCount = 2; H_PanelCount = 4;
            MapBGM_No = 14;
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1024+256;
            Height = 1920;

            map_objcts.Add(
                new Game_Object( 512, 1024, 71 ) );

            break;

        case 13:
            Name2 = new string[9] {
               "./dat/background/sky3_1_1.jpg",
               "./dat/background/sky3_1_2.jpg",
               "./dat/background/sky3_1_3.jpg",
               "./dat/background/sky3_2_1.jpg",
               "./dat/background/sky3_2_2.jpg",
               "./dat/background/sky3_2_3.jpg",
               "./dat/background/sky3_3_1.jpg",
               "./dat/background/sky3_3_2.jpg",
               "./dat/background/sky3_3_3.jpg"
            };
            W_PanelCount = 3; H_PanelCount = 3;
            MapBGM_No = 2;
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1920;
            Height = 1440;

            map_objcts.Add( new Game_Object( 0, Height-64, 17 ) );

            map_objcts.Add( new Game_Object( 1024+256, Height-64, 17 ) );

            // Type-9 objects at vertical 1120 (Height - 320) and 480 (Height - 960), both at
            // horizontal 640.
            map_objcts.Add( new Game_Object( 640, Height-320, 9 ) );

            map_objcts.Add( new Game_Object( 640, Height-64-20, 11 ) );

            map_objcts.Add( new Game_Object( 256, Height-512, 3 ) );
            map_objcts.Add( new Game_Object( Width-512, Height-512, 3 ) );

            map_objcts.Add( new Game_Object( 640, Height-960, 9 ) );
            break;

        case 14:
            Name2 = new string[6] {
               "./dat/background/sky2_2_1.jpg",
               "./dat/background/sky2_2_2.jpg",
               "./dat/background/sky2_2_3.jpg",
               "./dat/background/sky2_3_1.jpg",
               "./dat/background/sky2_3_2.jpg",
               "./dat/background/sky2_3_3.jpg"
            };
            W_PanelCount = 3; H_PanelCount = 2;
            MapBGM_No = 20;
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1920;
            // 1024 - 64 equals 960, which is 2 × 480.
            Height = 1024-64;

            map_objcts.Add( new Game_Object( 0, Height-64-20, 11 ) );
            map_objcts.Add( new Game_Object( 640, Height-64, 17 ) );
            map_objcts.Add( new Game_Object( 1280, Height-64-20, 11 ) );

            // Three type-3 objects form a triangle centred near 960: the top one at 832, the two
            // lower ones at 576 and 1088.
            map_objcts.Add( new Game_Object( 832, 512, 3 ) );
            map_objcts.Add( new Game_Object( 576, 512+192, 3 ) );
            map_objcts.Add( new Game_Object( 1088, 512+192, 3 ) );

            break;
        case 15:
            Name2 = new string[6] {
               "./dat/background/space_2_1_1.jpg",
               "./dat/background/space_2_1_2.jpg",
               "./dat/background/space_2_2_1.jpg",
               "./dat/background/space_2_2_2.jpg",
               "./dat/background/space_2_3_1.jpg",
               "./dat/background/space_2_3_2.jpg"
            };
            // This case sets gravity to 0.15 and adds its objects before playing music and caching
            // backgrounds; every step still runs, only in a different order.
            W_PanelCount = 2; H_PanelCount = 3;
            MapBGM_No = 20;
            Gravity = 0.15;

            Width = 1024+256;
            Height = 1440;

            // Count takes the values 0, 256, 512, 768 and 1024 (it stops below 1280), giving 5 × 3
            // = 15 type-72 objects in three staggered rows.
            for( Count = 0; Count < Width; Count += 256) {
                map_objcts.Add(
                    new Game_Object( 0+Count, Height-512, 72 ) );
                map_objcts.Add(
                    new Game_Object( 256+Count, Height-64-64, 72 ) );
                map_objcts.Add(
                    new Game_Object( 128+Count, Height-256, 72 ) );
            }

            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            break;
        case 16:
            // Same forest backgrounds and 1280 × 960 size as map 5, with type-3 objects at 608 and
            // 288.
            Name2 = new string[4] {
               "./dat/background/forest1_1_1.jpg",
               "./dat/background/forest1_1_2.jpg",
               "./dat/background/forest1_2_1.jpg",
               "./dat/background/forest1_2_2.jpg"
            };
            W_PanelCount = 2; H_PanelCount = 2;
            MapBGM_No = 20;
            BDF.Game_Sound.BGML.StopBGMFade( 1000 );
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1280;
            Height = 512+256+128+64;

            map_objcts.Add( new Game_Object( 0-128-64-128, Height-64, 17 ) );

            map_objcts.Add( new Game_Object( 960, Height-64, 17 ) );

            map_objcts.Add( new Game_Object( 320, Height-64-20, 11 ) );

            map_objcts.Add( new Game_Object( 256, 608, 3 ) );
            map_objcts.Add( new Game_Object( 768, 608, 3 ) );
            map_objcts.Add( new Game_Object( 512, 288, 3 ) );

            Count = 0;
            foreach( Game_Battler battler in BDF.Game_Battlers.Battler ) {
                if ( battler!=null ) {
                    battler.GAnim.Initialize();
                    battler.X = (192* Count)%(Width-64);
                    int num = (192* Count)%(Width-64);
                    battler.Y += num*256;
                    Count++;
                }
            }

            break;

        case 17:
            Name2 = new string[9] {
               "./dat/background/sky3_1_1.jpg",
               "./dat/background/sky3_1_2.jpg",
               "./dat/background/sky3_1_3.jpg",
               "./dat/background/sky3_2_1.jpg",
               "./dat/background/sky3_2_2.jpg",
               "./dat/background/sky3_2_3.jpg",
               "./dat/background/sky3_3_1.jpg",
               "./dat/background/sky3_3_2.jpg",
               "./dat/background/sky3_3_3.jpg"
            };
            W_PanelCount = 3; H_PanelCount = 3;
            MapBGM_No = 8;
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1920;
            Height = 1440;

            map_objcts.Add( new Game_Object( 0-0, Height-64, 17 ) );

            map_objcts.Add( new Game_Object( 1280+0, Height-64, 17 ) );

            map_objcts.Add( new Game_Object( 640, Height-64-20, 11 ) );


            // Mirrored pairs across the 1920 width: 256↔1408, 512↔1152, 0↔1664, at vertical 256,
            // 512 and 768.
            map_objcts.Add( new Game_Object( 256+0, 256, 6 ) );
            map_objcts.Add( new Game_Object( 512+0, 512, 6 ) );
            map_objcts.Add( new Game_Object( 0+0, 768, 6 ) );

            map_objcts.Add( new Game_Object( Width-256-256, 256, 6 ) );
            map_objcts.Add( new Game_Object( Width-256-512, 512, 6 ) );
            map_objcts.Add( new Game_Object( Width-256, 768, 6 ) );

            break;

        case 18:
            Name2 = new string[6] {
               "./dat/background/sky2_2_1.jpg",
               "./dat/background/sky2_2_2.jpg",
               "./dat/background/sky2_2_3.jpg",
               "./dat/background/sky2_3_1.jpg",
               "./dat/background/sky2_3_2.jpg",
               "./dat/background/sky2_3_3.jpg"
            };
            W_PanelCount = 3; H_PanelCount = 2;
            MapBGM_No = 10;
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1920;
            Height = 960;

            map_objcts.Add( new Game_Object( 0, Height-64-20, 11 ) );
            map_objcts.Add( new Game_Object( 640, Height-64, 17 ) );

            // Staircase of type-6 objects: (640, 704), (1024, 512), (1408, 320), each step 384
            // right and 192 up.
            map_objcts.Add( new Game_Object( 1024*1-256-128, Height-64-64-128, 6 ) );
            map_objcts.Add( new Game_Object( 1024, Height-64-64-128-192, 6 ) );
            map_objcts.Add( new Game_Object( 1408, Height-64-64-128-192*2, 6 ) );

            map_objcts.Add( new Game_Object( 128, 512, 4 ) );
            map_objcts.Add( new Game_Object( 1792, Height-64, 17 ) );

            break;

        case 19:
            Name2 = new string[9] {
               "./dat/background/sky3_1_1.jpg",
               "./dat/background/sky3_1_2.jpg",
               "./dat/background/sky3_1_3.jpg",
               "./dat/background/sky3_2_1.jpg",
               "./dat/background/sky3_2_2.jpg",
               "./dat/background/sky3_2_3.jpg",
               "./dat/background/sky3_3_1.jpg",
               "./dat/background/sky3_3_2.jpg",
               "./dat/background/sky3_3_3.jpg"
            };
            W_PanelCount = 3; H_PanelCount = 3;
            MapBGM_No = 8;
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1920;
            Height = 1440;

            map_objcts.Add( new Game_Object( 0+0, Height-64, 19 ) );

            map_objcts.Add( new Game_Object( 1280+0, Height-64-20, 11 ) );

            // Descending left stair at 1024, 768, 512, 256, with vertical 1184, 928, 672, 416.
            map_objcts.Add( new Game_Object( 1024, Height-256, 3 ) );
            map_objcts.Add( new Game_Object( 768, Height-512, 3 ) );
            map_objcts.Add( new Game_Object( 512, Height-768, 3 ) );
            map_objcts.Add( new Game_Object( 256, Height-1024, 3 ) );

            // Right group at 1280, 1536, 1792, with vertical 224, 416, 608.
            map_objcts.Add( new Game_Object( 1280, Height-1024-192, 3 ) );
            map_objcts.Add( new Game_Object( 1536, Height-1024, 3 ) );
            map_objcts.Add( new Game_Object( 1792, Height-1024+192, 3 ) );

            break;

        case 20:
            Name2 = new string[9] {
               "./dat/background/sky2_1_1.jpg",
               "./dat/background/sky2_1_2.jpg",
               "./dat/background/sky2_1_3.jpg",
               "./dat/background/sky2_2_1.jpg",
               "./dat/background/sky2_2_2.jpg",
               "./dat/background/sky2_2_3.jpg",
               "./dat/background/sky2_3_1.jpg",
               "./dat/background/sky2_3_2.jpg",
               "./dat/background/sky2_3_3.jpg"
            };
            W_PanelCount = 3; H_PanelCount = 3;
            MapBGM_No = 2;
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1920;
            Height = 1440;

            map_objcts.Add( new Game_Object( 0, Height-64-20, 15 ) );

            map_objcts.Add( new Game_Object( 1280, Height-64-20, 15 ) );

            // Rows of three type-4 objects at vertical 512, spaced 224 apart from each edge: 0,
            // 224, 448 on the left and 1664, 1440, 1216 on the right.
            map_objcts.Add( new Game_Object( 0-0, 512, 4 ) );
            map_objcts.Add( new Game_Object( 224-0, 512, 4 ) );
            map_objcts.Add( new Game_Object( 224+224+0, 512, 4 ) );

            map_objcts.Add( new Game_Object( Width-256, 512, 4 ) );
            map_objcts.Add( new Game_Object( Width-256-224, 512, 4 ) );
            map_objcts.Add( new Game_Object( Width-256-224-224, 512, 4 ) );

            // Width / 2 - 32 equals 928, a centre column at vertical 0, 960 and 672.
            map_objcts.Add( new Game_Object( Width/2-32, 0, 14 ) );
            map_objcts.Add( new Game_Object( Width/2-32, Height-480, 14 ) );
            map_objcts.Add( new Game_Object( Width/2-32, Height-480-480+192, 14 ) );

            break;

        case 21:
            Name2 = new string[9] {
               "./dat/background/sky3_1_1.jpg",
               "./dat/background/sky3_1_2.jpg",
               "./dat/background/sky3_1_3.jpg",
               "./dat/background/sky3_2_1.jpg",
               "./dat/background/sky3_2_2.jpg",
               "./dat/background/sky3_2_3.jpg",
               "./dat/background/sky3_3_1.jpg",
               "./dat/background/sky3_3_2.jpg",
               "./dat/background/sky3_3_3.jpg"
            };
            W_PanelCount = 3; H_PanelCount = 3;
            MapBGM_No = 8;
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1920;
            Height = 1440;

            map_objcts.Add( new Game_Object( 0, Height-64-20, 15 ) );

            map_objcts.Add( new Game_Object( 1280, Height-64-20, 15 ) );

            // Four rows (256, 512, 768, 1024), each with type-4 objects at 0 and 224 on the left
            // and 1664 and 1440 on the right.
            map_objcts.Add( new Game_Object( 0-0, 256, 4 ) );
            map_objcts.Add( new Game_Object( 224-0, 256, 4 ) );

            map_objcts.Add( new Game_Object( Width-256, 256, 4 ) );
            map_objcts.Add( new Game_Object( Width-256-224, 256, 4 ) );

            map_objcts.Add( new Game_Object( 0-0, 512, 4 ) );
            map_objcts.Add( new Game_Object( 224-0, 512, 4 ) );

            map_objcts.Add( new Game_Object( Width-256, 512, 4 ) );
            map_objcts.Add( new Game_Object( Width-256-224, 512, 4 ) );

            map_objcts.Add( new Game_Object( 0-0, 256+512, 4 ) );
            map_objcts.Add( new Game_Object( 224-0, 256+512, 4 ) );

            map_objcts.Add( new Game_Object( Width-256, 256+512, 4 ) );
            map_objcts.Add( new Game_Object( Width-256-224, 256+512, 4 ) );

            map_objcts.Add( new Game_Object( 0-0, 1024, 4 ) );
            map_objcts.Add( new Game_Object( 224-0, 1024, 4 ) );

            map_objcts.Add( new Game_Object( Width-256, 1024, 4 ) );
            map_objcts.Add( new Game_Object( Width-256-224, 1024, 4 ) );

            break;

        case 22:
            Name2 = new string[6] {
               "./dat/background/sky2_2_1.jpg",
               "./dat/background/sky2_2_2.jpg",
               "./dat/background/sky2_2_3.jpg",
               "./dat/background/sky2_3_1.jpg",
               "./dat/background/sky2_3_2.jpg",
               "./dat/background/sky2_3_3.jpg"
            };
            W_PanelCount = 3; H_PanelCount = 2;
            MapBGM_No = 10;
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1920;
            Height = 960;

            // Width / 2 - 320 equals 640. The column runs at 256, 512, 768 and 960; the last one
            // sits at Height itself.
            map_objcts.Add( new Game_Object( Width/2-320, 256, 9 ) );
            map_objcts.Add( new Game_Object( Width/2-320, 512, 9 ) );
            map_objcts.Add( new Game_Object( Width/2-320, 256+512, 9 ) );
            map_objcts.Add( new Game_Object( Width/2-320, 960, 9 ) );

            map_objcts.Add( new Game_Object( 0, Height-64-20, 15 ) );

            map_objcts.Add( new Game_Object( 1280, Height-64-20, 15 ) );

            break;

        case 23:
            Name2 = new string[9] {
               "./dat/background/earth_2_1_1.jpg",
               "./dat/background/earth_2_1_2.jpg",
               "./dat/background/earth_2_1_3.jpg",
               "./dat/background/earth_2_2_1.jpg",
               "./dat/background/earth_2_2_2.jpg",
               "./dat/background/earth_2_2_3.jpg",
               "./dat/background/earth_2_3_1.jpg",
               "./dat/background/earth_2_3_2.jpg",
               "./dat/background/earth_2_3_3.jpg"
            };
            W_PanelCount = 3; H_PanelCount = 3;
            MapBGM_No = 16;
            BDF.Game_Sound.BGML.StopBGMFade( 1000 );
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1920;
            Height = 1440;


            // Width / 2 is 960, so these land at 448 and 1216 on row 256, at 64 and 1600 on row
            // 512, and at 832 on row 1024.
            map_objcts.Add( new Game_Object( Width/2-512, 0+256, 4 ) );
            map_objcts.Add( new Game_Object( Width/2-768-128, 512, 4 ) );

            map_objcts.Add( new Game_Object( Width/2+256,   0+256, 4 ) );
            map_objcts.Add( new Game_Object( Width/2+256+256+128, 512, 4 ) );

            map_objcts.Add( new Game_Object( Width/2-128, 512+512, 4 ) );

            map_objcts.Add( new Game_Object( 0, Height-64-20, 15 ) );

            map_objcts.Add( new Game_Object( 1280, Height-64-20, 15 ) );

            break;
        case 24:
            Name2 = new string[4] {
               "./dat/background/forest1_1_1.jpg",
               "./dat/background/forest1_1_2.jpg",
               "./dat/background/forest1_2_1.jpg",
               "./dat/background/forest1_2_2.jpg"
            };
            // Single-panel 640 × 480 map with gravity 0.05. It is excluded from the shared
            // placement after the switch, so the battler positions set here are final.
            BossStage = true;
            W_PanelCount = 1; H_PanelCount = 1;
            MapBGM_No = 12;

            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 640;
            Height = 480;
            Gravity = 0.05;

            map_objcts.Add( new Game_Object( 0, Height-64, 19 ) );

            Count = 0;
            foreach( Game_Battler battler in BDF.Game_Battlers.Battler ) {
                if ( battler!=null ) {
                    battler.GAnim.Initialize();
                    // Battlers sit 64 apart starting at 1: Count 0 gives 1 and Count 1 gives 65.
                    // The spacing wraps at 576, so Count 9 gives 1 again.
                    battler.X = 1 + (64* Count)%(Width-64);
                    // 480 - 96 + 48 equals 432, so each battler's Y is 432 minus its touch-rect
                    // height.
                    battler.Y = Height-96-battler.chrTouchRect.Height+48;
                    battler.VectorY = -2;
                    // Invincibility lasts 150 here, against 100 on the other maps.
                    battler.InvincibleCount = 150;
                    Count++;
                }
            }

            break;

        case 25:
            Name2 = new string[6] {
               "./dat/background/space_2_1_1.jpg",
               "./dat/background/space_2_1_2.jpg",
               "./dat/background/space_2_2_1.jpg",
               "./dat/background/space_2_2_2.jpg",
               "./dat/background/space_2_3_1.jpg",
               "./dat/background/space_2_3_2.jpg"
            };
            // Space map, 1280 × 1440, built from type-72 objects only.
            W_PanelCount = 2; H_PanelCount = 3;
            MapBGM_No = 14;
            BDF.Game_Sound.PlayBGM_MAP();
            Gravity = 0.1;

            Width = 1024+256;
            Height = 1440;

            // Count takes the values 0, 320, 640, 960 and 1280 (it stops below 1408), giving five
            // columns of four objects, each shifted 64 left.
            for( Count = 0; Count < Width+128; Count += 256+64) {
                map_objcts.Add(
                    new Game_Object( Count-64, Height-1024-128-64-64+64+64, 72 ) );
                map_objcts.Add(
                    new Game_Object( 128+Count-64, Height-1024, 72 ) );
                map_objcts.Add(
                    new Game_Object( 128+Count-64, Height-256, 72 ) );
                map_objcts.Add(
                    new Game_Object( Count-64, Height-128, 72 ) );
            }

            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            break;

        case 26:
            Name2 = new string[6] {
                "./dat/background/sky2_1_1.jpg",
                "./dat/background/sky2_1_2.jpg",
                "./dat/background/sky2_2_1.jpg",
                "./dat/background/sky2_2_2.jpg",
                "./dat/background/sky2_3_1.jpg",
                "./dat/background/sky2_3_2.jpg"
            };
            // Uses columns 1 and 2 of the sky2 set as a 2 × 3 grid, with one floor object.
            W_PanelCount = 2; H_PanelCount = 3;
            MapBGM_No = 16;
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1024+256;
            Height = 1440;

            map_objcts.Add(
                new Game_Object( 0, Height-64, 19 ) );

            break;

        // Survival map, always chosen when Game_Style is 4. bJAMProject picks music 100 instead of
        // 26.
        case 93:
            Name2 = new string[9] {
               "./dat/background/sky3_1_1.jpg",
               "./dat/background/sky3_1_2.jpg",
               "./dat/background/sky3_1_3.jpg",
               "./dat/background/sky3_2_1.jpg",
               "./dat/background/sky3_2_2.jpg",
               "./dat/background/sky3_2_3.jpg",
               "./dat/background/sky3_3_1.jpg",
               "./dat/background/sky3_3_2.jpg",
               "./dat/background/sky3_3_3.jpg"
            };
            BossStage = true;
            W_PanelCount = 3; H_PanelCount = 3;

            if (BDF.Game_Sound.bJAMProject == true)
            {
                MapBGM_No = 100;
                BDF.Game_Sound.PlayBGM_MAP();
            }else
            {
                MapBGM_No = 26;
                BDF.Game_Sound.PlayBGM_MAP();
            }

            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1920;
            Height = 1440;

            map_objcts.Add( new Game_Object( 0, Height-64, 19 ) );

            map_objcts.Add( new Game_Object( 1280, Height-64, 19 ) );

            // Count is still 0 here because this case uses it for nothing else first.
            foreach (Game_Battler battler in BDF.Game_Battlers.Battler)
            {
                if (battler != null)
                {
                    battler.GAnim.Initialize();
                    if (battler.bBossFlag) {
                       // The boss goes to Width - 128 (1792) but still uses up one Count value, so
                       // the next battler's position skips that slot.
                       battler.X = Width - 128;
                    }else{
                       // Spacing of 256 wraps at 1856: Count 7 gives 1792 and Count 8 gives 192.
                       battler.X = (256 * Count) % (Width - 64);
                    }
                    int num = (256 * Count) / Width;
                    // Team 3 starts at the top. The others stand at 1328 minus their touch-rect
                    // height (1440 - 64 - 48).
                    if (battler.USER.TeamID == 3) {
                        battler.Y = 0;
                    }else{
                        battler.Y = Height - 64 - battler.chrTouchRect.Height-48;
                    }
                    battler.VectorY = -2;
                    battler.InvincibleCount = 100;
                    Count++;
                }
            }

            break;

        // Boss map for the stage set by AojiruBossAppear_StageCount. It has no placement loop of
        // its own; the shared block after the switch positions its battlers.
        case 94:
            Name2 = new string[9] {
               "./dat/background/sky3_1_1.jpg",
               "./dat/background/sky3_1_2.jpg",
               "./dat/background/sky3_1_3.jpg",
               "./dat/background/sky3_2_1.jpg",
               "./dat/background/sky3_2_2.jpg",
               "./dat/background/sky3_2_3.jpg",
               "./dat/background/sky3_3_1.jpg",
               "./dat/background/sky3_3_2.jpg",
               "./dat/background/sky3_3_3.jpg"
            };
            BossStage = true;
            W_PanelCount = 3; H_PanelCount = 3;
            MapBGM_No = 34;
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1920;
            Height = 1440;

            map_objcts.Add( new Game_Object( 0, Height-64, 19 ) );

            map_objcts.Add( new Game_Object( 1280, Height-64, 19 ) );
            break;

        case 95:
            // Boss map for the stage after the last boss. Its three type-73 floor pieces are 640
            // apart, and backgrounds are cached after the objects are added.
            Name2 = new string[9] {
               "./dat/background/space_2_1_1.jpg",
               "./dat/background/space_2_1_2.jpg",
               "./dat/background/space_2_1_3.jpg",
               "./dat/background/space_2_2_1.jpg",
               "./dat/background/space_2_2_2.jpg",
               "./dat/background/space_2_2_3.jpg",
               "./dat/background/space_2_3_1.jpg",
               "./dat/background/space_2_3_2.jpg",
               "./dat/background/space_2_3_3.jpg"
            };
            W_PanelCount = 3; H_PanelCount = 3;
            BossStage = true;

            if (BDF.Game_Sound.bJAMProject == true)
            {
                MapBGM_No = 100;
                BDF.Game_Sound.PlayBGM_MAP();
            }else
            {
                MapBGM_No = 30;
                BDF.Game_Sound.PlayBGM_MAP();
            }
            Gravity = 0.1;

            Width = 1920;
            Height = 1440;

            map_objcts.Add(
                new Game_Object( 0, Height-64, 73 ) );

            map_objcts.Add(
                new Game_Object( 640, Height-64, 73 ) );

            map_objcts.Add(
                new Game_Object( 1280, Height-64, 73 ) );

            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            // Count is reset explicitly here, although nothing earlier in this case has changed
            // it.
            Count = 0;
            foreach (Game_Battler battler in BDF.Game_Battlers.Battler)
            {
                if (battler != null)
                {
                    battler.GAnim.Initialize();
                    if (battler.bBossFlag)
                    {
                        battler.X = Width - 128;
                    }
                    else
                    {
                        battler.X = (256 * Count) % (Width - 64);
                    }
                    int num = (256 * Count) / Width;
                    if (battler.USER.TeamID == 3) {
                        battler.Y = 0;
                    }else{
                        battler.Y = Height - 64 - battler.chrTouchRect.Height-48;
                    }
                    battler.VectorY = -2;
                    battler.InvincibleCount = 100;
                    Count++;
                }
            }

            break;

        case 96:
            // Boss map for the stage set by MayaBossAppear_StageCount, 1280 × 960.
            Name2 = new string[4] {
               "./dat/background/earth_1_1_1.jpg",
               "./dat/background/earth_1_1_2.jpg",
               "./dat/background/earth_1_2_1.jpg",
               "./dat/background/earth_1_2_2.jpg",
            };
            BossStage = true;
            W_PanelCount = 2; H_PanelCount = 2;
            MapBGM_No = 29;
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1024+256;
            Height = 960;

            map_objcts.Add( new Game_Object( 0, Height-64, 19 ) );

            Count = 0;
            foreach (Game_Battler battler in BDF.Game_Battlers.Battler)
            {
                if (battler != null)
                {
                    battler.GAnim.Initialize();
                    battler.X = (256 * Count) % (Width - 64);
                    int num = (256 * Count) / Width;
                    if (battler.USER.TeamID == 3) {
                        battler.Y = 0;
                    }else{
                        battler.Y = Height - 64 - battler.chrTouchRect.Height-48;
                    }
                    battler.VectorY = -2;
                    battler.InvincibleCount = 100;
                    // After the shared placement, the boss is moved so that its touch rect ends at
                    // the right edge. This reads Width through BDF.Game_Map rather than through
                    // this instance.
                    if ( battler.bBossFlag == true ) battler.X = BDF.Game_Map.Width - battler.chrTouchRect.Width;
                    Count++;
                }
            }

            break;

        case 97:
            // Boss map for the middle-boss stage. It matches map 96 except for the forest
            // backgrounds and music 26.
            Name2 = new string[4] {
               "./dat/background/forest1_1_1.jpg",
               "./dat/background/forest1_1_2.jpg",
               "./dat/background/forest1_2_1.jpg",
               "./dat/background/forest1_2_2.jpg",
            };
            BossStage = true;
            W_PanelCount = 2; H_PanelCount = 2;
            MapBGM_No = 26;
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1024+256;
            Height = 960;

            map_objcts.Add( new Game_Object( 0, Height-64, 19 ) );

            Count = 0;
            foreach (Game_Battler battler in BDF.Game_Battlers.Battler)
            {
                if (battler != null)
                {
                    battler.GAnim.Initialize();
                    battler.X = (256 * Count) % (Width - 64);
                    int num = (256 * Count) / Width;
                    if (battler.USER.TeamID == 3) {
                        battler.Y = 0;
                    }else{
                        battler.Y = Height - 64 - battler.chrTouchRect.Height-48;
                    }
                    battler.VectorY = -2;
                    battler.InvincibleCount = 100;
                    // The boss is pushed to the right edge in the same way as in map 96.
                    if ( battler.bBossFlag == true ) battler.X = BDF.Game_Map.Width - battler.chrTouchRect.Width;
                    Count++;
                }
            }

            break;

        case 98:
            // Boss map for the last-boss stage. Placement follows map 93, again relying on Count
            // still being 0.
            Name2 = new string[9] {
               "./dat/background/sky2_1_1.jpg",
               "./dat/background/sky2_1_2.jpg",
               "./dat/background/sky2_1_3.jpg",
               "./dat/background/sky2_2_1.jpg",
               "./dat/background/sky2_2_2.jpg",
               "./dat/background/sky2_2_3.jpg",
               "./dat/background/sky2_3_1.jpg",
               "./dat/background/sky2_3_2.jpg",
               "./dat/background/sky2_3_3.jpg"
            };
            BossStage = true;
            W_PanelCount = 3; H_PanelCount = 3;

            if (BDF.Game_Sound.bJAMProject == true)
            {
                MapBGM_No = 101;
                BDF.Game_Sound.PlayBGM_MAP();
            }else
            {
                MapBGM_No = 11;
                BDF.Game_Sound.PlayBGM_MAP();
            }
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1920;
            Height = 1440;

            map_objcts.Add( new Game_Object( 0, Height-64, 19 ) );

            map_objcts.Add( new Game_Object( 1280, Height-64, 19 ) );

            foreach (Game_Battler battler in BDF.Game_Battlers.Battler)
            {
                if (battler != null)
                {
                    battler.GAnim.Initialize();
                    if (battler.bBossFlag) {
                       battler.X = Width - 128;
                    }else{
                       battler.X = (256 * Count) % (Width - 64);
                    }
                    int num = (256 * Count) / Width;
                    if (battler.USER.TeamID == 3) {
                        battler.Y = 0;
                    }else{
                        battler.Y = Height - 64 - battler.chrTouchRect.Height-48;
                    }
                    battler.VectorY = -2;
                    battler.InvincibleCount = 100;
                    Count++;
                }
            }
            break;

        case 99:
            // Burst map, 2560 × 1920, with three type-15 floor pieces 1280 apart.
            Name2 = new string[16] {
               "./dat/background/space_2_1_1.jpg",
               "./dat/background/space_2_1_2.jpg",
               "./dat/background/space_2_1_3.jpg",
               "./dat/background/space_2_1_4.jpg",
               "./dat/background/space_2_2_1.jpg",
               "./dat/background/space_2_2_2.jpg",
               "./dat/background/space_2_2_3.jpg",
               "./dat/background/space_2_2_4.jpg",
               "./dat/background/space_2_3_1.jpg",
               "./dat/background/space_2_3_2.jpg",
               "./dat/background/space_2_3_3.jpg",
               "./dat/background/space_2_3_4.jpg",
               "./dat/background/space_2_4_1.jpg",
               "./dat/background/space_2_4_2.jpg",
               "./dat/background/space_2_4_3.jpg",
               "./dat/background/space_2_4_4.jpg"
            };
            W_PanelCount = 4; H_PanelCount = 4;
            MapBGM_No = 14;
            BDF.Game_Sound.PlayBGM_MAP();
            foreach( string playName in Name2 )
                BDF.Game_Cache.CreateBackGroundCache( playName );

            Width = 1024*2+512;
            Height = 1920;

            map_objcts.Add( new Game_Object( 0, Height-64-20, 15 ) );

            map_objcts.Add( new Game_Object( 1280, Height-64-20, 15 ) );

            map_objcts.Add( new Game_Object( 1280+1280, Height-64-20, 15 ) );

            // Every battler starts at the same point (2048, 256 minus its touch-rect height)
            // moving up at -1. No invincibility is set here, and map 99 skips the shared block
            // below.
            foreach( Game_Battler battler in BDF.Game_Battlers.Battler ) {
                if ( battler!=null ) {
                    battler.GAnim.Initialize();
                    battler.X = Width-512;
                    battler.Y = 256-battler.chrTouchRect.Height;
                    battler.VectorY = -1;
                }
            }
            break;

        }//switch

        // True for maps 1 to 89 except 24, and for 94. Maps 93 and 95 to 99 are left out because
        // their cases place battlers themselves.
        if (
            ( ( map_number <90 || map_number == 94 ) && map_number != 24 )
            ) {

            Count = 0;
            foreach( Game_Battler battler in BDF.Game_Battlers.Battler ) {
                if ( battler!=null ) {
                    battler.GAnim.Initialize();
                    // Battlers fill rows 256 apart. On a 1920-wide map, Count 7 gives X 1793 on
                    // row 0, and Count 8 gives X 193 on row 1 (2048 / 1920 = 1).
                    battler.X = 1 + (256* Count)%(Width-64);
                    int num = (256* Count)/(Width);
                    // Each row lowers Y by 256, offset by the touch-rect height plus 48.
                    battler.Y = num*256 + battler.chrTouchRect.Height+48;
                    battler.VectorY = -2;
                    battler.InvincibleCount = 100;
                    Count++;
                }
            }

        }

        BDF.Game_Screen.Screen.Unselect();
    }
    /// <summary>
    /// Timed spawns driven by framecount. It only adds objects and users; expired objects are
    /// pruned afterwards in update.
    /// </summary>
    private void MapAction() {
        int Count;

        //地球上では時々★を発生させる
        if ( playMapNo == 6 || BDF.BDFPacket.Game_Style == 5 ) {
            if ( BDF.Game_System.bGameOver == false ) {
                // The first spawn comes at frame 600, and later ones come every 600 frames while
                // the game is not over.
                if ( BDF.Game_System.framecount > 504 && BDF.Game_System.framecount % 600 == 0 ) {
                    // The burst size grows with time: framecount / 2000 + 1 objects, so frame 6000
                    // spawns 4.
                    for( Count = 0; Count < BDF.Game_System.framecount/2000+1; Count++) {
                        // The cap is checked before each addition, so this loop never raises the
                        // object count past 80.
                        if ( map_objcts.Count < 80 )
                            map_objcts.Add( new Game_Object( BDF.Game_System.GetRandomize6000()%BDF.Game_Map.Width, 0, 13 ) );
                    }
                }
            }
        }

        //サバイバルモードは定期的に敵を発生させます
        if ( BDF.BDFPacket.Game_Style == 4 ) {
            // The cost limit for team 3 is written again on every call.
            BDF.Game_System.TeamCostValue[3] = 9999; //いくらでも発生させられるように
            //出現数は500フレームゴットに10%増えていく
            if ( BDF.Game_System.framecount % 504 == 0 ) {
                // Below 10 users, each period adds a level-3 AI user and plays the burst sound
                // effect.
                if ( BDF.Game_Users.GetUsersCount() < 10 ) {
                    BDF.Game_Stage.SetAIUserAdd( 3 );
                    BDF.Game_Sound.PlaySE( Game_Sound.SE.BURST );
                } else {
                    // The counter rises every period, so once there are 10 or more users an enemy
                    // is added only when it reaches 10, 20 and so on, which is 5040 frames apart.
                    if ( SurvivalAppearCount % 10 == 0 ) {
                        int enemyLevel = ((BDF.Game_System.GetRandomize160()%17)+4);
                        BDF.Game_Stage.SetAIUserAdd( enemyLevel ); //レベル4～20

                        BDF.Game_System.SavePacket("MapAction EnemyLevel:" + enemyLevel + " FC:" + BDF.Game_System.framecount);
                    }
                }
                // The counter rises whether or not a user was added this period.
                SurvivalAppearCount ++;

                BDF.Game_System.SavePacket("MapAction SurvivalAppearCount:" + SurvivalAppearCount + " FC:" + BDF.Game_System.framecount);
            }

            // The music switches use exact frame equality, so each one fires only on the update
            // where framecount equals that value. With bJAMProject, only the 40320 switch applies.
            if ( BDF.Game_Sound.bJAMProject == true )
            {
                if (BDF.Game_System.framecount == 40320) {
                    MapBGM_No = 101;
                    BDF.Game_Sound.PlayBGM_MAP();
                }
            }else{
                //サバイバルモードは時間経過でBGMが変わる
                if (BDF.Game_System.framecount == 20160) {
                    MapBGM_No = 14;
                    BDF.Game_Sound.PlayBGM_MAP();
                }
                if (BDF.Game_System.framecount == 40320) {
                    MapBGM_No = 25;
                    BDF.Game_Sound.PlayBGM_MAP();
                }
                if (BDF.Game_System.framecount == 60480) {
                    MapBGM_No = 30;
                    BDF.Game_Sound.PlayBGM_MAP();
                }
            }
        }

        // These spawns run only on map 99 in burst style, and stop once the game is over.
        if ( playMapNo == 99 ) {
            if ( BDF.BDFPacket.Game_Style == 3 ) {
                if ( BDF.Game_System.bGameOver == false ) {

                    //定期的にトリソロが発生
                    if ( BDF.Game_System.framecount % (60*2) == 0 ) {
                        // The cap is checked once before the loop. The inner break after Count
                        // exceeds 100 limits a burst to 102 additions; frame 4000, for example,
                        // adds 3.
                        if ( BDF.Game_Map.map_objcts.Count < 100 )
                            for( Count = 0; Count < BDF.Game_System.framecount/2000+1; Count++) {
                                // By operator precedence the vertical value is (random % Height) -
                                // 128, so it can reach 128 above the top edge.
                                map_objcts.Add( new Game_Object( 0, BDF.Game_System.GetRandomize6000()%BDF.Game_Map.Height-128, 8 ) );
                                if ( Count > 100 )break;
                            }
                    }

                    // The interval shrinks as the score grows: at atk_level 50 this fires every
                    // 150 frames. No type-119 object appears before frame 501.
                    if ( BDF.Game_System.framecount % (200L - atk_level) == 0 && BDF.Game_System.framecount > 500 )
                    {
                        // On half of the draws the object is aimed at the local user's Y minus 40;
                        // otherwise its height is random.
                        if ( BDF.Game_System.GetRandomize160() % 2 == 0 ) {
                            map_objcts.Add( new Game_Object( 0, BDF.Game_Battlers.MyUser.Y-40, 119 ) );
                        }else
                            map_objcts.Add( new Game_Object( 0, BDF.Game_System.GetRandomize6000()%BDF.Game_Map.Height, 119 ) );
                        // atk_level changes only while the score is positive; otherwise it keeps
                        // its previous value.
                        if ( BDF.Game_System.GameScore > 0 ) atk_level = BDF.Game_System.GameScore/100;
                        if (atk_level < 0) {
                            atk_level = 0;
                        }
                        // Holding atk_level at 199 or below keeps 200 - atk_level at least 1, so
                        // the modulo above never divides by zero.
                        if (atk_level >= 200) {
                            atk_level = 199;
                        }
                    }

                    // Type-90 objects arrive every 504 frames and type-120 objects every 600; the
                    // framecount > 0 test skips frame 0.
                    if ( BDF.Game_System.framecount % 504 == 0 ) {
                        if ( BDF.Game_System.framecount > 0 )
                            map_objcts.Add( new Game_Object( 0, BDF.Game_System.GetRandomize6000()%BDF.Game_Map.Height, 90 ) );
                    }

                    if ( BDF.Game_System.framecount % 600 == 0 ) {
                        if ( BDF.Game_System.framecount > 0 )
                            map_objcts.Add( new Game_Object( 0, BDF.Game_System.GetRandomize6000()%BDF.Game_Map.Height, 120 ) );
                    }
                }

            }

        }

    }

    /// <summary>
    /// Per-frame map step in a fixed order: objects, then sea monsters, then gravity, then spawns,
    /// then pruning. Additions and removals come after the foreach loops, because changing a List
    /// while it is being enumerated throws.
    /// </summary>
    public void update() {
        //マップオブジェクトの処理
        foreach (Game_Object obj in BDF.Game_Map.map_objcts) {
            // Each object runs its action, its movement and its graphic change before the next
            // object starts.
            obj.ObjectAction();
            obj.MoveObject();
            obj.GraphicChange();
        }

        //海中モンスターの動作
        foreach (Game_SeaMonster monster in BDF.Game_Map.map_seaMonsters )
        {
            monster.Update();
        }
        // This static recovery step runs once, after every monster has updated.
        Game_SeaMonster.RecoveryMisoTukkomi();

        foreach (Game_Battler battler in BDF.Game_Battlers.Battler)
        {
            if (battler != null)
            {
                //重力を加える処理
                battler.VectorY += Gravity;
                if (battler.Y > Height + 256)
                    battler.Y = Height + 256;
            }
        }

        // Objects spawned here are first updated on the next frame.
        MapAction();

        // Expired objects are removed only after the iteration and spawn steps above.
        ObjectLifeLimit();

        SeaMonsterErase();


    }

    /// <summary>
    /// Removes sea monsters that are flagged as killed and clears what pointed to them, one monster
    /// per scan.
    /// </summary>
    private void SeaMonsterErase()
    {
        foreach (Game_SeaMonster monster in BDF.Game_Map.map_seaMonsters)
        {
            if (monster.killObject == true )
            {
                // Removing an item breaks the running foreach, so after each removal the method
                // starts a fresh scan recursively and breaks out of the old loop. Two killed
                // monsters therefore take three scans.
                BDF.Game_Map.map_seaMonsters.Remove( monster );
                // Types 0 and 1 are tracked by exists_monster; for other types, the owning battler
                // holds the reference.
                if ( monster.SeaMonsterType < 2 )
                {
                    //存在フラグを無効に
                    BDF.Game_Map.exists_monster[monster.SeaMonsterType] = false;
                }else{
                    // The owner's reference is cleared so it no longer points at the removed
                    // monster.
                    monster.Owner_Battler.MyMisoTukkomi = null;
                }
                SeaMonsterErase();
                break;
            }
        }

    }



    /// <summary>
    /// Ages objects that have a lifetime and removes those that have expired or are flagged dead.
    /// Objects with LifeTime ≤ 0 that are not dead are never aged or removed.
    /// </summary>
    private void ObjectLifeLimit() {
        int Count = 0;
        while (Count < BDF.Game_Map.map_objcts.Count) {
            Game_Object obj = BDF.Game_Map.map_objcts[Count];
            if ( obj.LifeTime > 0 || obj.bDead == true ) {
                // With LifeTime 3, the count goes 0→1→2→3→4 on the first four passes, and the
                // fifth pass sees 4 > 3 and removes the object.
                if ( obj.LifeTimeCount > obj.LifeTime || obj.bDead == true )
                {
                    // The object is detached from every battler's StandGroundList first, so no
                    // battler keeps standing on a removed object.
                    foreach( Game_Battler battler in BDF.Game_Battlers.Battler ) {
                        if ( battler!=null ) {
                            if ( battler.StandGroundList.Contains( obj ) )
                                battler.StandGroundList.Remove( obj );
                        }
                    }

                    // Removal by index keeps Count in place, so the next object shifts into this
                    // slot and the scan goes on without aging earlier objects again.
                    BDF.Game_Map.map_objcts.RemoveAt(Count);
                    continue;
                }else
                    obj.LifeTimeCount++;
            }
            // Count advances only when nothing was removed at this index.
            Count++;
        }
    }

}//class

}//namespace
