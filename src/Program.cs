/*
 * Starts the program: registers a zip archiver with a password for ".dat" files with FileSys,
 * creates the shared game objects on BDF, then runs frmRobby on the Windows Forms message loop.
 */
using System;
using Yanesdk.Draw;
using Yanesdk.System;
using Yanesdk.Sound;
using BDF2007;

namespace BDF2007 {
    class Program {
        /// <summary>
        /// Windows Forms needs Main to run on a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main() {
            FileArchiverZip zip = new FileArchiverZip();
            zip.Pass = "<ARCHIVE_PASSWORD>";
            zip.ZipExtName = ".dat";
            FileSys.AddArchiver(zip);
            BDF.Game_System = new Game_System();
            BDF.Game_Battlers = new Game_Battlers();
            BDF.Game_Users = new Game_Users();
            BDF.BDFPacket = new BDFPacket();
            BDF.Debug = new Debug();

            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            System.Windows.Forms.Application.Run(new frmRobby());
        }
    }
}
