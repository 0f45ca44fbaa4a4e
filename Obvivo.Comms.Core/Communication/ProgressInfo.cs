/*
 * Tracks a long operation as a step counter against a total, giving an integer percentage, elapsed
 * time and an estimated time left. The second constructor, Start or ReStart set the start time and
 * baseline step that the time values depend on. Durations are returned as DateTime values offset
 * from DateTime.MinValue.
 */
using System;

namespace Obvivo.Comms.Core.Communication
{
    public class ProgressInfo
    {
        /// <summary>
        /// Divisor for Percent and TimeLeft. SetTotal keeps it at least 1. AdjustTotal sets it to
        /// ActualStep plus the remaining steps, so 30 plus 20 gives 50, and falls back to 100 when
        /// that sum is 0.
        /// </summary>
        public uint TotalSteps;
        public uint ActualStep;
        /// <summary>
        /// Baseline for TimeLeft, which extrapolates only from progress since this step. Starting
        /// at 20 of 100 and reaching 40 after 60 s gives 3 s per percent, with 60 percent left, so
        /// 180 s. Until more than 2 percent has passed, it reports 300 s.
        /// </summary>
        public uint StartTimeStep;
  
        internal DateTime TimeStart;
        public string Action;
        public string Detail;

        public ProgressInfo()
        {
            ActualStep = 0;
            StartTimeStep = 0;
            TotalSteps = 100;
        }

        public ProgressInfo(uint StartStep, string ActionInit, string DetailInit="")
        {
            ActualStep = StartStep;
            StartTimeStep = StartStep;
            Action = ActionInit;
            Detail = DetailInit;
            TotalSteps = 100;
            TimeStart = DateTime.Now;
        }

        /// <summary>
        /// ToString
        /// </summary>
        public override string ToString() { return Percent.ToString("D") + "% (" + Action + ")"; }

        /// <summary>
        /// Percent
        /// </summary>
        public byte Percent { get { return (byte)(100*ActualStep/TotalSteps); ; } }

        /// <summary>
        /// Time left
        /// </summary>
        public DateTime TimeLeft { get { double OldPercentStart = (double)100 * StartTimeStep / TotalSteps; double ProcessingPercent = (double)100 * (ActualStep - StartTimeStep) / TotalSteps;if (ProcessingPercent > 2) { double SecPerPercent = (DateTime.Now - TimeStart).TotalSeconds / ProcessingPercent; return DateTime.MinValue.AddSeconds(Math.Max((double)0, (100 - OldPercentStart - ProcessingPercent) * SecPerPercent)); } return DateTime.MinValue.AddSeconds(300);; } }

        /// <summary>
        /// Time passed
        /// </summary>
        public DateTime Time { get { return DateTime.MinValue.AddSeconds((DateTime.Now - TimeStart).TotalSeconds); } }

        /// <summary>
        /// Start Process
        /// </summary>
        public void Start(uint StartStep=0) { ActualStep = 0; TimeStart = DateTime.Now; Step((int)StartStep); StartTimeStep = ActualStep; }
        public void ReStart(uint RestartStep) { ActualStep = RestartStep; StartTimeStep = RestartStep; TimeStart = DateTime.Now; }
 
        /// <summary>
        /// Step
        /// </summary>
        /// <param name="AddStep"></param>
        public void Step(int AddStep=1)
        {
            if (ActualStep == 0 && AddStep < 0) { ActualStep = TotalSteps; }
            ActualStep=(uint)((long)ActualStep+AddStep)%TotalSteps;
            // Steps wrap modulo TotalSteps, and the line above makes Step(-1) from 0 of 100 give
            // 99. Landing exactly on a multiple counts as complete: 99 plus 1 gives 0, which is
            // shown as 100. Step(0) leaves 0 as 0.
            if (ActualStep == 0 && AddStep != 0) { ActualStep = TotalSteps; }
        }

        /// <summary>
        /// Step
        /// </summary>
        /// <param name="PercentStep"></param>
        public void ReStep(uint PercentStep=1)
        {
            ActualStep += PercentStep;
            // Unlike Step, this clamps instead of wrapping, holding the counter two short of the
            // total, so at most 98 of 100.
            if (ActualStep >= TotalSteps) { ActualStep = TotalSteps-2; }
        }

        /// <summary>
        /// Set new total
        /// </summary>
        /// <param name="NewTotal"></param>
        public void SetTotal(uint NewTotal) { TotalSteps = Math.Max(1, NewTotal); Step(0); }

        /// <summary>
        /// Adjust total
        /// </summary>
        /// <param name="NewTotal"></param>
        public void AdjustTotal(uint NewTotal) { TotalSteps = ActualStep + NewTotal; ; if (TotalSteps == 0) { TotalSteps = 100; } }
        
        /// <summary>
        /// Finish proces
        /// </summary>
        public void Finish() { ActualStep = TotalSteps; }
    }
}
