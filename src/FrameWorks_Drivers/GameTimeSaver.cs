using System;
using System.Diagnostics;


namespace ST.Save.FrameWorks_Drivers
{
    public sealed class GameTimeSaver
    {
        public GameTimer _gameTimer;
        public TimeSpan _gameTime;        // 게임 시간(현재까지의 유저가 플레이한 게임 총 시간)
        public static string GAME_TIME_KEY = "GameTime";

        public class GameTimer
        {
            public Stopwatch _stopwatch;

            public void Initialize()
            {
                // Calling again replaces the stopwatch, restarting the session time from zero.
                _stopwatch = Stopwatch.StartNew();
            }

            /// <summary>
            /// Call Initialize first; until then _stopwatch is null and this throws
            /// NullReferenceException.
            /// </summary>
            public TimeSpan GetStopWatchTime()
            {
                return _stopwatch.Elapsed;
            }
        }

        /// <summary>
        /// Reads the total play time saved in the file (zero when none) and starts timing this session.
        /// </summary>
        public void Initialize(string saveFilePath)
        {
            _gameTime = ES3.Load(GAME_TIME_KEY, saveFilePath, TimeSpan.Zero);
            _gameTimer = new GameTimer();
            _gameTimer.Initialize();
        }

        /// <summary>
        /// Writes the saved total plus this session's time so far.
        /// </summary>
        public void Save(string saveFilePath)
        {
            ES3.Save(GAME_TIME_KEY, _gameTime + _gameTimer.GetStopWatchTime(), saveFilePath);
        }
    }
}
