/*
 * Tests drive the lobby form as a player would and then check the global BDF state the game leaves
 * behind. NewLobby resets the static globals before each test because every test shares them, and
 * Field reaches the form's private controls by reflection. Play keeps a step index that advances
 * only when the current step returns true. Hold steps press or release keys and record each
 * pressed key in the shared held set. Play's cleanup releases those keys and disposes the lobby,
 * so no input or window carries into the next test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Yanesdk.Input;

namespace BDF2007.Tests
{
    /// <summary>
    /// The lobby, the select screen and the debug window as a player drives them: the game runs on
    /// the test's thread, and a timer that the game's event pump fires plays one step a tick.
    /// </summary>
    public class LobbyTests
    {
        [Fact]
        public void NamedOfflineStartHandsTheLobbysSettingsToTheGame()
        {
            frmRobby lobby = NewLobby("Tester");
            Field<NumericUpDown>(lobby, "numStage").Value = 5;
            Field<CheckBox>(lobby, "chkEasy").Checked = true;

            // Hold records Escape in held, so Play's cleanup releases it and this test never sends
            // a key-up.
            Play(lobby, "btnSingle", Hold(Keys.Escape, true));   // Esc in select ends the game

            Assert.Equal((int)BDFPacket.GameStyle.SingleMode, BDF.BDFPacket.Game_Style);
            Assert.Equal("Tester", BDF.Game_Users.MyUser.PLAYER_NAME);
            Assert.Equal(5, BDF.Game_Stage.GameStageCount);
            Assert.True(BDF.Game_System.bSysEasyMode);
        }

        [Fact]
        public void HostStartMapsTheChosenStyleAndListsTheHost()
        {
            frmRobby lobby = NewLobby("Hoster");
            Field<Button>(lobby, "btnHost").PerformClick();
            Field<ComboBox>(lobby, "cmbStyle").SelectedIndex = 2;   // SURVIVAL: a host alone goes on
            // DISCONNECT sits in finally so the hosted session is closed even when Play's
            // step-count assertion throws.
            try
            {
                Play(lobby, "btnStart", Hold(Keys.Escape, true));
            }
            finally
            {
                BDF.BDFPacket.DISCONNECT();
            }

            Assert.Equal((int)BDFPacket.GameStyle.Survival, BDF.BDFPacket.Game_Style);
            Assert.StartsWith("Hoster@", BDF.BDFPacket.RobbyList[0]);
        }

        /// <summary>DOWN, C for the hidden variant, R for a random fighter, then Z readies and the battle starts.</summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SelectKeysChooseTheFighterAndReadyGoesToTheBattle(bool unlocked)
        {
            frmRobby lobby = NewLobby("Tester");
            if (unlocked) File.WriteAllText("lucifer.txt", "");
            int variant = -1;

            // The lambda after C reads the number before R changes it. The Scene_Battle_Object
            // step returns false on each tick until the battle exists, so Escape waits for the
            // battle to start.
            Play(lobby, "btnSingle",
                Hold(Keys.Down, true), Hold(Keys.Down, false),
                Hold(Keys.C, true), Hold(Keys.C, false),
                () => { variant = BDF.Game_Users.MyUser.ChooseBattlerNumber; return true; },
                Hold(Keys.R, true), Hold(Keys.R, false),
                Hold(Keys.Z, true), Hold(Keys.Z, false),
                () => BDF.Scene_Battle_Object != null,
                Hold(Keys.Escape, true));

            Assert.Equal(unlocked ? 96 : 1, variant);
            int chosen = BDF.Game_Users.MyUser.ChooseBattlerNumber;
            // R chooses at random, so only the range 0 to 16 inclusive is checked.
            Assert.InRange(chosen, 0, 16);
            Assert.EndsWith("Tester:" + chosen, File.ReadAllText("playinfo.txt").Trim());
        }

        [Fact]
        public void DebugOptionShowsTheFightersBoxesInTheLineWindow()
        {
            frmRobby lobby = NewLobby("Tester");
            Field<CheckBox>(lobby, "chkDebug").Checked = true;
            bool visible = false;
            int blue = 0;

            // The lone true step spends one extra 100 ms tick, giving the raised line window time
            // to paint before the screenshot step.
            Play(lobby, "btnSingle",
                Hold(Keys.Z, true), Hold(Keys.Z, false),
                () => BDF.Scene_Battle_Object != null,
                () => { BDF.Debug.DebugingLineForm.TopMost = true; return true; },   // above the game's window
                () => true,
                () =>
                {
                    visible = BDF.Debug.DebugingLineForm.Visible;
                    // BluePixels reads the screen, not the control, so the window must sit on top
                    // and unobscured.
                    blue = BluePixels(BDF.Debug.DebugingLineForm.pictureBox1);   // the balloon's box
                    return true;
                },
                Hold(Keys.Escape, true));

            Assert.True(visible);
            Assert.True(blue > 0, blue.ToString());
        }

        /// <summary>The globals as Program.Main builds them, and the lobby with a name typed in.</summary>
        static frmRobby NewLobby(string name)
        {
            Game.Start();
            BDF.BDFPacket.Game_Style = 0;
            BDF.BDFPacket.Game_Mode = 0;
            BDF.BDFPacket.RobbyList.Clear();
            BDF.Scene_Battle_Object = null;
            frmRobby lobby = new frmRobby();
            Field<TextBox>(lobby, "txtName").Text = name;
            lobby.Show();
            return lobby;
        }

        static T Field<T>(frmRobby lobby, string name)
        {
            // A wrong name makes GetField return null, and the GetValue call then throws
            // NullReferenceException.
            return (T)typeof(frmRobby).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lobby);
        }

        /// <summary>
        /// This set is static, so it is shared by all tests; Play clears it after each run.
        /// </summary>
        static readonly HashSet<Keys> held = new HashSet<Keys>();

        static Func<bool> Hold(Keys key, bool down)
        {
            return () =>
            {
                KeyBoardInput.SetKey(key, down);
                // Only presses are recorded; a later release leaves the key in the set, and
                // releasing it again in cleanup does no harm.
                if (down) held.Add(key);
                return true;
            };
        }

        /// <summary>Clicks the lobby's button, which runs the game until it ends; a step runs again until it returns true.</summary>
        static void Play(frmRobby lobby, string button, params Func<bool>[] steps)
        {
            // This is the Windows Forms timer, so its ticks arrive on the test's thread only while
            // the game's loop pumps messages.
            Timer timer = new Timer();
            timer.Interval = 100;
            int next = 0;
            // A step that returns false stays current and is retried on the next tick; once every
            // step is done, ticks do nothing.
            timer.Tick += (s, e) => { if (next < steps.Length && steps[next]()) next++; };
            timer.Start();
            try
            {
                Field<Button>(lobby, button).PerformClick();
            }
            finally
            {
                timer.Dispose();
                // Held keys are released even after a failure, so a pressed key never leaks into
                // the next test.
                foreach (Keys key in held) KeyBoardInput.SetKey(key, false);
                held.Clear();
                lobby.Dispose();
                BDF.Game_Screen = null;   // Scene_Main disposed its window
            }
            // If the game ended before all steps ran, next falls short and this assertion fails.
            Assert.Equal(steps.Length, next);
        }

        static int BluePixels(Control control)
        {
            // CopyFromScreen needs screen coordinates, so the client rectangle is converted first.
            Rectangle area = control.RectangleToScreen(control.ClientRectangle);
            int count = 0;
            using (Bitmap shot = new Bitmap(area.Width, area.Height))
            {
                using (Graphics g = Graphics.FromImage(shot)) g.CopyFromScreen(area.Location, Point.Empty, area.Size);
                for (int y = 0; y < shot.Height; y++)
                    for (int x = 0; x < shot.Width; x++)
                    {
                        Color c = shot.GetPixel(x, y);
                        // Only strongly blue pixels count: blue above 200 with red and green both
                        // below 80.
                        if (c.B > 200 && c.R < 80 && c.G < 80) count++;
                    }
            }
            return count;
        }
    }
}
