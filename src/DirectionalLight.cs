using Uno;
using Uno.UX;
using Uno.Graphics;
using Selvarix;
using Selvarix.Designer;
using Uno.Geometry;

namespace Selvarix.Entities
{
	/** A directional light that behaves like a sun; has an orientation but no position. Supports shadows.
	*/
	[Hide]
	public class DirectionalLight : Light
	{
		public Box Box { get { return _Box; } set { _Box = value; } }
		public override void Accept(ILightVisitor visitor) { visitor.Visit(this); }
		Box _Box;

		public DirectionalLight()
		{
			// Default box spans 200 by 200 units across and from 0 to 5000 in depth.
			Box = new Box(new Float3(-100,-100,0), new Float3(100,100,5000));
		}
	}
}
