/*
 * An immutable pair of a connection state and an optional error message; Communicator sets the
 * message only for the Error state.
 */
namespace EnOceanTools.Communication
{
	public sealed partial class ConnectionInfo
	{
		private readonly ConnectionStates _state;
		private readonly string errorMessage;

		public ConnectionInfo(ConnectionStates state, string errorMessage = null)
		{
			ConnectionState = state;
			ErrorMessage = errorMessage;
		}

		public ConnectionStates ConnectionState
		{
			get;
		}

		public string ErrorMessage
		{
			get;
		}
	}
}
