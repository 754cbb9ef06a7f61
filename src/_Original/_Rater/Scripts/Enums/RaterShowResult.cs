/*
 * Result of a show attempt: Ok, or one of nine reasons it was not shown.
 */
namespace MIVEFEN.Rater{
	public enum RaterShowResult {
		Ok,
		AlreadyShown,
		InactiveTrigger,
		AlreadyRated,
		IsNotEnabled,
		ConditionsNotSatisfied,
		ConfigBeingDownloaded,
		WindowNotReady,
		SkippedTooMuchTimes,
		NotInteresting
	}
}
