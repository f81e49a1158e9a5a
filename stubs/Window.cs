// Stand-in for the host's window that a scene is shown in: only its size.
namespace Uno
{
	public class Window
	{
		public Float2 Size;

		public Window(Float2 size) { Size = size; }
	}
}
