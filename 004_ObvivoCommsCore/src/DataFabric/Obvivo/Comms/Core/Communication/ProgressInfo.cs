/*
 * Tracks a step counter against a total and derives a whole percentage, the elapsed time and a
 * straight-line estimate of the time left, all measured from TimeStart. TimeStart is set by Start
 * or by the initializing constructor. The step methods change ActualStep or TotalSteps, and the
 * display members only read them.
 */
using System;
using System.Runtime.CompilerServices;

namespace Obvivo.Comms.Core.DataFabric.Obvivo.Comms.Core.Communication
{
  public class ProgressInfo
  {
    public uint TotalSteps;
    public uint ActualStep;
    public string Action;
    public string Detail;
    internal DateTime TimeStart;


    public ProgressInfo()
    {
      this.ActualStep = 0;
      this.TotalSteps = 100;
    }

    public ProgressInfo(uint StartStep, string ActionInit, string DetailInit = "" )
    {
      this.ActualStep = StartStep;
      this.Action = ActionInit;
      this.Detail = DetailInit;
      this.TotalSteps = 100;
      this.TimeStart = DateTime.Now;
    }

    public string ToString()
    {
      return Percent.ToString("##0") + "%  " + Action + "   ";
    }

    /// <summary>
    /// Integer percentage. For example, ActualStep 25 of TotalSteps 200 gives 2500 / 200 = 12.
    /// </summary>
    public byte Percent => (byte)((uint)(100 * (int)ActualStep) / TotalSteps);

    /// <summary>
    /// Straight-line estimate returned as a span added to DateTime.MinValue. At 25 percent after 30
    /// s, K = 1.2 s per percent and 75 * 1.2 = 90 s remain. Up to 2 percent it returns a fixed 300
    /// s.
    /// </summary>
    public DateTime TimeLeft
    {
      get
      {
        var percent = (100d * ActualStep) / TotalSteps;
        if (percent > 2)
        {
          double K = (DateTime.Now - TimeStart).TotalSeconds / percent;
          return DateTime.MinValue.AddSeconds((100 - percent) * K);
        }
        else
          return DateTime.MinValue.AddSeconds(300);                
      }
    }

    public DateTime Time => DateTime.MinValue.AddSeconds((DateTime.Now - TimeStart).TotalSeconds);

    public void Start(uint StartStep = 0)
    {
      ActualStep = 0;
      TimeStart = DateTime.Now;
      Step((int)StartStep);
    }
    public void Step(int AddStep = 1)
    {
      // A negative step from zero starts from TotalSteps, so Step(-1) at 0 of 100 ends at 99.
      if ((ActualStep == 0) && (AddStep < 0))
        ActualStep = TotalSteps;

      // Wraps modulo TotalSteps, but a nonzero step that lands on a multiple shows as TotalSteps,
      // so 99 + 1 of 100 gives 100, not 0.
      ActualStep = (ActualStep + (uint)AddStep) % TotalSteps;
      if (ActualStep == 0)
        if (AddStep != 0)
          ActualStep = TotalSteps;
    }
    public void ReStep(uint PercentStep = 1)
    {
      ActualStep += PercentStep;
      // Clamps two steps short of the total, so ReStep alone never reports completion.
      if (ActualStep >= TotalSteps) ActualStep = TotalSteps - 2;
    }
    public void SetTotal(uint NewTotal)
    {
      TotalSteps = NewTotal;
      if (TotalSteps == 0) TotalSteps = 100;
      Step(0);
    }
    public void AdjustTotal(uint NewTotal)
    {
      // Treats NewTotal as the steps still remaining beyond the current step.
      TotalSteps = ActualStep + NewTotal;
      if (TotalSteps == 0) TotalSteps = 100;
    }
    public void Finish()
    {
      ActualStep = TotalSteps;
    }
  }
}
