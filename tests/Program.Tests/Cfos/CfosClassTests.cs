using System.IO;
using cfos_obj;
using Xunit;

namespace Program.Tests.Cfos
{
    [Collection("cfosspeed")]
    public class CfosClassTests
    {
        [Fact]
        public void StatInfos_ReadsConnections_RefreshFollowsService()
        {
            // The second entry carries only open, yet it still counts as a connection, which is
            // why Count is 2; the first entry carries every field the asserts read.
            using (CfosStub stub = new CfosStub("{\"stat_infos\":[{\"open\":1,\"link_speed_rx\":100000000,\"link_speed_tx\":50000000,\"conn_name\":\"Ethernet\"," +
                "\"interface_mac\":\"0a:0b:0c:0d:0e:0f\",\"ip_addr\":\"127.0.0.2\",\"subnet_mask\":\"255.0.0.0\",\"router_ip\":\"127.0.0.1\"},{\"open\":0}]}"))
            {
                cfos_stat_infos infos = new cfos_stat_infos();
                Assert.Equal(2, infos.stat_infos.Count);
                stat_info info = infos.stat_infos[0];
                Assert.Equal(1, info.open);
                Assert.Equal(50000000, info.link_speed_tx);
                Assert.Equal("0a:0b:0c:0d:0e:0f|127.0.0.2|255.0.0.0|127.0.0.1", string.Join("|", info.interface_mac, info.ip_addr, info.subnet_mask, info.router_ip));
                File.WriteAllText(stub.sInputPath, "{\"stat_infos\":[{\"open\":0}]}");
                infos.refresh();
                Assert.Equal(0, Assert.Single(infos.stat_infos).open);
            }
        }

        [Fact]
        public void Setting_ReadsShippedAndUserLevels_SetAndReset()
        {
            // Outside Windows the settings files are looked for in the current directory.
            string sDir = Directory.GetCurrentDirectory();
            // Steam.exe is listed in two sections whose names differ only in case; the test
            // expects one entry under the lowercase key, with level 1.
            File.WriteAllText(Path.Combine(sDir, "settings.ini"), "[highprogs]\nGames=Steam.exe\n[lowprogs]\nGames=steam.exe\nFile Sharing=utorrent.exe\n");
            File.WriteAllText(Path.Combine(sDir, "user.ini"), "[iplist]\n[lowestprogs]\nOther=vlc.exe\n");
            try
            {
                cfos_setting setting = new cfos_setting();
                Assert.Equal(1, setting.dSettingPriority["steam.exe"].iLevel);
                Assert.Equal("File Sharing", setting.dSettingPriority["utorrent.exe"].sType);
                Assert.Equal(4, setting.dUserPriority["vlc.exe"].iLevel);
                setting.c_priority("steam.exe", 0);
                setting.c_priority("vlc.exe", 3);
                // The changes are written to user.ini, so a fresh cfos_setting reads them back;
                // steam.exe's user entry keeps the type Games from the shipped level.
                setting = new cfos_setting();
                Assert.Equal("Games", setting.dUserPriority["steam.exe"].sType);
                Assert.Equal(0, setting.dUserPriority["steam.exe"].iLevel);
                Assert.Equal(3, setting.dUserPriority["vlc.exe"].iLevel);
                // Resetting removes only the user entry for steam.exe, and vlc.exe remains, so
                // exactly one entry is left.
                setting.c_reset_priority("steam.exe");
                Assert.False(setting.dUserPriority.ContainsKey("steam.exe"));
                Assert.Single(setting.dUserPriority);
            }
            finally
            {
                File.Delete(Path.Combine(sDir, "settings.ini"));
                File.Delete(Path.Combine(sDir, "user.ini"));
            }
        }
    }
}
