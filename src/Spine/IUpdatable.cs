/*
 * Contract with a single parameterless Update method that each implementer provides.
 */
namespace Spine{
    public interface IUpdatable{
        void Update();
    }
}
