/*
 * Checks how game data is read from and written to a fresh working folder that
 * Game.NewWorkingFolder fills with the dat text definitions and makes current. The first test
 * packs a music table into a password zip beside its folder and registers the archiver with
 * FileSys before Game_Sound loads. The second test lowers the volume and builds a new Game_Sound
 * to see it read back. The third test starts two battles and counts the lines in three record
 * files.
 */
using System.IO;
using Ionic.Zip;
using Xunit;
using Yanesdk.System;

namespace BDF2007.Tests
{
    public class GameDataTests
    {
        [Fact]
        public void MusicTableIsReadFromThePasswordArchiveThatStandsForItsFolder()
        {
            Game.NewWorkingFolder();
            using (ZipFile zip = new ZipFile())
            {
                zip.Password = "<ARCHIVE_PASSWORD>";
                zip.AddEntry("BGM.txt", "0,dat/jam/skill.ogg\n5,dat/jam/future.ogg\n");
                zip.Save("dat/jam.dat");
            }
            // With the folder gone, FileSys.Read finds no plain file under dat/jam, so only
            // dat/jam.dat can serve those paths.
            Directory.Delete("dat/jam", true);
            // As Program.Main registers it.
            FileArchiverZip archiver = new FileArchiverZip();
            archiver.Pass = "<ARCHIVE_PASSWORD>";
            archiver.ZipExtName = ".dat";
            // FileSys keeps archivers in a static list, so this one stays registered for the tests
            // that run after.
            FileSys.AddArchiver(archiver);

            Game_Sound sound = new Game_Sound();

            Assert.True(sound.bJAMProject);
            sound.PlayBGM2(105, true);   // entry 5, which only the archive's table holds
            Assert.True(sound.BGML2.GetSound(5).IsPlaying());
        }

        [Fact]
        public void VolumeChangeIsSavedAndReadAtTheNextStart()
        {
            Game.NewWorkingFolder();
            Game_Sound sound = new Game_Sound();
            Yanesdk.Sound.Sound.MasterVolume = 0.5f;
            sound.ChangeDownVolume();
            // Resetting to 1.0 means the 0.48 asserted below can only come from the setting saved
            // to disk; 0.5 lowered once gives 0.48, checked to 3 decimal places.
            Yanesdk.Sound.Sound.MasterVolume = 1.0f;

            new Game_Sound();

            Assert.Equal(0.48f, Yanesdk.Sound.Sound.MasterVolume, 3);
        }

        /// <summary>Each battle's start adds to the records in the working folder; nothing is overwritten.</summary>
        [Fact]
        public void EachBattleIsAddedToTheRecords()
        {
            Game.Offline(BDFPacket.GameStyle.SingleMode);
            BDF.Game_Users.User[0]._ChooseBattlerNumber = 7;
            for (int battle = 0; battle < 2; battle++)
            {
                BDF.Game_System.ChoseCharacter(BDF.Game_Users.User[0].ChooseBattlerNumber);
                BDF.Game_System.WritePlayInfomation();
                BDF.Game_System.SavePacket("S:S2300");
            }

            Assert.Equal(2, File.ReadAllLines("chosecharacter.txt").Length);
            // stage=1 comes from Game_Stage(1) in Game.Offline; Tester and 7 come from the user
            // added there and the battler chosen above.
            Assert.All(File.ReadAllLines("playinfo.txt"), line => Assert.EndsWith(",style=0,stage=1,Tester:7", line));
            Assert.Equal(2, File.ReadAllLines("packet.log").Length);
        }
    }
}
