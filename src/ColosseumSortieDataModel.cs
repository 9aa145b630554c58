/// <summary>
/// Tracks arena sortie energy: paid and free attempt counts, the free-attempt cap, and the time the
/// next free attempt is recovered, derived from a full-recovery time and a per-attempt interval.
/// The constructor computes RecoveryTime from the energy block when below the cap.
/// UpdateSortieCount, when called, adds an attempt once that time has passed, recomputes or clears
/// the time, and returns the seconds left until full. Extends ConnectBase so subclasses can send
/// requests.
/// </summary>
public class ColosseumSortieDataModel : ConnectBase
{
    #region Object Members
    /// <summary>
    /// Interval for one free attempt, in the same units as StaticManager.CurrentTime.
    /// </summary>
    private int recoverTime;

    /// <summary>
    /// Absolute time at which all free attempts are back; both recovery formulas count back from
    /// it.
    /// </summary>
    private int fullTime;
    #endregion

    #region Properties
    public int EventId { get; protected set; }

    public int SortieCpCount { get; protected set; }

    public int SortieCount { get; protected set; }

    public int MaxSortieCount { get; protected set; }

    /// <summary>
    /// Absolute time of the next free attempt; it stays 0 when the count starts at the cap or has
    /// reached it.
    /// </summary>
    public long RecoveryTime { get; protected set; }

    public string StageName { get; protected set; }

    public string EventInfo { get; protected set; }
    #endregion

    #region Constructor
    public ColosseumSortieDataModel(SSvEventArenaListEnergy energy)
    {
        SortieCpCount = energy.now_cp;
        SortieCount = energy.now_free;
        MaxSortieCount = energy.max_free;
        recoverTime = energy.recover_tm;
        fullTime = energy.full_tm;
        // With cap 5, count 3, interval 600 and full time now+1500: space is 2, sec is 600, and
        // recovery comes at now+900, one interval before full.
        if (SortieCount < MaxSortieCount)
        {
            int space = (MaxSortieCount - SortieCount);
            long sec = (space - 1) * recoverTime;
            long recoveryTime = (fullTime - StaticManager.CurrentTime) - sec;
            RecoveryTime = StaticManager.CurrentTime + recoveryTime;
        }
    }
    #endregion

    #region Public Methods
    public long UpdateSortieCount()
    {
        long sec = 0;
        // A RecoveryTime of 0 means no timer is running, so the count is left as is.
        if (RecoveryTime > 0)
        {
            sec = RecoveryTime - StaticManager.CurrentTime;
            if (sec <= 0)
            {
                // Adds at most one attempt per call; if several intervals have passed, the
                // recomputed time is already past and later calls keep catching up one at a time.
                SortieCount++;
                if (SortieCount < MaxSortieCount)
                {
                    int space = (MaxSortieCount - SortieCount);
                    long recoveryTime = (fullTime - StaticManager.CurrentTime) - ((space - 1) * recoverTime);
                    RecoveryTime = StaticManager.CurrentTime + recoveryTime;
                }
                else
                {
                    RecoveryTime = 0;
                }
            }
        }
        // The value returned is always the time to full recovery, clamped at 0, not the time to
        // the next attempt computed above.
        sec = (fullTime - StaticManager.CurrentTime);
        if (sec < 0)
        {
            sec = 0;
        }
        return sec;
    }
    #endregion
}
