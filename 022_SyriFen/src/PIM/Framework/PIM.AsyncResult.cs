using System;
using System.Data.SqlTypes;
using SyriFen.PIM.BaseClasses;

namespace SyriFen.PIM.Framework
{
	internal class AsyncResult<TResult> : AsyncResultNoResult
	{
		// Field set when operation completes
		private TResult theResult = default(TResult);

		public AsyncResult(AsyncCallback asyncCallback, Object state) : base(asyncCallback, state) {}

		/// <summary>
		/// The result is saved before base completion is signalled, so the value is in place once
		/// completion is observed.
		/// </summary>
		public void SetAsCompleted(TResult result, Boolean completedSynchronously) {
			// Save the asynchronous operation's result
			theResult = result;

			// Tell the base class to set the completion result
			base.SetAsCompleted(null, completedSynchronously);
		}

		public new TResult EndInvoke() {
			base.EndInvoke();
			return theResult;
		}
	}
}
