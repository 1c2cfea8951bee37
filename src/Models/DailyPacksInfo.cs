/*
 * Daily packs timing: seconds until new packs, -1 by default, and whether packs are waiting.
 */
namespace Models
{
public class DailyPacksInfo
{
    public DailyPacksInfo()
    {
    }

    public int new_packs_in_sec = -1;

    public bool has_new_packs_waiting;
}
}
