using Uno;
using Uno.UX;
using Uno.Graphics;
using Selvarix;
using Selvarix.Designer;

namespace Selvarix.Entities
{
	/** A light component with no specific behaviour.
	*/
	[ComponentOf("Selvarix.Entities.Entity")]
	public abstract class Light : Component
	{
		/** A max range for lights that falloff over distance. */
		[Range(0,2000)]
		public float Range { get { return _Range; } set { _Range = value; } }
		/// <summary>
		/// Designer attributes are repeated on the backing fields to match their properties.
		/// </summary>
		[Range(0,2000)]
		float _Range;

		/** The light's color. White by default. */
		[Selvarix.Designer.Color]
		public Float3 Color { get { return _Color; } set { _Color = value; } }
		[Selvarix.Designer.Color]
		Float3 _Color;

		/** Intensity of the light. A multiplier on top of the light's color. */
		[Range(0,10) ]
		[DesignerName("Intensity")]
		[Interval(0.1f)]
		public float Multiplier { get { return _Multiplier; } set { _Multiplier = value; } }
		[Range(0,10)]
		[DesignerName("Intensity")]
		[Interval(0.1f)]
		float _Multiplier;

		/** Whether the light should cast shadows or not. Not true by default. Not supported by spot and environment lights.
		    Has a significant performance and GPU memory cost. Also requires a matching amount of memory for each shadow map.
		    Use with caution.
		*/
		[Group("Shadows", 0)]
		[DesignerName("Enabled")]
		public bool CastShadow { get { return _CastShadow; } set { _CastShadow = value; } }
		[Group("Shadows", 0)]
		[DesignerName("Enabled")]
		bool _CastShadow;


		[Group("Shadows", 0)]
		[DesignerName("Near cutoff")]
		[Range(1,500)]
		public float ShadowMapNearPlane { get { return _ShadowMapNearPlane; } set { _ShadowMapNearPlane = value; } }
		[Group("Shadows", 0)]
		[DesignerName("Near cutoff")]
		[Range(1,500)]
		float _ShadowMapNearPlane;


		/** Square resolution of the shadow maps. 1024 by default. Higher values make the shadows look smoother, at the expense of memory and performance.
		    Two bytes of memory per pixel are allocated for each shadow map. For example a default 1024x1024 shadow map will consume 2 megabytes, and a
		    2048x2048 will consume 8 megabytes.
		*/
		[DesignerName("Quality")]
		[Group("Shadows", 0)]
		[Range(1, 1024)]
		public int ShadowMapResolution { get { return _ShadowMapResolution; } set { _ShadowMapResolution = value; } }
		[DesignerName("Quality")]
		[Group("Shadows", 0)]
		[Range(1, 1024)]
		int _ShadowMapResolution;


		/** Offsets the depth value read from the shadowmap before comparing against the light depth. Increase this to eliminate surface acne or decrease to eliminate peter-panning.*/
		[Group("Shadows", 0)]
		[DesignerName("Bias")]
		[Range(0, 10)]
		public float ShadowMapDepthBias { get { return _ShadowMapDepthBias; } set { _ShadowMapDepthBias = value; } }
		[Group("Shadows", 0)]
		[DesignerName("Bias")]
		[Range(0, 10)]
		float _ShadowMapDepthBias;


		bool showSprite;
		[DesignerName("Show sprite")]
		[Group("Designer", 0)]
		public bool ShowDesignerSprite { get { return showSprite; } set { showSprite = value; } }

		/// <summary>
		/// Range is left at 0 here; each concrete light sets its own, and CastShadow stays false.
		/// </summary>
		protected Light()
		{
			showSprite = true;
			Color = new Float3(1,1,1);
			Multiplier = 1f;
			ShadowMapResolution = 1024;
			ShadowMapDepthBias = 0.5f;
			ShadowMapNearPlane = 10;
		}

		/// <summary>
		/// Each subclass overrides Accept so the visitor overload for its exact type is chosen at
		/// compile time.
		/// </summary>
		public virtual void Accept(ILightVisitor visitor) { visitor.Visit(this); }
		protected override void OnAdded(Entity e) { }
		protected override void OnRemoved(Entity e) { }
	}
}
