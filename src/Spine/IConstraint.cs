/*
 * Adds a read-only integer Order to the Update method from IUpdatable.
 */
namespace Spine {
	public interface IConstraint : IUpdatable {
		int Order { get; }
	}
}
