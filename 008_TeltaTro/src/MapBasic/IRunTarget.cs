/*
 * Resolves names to objects, then evaluates those objects or reports their MB_TYPE.
 */
namespace TeltaTro.MapBasic
{
	public interface IRunTarget
	{
		object Resolve(string name);
		IMbValue EvalMbObject(object mbObject);
		MB_TYPE GetMbObjectType(object mbObject);
	}
}
