using Uno;
using Uno.Geometry;

namespace Selvarix
{
	/** What a renderer reads of the point of view a scene is drawn from. */
	public interface ICamera
	{
		Float4x4 ViewTransform { get; }
		Float4x4 ProjectionTransform { get; }
		Float4x4 ProjectionTransformInverse { get; }
		Float4x4 ViewProjectionTransform { get; }
		Float3 WorldPosition { get; }
		/** Near and far. */
		Float2 DepthRange { get; }
		Ray PixelToWorldRay(Float2 pos, Float2 viewportSize);
	}
}
