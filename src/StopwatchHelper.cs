/*
 * A Stopwatch that also records wall-clock start and stop times and keeps named child stopwatches
 * as laps in a Hashtable. CreateLap starts and stores a lap by key, and setLapName picks the key
 * that the Lap property reads or writes.
 */
using System;
using System.Diagnostics;
using System.Collections;

namespace Logger
{
    public class StopwatchHelper : Stopwatch
    {
        private const string _dateFormat = "yyyy/MM/dd HH:mm:ss:ff";

        Hashtable _stopwatches;
        string _key;

        DateTime _StartTime;
        DateTime _StopTime;


        public StopwatchHelper()
        {
            _stopwatches = new Hashtable();
        }

        public void setLapName(string val)
        {
            _key = val;
        }


        public StopwatchHelper Lap
        {
            get
            {
                // A missing key yields null from the Hashtable; the catch covers a null key.
                try
                {
                    return ((StopwatchHelper)_stopwatches[_key]);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            set
            {
                _stopwatches[_key] = value;
            }
        }

        public DateTime StartTime
        { get { return _StartTime; } }

        public DateTime StopTime
        { get { return _StopTime; } }


        /// <summary>
        /// This hides Stopwatch.Start rather than overriding it, so calls made through a Stopwatch
        /// reference skip the time stamps. A restart overwrites StartTime while Elapsed keeps
        /// adding: runs of 10:00-10:01 and 10:05-10:06 give an Elapsed of 2 minutes but a StopTime
        /// minus StartTime of 1 minute.
        /// </summary>
        public new void Start()
        {
			_StartTime = System.DateTime.Now;

			base.Start();
        }

        public new void Stop()
        {
			_StopTime = System.DateTime.Now;

			base.Stop();
        }

        public new void Reset()
        {
			_StartTime = System.DateTime.Now;

			_StopTime = _StartTime;
            base.Reset();
        }
        public void CreateLap(string key)
        {
            StopwatchHelper st = new StopwatchHelper();
            st.Start();
            // Add throws on a duplicate key, whereas the Lap setter overwrites.
            _stopwatches.Add(key, st);
        }

    
        public void ClearLaps()
        {
            if (_stopwatches != null)
            {
                _stopwatches.Clear();
            }
        }


    }
}
