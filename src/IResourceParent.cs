/*
 * An empty marker interface: it declares no members.
 */
namespace Selvarix.Resources
{
	public interface IResourceParent {}
}
