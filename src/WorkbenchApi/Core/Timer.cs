using System;

namespace WorkbenchApi.Core
{
	/// <summary>
	/// One-shot countdown driven by Update: after Start, the callback runs once the duration has
	/// passed. The callback may Start the timer again to repeat.
	/// </summary>
	public class Timer
	{
		private float _duration;
		private float _timeLeft;
		private bool _isRunning;
		private Action _callback;

		public Timer(float pDuration, Action pCallback)
		{
			_duration = pDuration;
			_callback = pCallback;
		}

		public void Start()
		{
			_timeLeft = _duration;
			_isRunning = true;
		}

		public void Stop()
		{
			_isRunning = false;
		}

		public void Update(float pDeltaTime)
		{
			if (!_isRunning) return;

			_timeLeft -= pDeltaTime;
			if (_timeLeft > 0f) return;

			_isRunning = false;
			if (_callback != null) _callback();
		}

		public void Dispose()
		{
			_isRunning = false;
			_callback = null;
		}
	}
}
