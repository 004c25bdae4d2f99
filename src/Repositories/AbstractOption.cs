/*
 * Fluent option holder: New, then WithProjects, which replaces the project array and returns the
 * same instance so calls can chain.
 */
using DRADANOR.LibDomain.Interfaces;

namespace DRADANOR.LibDomain.Repositories
{
    public class AbstractOption : IAbstractOption
    {
        public string[] Projects { get; private set; }

        public static AbstractOption New() => new();

        public AbstractOption WithProjects(params string[] projects) { Projects = projects; return this; }
    }
}
