/*
 * The state is set once at construction from getRegistrationState, which as shown reports
 * registered.
 */
namespace CuteTennis1 {
	public class Registration{
		public enum State {registered, validTrial, expiredTrial};
		public State state;

		public Registration() {
			state = getRegistrationState();
		}

		public bool tryToRegisterKey(string key) {
			return true;
		}

		public State getRegistrationState() {
			return State.registered;
		}
	}
}
