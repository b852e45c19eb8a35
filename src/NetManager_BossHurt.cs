/// <summary>The world boss damage ranking, kept for the damage HUD.</summary>
public partial class NetManager
{
    void OnLeaderWarHurtInfo(CmdInfo cmd)
    {
        MSGS2C_LEADERWAR_HURTINFO data = MySerializer.Deserialize<MSGS2C_LEADERWAR_HURTINFO>(cmd.body);
        if (data.data == null)
            data.data = new LeaderWarHurtData[0];
        UIBossHurt.hurtInfo = data;
    }
}
