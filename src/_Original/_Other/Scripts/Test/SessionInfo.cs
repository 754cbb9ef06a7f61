/*
 * Static counters shared globally: Session, GameCounter, GameBalance and WonInARow, all starting
 * at 0.
 */
namespace MIVEFEN.Rater.Example {
	public static class SessionInfo {
		public static int Session;
		public static int GameCounter;
		public static int GameBalance;
		public static int WonInARow;
	}
}
