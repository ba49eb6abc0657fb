using System.Threading.Tasks;

namespace DriveTime
{
	/// <summary>
	/// Provides the ability to signal a <see cref="PauseToken"/> that it should pause execution. Analogous to <see cref="System.Threading.CancellationTokenSource"/>.
	/// </summary>
	public class PauseTokenSource
	{
		/// <summary>
		/// This shared, already finished task is handed out whenever nothing is paused, so awaiting
		/// it continues at once and allocates nothing.
		/// </summary>
		internal static readonly Task CompletedTask = Task.FromResult(true);

		private TaskCompletionSource<bool> _paused;

		/// <summary>
		/// Gets or sets whether the task is paused. The most recent value set is stored.
		/// </summary>
		public bool IsPaused
		{
			get { return _paused != null; }
			set
			{
				// The exchange installs a task only when none exists. Pausing twice keeps the same
				// task, so earlier waiters are still released by a single unpause.
				if (value)
					System.Threading.Interlocked.CompareExchange(ref _paused, new TaskCompletionSource<bool>(), null);
				else
				{
					// The loop retries when another thread swaps _paused between the read and the
					// exchange. Only the thread that clears the field completes the task, so
					// SetResult runs once.
					while (true)
					{
						var tcs = _paused;
						if (tcs == null)
							return;
						if (System.Threading.Interlocked.CompareExchange(ref _paused, null, tcs) == tcs)
						{
							tcs.SetResult(true);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets a <see cref="PauseToken"/> that is associated with this <see cref="PauseTokenSource"/>. Analogous to <see cref="System.Threading.CancellationTokenSource.Token"/>.
		/// </summary>
		public PauseToken Token
		{
			// Each access creates a new token, but all tokens share this source, so one pause
			// affects every holder.
			get { return new PauseToken(this); }
		}

		/// <summary>
		/// Returns a task that waits until the token is unpaused if it is currently paused. Analogous to <see cref="System.Threading.CancellationToken.WaitHandle"/>.
		/// </summary>
		internal Task WaitWhilePausedAsync()
		{
			// The field is read once into a local so a concurrent unpause cannot null it between
			// the check and the use.
			var paused = _paused;
			return paused?.Task ?? CompletedTask;
		}
	}
}
