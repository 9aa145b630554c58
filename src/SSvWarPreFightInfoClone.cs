/// <summary>
/// Copies a pre-fight info record but gives it its own ranking array, so sorting that array leaves
/// the source's order intact; Clone makes a memberwise copy that shares the array.
/// </summary>
internal class SSvWarPreFightInfoClone : SSvWarPreFightInfo
{
    public SSvWarPreFightInfoClone(SSvWarPreFightInfo info)
    {
        this.begin_date = info.begin_date;
        this.end_date = info.end_date;
        this.ranking = info.ranking.Clone() as SSvWarPreFightRanking[];
        this.war_type = info.war_type;
    }

    public SSvWarPreFightInfo Clone()
    {
        return this.MemberwiseClone() as SSvWarPreFightInfo;
    }
}
