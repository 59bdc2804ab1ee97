using System;
using System.Diagnostics;
using ST.Save.InterfaceAdapters.Gateway.DTO;


namespace ST.Save.FrameWorks_Drivers
{
    public sealed class GameTimeSaver
    {
        public GameTimer _gameTimer;
        public TimeSpan _gameTime;        // 게임 시간(현재까지의 유저가 플레이한 게임 총 시간)
        public static string GAME_TIME_KEY;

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

        public void Initialize(string saveFilePath)
        {

        }

        public void Save(string saveFilePath)
        {

        }
    }
}
