using System;

namespace StateSharp.Runtime
{
	public class StateChangedEventArgs : EventArgs
	{
		private string oldState;
		private string newState;


		public string OldState
		{
			get
			{
				return oldState;
			}
		}

		public string NewState
		{
			get
			{
				return newState;
			}
		}


		/// <summary>
		/// Stores both names as passed, without null checks; OldState and NewState only read them
		/// back.
		/// </summary>
		public StateChangedEventArgs(string oldState, string newState)
		{
			this.oldState = oldState;
			this.newState = newState;
		}
	}

	/// <summary>
	/// Handler signature that pairs an untyped sender with the old and new state names.
	/// </summary>
	public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs e);
}
