using Uno;
using Uno.UX;
using Uno.Graphics;
using Selvarix;
using Selvarix.Designer;

namespace Selvarix.Entities
{
	/** A global environment lighting component. Effects the specular, diffuse and ambient lighting of fragments without any behaviour dependent on position or spot lights around scene.
	    An environment map can optionally be specified for the specular part of the lighting.
	    Without an environment map the scene will only have its diffuse and ambient terms affected by this component's color and multiplier.
	    Does not cast shadows and both `Range` and `CastShadow` properties will be ignored.
	*/
	[Hide]
	public class EnvironmentLight : Light
	{
		/**
			A cubemap texture for specular lighting.
		*/
		public TextureCube EnvironmentMap;

		/// <summary>
		/// Overridden so Visit resolves to the EnvironmentLight overload rather than the Light one.
		/// </summary>
		public override void Accept(ILightVisitor visitor) { visitor.Visit(this); }
	}
}
