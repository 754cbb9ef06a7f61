/*
 * Comparison operators, plus conditions that report whether they are satisfied and give a debug
 * string.
 */
namespace MIVEFEN.Rater.Controller {
	public enum ConditionOperator {
		Equal,
		NotEqual,
		LessThan,
		LEqualThan,
		GreaterThan,
		GEqualThan,
	}

	public interface ICondition {
		bool IsSatisfied();
		string GetDebugString();
	}
}
