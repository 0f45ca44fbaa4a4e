/*
 * Tracks progress as ActualStep out of TotalSteps, reports it as a truncated percentage, and
 * estimates remaining time from the steps advanced since StartTimeStep and the time elapsed since
 * TimeStart. Only Start, ReStart and the three-argument constructor set TimeStart, so one of them
 * should run before Time or TimeLeft is read.
 */
using System;

namespace Obvivo.Comms.Core.Communication
{
    public class ProgressInfo
    {
        public uint TotalSteps;
        public uint ActualStep;
        public uint StartTimeStep;
        public string Action;
        public string Detail;

        internal DateTime TimeStart;

        public ProgressInfo()
        {
            ActualStep = 0;
            StartTimeStep = 0;
            TotalSteps = 100;
        }

        public ProgressInfo(uint StartStep, string ActionInit, string DetailInit = "")
        {
            ActualStep = StartStep;
            StartTimeStep = StartStep;
            Action = ActionInit;
            Detail = DetailInit;
            TotalSteps = 100;
            TimeStart = DateTime.Now;
        }



        public string ToString()
        {
            return Percent.ToString("000") + " % " + Action + " ";
        }


        /// <summary>
        /// 0 - 100%
        /// </summary>
        public byte Percent
        {
            get
            {
                // Integer division truncates, e.g. 37 of 50 steps gives 74; TotalSteps must be
                // nonzero here.
                return (byte)(100 * ActualStep / TotalSteps);
            }
        }


        public DateTime TimeLeft
        {
            get
            {
                // Example: total 100, StartTimeStep 20, ActualStep 30 and 50 s elapsed give 5 s
                // per percent and (100-20-10)*5 = 350 s left, returned as an offset from
                // DateTime.MinValue; at 2% progress or less a fixed 300 s is returned.
                double dblDoneStep = 100.0 * StartTimeStep / TotalSteps;
                double dblActualStep = 100.0 * (ActualStep - StartTimeStep) / TotalSteps;
                double dblTimeStep;
                if (dblActualStep > 2.0)
                {
                    dblTimeStep = (DateTime.Now - TimeStart).TotalSeconds/ dblActualStep;
                    return DateTime.MinValue.AddSeconds(Math.Max(0.0, (100.0 - dblDoneStep - dblActualStep) * dblTimeStep));

                }
                else
                    return DateTime.MinValue.AddSeconds(300.0);  // 5min 
            }
        }


        public DateTime Time
        {
            get { return DateTime.MinValue.AddSeconds((DateTime.Now - TimeStart).TotalSeconds); }
        }


        public void Start(uint StartStep = 0)
        {
            ActualStep = 0;
            TimeStart = DateTime.Now;
            Step((int)StartStep);
            StartTimeStep = ActualStep;
        }


        public void ReStart(uint RestartStep)
        {
            ActualStep = RestartStep;
            StartTimeStep = RestartStep;
            TimeStart = DateTime.Now;
        }


        public void Step(int AddStep = 1)
        {
            // Steps wrap modulo TotalSteps, and a result of 0 reads as TotalSteps: at 99 of 100,
            // Step() gives 100 and the next call gives 1.
            if ((ActualStep == 0) && (AddStep < 0))
                ActualStep = TotalSteps;
            ActualStep = (uint)(ActualStep + AddStep) % TotalSteps;
            if ((ActualStep == 0) && (AddStep != 0))
                ActualStep = TotalSteps;
        }


        public void ReStep(uint PercentStep = 1)
        {
            ActualStep += PercentStep;
            // An overshoot is clamped to TotalSteps - 2, so ReStep never reports 100%.
            if (ActualStep >= TotalSteps)
                ActualStep = TotalSteps - 2;            
        }


        public void SetTotal(uint NewTotal)
        {
            TotalSteps = Math.Max(1, NewTotal);
            // Step(0) wraps the current step into the new range, e.g. 150 under a new total of 100
            // becomes 50.
            Step(0);
        }


        public void AdjustTotal(uint NewTotal)
        {
            // NewTotal counts the remaining steps: at step 40, AdjustTotal(60) sets the total to
            // 100.
            TotalSteps = ActualStep + NewTotal;
            if (TotalSteps == 0)
                TotalSteps = 100;
        }


        public void Finish()
        {
            ActualStep = TotalSteps;
        }


    }
}
