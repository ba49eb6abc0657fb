using System.Threading.Tasks;

namespace DriveTime
{
	/// <summary>
	/// <para>Enables cooperative pausing between a <see cref="PauseTokenSource"/> and one or more tasks that should be paused.
	/// The <see cref="PauseTokenSource"/> can be used to pause the tasks. When the tasks are ready to be paused at a convenient point,
	/// they check <see cref="IsPaused"/> and pause accordingly.</para>
	///
	/// <para>Tasks which support pausing accept a <see cref="PauseToken"/> parameter.</para>
	/// </summary>
	public class PauseToken
	{
		/// <summary>
		/// A token built with a null source never reports being paused.
		/// </summary>
		private readonly PauseTokenSource _source;

		internal PauseToken(PauseTokenSource source)
		{
			_source = source;
		}

		/// <summary>
		/// Gets whether paused is currently active. If true, the task should call <see cref="WaitWhilePausedAsync"/> and pause itself.
		/// Analogous to <see cref="System.Threading.CancellationToken.IsCancellationRequested"/>.
		/// </summary>
		public bool IsPaused
		{
			get { return _source != null && _source.IsPaused; }
		}

		/// <summary>
		/// Returns a task that waits until the token is unpaused if it is currently paused.
		/// To prevent lost updates, this should be called immediately after checking <see cref="IsPaused"/>.
		/// This method always returns immediately when the token is unpaused.
		/// Analogous to <see cref="PauseTokenSource.WaitWhilePausedAsync"/>.
		/// </summary>
		public Task WaitWhilePausedAsync()
		{
			// If the source is unpaused between this check and the call below, the source returns
			// the completed task, so no wait is left hanging.
			if (!IsPaused)
				return PauseTokenSource.CompletedTask;
			return _source.WaitWhilePausedAsync();
		}
	}
}
