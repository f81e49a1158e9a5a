using Uno;
using Uno.UX;
using Uno.Graphics;
using Selvarix;
using Selvarix.Designer;

namespace Selvarix.Entities
{
	/** A point light component. Has a global position depending on entity's `Transform.Position`.
	    Supports shadows.
	*/
	public class PointLight : Light
	{
		public PointLight()
		{
			Range = 200f;
		}
		/// <summary>
		/// Overridden so Visit resolves to the PointLight overload.
		/// </summary>
		public override void Accept(ILightVisitor visitor) { visitor.Visit(this); }
	}
}
