using Uno;
using Uno.UX;
using Uno.Graphics;
using Selvarix;
using Selvarix.Scripting;
using Selvarix.Designer;
using Selvarix.Reactive;

namespace Selvarix.Entities
{
	/** A simple lit material with arbitrary scene lights, environment lighting, per-pixel specular, multiple texture maps for diffuse, bump, specular and emissive.
	    Does not support shadows.
	*/
	public class DefaultMaterial : Material
	{
		/// <summary>
		/// The private backing fields carry the same designer attributes as their public
		/// properties, so either one exposes the same name, group and range.
		/// </summary>
		[DesignerName("Color"), Selvarix.Designer.Color, Group("Diffuse", 0)]
		Float3 _DiffuseColor;
		[DesignerName("Color"), Selvarix.Designer.Color, Group("Specular", 0)]
		Float3 _SpecularColor;
		[DesignerName("Shininess"), Range(0,120,2), Group("Specular", 0)]
		float _Shininess;
		[Group("Texture coordinates", 0)]
		Float2 _Tiling;
		[Group("Texture coordinates", 0)]
		Float2 _Offset;
		[DesignerName("Enabled"), Group("Emissive", 0)]
		bool _IsEmissive;
		[DesignerName("Color"), Selvarix.Designer.Color, Group("Emissive", 0)]
		Float3 _EmissiveColor;

		[DesignerName("Map"), Group("Diffuse", 0)]
		Texture2D _DiffuseMap;
		[DesignerName("NormalMap"), Group("Bump Mapping", 0)]
		Texture2D _NormalMap;
		[DesignerName("Map"), Group("Specular", 0)]
		Texture2D _SpecularMap;
		[DesignerName("Map"), Group("Emissive", 0)]
		Texture2D _EmissiveMap;


		/** The diffuse color of the material, multipled by the material's `DiffuseMap`. White by default. */
		[DesignerName("Color"), Selvarix.Designer.Color, Group("Diffuse", 0)]
		public Float3 DiffuseColor { get { return _DiffuseColor; } set { _DiffuseColor = value; } }
		/** The color of the light reflected by the surface, multipled by the material's `SpecularMap` texture. White by default. */
		[DesignerName("Color"), Selvarix.Designer.Color, Group("Specular", 0)]
		public Float3 SpecularColor { get { return _SpecularColor; } set { _SpecularColor = value; } }
		/** Determines how shiny the surface is. Higher values result in shinier surfaces.
		    6 by default.*/
		[DesignerName("Shininess"), Range(0,120,2), Group("Specular", 0)]
		public float Shininess { get { return _Shininess; } set { _Shininess = value; } }

		/** A 2d vector controlling how UV texture coordinates get scaled. Values larger than 1 extend texture across the surface, smaller than 1 shrink it and cause tiling.
		    Defaults to a vector of `1`. */
		[Group("Texture coordinates", 0)]
		public Float2 Tiling { get { return _Tiling; } set { _Tiling = value; } }
		/** A 2d vector applied to UV texture coordinates before they get sampled in the shader.
		    Defaults to a vector of `0`. */
		[Group("Texture coordinates", 0)]
		public Float2 Offset { get { return _Offset; } set { _Offset = value; } }

		/** Whether the material should exhibit emissive properties. False by default. */
		[DesignerName("Enabled"), Group("Emissive", 0)]
		public bool IsEmissive { get { return _IsEmissive; } set { _IsEmissive = value; } }
		/** The color the material emits, multipled by the material's `EmissiveMap` texture. */
		[DesignerName("Color"), Selvarix.Designer.Color, Group("Emissive", 0)]
		public Float3 EmissiveColor { get { return _EmissiveColor; } set { _EmissiveColor = value; } }
		
		/** Texture controlling material diffuse, multiplied by the `DiffuseColor` property. */
		[DesignerName("Map"), Group("Diffuse", 0)]
		public Texture2D DiffuseMap { get { return _DiffuseMap; } set { _DiffuseMap = value; } }
		/** Tangent space normal map. Perturbs the surface normal on a per-pixel basis.
		    Causes the surface to look like it has more detail. */
		[DesignerName("NormalMap"), Group("Bump Mapping", 0)]
		public Texture2D NormalMap { get { return _NormalMap; } set { _NormalMap = value; } }
		/** Texture that gets multiplied by the `SpecularColor` to produce the material's specular reflectivity. */
		[DesignerName("Map"), Group("Specular", 0)]
		public Texture2D SpecularMap { get { return _SpecularMap; } set { _SpecularMap = value; } }
		/** Texture exhibiting emissive properties. Gets multiplied by the `EmissiveColor` property.
		*/
		[DesignerName("Map"), Group("Emissive", 0)]
		public Texture2D EmissiveMap { get { return _EmissiveMap; } set { _EmissiveMap = value; } }

		/// <summary>
		/// Sets the defaults the property docs promise. Offset, IsEmissive, EmissiveColor and all
		/// maps keep their zero or null field defaults, so emission is off and no texture is bound.
		/// </summary>
		public DefaultMaterial()
		{
			// A tiling of (1,1) maps UVs unchanged; a zero vector would collapse every lookup onto
			// one texel.
			Tiling = new Float2(1);
			DiffuseColor = new Float3(1);
			SpecularColor = new Float3(1);
			// Stays inside the designer range of 0 to 120.
			Shininess = 6;
		}
	}
}
