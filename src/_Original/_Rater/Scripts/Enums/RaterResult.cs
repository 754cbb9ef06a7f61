/*
 * Outcome of a rating prompt, from NotShown through CameBackAfterHigh.
 */
namespace MIVEFEN.Rater{
	public enum RaterResult {
		NotShown,
		Later,
		Low,
		High,
		CameBackAfterHigh,
	}
}
