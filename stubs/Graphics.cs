// Stand-in for the core library's graphics types. The textures are GPU resources of a renderer
// that is not here: plain stand-ins that hold nothing.
namespace Uno.Graphics
{
	public class Texture2D {}

	public class TextureCube {}

	public enum IndexType
	{
		UShort,
		UInt
	}
}
