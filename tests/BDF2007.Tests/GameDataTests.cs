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
                zip.AddEntry("BGM.txt", "0,dat/jam/skill.ogg\n1,dat/jam/future.ogg\n");
                zip.Save("dat/jam.dat");
            }
            Directory.Delete("dat/jam", true);
            // As Program.Main registers it.
            FileArchiverZip archiver = new FileArchiverZip();
            archiver.Pass = "<ARCHIVE_PASSWORD>";
            archiver.ZipExtName = ".dat";
            FileSys.AddArchiver(archiver);

            Game_Sound sound = new Game_Sound();

            Assert.True(sound.bJAMProject);
            Assert.Equal("dat/jam/future.ogg", sound.BGML2.GetSound(1).FileName);
        }

        [Fact]
        public void VolumeChangeIsSavedAndReadAtTheNextStart()
        {
            Game.NewWorkingFolder();
            Game_Sound sound = new Game_Sound();
            Yanesdk.Sound.Sound.MasterVolume = 0.5f;
            sound.ChangeDownVolume();
            Yanesdk.Sound.Sound.MasterVolume = 1.0f;

            new Game_Sound();

            Assert.Equal(0.48f, Yanesdk.Sound.Sound.MasterVolume, 3);
        }
    }
}
