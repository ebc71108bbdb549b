/*
 * Checks the form's three mciMusicPlayer fields, for background, draw and closing music, by
 * reading their MCI status. One set of tests points every music setting at a file created here;
 * the other keeps the script's paths and expects every player to stay stopped.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Play;
using Xunit;

namespace LuckLottery.Tests
{
    public class MusicTests
    {
        static Lottery OpenWithMusic()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "music-test.mp3");
            // All three music settings point at this one file, written empty.
            File.WriteAllText(file, "");
            Db.Reset(3, "update LotterySet set path = '" + file + "' where flag in ('BackMusic', 'LotteryMusic', 'OverMusic')");
            return Ui.Open();
        }

        [Fact]
        public void BackgroundMusicPlaysAndF12PausesAndResumesIt()
        {
            using (Lottery form = OpenWithMusic())
            {
                mciMusicPlayer plBk = Ui.Field<mciMusicPlayer>(form, "plBk");
                Button btnMusic = Ui.Field<Button>(form, "btnMusic");
                // The background music is already playing right after the form opens.
                Assert.Equal(mciMusicPlayer.PlayStatus.Playing, plBk.Status);

                // F12 toggles the music: the first press pauses it and shows ">", the second
                // resumes it and shows "||".
                Ui.Key(form, Keys.F12);
                Assert.Equal(">", btnMusic.Text);
                Assert.Equal(mciMusicPlayer.PlayStatus.Paused, plBk.Status);

                Ui.Key(form, Keys.F12);
                Assert.Equal("||", btnMusic.Text);
                Assert.Equal(mciMusicPlayer.PlayStatus.Playing, plBk.Status);
            }
        }

        [Fact]
        public void DrawMusicPlaysUntilTheStopThenTheClosingMusicPlays()
        {
            using (Lottery form = OpenWithMusic())
            {
                mciMusicPlayer pl = Ui.Field<mciMusicPlayer>(form, "pl");
                Button btn = Ui.Field<Button>(form, "btnlottery");
                // Messages closes the notice, and the draw music's status is then polled for up to
                // 5 seconds rather than read once.
                Ui.Messages(btn.PerformClick);
                Assert.True(Ui.PumpUntil(() => pl.Status == mciMusicPlayer.PlayStatus.Playing));

                // The stop click stops the draw music and starts the closing music, while the
                // background music keeps playing.
                Ui.Messages(btn.PerformClick);
                Assert.Equal(mciMusicPlayer.PlayStatus.Stopped, pl.Status);
                Assert.Equal(mciMusicPlayer.PlayStatus.Playing, Ui.Field<mciMusicPlayer>(form, "plDone").Status);
                Assert.Equal(mciMusicPlayer.PlayStatus.Playing, Ui.Field<mciMusicPlayer>(form, "plBk").Status);
            }
        }

        [Fact]
        public void AnEmptyPathPlaysNothing()
        {
            // No path is updated here, so the script's values stand; even through a whole draw,
            // all three players stay stopped.
            Db.Reset(3);
            using (Lottery form = Ui.Open())
            {
                LotteryTests.Draw(form);
                Assert.Equal(mciMusicPlayer.PlayStatus.Stopped, Ui.Field<mciMusicPlayer>(form, "plBk").Status);
                Assert.Equal(mciMusicPlayer.PlayStatus.Stopped, Ui.Field<mciMusicPlayer>(form, "pl").Status);
                Assert.Equal(mciMusicPlayer.PlayStatus.Stopped, Ui.Field<mciMusicPlayer>(form, "plDone").Status);
            }
        }
    }
}
