/*
 * Counts whole seconds down from the last fill in unscaled time. Init(0) stays Initial and never
 * reports expiry. Otherwise, a tick that sees the count at zero or below restarts a 10-second
 * wait. TickAndCheckForRefill therefore returns true once per expiry and again every 10 s until
 * Fill.
 */
using UnityEngine;

namespace Peldevio.Timing
{
  public class CountdownHelper
  {
    private const int InitSeconds = 0;
    private const int RefillDelay = 10;

    private int secondsTotal;
    public int SecondsTotal
    {
      get { return state == State.Countdown ? secondsTotal : 0; }
    }

    private int secondsLeft;
    public int SecondsLeft
    {
      get { return state == State.Countdown && secondsLeft >= 0 ? secondsLeft: 0; }
    }

    private State state;
    private float lastFilled;

    public void Init(int secondsLeft = InitSeconds)
    {
      refresh(secondsLeft, secondsLeft == 0 ? State.Initial : State.Countdown);
    }

    public void Fill(int secondsLeft)
    {
      refresh(secondsLeft, State.Countdown);
    }

    public bool TickAndCheckForRefill()
    {
      if (state != State.Initial && secondsLeft <= 0)
      {
        refresh(RefillDelay, State.WaitForRefill);
      }

      // Elapsed time is rounded. With a total of 5 s, 4.6 s elapsed gives 5 - 5 = 0, so expiry is
      // reported about 0.5 s early.
      secondsLeft = secondsTotal - Mathf.RoundToInt(Time.unscaledTime - lastFilled);
      return state != State.Initial && secondsLeft <= 0;
    }

    private void refresh(int seconds, State newState)
    {
      secondsTotal = seconds;
      secondsLeft = seconds;
      state = newState;
      lastFilled = Time.unscaledTime;
    }

    private enum State
    {
      Initial,
      Countdown,
      WaitForRefill
    }
  }
}
