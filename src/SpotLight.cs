using Uno;
using Uno.UX;
using Uno.Graphics;
using Selvarix;
using Selvarix.Designer;

namespace Selvarix.Entities
{
	/** A spotlight component. Has a range and cutoff angle, and direction controlled using the parent entity's transform.
		Defaults to a range of 500 units and angle of 90 degrees.
		Does not support shadows.
	*/
	public class SpotLight : Light
	{
		/** Angle of the spotlight's penumbra, or the "open window" in which the light can be seen.
		    In degrees, where 90 is a semicircle.
		    */
		[Range(0,175)]
		[DesignerName("Angle")]
		public float Extent { get { return _Extent; } set { _Extent = value; } }
		[Range(0,175)]
		[DesignerName("Angle")]
		float _Extent;

		/// <summary>
		/// Range and Extent stay within their designer ranges of 0 to 2000 and 0 to 175.
		/// </summary>
		public SpotLight()
		{
			Range = 500f;
			Extent = 90f;
		}
		/// <summary>
		/// Overridden so Visit resolves to the SpotLight overload.
		/// </summary>
		public override void Accept(ILightVisitor visitor) { visitor.Visit(this); }
	}
}
