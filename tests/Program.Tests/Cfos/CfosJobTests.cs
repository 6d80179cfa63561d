using System;
using System.IO;
using cfos_obj;
using Xunit;

namespace Program.Tests.Cfos
{
    [Collection("cfosspeed")]
    public class CfosJobTests
    {
        [Fact]
        public void Gset_ReadsAndSetsFlags_User1FollowsShape()
        {
            // user1 is "0" in the input, yet it reads true while shape is on and false once shape
            // is turned off, so the test expects user1 to follow shape.
            using (new CfosStub("{\"gset\":{\"expand_rwin\":\"0\",\"shape\":\"1\",\"user1\":\"0\"}}"))
            {
                cfos_gset gset = new cfos_gset();
                Assert.True(gset.shape);
                Assert.True(gset.user1);
                gset.c_expand_rwin(true);
                gset.c_shape(false);
                gset = new cfos_gset();
                Assert.True(gset.expand_rwin);
                Assert.False(gset.shape);
                Assert.False(gset.user1);
            }
        }

        [Fact]
        public void Set_ReadsAndSetsLimits_InfMeansNoLimit()
        {
            using (new CfosStub("{\"set\":{\"tx_limit\":\"5000\",\"maxrx\":\"125000\"}}"))
            {
                cfos_set set = new cfos_set();
                // rx_limit is missing from the input and reads -1, meaning no limit; maxtx is
                // missing and reads 0; the input key maxrx feeds max_rx.
                Assert.Equal(new long[] { -1, 5000, 125000, 0 }, new[] { set.rx_limit, set.tx_limit, set.max_rx, set.max_tx });
                set.c_rx_limit(256000);
                // Passing -1 sets no limit, and reading the value back gives -1 again.
                set.c_tx_limit(-1);
                set = new cfos_set();
                Assert.Equal(256000, set.rx_limit);
                Assert.Equal(-1, set.tx_limit);
            }
        }

        [Fact]
        public void TransmissionData_SumsLinesPerProgram_ExpandsSuffixes()
        {
            // chrome.exe appears twice and folds into one entry: tx is 12000 + 1000 = 13000 and rx
            // is 1000 + 3000000 = 3001000, so the dictionary holds two programs.
            using (new CfosStub("{\"connections\":[{\"program\":\"chrome.exe\",\"class\":\"Other\",\"tx\":12000,\"rx\":1000}," +
                "{\"program\":\"chrome.exe\",\"class\":\"Other\",\"tx\":1000,\"rx\":3000000},{\"program\":\"steam.exe\",\"class\":\"Games\",\"tx\":5,\"rx\":7}]}"))
            {
                cfos_transmission_data data = new cfos_transmission_data();
                Assert.Equal(2, data.transmission_data.Count);
                Assert.Equal(13000, data.transmission_data["chrome.exe"].tx);
                Assert.Equal(3001000, data.transmission_data["chrome.exe"].rx);
                Assert.Equal("Games", data.transmission_data["steam.exe"].type);
            }
        }

        [Fact]
        public void TransmissionAllData_ReadsTodaysSectionsOfMonthlyLog()
        {
            // The log path is fixed; outside Windows it is a file of that name in the current directory.
            string sLog = @"C:\ProgramData\cFos\cFosSpeed\logs\" + DateTime.Now.ToString("yyyy-MM") + ".ini";
            string sToday = DateTime.Now.ToString("yyyy-MM-dd");
            // Each line holds tx and then rx. Only sections dated today count, so old.exe is
            // ignored; for chrome.exe the test expects rx 200 rather than 209, so the two
            // duplicate lines are not summed here.
            File.WriteAllText(sLog, "[programs 2000-01-01]\nold.exe=1 1\n[programs " + sToday + "]\nchrome.exe=100 200\nchrome.exe=9 9\n" +
                "[protocols " + sToday + "]\nhttp=3 4\n[totals " + sToday + "]\nall=103 204\n");
            try
            {
                cfos_transmission_data data = new cfos_transmission_data();
                Assert.True(data.refresh_transmission_all_data());
                Assert.Single(data.dTransProgramData);
                Assert.Equal(200, data.dTransProgramData["chrome.exe"].rx);
                Assert.Equal(3, data.dTransProtocolData["http"].tx);
                Assert.Equal(204, data.dTransTotalData["all"].rx);
            }
            finally
            {
                File.Delete(sLog);
            }
        }

        [Fact]
        public void ServiceAbsent_DefaultsKept_NoThrow()
        {
            cfos_gset gset = new cfos_gset();
            cfos_set set = new cfos_set();
            cfos_transmission_data data = new cfos_transmission_data();
            Assert.False(gset.shape || gset.user1 || gset.expand_rwin);
            Assert.Equal(new long[] { -1, -1, 0, 0 }, new[] { set.rx_limit, set.tx_limit, set.max_rx, set.max_tx });
            Assert.Empty(data.transmission_data);
            Assert.False(data.refresh_transmission_all_data());
            Assert.Empty(new cfos_stat_infos().stat_infos);
        }
    }
}
