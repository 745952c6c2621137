/*
 * Contract for path modifiers: an Order value plus Apply and PreProcess hooks taking a Path.
 */
namespace Pathfinding
{
    public interface IPathModifier
    {   
        int Order { get; }

        void Apply(Path p);

        void PreProcess(Path p);
    }
}
