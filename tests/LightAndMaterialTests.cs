/*
 * Checks that Light.Accept routes each light type to its own Visit overload, and that lights and
 * DefaultMaterial start with fixed defaults.
 */
using System.Numerics;
using Xunit;

namespace Selvarix.Entities.Tests
{
	public class LightAndMaterialTests
	{
		class Visitor : ILightVisitor
		{
			public string Seen;

			public void Visit(Light light) { Seen = "Light"; }
			public void Visit(DirectionalLight light) { Seen = "DirectionalLight"; }
			public void Visit(EnvironmentLight light) { Seen = "EnvironmentLight"; }
			public void Visit(PointLight light) { Seen = "PointLight"; }
			public void Visit(SpotLight light) { Seen = "SpotLight"; }
		}

		[Fact]
		public void EachLightReachesItsOwnVisitAndHasItsDocumentedDefaults()
		{
			var visitor = new Visitor();
			// The loop variable is typed Light, so only Accept, not overload resolution, can reach
			// the specific overloads.
			foreach (Light light in new Light[] { new PointLight(), new SpotLight(), new DirectionalLight(), new EnvironmentLight() })
			{
				light.Accept(visitor);
				// Visitor strings equal the class names, so the runtime type name is the expected
				// value.
				Assert.Equal(light.GetType().Name, visitor.Seen);
				Assert.Equal(Vector3.One, (Vector3)light.Color);
				Assert.Equal(1, light.Multiplier);
				Assert.False(light.CastShadow);
				Assert.Equal(1024, light.ShadowMapResolution);
			}
			// Per-type extents: point range 200, spot range 500 with extent 90, and a directional
			// box from (-100,-100,0) to (100,100,5000).
			Assert.Equal(200, new PointLight().Range);
			var spot = new SpotLight();
			Assert.Equal(new[] { 500f, 90f }, new[] { spot.Range, spot.Extent });
			var box = new DirectionalLight().Box;
			Assert.Equal(new Vector3(-100, -100, 0), (Vector3)box.Minimum);
			Assert.Equal(new Vector3(100, 100, 5000), (Vector3)box.Maximum);
		}

		[Fact]
		public void DefaultMaterialHasItsDocumentedDefaults()
		{
			var material = new DefaultMaterial();
			Assert.Equal(Vector3.One, (Vector3)material.DiffuseColor);
			Assert.Equal(Vector3.One, (Vector3)material.SpecularColor);
			Assert.Equal(6, material.Shininess);
			Assert.Equal(new[] { 1f, 1f, 0f, 0f }, new[] { material.Tiling.X, material.Tiling.Y, material.Offset.X, material.Offset.Y });
			Assert.False(material.IsEmissive);
			// No texture maps are set by default.
			Assert.Null(material.DiffuseMap);
			Assert.Null(material.NormalMap);
			Assert.Null(material.SpecularMap);
			Assert.Null(material.EmissiveMap);
		}
	}
}
